/*
 * Builds the markup for a user picker as one empty div. The div's attributes carry a class list,
 * an optional width style and a data-options string whose onLoad script calls the useroyselect
 * plugin. Options are first collected into four dictionaries, then each dictionary is joined into
 * a single attribute value. Default users are written by hand into a JSON array string.
 */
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
    public static class UserSelectorExtensions
    {
        public static MvcHtmlString UserSelector(this HtmlHelper htmlHelper, UserSelectorOptions options)
        {
            // Dictionary.Add throws on a duplicate key, so each attribute key is added once;
            // class, style and data-options are added only after all the options are read.
            var attributes = new Dictionary<string, string>();
            var classList = new List<string>();
            var style = new Dictionary<string, string>();
            var dataOptions = new Dictionary<string, string>();

            classList.Add("useroy-select");
            attributes.Add("data-type", "user");

            //id and name
            if (!string.IsNullOrEmpty(options.ID))
            {
                attributes.Add("data-id", options.ID);
            }
            if (!string.IsNullOrEmpty(options.Name))
            {
                attributes.Add("data-name", options.Name);
            }

            //css to class
            if (!string.IsNullOrEmpty(options.CssClass))
            {
                classList.Add(options.CssClass);
            }

            //width
            if (options.Width != null)
            {
                // Width 0.5 gives "50%", as QQList turns its fractions into percents, and 200 gives
                // "200px".
                if (options.Width < 1)
                {
                    style.Add("width", (options.Width.Value * 100).ToString(System.Globalization.CultureInfo.InvariantCulture) + "%");
                }
                else
                {
                    style.Add("width", options.Width.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + "px");
                }
            }

            // Built from the current request so that "~/Api/User/GetList" resolves against the
            // application root.
            var urlHelper = new UrlHelper(htmlHelper.ViewContext.RequestContext);
            var defaultInfo = @"[";
            // Only the array values are written; keys are ignored. Each array needs at least five
            // items, read by index 0 to 4. A null or empty dictionary leaves "[]".
            if (options.DefaultUserInfo != null && options.DefaultUserInfo.Count > 0)
            {
                foreach (var key in options.DefaultUserInfo.Keys)
                {
                    var userInfo = options.DefaultUserInfo[key];
                    defaultInfo +=
                        @"{""userCode"":""" + HttpUtility.JavaScriptStringEncode(userInfo[0]) + @""",
                                      ""userName"":""" + HttpUtility.JavaScriptStringEncode(userInfo[1]) + @""",
                                      ""certNumber"":""" + HttpUtility.JavaScriptStringEncode(userInfo[2]) + @""",
                                      ""userType"":""" + HttpUtility.JavaScriptStringEncode(userInfo[3]) + @""",
                                      ""userValue"":""" + HttpUtility.JavaScriptStringEncode(userInfo[4]) + @"""},";
                }
                // Drops the comma after the last object, so one user gives
                // [{"userCode":"A01",...}].
                defaultInfo = defaultInfo.TrimEnd(',');
            }
            defaultInfo += @"]";

            // An empty callback becomes a no-op function; this also changes the caller's options
            // object.
            if (string.IsNullOrEmpty(options.afterSelectScript))
            {
                options.afterSelectScript = "function(){}";
            }
            // The value is JavaScript source rather than a quoted string. For example,
            // false.ToString().ToLower() gives "false", and afterSelectScript is inserted raw, so
            // it must be a valid expression.
            dataOptions.Add("onLoad", @"function() {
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
            dataOptions.Add("pageSize", "20");
            dataOptions.Add("defaults", defaultInfo);

            if (options.IsEnabled != null)
            {
                // IsEnabled true gives the value "false" including its quotes; null omits the
                // attribute.
                attributes.Add("data-disabled", "\"" + (!options.IsEnabled).ToString().ToLower() + "\"");
            }
            attributes.Add("class", string.Join(" ", classList));
            // Only width can be present, so this yields at most "width:50%".
            attributes.Add("style", string.Join(" ", style.Select(i => { return i.Key + ":" + i.Value; })));
            // Joins key:value pairs with commas into an object-literal body without braces, e.g.
            // onLoad:function(){...},pageSize:20,defaults:[...].
            attributes.Add("data-options", string.Join(",", dataOptions.Select(i => { return i.Key + ":" + i.Value; })));
            // Each value is attribute-encoded and any apostrophe becomes &#39;, because values are
            // wrapped in single quotes.
            var outHtml = String.Format(
                   @"<div {0}></div>",
                   string.Join(" ", attributes.Select(i => { return i.Key + "=" + "'" + HttpUtility.HtmlAttributeEncode(i.Value).Replace("'", "&#39;") + "'"; })));
            // Wrapped in MvcHtmlString so that Razor does not encode the markup a second time.
            return MvcHtmlString.Create(outHtml);
        }
    }

}
