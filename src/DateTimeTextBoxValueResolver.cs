/*
 * Turns a text box value into a date with a 24-hour time to the second, or an empty string when
 * the value is null.
 */
using System;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 日期时间整理器，格式控制
    /// </summary>
    internal class DateTimeTextBoxValueResolver : TextBoxValueResolver
    {
        public override string Execute(TextBox txtBox)
        {
            return txtBox.Value == null ? "" : Convert.ToDateTime(txtBox.Value).ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
