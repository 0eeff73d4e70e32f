/*
 * Maps each Control value to the name of the script class that drives it. The static constructor
 * fills the table once, and GetControlClassName reads it, returning an empty string when no name
 * is known.
 */
namespace Branebex.Web.Controls.Mvc.Helper
{
    using System.Collections.Generic;

    /// <summary>
    /// 控件辅助类
    /// </summary>
    internal class ControlHelper
    {
        /// <summary>
        /// 通过控件名字，得到相应的控件处理类中的JS变量
        /// </summary>
        protected static Dictionary<Control, string> ControlMapping = new Dictionary<Control, string>();
        
        /// <summary>
        /// 未定义的情况下的内容
        /// </summary>
        protected static string NoNameString = string.Empty;

        /// <summary>
        /// Initializes static members of the <see cref="ControlHelper"/> class. 静态构造函数
        /// </summary>
        static ControlHelper()
        {
            ControlMapping.Add(Control.LinkButton, "linkbutton");
            // Button and LinkButton share the linkbutton name.
            ControlMapping.Add(Control.Button, "linkbutton");
            ControlMapping.Add(Control.DropdownList, "combo");
            ControlMapping.Add(Control.DateBox, "datebox");
            ControlMapping.Add(Control.DataGrid, "datagrid");
            // These entries hold NoNameString, so they give the same empty result as a control
            // missing from the table.
            ControlMapping.Add(Control.PostionBar, NoNameString);
            ControlMapping.Add(Control.SystemClock, NoNameString);
            ControlMapping.Add(Control.TextBox, NoNameString);
            ControlMapping.Add(Control.Toolbar, NoNameString);
            ControlMapping.Add(Control.ToolbarButton, NoNameString);
        }

        /// <summary>
        /// 得到某个类型的控件的JS中操控该控件JS类的名字
        /// </summary>
        /// <param name="control">控件名字</param>
        /// <returns>JS类的名字</returns>
        internal static string GetControlClassName(Control control)
        {
            // ContainsKey guards the indexer, which would throw KeyNotFoundException for a missing
            // key. Entries copy NoNameString's value when the constructor runs, so a later change
            // to that field alters only this fallback.
            if (ControlMapping.ContainsKey(control))
            {
                return ControlMapping[control];
            }
            else
            {
                return NoNameString; // 默认是JS变量名为空
            }
        }
    }
}
