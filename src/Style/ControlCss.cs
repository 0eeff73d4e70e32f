/*
 * Maps each control kind to the CSS class string used to mark it up. The static constructor fills
 * the shared table once, before first use, and GetControlCss reads it, falling back to
 * DefaultControlCss for kinds never registered.
 */
using System.Collections.Generic;
using Branebex.Web.Controls.Mvc.Helper;

namespace Branebex.Web.Controls.Mvc.Style
{
    internal class ControlCss
    {
        /// <summary>
        /// Each key is added once because Dictionary.Add throws on a duplicate key.
        /// </summary>
        protected static Dictionary<Control, string> DictControlCss
             = new Dictionary<Control, string>();
        protected static string DefaultControlCss="";

        static ControlCss()
        {
            DictControlCss.Add(Control.LinkButton, "easyui-linkbutton");
            DictControlCss.Add(Control.Button, "easyui-linkbutton");
            DictControlCss.Add(Control.DropdownList, "easyui-combobox");
            DictControlCss.Add(Control.DateBox, "easyui-datetimebox");
            DictControlCss.Add(Control.DataGrid, "easyui-datagrid");
            // These kinds are registered with no class, so the lookup returns this entry rather
            // than the default.
            DictControlCss.Add(Control.PostionBar, "");
            DictControlCss.Add(Control.SystemClock, "");
            DictControlCss.Add(Control.TextBox, "");
            DictControlCss.Add(Control.Toolbar, "");
            DictControlCss.Add(Control.ToolbarButton, "");
        }

        internal static string GetControlCss(Control control)
        {
            // Checking ContainsKey first avoids the KeyNotFoundException that indexing an
            // unregistered kind would throw.
            if (DictControlCss.ContainsKey(control)) return DictControlCss[control];
            else return DefaultControlCss;
        }
    }
}
