using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using Branebex.Common;
using Branebex.Common.JSON;
using Branebex.Web.Controls.Mvc.Helper;
using System.Web;
namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// Grid column edited through a combogrid; it emits its own script block instead of using the
    /// base options list.
    /// </summary>
    public class AutoCompleteColumn : EditableColumn
    {


        /// <summary>
        /// Autocomplete contructor ... no parameters at this time
        /// </summary>
        public AutoCompleteColumn()
            : base() { }


        #region 读取设置

        /// <summary>
        /// Height in pixels of the results list ... if not specified, table will
        /// expand and use height:auto
        /// </summary>
        public int? ScrollHeight { get; set; }

        /// <summary>
        /// Set to true to match any portion of the results, default is false
        /// to match from beginning of result only
        /// </summary>
        public bool? MatchContains { get; set; }

        /// <summary>
        /// If set to true, the textbox will only contain values from the data,
        /// a configurable validation option.
        /// </summary>
        public bool? MustMatch { get; set; }

        /// <summary>
        /// The first value from a result will be automatically surfaced in the textbox,
        /// with the autocompletion string selected/highlighted for ease of overwriting.
        /// </summary>
        public bool? AutoFill { get; set; }

        /// <summary>
        /// 自定义呈现函数全名称
        /// </summary>
        public string CustomFormatterFun { get; set; }


        /// <summary>
        /// 下拉列表的Web API地址
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// 字段名称
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// 用于显示的字段名称
        /// </summary>
        public string TextField { get; set; }

        /// <summary>
        /// 用于存储值的字段名称
        /// </summary>
        public string ValueField { get; set; }

        #endregion


        /// <summary>
        /// 获取
        /// </summary>
        /// <returns></returns>
        protected IDictionary<string, string> GetPropertyList()
        {
            Dictionary<string, string> autoCompletePropertyDic = new Dictionary<string, string>();
            autoCompletePropertyDic.Add("editor", "combogrid");


            // Unset nullable options are left out entirely, so the client default applies.
            if (this.ScrollHeight.HasValue)
                autoCompletePropertyDic.Add("scrollHeight", this.ScrollHeight.ToString());
            // bool.ToString gives "True"/"False", which is lowercased to be a valid script
            // literal.
            if (this.MatchContains.HasValue)
                autoCompletePropertyDic.Add("matchContains", this.MatchContains.ToString().ToLower());
            if (this.MustMatch.HasValue)
                autoCompletePropertyDic.Add("mustMatch", this.MustMatch.ToString().ToLower());
            if (this.AutoFill.HasValue)
                autoCompletePropertyDic.Add("autoFill", this.AutoFill.ToString().ToLower());


            // Same mandatory-field checks and exception messages as DropdownListColumn; the order
            // decides which missing field is reported first.
            if (!string.IsNullOrEmpty(this.Url))
            {
                UrlHelper url = new UrlHelper(HttpContext.Current.Request.RequestContext);
                autoCompletePropertyDic.Add("url", "'" + url.Content(this.Url) + "'");
            }
            else
            {
                throw new Exception("请求Url不能为空！");
            }

            if (!string.IsNullOrEmpty(FieldName))
                autoCompletePropertyDic.Add("field", @"'{0}'".FormatEx(FieldName));
            else
            {
                throw new Exception("字段名称不能为空！");
            }

            if (!string.IsNullOrEmpty(TextField))
                autoCompletePropertyDic.Add("textField", @"'{0}'".FormatEx(TextField));
            else
            {
                throw new Exception("显示名称不能为空！");
            }

            if (!string.IsNullOrEmpty(ValueField))
                autoCompletePropertyDic.Add("valueField", @"'{0}'".FormatEx(ValueField));
            else
            {
                throw new Exception("值字段名称不能为空！");
            }

            // CustomFormatterFun is emitted unquoted, so it must be a function name or expression.
            // The default returns the TextField property of the row, e.g. TextField "Name" gives
            // function(row){ return row.Name;}.
            if (!string.IsNullOrEmpty(CustomFormatterFun))
                autoCompletePropertyDic.Add("formatter", CustomFormatterFun);
            else
            {
                // The doubled braces are escapes for a literal brace in the format string.
                autoCompletePropertyDic.Add("formatter", @"function(row){{ return row.{0};}}".FormatEx(TextField));
            }


            // The fallback here is ValidatorBox, not DropdownListRequiredValidator as in the
            // dropdown column.
            if (IsRequired.HasValue && IsRequired.Value == true)
            {
                if (Validator == null)
                {
                    Validator = new ValidatorBox();
                }

                autoCompletePropertyDic.Add("validType", "'{0}'".FormatEx(Validator.ValidatorClass));

                autoCompletePropertyDic.Add("validParams", ConvertToJson.ToJson(Validator.GetOptions()).Replace("\"", "'"));
            }



            return autoCompletePropertyDic;
        }

        /// <summary>
        /// 生成脚本
        /// </summary>
        /// <returns></returns>
        public override string Render()
        {
            StringBuilder html = new StringBuilder();

            // Any missing mandatory field throws here, before any script is written.
            IDictionary<string, string> properties = GetPropertyList();
            string optionValue = string.Empty;

            html.Append(" <script type=\"text/javascript\">\n");
            html.Append("colModel.push({ \n");

            // Each dictionary entry becomes a key:value line of the object pushed onto the
            // page-level colModel array.
            html.Append(string.Join(",\n", properties.Select(i => string.Format("{0}:{1}", i.Key, i.Value))));

            html.AppendLine("}); \n");
            properties.TryGetValue("field", out optionValue);

            html.Append("selects[\"");

            // With no field value, the selects key written is the empty string.
            if (!string.IsNullOrWhiteSpace(optionValue))
            {
                html.Append("#extGrid_");
                html.Append(optionValue);
                html.Append("'");
            }
            html.Append("\"]=\"");

            // HeaderText goes into a double-quoted script string as-is, so a quote in it would
            // end the string early.
            html.Append(HeaderText);



            html.AppendLine("\";");

            html.AppendLine("</script> \n");

            return html.ToString();
        }
    }
}
