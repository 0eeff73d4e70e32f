/*
 * Renders an empty div that a client-side draggable-list script is expected to fill. All settings
 * are passed in the div's style and data-options attributes. CreateControl copies a
 * DraggableListControlOptions onto a new instance, and Render turns it into a div through
 * GetPropertyList. GetPropertyList throws when a source URL is given without a title field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Drawing;
using Branebex.Common.Utility;
using System.Web.Mvc;
namespace Branebex.Web.Controls.Mvc {
    /// <summary>
    /// 拖动排序列表
    /// </summary>
    public class DraggableList : BaseFormControl {
        /// <summary>
        /// 数据集
        /// </summary>
        public List<DraggableItem> ItemList { get; set; }
        /// <summary>
        /// 数据源Url
        /// </summary>
        public string ItemSourceUrl { get; set; }

        /// <summary>
        /// 行高
        /// </summary>
        public int ItemHeight { get; set; }

        /// <summary>
        /// 标题数据库字段
        /// </summary>
        /// <example>
        /// 用于配置数据库中哪个字段为数据集中的显示标题
        /// </example>
        public string TitleField { get; set; }
        /// <summary>
        /// 图标数据库字段
        /// </summary>
        /// <example>
        /// 用于配置数据库中哪个字段为数据集中的显示图标
        /// </example>
        public string IconField { get; set; }

        /// <summary>
        /// 值数据库字段
        /// </summary>
        /// <example>
        /// 用于配置数据库中哪个字段为数据集中的隐藏值
        /// </example>
        public string ValueField { get; set; }
        /// <summary>
        /// 宽度
        /// </summary>
        public int? Width { get; set; }
        /// <summary>
        /// 高度
        /// </summary>
        public int? Height { get; set; }

        /// <summary>
        /// 背景颜色
        /// </summary>
        public Color ForeColor { get; set; }
        /// <summary>
        /// 属性配置
        /// </summary>
        protected IDictionary<string, string> GetPropertyList() {
            // The div gets an id and name only when they are set. Unlike AutoComplete, no id is
            // generated.
            Dictionary<string, string> options = new Dictionary<string, string>();

            if (!string.IsNullOrEmpty(ID)) {
                options.Add("id", ID);
            }

            if (!string.IsNullOrEmpty(Name)) {
                options.Add("name", Name);
            }
            options.Add("class", "u-draggable-list");

            // With Width 300 and no Height, the style is
            // "width:300px;height:auto;overflow-y:hidden;".
            string divCss = "";
            if (Width.HasValue) {
                divCss += "width:" + Width.Value.ToString() + "px;";
            }
            else {
                divCss += "width:auto;";
            }

            if (Height.HasValue) {
                divCss += "height:" + Height.Value.ToString() + "px;";
            }
            else {
                divCss += "height:auto;";
            }

            divCss += "overflow-y:hidden;";

            options.Add("style", divCss);
       
            Dictionary<string, string> dataOptions = new Dictionary<string, string>();
            // The ForeColor property supplies this secondaryColor entry. Its text form comes from
            // ColorHelper.ToRGBString.
            dataOptions.Add("secondaryColor", @"""" + ColorHelper.ToRGBString(ForeColor) + @"""");

            if (!string.IsNullOrEmpty(ItemSourceUrl)) {
                dataOptions.Add("source", @"""" + ItemSourceUrl + @"""");
                // Rows loaded from the URL need a field to show as their title. The check runs
                // before any field entry is added.
                if (string.IsNullOrEmpty(TitleField)) {
                    throw new Exception("必须指定数据源Url时，必须为列表数据设定标题来源数据字段");
                }
            }

            // The string values are wrapped in double quotes, while itemHeight stays an unquoted
            // number. A typical result is source:"/items",titleField:"Name",itemHeight:30 after
            // the secondaryColor pair.
            if (!string.IsNullOrEmpty(TitleField)) {
                dataOptions.Add("titleField", @"""" + TitleField + @"""");
            }

            if (!string.IsNullOrEmpty(ValueField)) {
                dataOptions.Add("valueField", @"""" + ValueField + @"""");
            }
            if (!string.IsNullOrEmpty(IconField)) {
                dataOptions.Add("iconField", @"""" + IconField + @"""");
            }

            // ItemHeight is always emitted, even when it is 0.
            dataOptions.Add("itemHeight", ItemHeight.ToString());

            options.Add("data-options", string.Join(",", dataOptions.Select(i => string.Format("{0}:{1}", i.Key, i.Value))));

            return options;
        }
        /// <summary>
        /// 输出控件
        /// </summary>
        /// <returns></returns>
        public override string Render() {
            TagBuilder div = new TagBuilder("div");

            div.MergeAttributes(GetPropertyList());

            // Caller attributes are merged without replacing keys, so they cannot override id,
            // name, class, style or data-options.
            if (Attributes != null) {
                div.MergeAttributes(Attributes);
            }

            return div.ToString(TagRenderMode.Normal);
        }



        public static DraggableList CreateControl(DraggableListControlOptions dragableListOptions, IDictionary<string, string> attributes = null) {
            DraggableList dragableList = new DraggableList();
            dragableList.ID = dragableListOptions.ID;
            if (dragableListOptions.ItemList != null) {
                dragableList.ItemList = new List<DraggableItem>(dragableListOptions.ItemList);
            }

            dragableList.Name = dragableListOptions.Name;
            // Attributes may stay null here, which is why Render checks for null before merging.
            dragableList.Attributes = attributes;
            dragableList.ItemSourceUrl = dragableListOptions.ItemSourceUrl;
            dragableList.ItemList = dragableListOptions.ItemList;
            dragableList.ItemHeight = dragableListOptions.ItemHeight;
            dragableList.TitleField = dragableListOptions.TitleField;
            dragableList.ValueField = dragableListOptions.ValueField;
            dragableList.IconField = dragableListOptions.IconField;
            dragableList.Width = dragableListOptions.Width;
            dragableList.Height = dragableListOptions.Height;
            dragableList.ForeColor = dragableListOptions.ForeColor;
            return dragableList;
        }
    }
}
