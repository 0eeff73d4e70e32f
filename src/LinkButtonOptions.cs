using System.Collections.Generic;
using System.Web.Mvc;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 创建链接按钮选项。
    /// </summary>
    public class LinkButtonOptions : BaseControlOptions
    {
        /// <summary>
        /// 初始化 <see cref="LinkButtonOptions" /> 类的新实例。
        /// </summary>
        public LinkButtonOptions()
        {
        }

        /// <summary>
        /// 获取或设置图标URL。
        /// </summary>
        /// <value>
        /// 图标URL。
        /// </value>
        public string ImageURL { get; set; }

        /// <summary>
        /// 获取或设置显示的文本。
        /// </summary>
        /// <value>
        /// 显示的文本。
        /// </value>
        public string Text { get; set; }

        /// <summary>
        /// 获取或设置指定链接目标资源的URL。
        /// </summary>
        /// <value>
        /// 指定链接目标资源的URL。
        /// </value>
        public string Href { get; set; }

        /// <summary>
        /// 获取或设置指定加载链接目标资源的方式。
        /// </summary>
        /// <value>
        /// 指定加载链接目标资源的方式。
        /// </value>
        public TargetTypeEnum? Target { get; set; }

        /// <summary>
        /// 获取或设置鼠标事件中触发的JS方法。
        /// </summary>
        /// <value>
        /// 鼠标事件中触发的JS方法。
        /// </value>
        public Dictionary<MouseEventEnum, string> Function { get; set; }
    }
}
