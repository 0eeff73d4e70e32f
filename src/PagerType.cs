/*
 * Pager kinds: Normal is zero and so is the default, and Simple is one.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Drawing.Design;

namespace Branebex.Web.Controls.Mvc
{
    public enum PagerType
    {
        Normal = 0,
        Simple = 0x1
    }
}
