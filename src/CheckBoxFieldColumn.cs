/*
 * Turns a bound column into a checkbox column by editing the base options afterwards and putting a
 * select-all checkbox in the header.
 */
namespace Branebex.Web.Controls.Mvc
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// CheckBox列信息
    /// </summary>
    public class CheckBoxFieldColumn : BoundFieldColumn
    {
        /// <summary>
        /// Gets or sets 多选择框绑定的数据字段
        /// </summary>
        public string CheckFieldName { get; set; }

        /// <summary>
        /// 得到属性集合
        /// </summary>
        /// <returns>属性集</returns>
        protected override IDictionary<string, string> GetOptionsList()
        {
            // Alignment is forced to center on every call, overriding any value set by the caller.
            this.Align = AlignStyle.Center;
            var dic = base.GetOptionsList();
            dic["width"] = "'30px'";
            dic.Add("editor", "'checkbox'");
            // field now comes from CheckFieldName, not FieldName; when it is empty the field gets
            // CheckField plus six random characters, which differ on each call.
            dic["field"] = string.Format("'{0}'", string.IsNullOrEmpty(this.CheckFieldName) ? "CheckField" + Guid.NewGuid().ToString().Substring(0, 6) : this.CheckFieldName.Trim());
            return dic;
        }

        /// <summary>
        /// 转化为HTML标签
        /// </summary>
        /// <returns>html标签</returns>
        public override string Render()
        {
            // Every render writes the same id, selectAllRowChkBtn, into the header.
            this.HeaderText = "<input type=\"checkbox\" id=\"selectAllRowChkBtn\" />";
            return base.Render();
        }
    }
}
