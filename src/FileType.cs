/*
 * File kinds coded 1 to 5 plus ALL at 100, so an unset zero value matches no member.
 */
using System.Web;

namespace Branebex.Web.Controls.Mvc
{
    public enum FileType
    {
        ALL = 0x64,
        Document = 0x1,
        Picture = 0x2,
        Video = 0x3,
        PicAndVid = 0x4,
        Sound = 0x5
    }
}
