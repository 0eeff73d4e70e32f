/*
 * Defines a grid column whose editor is a remote combobox. GetOptionsList adds to the inherited
 * options the editor kind, a resolved data URL, the field, text and value names, and, for required
 * columns, validator settings. The values are script fragments, so string values carry their own
 * single quotes.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using Branebex.Common;
using Branebex.Common.JSON;
using Branebex.Web.Controls.Mvc.Helper;
using System.Web;

namespace Branebex.Web.Controls.Mvc
{
    public class DropdownListColumn : EditableColumn
    {
        public DropdownListColumn()
            : base() { }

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

        /// <summary>
        /// 获取配置列表
        /// </summary>
        /// <returns></returns>
        protected override IDictionary<string, string> GetOptionsList()
        {
            // Starts from the inherited options, so the combobox entries are added on top of the
            // common column settings.
            IDictionary<string, string> optionDic = base.GetOptionsList();

            optionDic.Add("editor", "combobox");

            if (!string.IsNullOrEmpty(Url))
            {
                // Content resolves an application-relative path such as "~/api/items" against the
                // current request's root, so this must run while a request is being handled.
                UrlHelper url = new UrlHelper(HttpContext.Current.Request.RequestContext);

                optionDic.Add("url", @"'{0}'".FormatEx(url.Content(Url)));
            }
            else
            {
                // Url, FieldName, TextField and ValueField are checked in that order, and the
                // first null or empty one throws, so an incomplete column returns no options.
                throw new Exception("请求Url不能为空！");
            }

            if (!string.IsNullOrEmpty(FieldName))
                optionDic.Add("field", @"'{0}'".FormatEx(FieldName));
            else
            {
                throw new Exception("字段名称不能为空！");
            }

            if (!string.IsNullOrEmpty(TextField))
                optionDic.Add("textField", @"'{0}'".FormatEx(TextField));
            else
            {
                throw new Exception("显示名称不能为空！");
            }

            if (!string.IsNullOrEmpty(ValueField))
                optionDic.Add("valueField", @"'{0}'".FormatEx(ValueField));
            else
            {
                throw new Exception("值字段名称不能为空！");
            }

            if (IsRequired.HasValue && IsRequired.Value == true)
            {
                // A validator the caller has set is kept; the dropdown required validator is only
                // the default.
                if (Validator == null)
                {
                    Validator = new DropdownListRequiredValidator();
                }

                optionDic.Add("validType", "'{0}'".FormatEx(Validator.ValidatorClass));

                // Double quotes in the JSON are swapped for single quotes so the text fits the
                // generated script; this also alters double quotes inside values.
                optionDic.Add("validParams", ConvertToJson.ToJson(Validator.GetOptions()).Replace("\"", "'"));
            }


            return optionDic;
        }
    }
}
