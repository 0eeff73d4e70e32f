/*
 * Alignment choices coded 0 to 2; an unset value equals Left.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Drawing.Design;

namespace Branebex.Web.Controls.Mvc
{
    public enum AlignStyle
    {
        Left = 0,
        Right = 1,
        Center = 2
    }
}
