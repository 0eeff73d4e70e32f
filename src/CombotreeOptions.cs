namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// Settings for a tree-style dropdown. DataSourceUrl is where the tree data is requested from.
    /// </summary>
    public class CombotreeOptions : BaseControlOptions
    {
        /// <summary>
        /// 选中项
        /// </summary>
        public object SelectedValue { get; set; }

        /// <summary>
        /// 必填
        /// </summary>
        public bool Required { get; set; }

        /// <summary>
        /// 请求路径
        /// </summary>
        public string DataSourceUrl { get; set; }

        /// <summary>
        /// 自定义样式
        /// </summary>
        public string Style { get; set; }

        /// <summary>
        /// Passed along with the data request. The format is not checked here.
        /// </summary>
        public string DataCondition { get; set; }

        public CombotreeOptions()
        {
        }
    }
}
