/*
 * Renders a checkbox-list control as one div whose attributes carry its configuration for
 * client-side script. Render calls GetPropertyList, which builds the id, name, class, width and
 * height attributes and packs the remaining settings into a single "validata" attribute as
 * space-separated key=value pairs. Caller-supplied Attributes are merged after that. CreateControl
 * fills a new instance from ListControlOptions and defaults the text and value field names to
 * "simple" and "detail". Items and selected values can be embedded inline as array literals or
 * referenced through URL attributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
namespace Branebex.Web.Controls.Mvc
{
    public class CheckList : BaseControl
    {
        #region 字段
        /// <summary>
        /// Defaults to one column and is written out as data-col.
        /// </summary>
        private int _columnCount = 1;
        #endregion

        #region 属性
        public int? Width { get; set; }
        public int? Height { get; set; }
        /// <summary>
        /// No range check is made, so any value, including zero or a negative one, is emitted
        /// unchanged.
        /// </summary>
        public int ColumnCount { get { return _columnCount; } set { _columnCount = value; } }
        public List<object> SelectedValues { get; set; }
        /// <summary>
        /// The setter is private, so callers fill this list in place, as CreateControl does with
        /// AddRange.
        /// </summary>
        public List<ListControlItem> ItemList { get; private set; }
        /// <summary>
        /// 选项列表数据源
        /// </summary>
        public string ItemSourceUrl { get; set; }
        /// <summary>
        /// 选中项数据源
        /// </summary>
        public string SelectedValueUrl { get; set; }
        /// <summary>
        /// 简称字段名
        /// </summary>
        public string TextField { get; set; }
        /// <summary>
        /// 详称字段名
        /// </summary>
        public string ValueField { get; set; }
        public bool? IsShow { get; set; }
        public bool? IsEnabled { get; set; }
        /// <summary>
        /// 点击一列是触发的javascript方法名
        /// </summary>
        public string OnClick { get; set; }
        #endregion

        #region 构造函数
        public CheckList()
            : base()
        {
            // Both lists start empty, so the Count checks in GetPropertyList work on a control
            // built with this constructor.
            SelectedValues = new List<object>();
            ItemList = new List<ListControlItem>();
        }
        #endregion

        #region 方法
        /// <summary>
        /// Assigns ID as a side effect when it is empty, so after the first call the generated id
        /// stays fixed and later renders reuse it.
        /// </summary>
        protected IDictionary<string, string> GetPropertyList()
        {
            IDictionary<string, string> propertyList = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(this.ID))
            {
                // The generated id combines a timestamp with the value of
                // BaseControl.NewIDIndex().
                this.ID = "id_branebex_radiolist_" + DateTime.Now.ToString("yyyyMMddhhmmss") + "_" + BaseControl.NewIDIndex();
            }
            propertyList.Add("id", this.ID);
            if (!string.IsNullOrEmpty(this.Name))
            {
                // The name attribute gets the "branebex_" prefix, but data-name below keeps the
                // raw Name.
                propertyList.Add("name", "branebex_" + this.Name);
            }
            // When CssClass is empty, a trailing space is left after the base class, giving
            // "branebex_checklist_ed ".
            propertyList.Add("class", string.Format("branebex_checklist_ed {0}", string.IsNullOrEmpty(this.CssClass) ? "" : this.CssClass));
            if (this.Width.HasValue)
            {
                propertyList.Add("width", this.Width.Value.ToString() + "px");
            }
            if (this.Height.HasValue)
            {
                propertyList.Add("height", this.Height.Value.ToString() + "px");
            }
            else
            {
                // Height falls back to 20px, while width has no default and is simply omitted.
                propertyList.Add("height", "20px");
            }
            IDictionary<string, string> validationList = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(this.Name))
            {
                // String settings are wrapped in double quotes and numbers and booleans are not,
                // so Name "tags" gives data-name="tags".
                validationList.Add("data-name", "\"" + this.Name + "\"");
            }
            else
            {
                validationList.Add("data-name", "\"" + this.ID + "\"");
            }
            validationList.Add("data-col", this.ColumnCount.ToString());
            // A remote item source needs both field names, and rendering throws without them.
            // CreateControl always fills both fields, so this can only trigger when the properties
            // are set directly.
            if (!string.IsNullOrEmpty(this.ItemSourceUrl))
            {
                validationList.Add("data-itemSourceUrl", "\"" + this.ItemSourceUrl + "\"");
                if (string.IsNullOrEmpty(this.TextField))
                {
                    throw new Exception("TextField属性不能为空");//选项列表数据源取值字段不能为空
                }
                if (string.IsNullOrEmpty(this.ValueField))
                {
                    throw new Exception("ValueField属性不能为空");//选项列表数据源取值字段不能为空
                }
            }
            // Null or true counts as shown, and only an explicit false writes "false". IsEnabled
            // follows the same rule below.
            if (this.IsShow == null || (this.IsShow.HasValue && this.IsShow.GetValueOrDefault()))
            {
                validationList.Add("data-isShow", "true");
            }
            else
            {
                validationList.Add("data-isShow", "false");
            }
            if (this.IsEnabled == null || (this.IsEnabled.HasValue && this.IsEnabled.GetValueOrDefault()))
            {
                validationList.Add("data-isEnabled", "true");
            }
            else
            {
                validationList.Add("data-isEnabled", "false");
            }
            if (!string.IsNullOrEmpty(TextField))
            {
                validationList.Add("data-textField", "\"" + this.TextField + "\"");//简称字段名
            }
            if (!string.IsNullOrEmpty(ValueField))
            {
                validationList.Add("data-valueField", "\"" + this.ValueField + "\"");//详称字段名
            }
            // This check is against null only, so an empty string still emits
            // data-selectedValueUrl="".
            if (this.SelectedValueUrl != null)
            {
                validationList.Add("data-selectedValueUrl", "\"" + SelectedValueUrl + "\"");
            }
            if (!string.IsNullOrEmpty(this.OnClick))
            {
                // The click handler name is inserted without quotes.
                validationList.Add("data-onClick", OnClick);
            }
            if (ItemList.Count > 0)
            {
                // When a field name is empty, the JSON keys fall back to "simple" and "detail",
                // the same defaults CreateControl applies. For example, TextField "name",
                // ValueField "id" and one item with text A and value 1 give '[{name:"A",id:"1"}]'; text
                // and value are escaped for a JavaScript string.
                validationList.Add("data-items", "'[" + string.Join(",", ItemList.Select(i => string.Format("{{{0}:\"{1}\",{2}:\"{3}\"}}", string.IsNullOrEmpty(this.TextField) ? "simple" : this.TextField, HttpUtility.JavaScriptStringEncode(i.Text), string.IsNullOrEmpty(this.ValueField) ? "detail" : this.ValueField, HttpUtility.JavaScriptStringEncode(Convert.ToString(i.Value))))) + "]'");
            }
            if (SelectedValues.Count > 0)
            {
                // Each value goes through ToString and is quoted, so the number 1 and the string
                // "1" both render as '["1"]'.
                validationList.Add("data-selectedValues", "'[" + string.Join(",", SelectedValues.Select(i => "\"" + HttpUtility.JavaScriptStringEncode(i.ToString()) + "\"")) + "]'");
            }
            // All pairs are joined into one attribute, and TagBuilder HTML-encodes attribute
            // values, so the inner quotes are output as entities.
            propertyList.Add("validata", string.Join(" ", validationList.Select(kv => string.Format("{0}={1}", kv.Key, kv.Value))));
            return propertyList;
        }

        public override string Render()
        {
            TagBuilder tagBuilder = new TagBuilder("div");
            // MergeAttributes without the replace flag keeps existing keys, so caller Attributes
            // merged afterwards can add new attributes but cannot override id, class or the others
            // set here.
            tagBuilder.MergeAttributes(GetPropertyList());
            if (Attributes != null)
            {
                tagBuilder.MergeAttributes(Attributes);
            }
            return tagBuilder.ToString(TagRenderMode.Normal);
        }
        /// <summary>
        /// Height is not copied from the options, so a control built here always uses the 20px
        /// default.
        /// </summary>
        public static CheckList CreateControl(ListControlOptions listControlOptions, IDictionary<String, String> attributes = null)
        {
            CheckList checkList = new CheckList();
            checkList.CssClass = listControlOptions.CssClass;
            checkList.ID = listControlOptions.ID;
            checkList.ItemList.AddRange(listControlOptions.ItemList);
            checkList.Name = listControlOptions.Name;
            checkList.IsShow = listControlOptions.IsShow;
            checkList.IsEnabled = listControlOptions.IsEnabled;
            // Assigns the options' list reference rather than a copy, so later changes to either
            // one are seen by both.
            checkList.SelectedValues = listControlOptions.SelectedValues;
            checkList.ItemSourceUrl = listControlOptions.ItemSourceUrl;
            checkList.SelectedValueUrl = listControlOptions.SelectedValueUrl;
            // Whitespace-only names are also replaced here, matching the "simple" and "detail"
            // fallbacks used in GetPropertyList.
            checkList.TextField = string.IsNullOrWhiteSpace(listControlOptions.TextField) ? "simple" : listControlOptions.TextField;
            checkList.ValueField = string.IsNullOrWhiteSpace(listControlOptions.ValueField) ? "detail" : listControlOptions.ValueField;
            checkList.Width = listControlOptions.Width;
            checkList.ColumnCount = listControlOptions.ColumnCount;
            checkList.OnClick = listControlOptions.OnClick;
            checkList.Attributes = attributes;
            return checkList;
        }

        #endregion
    }
}
