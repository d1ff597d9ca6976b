INSERT INTO SysUser VALUES (1, 'owner.jpg');
INSERT INTO Project VALUES (1, 1, '设计&科技', '北京<海淀>', 'p1.jpg'), (2, 5, '音乐', '上海', 'p2.jpg');
INSERT INTO ProjectUpdate VALUES (1, 1, 1, '进展', '<p>' || replace(hex(zeroblob(150)), '0', '好'), '2026-03-05', 0, 1),
  (2, 1, 2, '二', '<b>全文</b>', '2026-04-01', 0, 0), (3, 1, 3, '三', '仅支持者可见', '2026-05-01', 1, 0), (4, 2, 1, '一', '', '2026-05-01', 0, 0);
INSERT INTO UpdateComments VALUES (1, 1, 2, '支持者', '最早', '2026-03-06', 0), (2, 1, 1, '发起人', '回复', '2026-03-07', 1),
  (3, 1, 2, '支持者', '第三', '2026-03-08', 0), (4, 1, 3, '退款者', '最新', '2026-03-09', 0);
INSERT INTO ProjectBack VALUES (1, 1, 2, 'Wait'), (2, 1, 3, 'Refund');
