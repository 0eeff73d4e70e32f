using System;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// ComboGrid
    /// </summary>
    public class ComboGridOptions : BaseControlOptions
    {
        /// <summary>
        /// OnSelect
        /// </summary>
        public string OnSelect { get; set; }

        /// <summary>
        /// OnChange
        /// </summary>
        public string OnChange { get; set; }

        /// <summary>
        /// 是否必须
        /// </summary>
        public bool? IsRequired { get; set; }

        /// <summary>
        /// 宽度
        /// </summary>
        public int? Width { get; set; }

        /// <summary>
        /// 高度
        /// </summary>
        public int? Height { get; set; }
        /// <summary>
        /// 文本字段
        /// </summary>
        public string TextField { get; set; }
        /// <summary>
        /// 空文本
        /// </summary>
        public string EmptyText { get; set; }
        /// <summary>
        /// 值字段
        /// </summary>
        public string ValueField { get; set; }
        /// <summary>
        /// 已选的值
        /// </summary>
        public Object SelectedValue { get; set; }
        /// <summary>
        /// 已选的索引
        /// </summary>
        public int? SelectedIndex { get; set; }
        /// <summary>
        /// 已选的文本
        /// </summary>
        public string SelectedText { get; set; }
        /// <summary>
        /// 自动加载
        /// </summary>
        public bool? IsAutoComplete { get; set; }
        /// <summary>
        /// 触发重载的文本数量
        /// </summary>
        public int? MinReloadCharactor { get; set; }
        /// <summary>
        /// GridOptions
        /// </summary>
        public DataGridOptions GridOptions { get; set; }
    }
}
