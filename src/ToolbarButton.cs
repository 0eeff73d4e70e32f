/*
 * Renders a toolbar button as an anchor tag. Its attributes come from GetPropertyList, and Text
 * becomes the link body.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Branebex.Web.Controls.Mvc {
    /// <summary>
    /// 工具栏按钮
    /// </summary>
    public class ToolbarButton : BaseControl {
        /// <summary>
        /// 按钮文本
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// 按钮样式
        /// </summary>
        public string Icon { get; set; }

        /// <summary>
        /// 单击事件
        /// </summary>
        public string OnClick { get; set; }
        public override string Render() {
            StringBuilder strButton = new StringBuilder();
            // Each attribute is written as key="value", and the pairs are separated by spaces.
            // When Text is empty, the anchor has no body.
            strButton.AppendFormat(@"<a {0}>",string.Join(" ",GetPropertyList().Select(x=>x.Key + @"=""" + x.Value + @"""")));
            if (!string.IsNullOrEmpty(Text)) {
                strButton.Append(Text);
            }
            strButton.Append(@"</a>");
            return strButton.ToString();
        }

        protected Dictionary<string, string> GetPropertyList() {
            Dictionary<string, string> optionList = new Dictionary<string, string>();

            optionList.Add("class", "u-toolbar-button");
            if (!string.IsNullOrEmpty(ID)) {
                optionList.Add("id", ID);
            }
            if (!string.IsNullOrEmpty(Name)) {
                optionList.Add("name", Name);
            }
            if (!string.IsNullOrEmpty(OnClick)) {
                // OnClick gets a "return " prefix, so "save()" becomes onclick="return save()" and
                // the handler's result decides the default action. Without OnClick, "return
                // false;" cancels it.
                optionList.Add("onclick", "return " + OnClick);
            }
            else {
                optionList.Add("onclick", "return false;");
            }

            Dictionary<string, string> dataOptions = new Dictionary<string, string>();

            // data-options is a comma-separated key:value list. Icon is quoted as a string
            // literal, so "icon-add" gives iconCls:'icon-add', and plain:true is always added.
            if (!string.IsNullOrEmpty(Icon)) {
                dataOptions.Add("iconCls", "'" + Icon + "'");
            }
            
            dataOptions.Add("plain", "true");

            optionList.Add("data-options", string.Join(",", dataOptions.Select(i=>string.Format("{0}:{1}",i.Key,i.Value))));
            // The javascript:void(0) href keeps the anchor clickable without navigating away.
            optionList.Add("href", "javascript:void(0);");

            return optionList;
        }
    }
}
