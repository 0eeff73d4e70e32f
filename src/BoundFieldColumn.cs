namespace Branebex.Web.Controls.Mvc
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Web;

    /// <summary>
    /// 绑定字段栏的参数
    /// </summary>
    public class BoundFieldColumn : DataGridColumn
    {
        /// <summary>
        /// Gets or sets 默认值
        /// </summary>
        public string DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets 字段名字
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// Gets or sets 字段格式化信息
        /// </summary>
        public Formatter Formatter { get; set; }

        /// <summary>
        /// Gets or sets 自定义的格式化信息
        /// </summary>
        public string CustomFormatFun { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BoundFieldColumn"/> class. 构造函数
        /// </summary>
        public BoundFieldColumn()
        {
            this.Formatter = Formatter.None;
        }

        /// <summary>
        /// 得到属性集合
        /// </summary>
        /// <returns>属性集</returns>
        protected override IDictionary<string, string> GetOptionsList()
        {
            var dic = base.GetOptionsList();

            // With no field name a random "CheckField" plus six GUID characters is used, so each
            // render of an unnamed column produces a different field.
            dic.Add("field", string.Format("'{0}'", string.IsNullOrEmpty(this.FieldName) ? "CheckField" + Guid.NewGuid().ToString().Substring(0, 6) : this.FieldName.Trim()));
            // This empty entry is overwritten below; adding it here fixes the key before the
            // formatter text is built.
            dic.Add("formatter", string.Empty);

            if (!string.IsNullOrEmpty(this.DefaultValue))
            {
                // The value is escaped for a JavaScript string and wrapped in single quotes.
                dic.Add("defaultValue", "'" + HttpUtility.JavaScriptStringEncode(this.DefaultValue) + "'");
            }

            string format = "val";
            if (!string.IsNullOrEmpty(this.FieldName) && this.FieldName.IndexOf('.') > -1)
            {
                // The part before the first dot becomes the tables key; the rest, which may still
                // hold dots, becomes the second lookup.
                format = "tables['" + this.FieldName.Trim().Split(new[] { '.' })[0].Trim() + "']['" + this.FieldName.Trim().Substring(this.FieldName.IndexOf('.') + 1).Trim() + "']";
            }

            // A custom format function given as a call such as "fmt(x)" is cut to "fmt", so only
            // its name reaches the script, which then calls format(val,row) on it.
            dic["formatter"] = "function(val,row){ return " + string.Format("$('@').formatter.formatContent({0},{1},{2},{3})", format, (int)FormatterHelper.GetFormatterType(this.Formatter), string.IsNullOrEmpty(FormatterHelper.GetFormatterString(this.Formatter)) ? "''" : "'" + FormatterHelper.GetFormatterString(this.Formatter) + "'", string.IsNullOrEmpty(this.CustomFormatFun) ? "''" : this.CustomFormatFun.IndexOf("(") > 0 ? this.CustomFormatFun.Substring(0, this.CustomFormatFun.IndexOf("(")) : this.CustomFormatFun) + ".format(val,row)}";
            return dic;
        }
    }
}
