/*
 * Base for editable grid columns: it takes the option map built by DataGridColumn's GetOptionsList
 * and adds enableField, visibleField and onChanged entries, and derived columns extend that map
 * further. Field names are wrapped in single quotes so they are emitted as string literals, while
 * the handler is left bare as a function reference.
 */
using System.Collections.Generic;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 可编辑的DataGrid列
    /// </summary>
    public abstract class EditableColumn : DataGridColumn
    {
        /// <summary>
        /// 根据数据源中的某个字段判断该列的可编辑性
        /// 该字段值为1表示可编辑,反之为不可编辑
        /// </summary>
        public string EnableFieldName { get; set; }

        /// <summary>
        /// 根据数据源中的某个字段判断该列的可见性
        /// 该字段值为1表示可见,反之为不可见
        /// </summary>
        public string VisibleFieldName { get; set; }

        /// <summary>
        /// 是否必填标记
        /// </summary>
        public bool? IsRequired { get; set; }

        /// <summary>
        /// 列的onChanged事件
        /// </summary>
        public string OnChangedFunc { get; set; }

        /// <summary>
        /// 验证对象
        /// </summary>
        public ValidatorBox Validator { get; set; }

        public EditableColumn()
        {
            // Gives every column a default validator, so Validator is non-null unless a caller
            // later sets it to null.
            this.Validator = new ValidatorBox();
        }

        protected override IDictionary<string, string> GetOptionsList()
        {
            var options = base.GetOptionsList();
            if (!string.IsNullOrEmpty(EnableFieldName))
            {
                options.Add("enableField", "'" + EnableFieldName + "'");
            }
            if (!string.IsNullOrEmpty(VisibleFieldName))
            {
                options.Add("visibleField", "'" + VisibleFieldName + "'");
            }
            if (!string.IsNullOrEmpty(OnChangedFunc))
            {
                // Keeps only the text before the first "(": "onAgeChanged(row)" becomes
                // "onAgeChanged"; when "(" is missing (-1) or at index 0, the whole string is
                // kept.
                options.Add("onChanged", OnChangedFunc.IndexOf("(") > 0
                    ? OnChangedFunc.Substring(0, OnChangedFunc.IndexOf("("))
                    : OnChangedFunc);
            }
            return options;
        }
    }
}
