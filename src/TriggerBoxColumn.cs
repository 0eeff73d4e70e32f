/*
 * Builds the option map for a pop-up value picker column by adding type, key, handler and target
 * field entries, plus validation options when required, to EditableColumn's map. TriggerHandle and
 * ClearHandle start empty and are only emitted once given a value. TargetTextFieldName and
 * TargetFieldName must be set, or GetOptionsList throws partway through filling the map.
 */
using System;
using System.Collections.Generic;
using Branebex.Common.JSON;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 弹出值选择框列
    /// </summary>
    public class TriggerBoxColumn : EditableColumn
    {
        /// <summary>
        /// 用于输出HTML后扩展
        /// trigger函数
        /// </summary>
        public string TriggerHandle;

        /// <summary>
        /// 用于输出HTML后扩展
        /// clear函数
        /// </summary>
        public string ClearHandle;

        /// <summary>
        /// 文本框名称
        /// 如为空，则随机创建
        /// </summary>
        public string TextFieldName { get; set; }

        /// <summary>
        /// 隐藏域名称
        /// 如为空，则随机创建
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// 显示文本框名称(EasyWin指出该属性为额外扩展属性，虽在EasyWin给出的范例中使用该属性，但实际使用中不起作用，因此将该属性用于输出)
        /// 如为空，则抛出异常
        /// </summary>
        public string TargetTextFieldName { get; set; }

        /// <summary>
        /// 隐藏域名(EasyWin指出改属性为额外扩展属性)
        /// 如为空，则抛出异常
        /// </summary>
        public string TargetFieldName { get; set; }

        public TriggerBoxColumn()
        {
            this.TriggerHandle = string.Empty;
            this.ClearHandle = string.Empty;
        }

        protected override IDictionary<string, string> GetOptionsList()
        {
            var options = base.GetOptionsList();
            // An empty TextFieldName gets a generated name, e.g. "TEXT_FIELD-3f2a9c" from the
            // first six characters of a new Guid; the key below draws its own Guid, so the two
            // names differ and change on each call.
            options.Add("type", string.IsNullOrEmpty(TextFieldName) ? "TEXT_FIELD-" + Guid.NewGuid().ToString().Substring(0,6) : TextFieldName);
            options.Add("key", string.IsNullOrEmpty(FieldName) ? "TEXT_FIELD-" + Guid.NewGuid().ToString().Substring(0, 6) : FieldName);
            options.Add("combox", "");
            if (!string.IsNullOrEmpty(TriggerHandle))
            {
                options.Add("triggerHandle", TriggerHandle);
            }
            if (!string.IsNullOrEmpty(ClearHandle))
            {
                options.Add("clearHandle", ClearHandle);
            }
            // This check runs after the earlier entries were added, so a missing target field
            // aborts the whole option build with an exception.
            if (string.IsNullOrEmpty(TargetTextFieldName))
            {
                throw new Exception("弹出值选择框列必须设置TargetTextFieldName");
            }
            options.Add("targetTextFieldName", "'" + TargetTextFieldName + "'");
            if (string.IsNullOrEmpty(TargetFieldName))
            {
                throw new Exception("弹出值选择框列必须设置TargetFieldName");
            }
            options.Add("targetFieldName", "'" + TargetFieldName + "'");
            // A null IsRequired counts as not required, so no validation options are emitted.
            if (this.IsRequired != null && this.IsRequired.Value)
            {
                if (Validator == null)
                {
                    // Recreates a validator that was set to null, so ValidatorClass and GetOptions
                    // can always be read.
                    Validator = new ValidatorBox();
                }
                options.Add("validateClass", "'" + Validator.ValidatorClass + "'");
                // The validator options are serialized to JSON and every double quote is turned
                // into a single quote.
                options.Add("options", ConvertToJson.ToJson(Validator.GetOptions()).Replace("\"", "'"));
            }
            return options;
        }
    }
}
