/*
 * Extends the editable column so its options render as a checkbox input whose name comes from
 * FieldName; Render adds nothing and returns the base output.
 */
using System;
using System.Collections.Generic;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 复选框列
    /// </summary>
    public class CheckButtonColumn : EditableColumn
    {
        /// <summary>
        /// 绑定字段的大写名
        /// </summary>
        public string FieldName { get; set; }
        /// <summary>
        /// 构造方法
        /// </summary>
        public CheckButtonColumn() { }

        /// <summary>
        /// 获取选项列表
        /// </summary>
        protected override IDictionary<string, string> GetOptionsList()
        {
            IDictionary<string, string> optionsList = base.GetOptionsList();
            optionsList.Add("type", "checkbox");
            // FieldName is trimmed, so " Age " gives submitCheckColumnData_Age; a null or empty
            // FieldName gets default plus the first six GUID characters, which differ on every
            // call.
            optionsList.Add("name", string.Format("submitCheckColumnData_{0}", string.IsNullOrEmpty(this.FieldName) ? "default" + Guid.NewGuid().ToString().Substring(0, 6) : this.FieldName.Trim()));
            return optionsList;
        }

        /// <summary>
        /// 呈现此 控件
        /// </summary>
        public override string Render()
        {
            return base.Render();
        }
    }

}
