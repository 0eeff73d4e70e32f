namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 工具条按钮参数
    /// </summary>
    public class ToolbarButtonOption : BaseControlOptions
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ToolbarButtonOption"/> class. 构造函数
        /// </summary>
        public ToolbarButtonOption()
        {
        }
    }
}
