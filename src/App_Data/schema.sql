CREATE TABLE SysUser (UserID INTEGER PRIMARY KEY, Photo TEXT);
CREATE TABLE Project (ProjectID INTEGER PRIMARY KEY, UserID INT, CategoryName TEXT, Location TEXT, Photo TEXT);
CREATE TABLE ProjectUpdate (UpdateID INTEGER PRIMARY KEY, ProjectID INT, Sequence INT, UpdateTitle TEXT, UpdateContent TEXT, UpdateTime DATETIME, OnlyBacker BIT, ShowContentBrief BIT);
CREATE TABLE UpdateComments (CommentID INTEGER PRIMARY KEY, UpdateID INT, UserID INT, UserNickName TEXT, CommentContent TEXT, CreatedTime DATETIME, IsProjectOwner BIT);
CREATE TABLE ProjectBack (BackID INTEGER PRIMARY KEY, ProjectID INT, UserID INT, Status TEXT);
