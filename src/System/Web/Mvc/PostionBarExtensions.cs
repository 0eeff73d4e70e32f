using System.Collections.Generic;

using System.Web.Mvc;
using System.Web.Mvc.Html;

using Branebex.Web.Controls.Mvc;

namespace System.Web.Mvc
{
    /// <summary>
    /// 扩展MVC的HtmlHelper，生成当前位置栏
    /// </summary>
    public static class PostionBarExtensions
    {
        /// <summary>
        /// 生成当前位置栏
        /// </summary>
        /// <param name="htmlHelper">The HTML helper instance that this method extends.</param>
        /// <param name="postionBarOptions"></param>
        /// <returns></returns>
        public static MvcHtmlString PostionBar(this HtmlHelper htmlHelper,
            PostionBarOptions postionBarOptions, Dictionary<string, string> htmlAttributes = null)
        {
            // Takes a concrete Dictionary, unlike the other helpers, which accept IDictionary;
            // callers must pass that type or null.
            var postionBar = Branebex.Web.Controls.Mvc.PostionBar.CreateControl(postionBarOptions, htmlAttributes);
            // Wrapped as MvcHtmlString so Razor emits the markup unencoded.
            return MvcHtmlString.Create(postionBar.Render());
        }
    
    }
}
