using System.Collections.Generic;

namespace Branebex.Web.Controls.Mvc.Style
{
    /// <summary>
    /// Maps each control kind to the jQuery EasyUI class that styles it; the table is filled once,
    /// in the static constructor.
    /// </summary>
    internal class ControlCss
    {
        protected static Dictionary<Branebex.Web.Controls.Mvc.Helper.Control, string> DictControlCss
             = new Dictionary<Helper.Control, string>();
        /// <summary>
        /// Returned for any control not in the table, so callers always get a string, never null.
        /// </summary>
        protected static string DefaultControlCss="";

        static ControlCss()
        {
            // Dictionary.Add throws on a duplicate key, so each control may be listed only once
            // here.
            DictControlCss.Add(Branebex.Web.Controls.Mvc.Helper.Control.LinkButton, "easyui-linkbutton");
            DictControlCss.Add(Branebex.Web.Controls.Mvc.Helper.Control.Button, "easyui-linkbutton");
            DictControlCss.Add(Branebex.Web.Controls.Mvc.Helper.Control.DropdownList, "easyui-combobox");
            DictControlCss.Add(Branebex.Web.Controls.Mvc.Helper.Control.DateBox, "easyui-datetimebox");
            DictControlCss.Add(Branebex.Web.Controls.Mvc.Helper.Control.DataGrid, "easyui-datagrid");
            // An empty class marks controls that EasyUI does not style.
            DictControlCss.Add(Branebex.Web.Controls.Mvc.Helper.Control.PostionBar, "");
            DictControlCss.Add(Branebex.Web.Controls.Mvc.Helper.Control.SystemClock, "");
            DictControlCss.Add(Branebex.Web.Controls.Mvc.Helper.Control.TextBox, "");
            DictControlCss.Add(Branebex.Web.Controls.Mvc.Helper.Control.Toolbar, "");
            DictControlCss.Add(Branebex.Web.Controls.Mvc.Helper.Control.ToolbarButton, "");
        }

        internal static string GetControlCss(Branebex.Web.Controls.Mvc.Helper.Control control)
        {
            if (DictControlCss.ContainsKey(control)) return DictControlCss[control];
            else return DefaultControlCss;
        }
    }
}
