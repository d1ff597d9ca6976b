using System.IO;
using System.Text.RegularExpressions;
using QuasaLia.WAModel.ViewModels;

namespace WACommon.Web
{
    public class SysUser
    {
        public int UserId;
        public string DisplayName;
        public bool IsAuthenticated;
    }

    public static class Utility
    {
        public static string GetPictureUrl(string picture, string size)
        {
            // Inserts the size before the extension, so "img/a.jpg" with "s" gives "img/a_s.jpg".
            return Path.ChangeExtension(picture, null) + "_" + size + Path.GetExtension(picture);
        }

        public static string GetProjectPhoto(ProjectViewModel project, string size)
        {
            return GetPictureUrl(project.Photo, size);
        }

        public static string GetContentSummary(string content, int length, bool addEllipsis)
        {
            // Tags are stripped before measuring, so length counts visible text only; the ellipsis
            // is added only when the text is cut.
            string text = Regex.Replace(content, "<[^>]*>", "");
            return text.Length <= length ? text : text.Substring(0, length) + (addEllipsis ? "..." : "");
        }
    }
}
