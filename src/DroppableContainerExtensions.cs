/*
 * Exposes DroppableContainer as an HtmlHelper extension. It creates the control from the options
 * and the optional attribute dictionary, renders it to a string and wraps that string in
 * MvcHtmlString for direct output in a view.
 */
using System.Collections.Generic;
using System.Web.Mvc;

namespace Branebex.Web.Controls.Mvc
{
    public static class DroppableContainerExtensions
    {
        /// <summary>
        /// 可放置容器 的扩展方法
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="droppableContainerOptions"></param>
        /// <param name="htmlAttributes"></param>
        /// <returns></returns>
        public static MvcHtmlString DroppableContainer(this HtmlHelper htmlHelper, DroppableContainerOptions droppableContainerOptions, IDictionary<string, string> htmlAttributes = null)
        {
            return MvcHtmlString.Create(Branebex.Web.Controls.Mvc.DroppableContainer.CreateControl(droppableContainerOptions, htmlAttributes).Render());
        }
    }
}
