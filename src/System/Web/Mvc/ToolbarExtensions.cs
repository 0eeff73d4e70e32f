/*
 * Razor helper that builds a Toolbar control and returns its rendered markup as an unencoded
 * MvcHtmlString.
 */
using Branebex.Web.Controls.Mvc;
using System.Collections.Generic;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Web.Routing;

namespace System.Web.Mvc
{
    public static class ToolbarExtensions
    {
        public static MvcHtmlString Toolbar(this HtmlHelper htmlHelper,
                                            ToolbarOptions toolbarOptions,
                                            IDictionary<string, string> htmlAttributes = null)
        {
            // Because it is declared in System.Web.Mvc, the helper is found wherever that
            // namespace is imported; arguments pass straight to the factory.
            return MvcHtmlString.Create(
                                          Branebex.Web.Controls.Mvc.Toolbar.CreateControl(toolbarOptions, htmlAttributes).Render()
                                        );
        }
    }
}
