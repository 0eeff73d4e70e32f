using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.IO;
using System.Web.Routing;
using System.Web;
using Branebex.Web.Controls.Mvc;
namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// Renders the staff picker as one empty div whose attributes carry every setting; client
    /// script reads them on load.
    /// </summary>
    public static class UserSelectorExtensions
    {
        public static MvcHtmlString UserSelector(this HtmlHelper htmlHelper, UserSelectorOptions options)
        {
            var html = new Dictionary<string, string>();
            var class_list = new List<string>();
            var style = new Dictionary<string, string>();
            var javascript = new Dictionary<string, string>();

            // This class is always present, with the CssClass appended after it, so the page can
            // always find the picker element.
            class_list.Add("useroy-select");
            html.Add("data-type", "user");

            //id and name
            if (!string.IsNullOrEmpty(options.ID))
            {
                html.Add("data-id", options.ID);
            }
            if (!string.IsNullOrEmpty(options.Name))
            {
                html.Add("data-name", options.Name);
            }

            //css to class
            if (!string.IsNullOrEmpty(options.CssClass))
            {
                class_list.Add(options.CssClass);
            }

            //width
            if (options.Width != null)
            {
                // Width 0.5 gives "50%", as QQList turns its fractions into percents, and 200 gives
                // "200px".
                if (options.Width < 1 && options.Width != null)
                {
                    style.Add("width", (options.Width.Value * 100).ToString(System.Globalization.CultureInfo.InvariantCulture) + "%");
                }
                else
                {
                    style.Add("width", options.Width.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + "px");
                }
            }

            // Resolves "~/" against the application root, so the lookup address still works under
            // a virtual directory.
            var urlHelper = new UrlHelper(htmlHelper.ViewContext.RequestContext);
            var default_info = @"[";
            if (options.DefaultUserInfo != null && options.DefaultUserInfo.Count > 0)
            {
                foreach (var key in options.DefaultUserInfo.Keys)
                {
                    var datas = options.DefaultUserInfo[key];
                    // Each value must hold at least five entries (code, name, cert number, type,
                    // value) or indexing throws. Keys are not written out. Values are escaped for
                    // a JavaScript string.
                    default_info +=
                        @"{""userCode"":""" + HttpUtility.JavaScriptStringEncode(datas[0]) + @""",
                                      ""userName"":""" + HttpUtility.JavaScriptStringEncode(datas[1]) + @""",
                                      ""certNumber"":""" + HttpUtility.JavaScriptStringEncode(datas[2]) + @""",
                                      ""userType"":""" + HttpUtility.JavaScriptStringEncode(datas[3]) + @""",
                                      ""userValue"":""" + HttpUtility.JavaScriptStringEncode(datas[4]) + @"""},";
                }
                // Drops the comma after the last object. With no preselected staff the result is
                // "[]".
                default_info = default_info.TrimEnd(',');
            }
            default_info += @"]";

            if (string.IsNullOrEmpty(options.afterSelectScript))
            {
                // An empty callback defaults to a no-op function, so clickRight always receives a
                // function expression. The script is inserted unescaped.
                options.afterSelectScript = "function(){}";
            }
            javascript.Add("onLoad", @"function() {
    $(this).useroyselect({
        issingle: " + options.IsSingleSelect.ToString().ToLower()
                            + @",
        apiurl: """
                            + urlHelper.Content("~/Api/User/GetList").TrimEnd('/')
                            + @""",
        clickRight:" + options.afterSelectScript
                            + @"
            });
}");
            javascript.Add("pageSize", "20");
            javascript.Add("defaults", default_info);

            if (options.IsEnabled != null)
            {
                html.Add("data-disabled", "\"" + (!options.IsEnabled).ToString().ToLower() + "\"");
            }
            html.Add("class", string.Join(" ", class_list));
            html.Add("style", string.Join(" ", style.Select(i => { return i.Key + ":" + i.Value; })));
            // Produces the body of an object literal without braces, e.g.
            // pageSize:20,defaults:[...].
            html.Add("data-options", string.Join(",", javascript.Select(i => { return i.Key + ":" + i.Value; })));
            // Attribute values are wrapped in single quotes, so single quotes are encoded on top
            // of the attribute encoding.
            var outHtml = String.Format(
                   @"<div {0}></div>",
                   string.Join(" ", html.Select(i => { return i.Key + "=" + "'" + HttpUtility.HtmlAttributeEncode(i.Value).Replace("'", "&#39;") + "'"; })));
            return MvcHtmlString.Create(outHtml);
        }
    }

}
