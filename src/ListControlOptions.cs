using System;
using System.Collections.Generic;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// List控件的参数
    /// </summary>
    public class ListControlOptions : BaseControlOptions
    {

        /// <summary>
        /// 每行显示的列
        /// </summary>
        public int  ColumnCount { get; set; }
        /// <summary>
        /// 单个控件的宽度
        /// </summary>
        public Nullable<int> Width { get; set; }
        /// <summary>
        /// 默认被选中的值
        /// </summary>
        public List<object> SelectedValues { get; set; }
        /// <summary>
        /// 选项集合
        /// </summary>
        public List<ListControlItem> ItemList { get; set; }

       
        /// <summary>
        /// 指定一个外部地址路径，返回选项项的数据
        /// </summary>
        public string  ItemSourceUrl {get;set;}

        /// <summary>
        ///指定一个外部地址路径，返回选中项的数据 
        /// </summary>
        public string SelectedValueUrl { get; set; }

        /// <summary>
        /// 选项中，text对应的字段(用在ItemSourceUrl、SelectedValueUrl参数中)
        /// </summary>
        public string  TextField{get;set;}
        /// <summary>
        /// 选项中，value对应的字段(用在ItemSourceUrl、SelectedValueUrl参数中)
        /// </summary>
        public string ValueField { get; set; }
        /// <summary>
        /// 每个值被点击的回调方法(js) 
        /// </summary>
        public string OnClick { get; set; }

        /// <summary>
        /// Defaults to one item per row with empty item and selection lists, so callers can add
        /// without null checks.
        /// </summary>
        public ListControlOptions()
        {

            this.ItemList = new List<ListControlItem>();
            this.SelectedValues = new List<object>();
            this.ColumnCount = 1;
        }
    }
}
