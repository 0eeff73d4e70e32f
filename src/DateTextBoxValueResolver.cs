/*
 * Turns a text box value into a year-month-day date string, or an empty string when the value is
 * null.
 */
using System;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 日期整理器，格式控制
    /// </summary>
    internal class DateTextBoxValueResolver : TextBoxValueResolver
    {
        public override string Execute(TextBox txtBox)
        {
            return txtBox.Value == null ? "" : Convert.ToDateTime(txtBox.Value).ToString("yyyy-MM-dd");
        }
    }
}
