/*
 * Carries the settings for QQList.CreateControl, which copies each of them onto a new control. The
 * constructor starts with an empty item list and one column. Blank TextField and ValueField fall
 * back to "Text" and "Value" during that copy. Width and item sizes follow the control's
 * pixel-or-percent rules.
 */
using System.Collections.Generic;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// QQList组件配置类
    /// </summary>
    public class QQListOptions : BaseControlOptions
    {
        public QQListOptions()
        {
            // CreateControl copies from this list, so setting it to null later makes creation
            // throw.
            ItemList = new List<ListControlItem>();
            this.ColumnCount = 1;
        }

        public int ColumnCount { get; set; }

        public int? Width { get; set; }
        public int? ItemWidth { get; set; }
        public int? ItemHeight { get; set; }

        /// <summary>
        /// 子元素集合
        /// </summary>
        public List<ListControlItem> ItemList { get; set; }

        /// <summary>
        /// 子元素远程获取地址
        /// </summary>
        public string ItemSourceUrl { get; set; }


        /// <summary>
        /// 文本字段名
        /// </summary>
        public string TextField { get; set; }

        /// <summary>
        /// 值字段名
        /// </summary>
        public string ValueField { get; set; }

        public string OnClick { get; set; }

        public string OnLoadSuccess { get; set; }
    }
}
