namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// Settings for an accordion-style tree; the bool? flags stay null when not set, so "not
    /// specified" can be told apart from false.
    /// </summary>
    public class AccordionTreeOptions : BaseControlOptions
    {
        /// <summary>
        /// 点击后触发
        /// </summary>
        public string OnClick { set; get; }

        /// <summary>
        /// 用来填充Item的样式
        /// </summary>
        public string DateItemCss { set; get; }

        /// <summary>
        /// 树绑定的数据源
        /// </summary>
        public string DataOptions { set; get; }

        /// <summary>
        /// 折叠面板式每Item（项目）都有相同的属性，这些属性只需要设置一次。
        /// </summary>
        public string AccordionItemOptions { set; get; }

        /// <summary>
        /// 是否是普通树
        /// </summary>
        public bool? IsNormalTree { set; get; }


        /// <summary>
        /// 是否是多选树
        /// </summary>
        public bool? IsCheckTree { set; get; }
    }
}
