/*
 * Button icon choices coded 0 to 6; an unset value equals Add.
 */
using System.Web;

namespace Branebex.Web.Controls.Mvc
{
    public enum ButtonIcon
    {
        Add = 0x0,
        Edit = 0x1,
        Delete = 0x2,
        Print = 0x3,
        App = 0x4,
        Search = 0x5,

        Save = 0x6,
    }
}
