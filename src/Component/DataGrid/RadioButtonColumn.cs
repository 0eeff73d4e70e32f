/*
 * Builds the client-side option pairs for a radio-button grid column. It extends the inherited
 * option list with fixed formatter and styler names, the selected value, and an "extend" entry
 * naming three controls that share one suffix. Render adds nothing to the base rendering.
 */
using System;
using System.Collections.Generic;

namespace Branebex.Web.Controls.Mvc.Component.DataGrid {
    /// <summary>
    /// 单选框列
    /// </summary>
    public class RadioButtonColumn : EditableColumn {
        /// <summary>
        /// 数据数据库字段名称
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// 默认选中值
        /// </summary>
        public int RadioValue { get; set; }
        /// <summary>
        /// 获得设置选项对集合
        /// </summary>
        /// <returns></returns>
        protected override IDictionary<string, string> GetOptionsList() {
            IDictionary<string, string> dictOptionPair = base.GetOptionsList();
            dictOptionPair.Add("formatter", "ltvCellFormat.RadioButtonFormat");
            dictOptionPair.Add("styler", "ltvCellFormat.alignCenter");

            dictOptionPair.Add("radioValue", RadioValue.ToString());

            // The suffix is the trimmed FieldName, for example " Sex " gives
            // "RadioButton_Sex,TextBox_Sex,HiddenField_Sex". An empty FieldName gets "field_" plus
            // six Guid characters, so the suffix differs on every call.
            dictOptionPair.Add("extend", string.Format("RadioButton_{0},TextBox_{0},HiddenField_{0}",
                string.IsNullOrEmpty(FieldName) ? "field_" + Guid.NewGuid().ToString().Substring(0,6) : FieldName.Trim()));

            return dictOptionPair;
        }

        public override string Render() {
            return base.Render();
        }
    }
}
