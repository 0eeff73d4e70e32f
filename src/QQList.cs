/*
 * Renders a grid-like panel of selectable items as a div that a client-side easyui-qqList widget
 * turns into the real control. GetPropertyList assembles the div attributes. It also packs all
 * widget settings into a single data-options string of key:value JavaScript fragments. Items can
 * be inlined from ItemList, loaded from ItemSourceUrl, or both. Render merges these attributes
 * with any caller attributes into the tag. CreateControl is the factory used by the HtmlHelper
 * extensions. It copies a QQListOptions object and supplies default field names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// qq面板
    /// </summary>
    public class QQList : BaseControl
    {
        public QQList()
        {
            // ItemList has a private setter, so callers add to this list rather than replacing it.
            ItemList = new List<ListControlItem>();
        }

        public int? Width { get; set; }
        public int? ItemWidth { get; set; }
        public int? ItemHeight { get; set; }

        /// <summary>
        /// The column count defaults to 1 and is written to data-options unchecked.
        /// </summary>
        private int columnCount = 1;
        /// <summary>
        /// 列数
        /// </summary>
        public int ColumnCount
        {
            get
            {
                return columnCount;
            }
            set
            {
                columnCount = value;
            }
        }
        public List<ListControlItem> ItemList { get; private set; }
        public string ItemSourceUrl { get; set; }

        public string TextField { get; set; }

        public string ValueField { get; set; }

        public bool? IsEnabled { get; set; }

        public string OnClick { get; set; }

        public string OnLoadSuccess { get; set; }

        //<div id="layout" class="easyui-qqList" style="padding:5px;background:#fff;border-radius:5px;" data-options=" itemWidth:'12%', itemHeight:'50px', data:icondata, valueField:'iconCls', textField:'text', columnCount:17, onClick:demo.onClick ">							</div>
        protected IDictionary<string, string> GetPropertyList()
        {
            // Option values are emitted verbatim, so strings carry their own quotes while numbers,
            // booleans and callbacks stay bare.
            IDictionary<string, string> attributeDictionary = new Dictionary<string, string>();

            if (string.IsNullOrEmpty(this.ID))
            {
                // An ID is generated once and stored on the control, so later renders reuse it. It
                // combines the current time down to ten-thousandths of a second with NewIDIndex.
                this.ID = "dynamic_qqlist_" + DateTime.Now.ToString("yyyMMddHHmmssffff") + "_" + NewIDIndex();
            }

            attributeDictionary.Add("id", ID);
            if (!string.IsNullOrEmpty(this.Name))
            {
                // The div's name gets a "div" prefix, while the bare Name becomes itemName in the
                // options.
                attributeDictionary.Add("name", "div" + Name);
            }
            //class
            attributeDictionary.Add("class", string.Format("easyui-qqList {0}", (string.IsNullOrEmpty(this.CssClass) ? "" : this.CssClass)));

            if (Width != null)//整个面板的大小
            {
                // Width is an integer: values above 1 are pixels, and 1 or less is multiplied by
                // 100 as a percentage. For example, 1 gives "100%" and 0 gives "0%". The result
                // goes into a width attribute, not a style.
                if (Width > 1)
                {
                    attributeDictionary.Add("width", Width.Value.ToString() + "px");
                }
                else
                {
                    attributeDictionary.Add("width", (Width.Value * 100).ToString() + "%");
                }
            }

            Dictionary<string, string> options = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(this.Name))
            {
                options.Add("itemName", "'" + Name + "'");
            }
            else
            {
                // Without a Name, the items take the element ID as their name.
                options.Add("itemName", "'" + ID + "'");
            }

            options.Add("columnCount", ColumnCount.ToString());

            if (this.ItemWidth != null)//单个item的大小
            {
                options.Add("itemWidth", "'" + ItemWidth.Value.ToString() + "px'");
            }
            else
            {
                // Each item defaults to 32 by 32 pixels.
                options.Add("itemWidth", "'32px'");
            }
            if (this.ItemHeight != null)
            {
                options.Add("itemHeight", "'" + ItemHeight.Value.ToString() + "px'");
            }
            else
            {
                options.Add("itemHeight", "'32px'");
            }

            if (!string.IsNullOrEmpty(this.ItemSourceUrl))
            {
                // Remote loading needs both field names, and a missing one throws while rendering.
                // CreateControl fills in "Text" and "Value", so only controls built directly can
                // hit this.
                options.Add("url", "'" + ItemSourceUrl + "'");

                if (string.IsNullOrEmpty(this.TextField))
                {
                    throw new Exception("指定了ItemSourceUrl就一定要设置TextField");
                }
                if (string.IsNullOrEmpty(this.ValueField))
                {
                    throw new Exception("指定了ItemSourceUrl就一定要设置ValueField");
                }
            }
            // Only an explicit false disables the control; null counts as enabled.
            if (IsEnabled == false)
            {
                options.Add("isEnabled", "false");
            }
            else
            {
                options.Add("isEnabled", "true");
            }

            if (!string.IsNullOrEmpty(this.TextField))
            {
                options.Add("textField", "'" + TextField + "'");
            }
            if (!string.IsNullOrEmpty(this.ValueField))
            {
                options.Add("valueField", "'" + ValueField + "'");
            }
            if (!string.IsNullOrEmpty(this.OnClick))
            {
                // Callbacks are inserted unquoted, so they must be JavaScript expressions such as
                // function names.
                options.Add("onClick", OnClick);
            }

            if (!string.IsNullOrEmpty(this.OnLoadSuccess))
            {
                options.Add("onLoadSuccess", OnLoadSuccess);
            }

            // Each item becomes an object literal keyed by the configured field names, with Text
            // and Value as fallbacks. The values are JavaScript-string encoded, and a null Value
            // becomes an empty string. For example, text "a" with value 1 yields {
            // Text:'a',Value:'1' }.
            if (ItemList.Count > 0)
            {
                //"data":[{ text:'text11',value:'anyValue11'},{text:'text12',value:'anyValue12'},{text:'text13',value:'anyValue13'}]
                options.Add("data", "[" + string.Join(",", ItemList.Select(x => string.Format("{{ {0}:'{1}',{2}:'{3}' }}",
                    (string.IsNullOrEmpty(this.TextField) ? "Text" : TextField),
                    HttpUtility.JavaScriptStringEncode(x.Text),
                    (string.IsNullOrEmpty(this.ValueField) ? "Value" : ValueField),
                    HttpUtility.JavaScriptStringEncode(Convert.ToString(x.Value))
                     ))) + "]");
            }

            attributeDictionary.Add("data-options", string.Join(",", options.Select(x => string.Format("{0}:{1}", x.Key, x.Value))));

            return attributeDictionary;
        }

        /// <summary>
        /// 编译
        /// </summary>
        /// <returns></returns>
        public override string Render()
        {
            TagBuilder tagBuilder = new TagBuilder("div"); //控件使用div标签

            // The generated attributes go in first. MergeAttributes does not replace existing
            // keys, so caller attributes cannot override id, class or data-options.
            tagBuilder.MergeAttributes(GetPropertyList());

            //2015-1-27 14:00:35 添加添加
            if (this.Attributes != null)//合并自定义attributes
            {
                tagBuilder.MergeAttributes(this.Attributes);
            }

            return tagBuilder.ToString(TagRenderMode.Normal);
        }

        /// <summary>
        /// 辅助方法型创建
        /// </summary>
        /// <returns></returns>
        public static QQList CreateControl(QQListOptions qqListOptions, IDictionary<string, string> attributes = null)
        {
            // This factory maps options onto a new control. ItemList is copied, so later changes
            // to the options list do not reach the control. A null options ItemList makes AddRange
            // throw.
            var control = new QQList();
            control.CssClass = qqListOptions.CssClass;
            control.ID = qqListOptions.ID;
            control.ItemList.AddRange(qqListOptions.ItemList);
            control.Name = qqListOptions.Name;
            control.IsShow = qqListOptions.IsShow;
            control.IsEnabled = qqListOptions.IsEnabled;
            control.ItemSourceUrl = qqListOptions.ItemSourceUrl;
            // A blank field name falls back to "Text" or "Value", so the item data and the URL
            // check always have names.
            control.TextField = string.IsNullOrWhiteSpace(qqListOptions.TextField) ? "Text" : qqListOptions.TextField;
            control.ValueField = string.IsNullOrWhiteSpace(qqListOptions.ValueField) ? "Value" : qqListOptions.ValueField;
            control.Width = qqListOptions.Width;
            control.ItemWidth = qqListOptions.ItemWidth;
            control.ItemHeight = qqListOptions.ItemHeight;
            control.ColumnCount = qqListOptions.ColumnCount;
            control.OnClick = qqListOptions.OnClick;
            control.OnLoadSuccess = qqListOptions.OnLoadSuccess;
            control.Attributes = attributes;
            return control;
        }
    }
}
