/*
 * Adds an HtmlHelper.SystemClock extension that builds the clock control from options and
 * attributes and returns its rendered markup as unencoded MvcHtmlString.
 */
using System.Collections.Generic;
using Branebex.Web.Controls.Mvc;

namespace System.Web.Mvc
{
    public static class SystemClockExtensions
    {
        public static MvcHtmlString SystemClock(this HtmlHelper htmlHelper, SystemClockOptions options, Dictionary<string, string> htmlAttributes = null)
        {
            return MvcHtmlString.Create(Branebex.Web.Controls.Mvc.SystemClock.CreateControl(options, htmlAttributes).Render());
        }

    }
}
