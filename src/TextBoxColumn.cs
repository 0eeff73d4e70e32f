/*
 * Describes a grid column edited through a text box, adding its type, its field name and, when the
 * column is required, validator settings to the options from EditableColumn.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using Branebex.Common.JSON;
using Branebex.Common.Utility;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 字符输入框列
    /// </summary>
    public class TextBoxColumn : EditableColumn
    {
        private string fieldName;

        /// <summary>
        /// 在展现数据时所加载的字段名称
        /// </summary>
        public string FieldName
        {
            get
            {
                return this.fieldName;
            }
            set
            {
                this.fieldName = value;
            }
        }

        protected override IDictionary<string, string> GetOptionsList()
        {

            IDictionary<string, string> list = base.GetOptionsList();
            list.Add("type", "\"textbox\"");
            // Without FieldName the name is _jGridTextBoxColumn plus the first six characters of a
            // new Guid, so it differs on every call; a set name is trimmed.
            list.Add("name", string.Format("\"{0}\"", string.IsNullOrEmpty(this.FieldName) ? "_jGridTextBoxColumn" + Guid.NewGuid().ToString().Substring(0, 6) : this.FieldName.Trim()));
            // A null IsRequired counts as false. When required, a default ValidatorBox is created
            // once and kept on the column, so later calls reuse it.
            if (this.IsRequired.HasValue ? this.IsRequired.Value : false)
            {
                //添加验证脚本
                if (this.Validator == null)
                {
                    this.Validator = new ValidatorBox();
                }
                list.Add("validatorname", "'" + this.Validator.ValidatorClass + "'");
                // Double quotes in the JSON are replaced with single quotes before the options are sent.
                list.Add("validatoroptions", this.Validator.GetOptions().ToJson().Replace("\"", "'"));
            }

            return list;
        }

        
    }
}
