using System.Collections.Generic;
using System.Linq.Expressions;

using System.Web.Mvc;
using System.Web.Mvc.Html;

using Branebex.Web.Controls.Mvc;

namespace System.Web.Mvc
{
    /// <summary>
    /// 扩展MVC的HtmlHelper，生成LinkButton
    /// </summary>
    public static class LinkButtonExtensions
    {
        /// <summary>
        /// 生成 LinkButton
        /// </summary>
        /// <param name="htmlHelper">The HTML helper instance that this method extends.</param>
        /// <param name="linkButtonOptions"></param>
        /// <returns></returns>
        public static MvcHtmlString LinkButton(this HtmlHelper htmlHelper,
            LinkButtonOptions linkButtonOptions, IDictionary<string, string> htmlAttributes=null)
        {
            // The options and attributes go straight to LinkButton.CreateControl; any defaults or
            // checks on them are applied there, not here.
            var linkButton = Branebex.Web.Controls.Mvc.LinkButton.CreateControl(linkButtonOptions, htmlAttributes);
            // Wrapped as MvcHtmlString so Razor writes the rendered markup as-is instead of
            // HTML-encoding it again.
            return MvcHtmlString.Create(linkButton.Render());
        }
    }//end class
}
