/*
 * Mouse event kinds coded 0 to 2; an unset value equals OnClick.
 */
using System.Web;

namespace Branebex.Web.Controls.Mvc
{
    public enum MouseEventEnum
    {
        OnClick = 0,
        OnMouseOver = 0x1,
        OnMouseOut = 0x2,
    }
}
