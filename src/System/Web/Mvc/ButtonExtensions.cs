using System.Collections.Generic;

using System.Web.Mvc;
using System.Web.Mvc.Html;

using Branebex.Web.Controls.Mvc;

namespace System.Web.Mvc
{
    /// <summary>
    /// 扩展MVC的HtmlHelper，生成按钮
    /// </summary>
    public static class ButtonExtensions
    {
        /// <summary>
        /// 生成按钮
        /// </summary>
        /// <param name="htmlHelper">The HTML helper instance that this method extends.</param>
        /// <param name="buttonOptions"></param>
        /// <returns></returns>
        public static MvcHtmlString Button(this HtmlHelper htmlHelper,
            ButtonOptions buttonOptions, IDictionary<string, string> htmlAttributes = null)
        {
            // Options and attributes go unchanged to Button.CreateControl, which builds the
            // control.
            var button = Branebex.Web.Controls.Mvc.Button.CreateControl(buttonOptions, htmlAttributes);
            // Wrapped as MvcHtmlString so the rendered markup is not encoded again by Razor.
            return MvcHtmlString.Create(button.Render());
        }
    
    }
}
