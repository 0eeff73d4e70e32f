/*
 * Control kinds coded 0 through 9; Button is zero and so is the default value.
 */
using System.Web;
namespace Branebex.Web.Controls.Mvc.Helper
{
    public enum Control
    {
        Button = 0,
        LinkButton = 1,
        DropdownList = 0x2,
        DataGrid = 0x3,
        PostionBar = 0x4,
        SystemClock = 0x5,
        TextBox = 0x6,
        Toolbar = 0x7,
        ToolbarButton = 0x8,
        DateBox = 9,
    }
}
