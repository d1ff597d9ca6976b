/*
 * Serializable view models filled by name from query columns; a null column leaves that field at
 * its default value.
 */
using System;

namespace QuasaLia.WAModel.ViewModels
{
    [Serializable]
    public class ProjectViewModel
    {
        public int ProjectId;
        public int? ProjectUserId;
        public string CategoryName, Location, Photo;
    }

    [Serializable]
    public class UpdateViewModel
    {
        public int ProjectId, ProjectOwnerId, Sequence;
        public string UpdateTitle, UpdateContent, UserPhoto;
        public DateTime UpdateTime;
        public bool ShowContentBrief, OnlyBacker;
    }
}
