/*
 * Four operation kinds coded 0 to 3; an unset value equals Add.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Drawing.Design;

namespace Branebex.Web.Controls.Mvc
{
    public enum Operation
    {
        Add = 0,
        Delete = 1,
        Update = 2,
        Custom = 3
    }
}
