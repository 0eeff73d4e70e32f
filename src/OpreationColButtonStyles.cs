/*
 * Button colour styles coded 0 to 3; an unset value equals Default.
 */
using System.Web;

namespace Branebex.Web.Controls.Mvc
{
    public enum OpreationColButtonStyles
    {
        Default = 0x0,
        Blue = 0x1,
        Red = 0x2,
        Green = 0x3,
    }
}
