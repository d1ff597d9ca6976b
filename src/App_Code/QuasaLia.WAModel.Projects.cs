/*
 * Plain data holders for comments and backings; Add inserts UpdateComments fields in this declared
 * order.
 */
using System;

namespace QuasaLia.WAModel.Projects
{
    public class UpdateComments
    {
        public int UpdateID, UserID;
        public string UserNickName, CommentContent;
        public DateTime CreatedTime;
        public bool IsProjectOwner;
    }

    public class ProjectBack { }

    public enum BackStatus { Wait, Arrived }
}
