using Branebex.Common;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 树菜单控件属性
    /// </summary>
    public class TreeOptions : BaseControlOptions
    {
        /// <summary>
        /// 菜单数据源路径
        /// </summary>
        public string ItemSourceUrl { get; set; }
        /// <summary>
        /// 是否为复选树
        /// </summary>
        public bool? IsCheckTree { get; set; }
        /// <summary>
        /// 是否级联选择
        /// </summary>
        public bool? IsCascadeCheck { get; set; }
        /// <summary>Initializes a new instance of the <see cref="TreeOptions"/> class.</summary>
        public TreeOptions()
        { }
    }
}
