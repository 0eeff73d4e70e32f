/*
 * Renders a div showing the server's current date, hour and weekday name. When IsJump is true, a
 * jQuery script follows that opens a new window on click. CreateControl copies the class, ID and
 * jump flag from the options, together with any extra attributes. Render then merges the class and
 * id from GetAttributesList with those attributes through the base MergeAttributes. The text is
 * fixed when Render runs and is not refreshed on the page.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 系统时间控件
    /// </summary>
    public class SystemClock : BaseControl
    {
        /// <summary>
        /// 是否支持超链接【其值是控件ID值】
        /// </summary>
        public bool? IsJump { set; get; }

        /// <summary>
        /// 创建控件
        /// </summary>
        /// <param name="options"></param>
        /// <param name="attributes"></param>
        /// <returns></returns>
        public static SystemClock CreateControl(SystemClockOptions options, Dictionary<string, string> attributes = null)
        {
            var control = new SystemClock();
            // The passed dictionary is assigned by reference and becomes the control's own
            // attribute set.
            if (attributes != null) control.Attributes = attributes;
            control.CssClass = options.CssClass;
            control.ID = options.ID;
            control.IsJump = options.IsJump;
            return control;
        }


        /// <summary>
        /// 渲染方法
        /// </summary>
        /// <returns></returns>
        public override string Render()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<div ");
            // Each attribute is written as key='value' and joined by spaces, e.g. class='clock'
            // id='c1', with values inserted as given.
            sb.Append(string.Join(" ", MergeAttributes(GetAttributesList()).Select(i => string.Format("{0}='{1}'", i.Key, i.Value))));
            sb.Append(">");
            // The weekday name follows CurrentCulture, so it reads Monday under en-US and 星期一
            // under zh-CN.
            sb.AppendFormat(@" {0} {1}", DateTime.Now.ToString("yyyy年MM月dd日 HH时"), CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(DateTime.Now.DayOfWeek));
            sb.Append("</div>");
            // A null IsJump counts as false. The script uses ID as both the jQuery selector and
            // the URL for window.open, and it requires jQuery on the page.
            if (IsJump != null && IsJump.Value)
                sb.Append("<script type=\"text/javascript\">$(function () { $(\"#" + ID + "\").click(function () { window.open(\"" + ID + "\"); });});</script>"); //jquery 及Click事件

            return sb.ToString();
        }

        /// <summary>
        /// 获取控件HTML标签内的所有属性
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetAttributesList()
        {
            Dictionary<string, string> list = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(CssClass))
                list.Add("class", CssClass);
            // The id key is added even when ID is null or empty.
            list.Add("id", ID);

            return list;
        }
        
    }
}
