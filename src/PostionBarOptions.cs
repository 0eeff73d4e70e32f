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
            // Both lists start empty so CreateControl can enumerate ButtonList without a null
            // check; a caller who assigns null to ButtonList will make CreateControl throw.
            ButtonList = new List<PostionBarButton>();
            ToolButtonList = new List<ToolbarButton>();
            // Default nav icon path; it is copied unchanged into the bar by CreateControl, so
            // clearing it here leaves the rendered img with only a leading slash.
            NavIconUrl = "/image/position/nav_h_icon.jpg";
            // ID may already be set by the base constructor; only an empty one is replaced, giving
            // an ID of "ID" plus six hex digits from a new GUID.
            if (string.IsNullOrEmpty(ID))
            {
                ID = string.Format("ID{0}", System.Guid.NewGuid().ToString().Replace("-", "").Substring(0, 6));
            }
        }
    }
}
