/*
 * Two-valued enumeration whose zero member, DefutButton, is the default; ImageButton is one.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using System.Security;


namespace Branebex.Web.Controls.Mvc
{
    public enum OpreationColStyles
    {
        DefutButton = 0,
        ImageButton = 1
    }
}
