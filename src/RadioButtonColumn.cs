/*
 * Describes an editable grid column that shows a radio button in each row. GetOptionsList adds
 * radio-specific entries to the base option list as JavaScript literal fragments. These entries
 * are a radio flag, a column type, the numeric value the button stands for, an optional custom
 * input name and the bound field. Render only passes through to the base implementation.
 */
using System;
using System.Collections.Generic;

namespace Branebex.Web.Controls.Mvc
{
    public class RadioButtonColumn : EditableColumn
    {
        public RadioButtonColumn()
            : base()
        {
        }

        /// <summary>
        /// 数据数据库字段名称
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// 单元格
        /// </summary>
        public int RadioValue { get; set; }


        /// <summary>
        /// Name自定义
        /// </summary>
        public string CustomName { get; set; }

        protected override IDictionary<string, string> GetOptionsList()
        {
            var options = base.GetOptionsList();
            options.Add("radiobox", "'true'");
            options.Add("columnType", "'radiobox'");
            // RadioValue is written as a bare number.
            options.Add("radioValue", RadioValue.ToString());

            if (CustomName != null)
            {
                // CustomName is inserted without quotes, so callers must supply a quoted string or
                // a script expression.
                options.Add("customName", CustomName);
            }
            // The field name is trimmed. When it is missing, a random "emptyField_" name is used
            // that changes on every call.
            options.Add("field", string.Format("'{0}'", string.IsNullOrEmpty(this.FieldName) ? "emptyField_" + Guid.NewGuid().ToString().Substring(0, 6) : this.FieldName.Trim()));
            return options;
        }

        public override string Render()
        {
            return base.Render();
        }

    }
}
