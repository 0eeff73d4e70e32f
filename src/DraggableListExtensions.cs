/*
 * Exposes DraggableList as an HtmlHelper extension that builds the control from the options and
 * optional attributes, renders it and wraps the markup as MvcHtmlString.
 */
using System.Collections.Generic;
using System.Web.Mvc;

namespace Branebex.Web.Controls.Mvc
{
    public static class DraggableListExtensions
    {
        /// <summary>
        /// 可拖动列表 的扩展方法
        /// </summary>
        public static MvcHtmlString DraggableList(this HtmlHelper htmlHelper, DraggableListControlOptions dragableListOptions, IDictionary<string, string> htmlAttributes = null)
        {
            return MvcHtmlString.Create(Branebex.Web.Controls.Mvc.DraggableList.CreateControl(dragableListOptions, htmlAttributes).Render());
        }
    }
}
