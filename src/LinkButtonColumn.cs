/*
 * Describes a grid column that shows a link button. It adds its own entries to the base column
 * options. One is a type marker built from FieldName. Others are an optional enable field and
 * empty text, both quoted as script strings, and an isButton flag. The last is a dataIndex script
 * function that calls DataGridCommon.ExpandLinkColumn with the row item, text, handle and
 * formatter details.
 */
using System;
using System.Collections.Generic;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 连接按钮列
    /// </summary>
    public class LinkButtonColumn : DataGridColumn
    {
        /// <summary>
        /// 处理结果
        /// </summary>
        public string Handle = String.Empty;
        /// <summary>
        /// 连接按钮文本
        /// </summary>
        public string Text = string.Empty;

        private string _FieldName;
        /// <summary>
        /// FieldName
        /// </summary>
        public string FieldName
        {
            get { return _FieldName; }
            set { _FieldName = value; }
        }

        private string _EmptyText;
        /// <summary>
        /// EmptyText
        /// </summary>
        public string EmptyText
        {
            get { return _EmptyText; }
            set { _EmptyText = value; }
        }

        private string _EnableFieldName;
        /// <summary>
        /// EnableFieldName
        /// </summary>
        public string EnableFieldName
        {
            get { return _EnableFieldName; }
            set { _EnableFieldName = value; }
        }

        private Formatter _Formatter;
        /// <summary>
        /// Formatter
        /// </summary>
        public Formatter Formatter
        {
            get { return _Formatter; }
            set { _Formatter = value; }
        }

        /// <summary>
        /// GetOptionsList
        /// </summary>
        /// <returns></returns>
        protected override IDictionary<string, string> GetOptionsList()
        {
            IDictionary<string, string> options = base.GetOptionsList();

            // Without a FieldName, a six-character slice of a new GUID is used, so each call
            // produces a different type value.
            options.Add("type", string.Format("0x02{0}", (string.IsNullOrEmpty(FieldName) ? "0x00" + Guid.NewGuid().ToString().Substring(0, 6) : FieldName)));

            if (!string.IsNullOrEmpty(EnableFieldName))
            {
                options.Add("enable", "'" + EnableFieldName + "'");
            }
            options.Add("isButton", "1");

            if (!string.IsNullOrEmpty(EmptyText))
            {
                options.Add("emptyText", "'" + EmptyText + "'");
            }

            // This placeholder is replaced through the indexer below once the script is built.
            options.Add("dataIndex", "");

            string itemArgument = "item";
            // A dotted name is turned into an accessor, for example "Order.Customer" gives
            // "itemOrder.GetCustomer". Only the first dot splits, so "A.B.C" gives "itemA.GetB.C".
            if (!string.IsNullOrEmpty(FieldName) && FieldName.IndexOf('.') > -1)
                itemArgument = "item" + FieldName.Split('.')[0] + ".Get" + FieldName.Substring(FieldName.IndexOf('.') + 1);


            // With Text "Edit", Handle "h" and an empty formatter string, this builds
            // "function(item){ return DataGridCommon.ExpandLinkColumn(item,'Edit','h',n,null);}",
            // where n is the formatter type as an integer.
            options["dataIndex"] = "function(item){ return DataGridCommon.ExpandLinkColumn(" + string.Format("{0},'{1}','{2}',{3},{4});",
                                    itemArgument, Text ?? "", Handle ?? "", (int)FormatterHelper.GetFormatterType(this.Formatter),
                                    (string.IsNullOrEmpty(FormatterHelper.GetFormatterString(this.Formatter)) ? "null" : "'" + FormatterHelper.GetFormatterString(this.Formatter) + "'"))
                               + "}";
            return options;
        }
    }
}
