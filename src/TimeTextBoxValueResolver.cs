/*
 * Formats a text box value as a 24-hour time to the second, or an empty string when the value is
 * null.
 */
using System;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 时间整理器 格式控制
    /// </summary>
    internal class TimeTextBoxValueResolver : TextBoxValueResolver
    {
        public override string Execute(TextBox txtBox)
        {
            // A TimeSpan keeps only hours, minutes and seconds, so 1.02:03:04 becomes "02:03:04".
            // Other values go through Convert.ToDateTime.
            if (txtBox.Value is TimeSpan)
                return txtBox.Value == null ? "" : ((TimeSpan)txtBox.Value).ToString(@"hh\:mm\:ss");
            else
                return txtBox.Value == null ? "" : Convert.ToDateTime(txtBox.Value).ToString("HH:mm:ss");
        }
    }
}
