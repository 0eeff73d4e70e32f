using System.Collections.Generic;
using System.Web.Mvc;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 创建位置条选项。
    /// </summary>
    public class PostionBarOptions : BaseControlOptions
    {
        /// <summary>
        /// 初始化 <see cref="PostionBarOptions" /> 类的新实例。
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
        }

        /// <summary>
        /// 获取或设置菜单集合。
        /// </summary>
        /// <value>
        /// 菜单集合。
        /// </value>
        public List<PostionBarButton> ButtonList { get; set; }

        /// <summary>
        /// 获取或设置右上角工具条菜单集合。
        /// </summary>
        /// <value>
        /// 右上角工具条菜单集合。
        /// </value>
        public List<ToolbarButton> ToolButtonList { get; set; }

        /// <summary>
        /// 获取或设置提示图标的Url。
        /// </summary>
        /// <value>
        /// 提示图标的Url。
        /// </value>
        public string NavIconUrl { get; set; }

        /// <summary>
        /// 获取或设置body部分的html代码。
        /// </summary>
        /// <value>
        /// body部分的html代码。
        /// </value>
        public string PostionInnerHtml { get; set; }
    }
}
