namespace Branebex.Web.Controls.Mvc
{
    using System.Collections.Generic;
    using System.Web;

    /// <summary>
    /// 位置导航控件的参数
    /// </summary>
    public class PostionBarOptions : BaseControlOptions
    {
        /// <summary>
        /// Gets or sets 面包屑按钮组
        /// </summary>
        public List<PostionBarButton> ButtonList { get; set; }
        /// <summary>
        /// Gets or sets 工具条菜单组
        /// </summary>
        public List<ToolbarButton> ToolButtonList { get; set; }
        /// <summary>
        /// Gets or sets 左侧图标
        /// </summary>
        public string NavIconUrl { get; set; }
        /// <summary>
        /// Gets or sets 位置栏的内部分特别是补充
        /// </summary>
        public string PostionInnerHtml { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PostionBarOptions"/> class. 构造函数
        /// </summary>
        public PostionBarOptions()
        {
            // The icon path is relative, so it resolves against the page that renders the bar
            // unless a caller replaces it.
            NavIconUrl = "Controls/Mvc/Assets/images/home.png";
            // ID may already be set by the base constructor; only an empty one is replaced, giving
            // an ID of "ID" plus six hex digits from a new GUID.
            if (string.IsNullOrEmpty(ID))
            {
                ID = string.Format("ID{0}", System.Guid.NewGuid().ToString().Replace("-", "").Substring(0, 6));
            }
        }
    }
}
