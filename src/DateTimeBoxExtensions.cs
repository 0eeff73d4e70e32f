/*
 * Adds a DateTimeBox helper to HtmlHelper that passes the text box options and optional attributes
 * to TextBox.CreateControl and returns the rendered markup without further encoding.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using System.Web;

namespace Branebex.Web.Controls.Mvc
{
    public static class DateTimeBoxExtensions
    {
        public static MvcHtmlString DateTimeBox(this HtmlHelper htmlHelper, TextBoxOptions textBoxOptions, IDictionary<string, string> htmlAttributes = null)
        {
            return MvcHtmlString.Create(TextBox.CreateControl(textBoxOptions, htmlAttributes).Render());
        }
    }
}
