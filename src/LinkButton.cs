/*
 * Builds the HTML for an anchor element. CreateControl copies option values into a new instance.
 * GetAttributesList turns the id, class, href, target and mouse-event scripts into a map from
 * attribute name to value. Render passes that map through MergeAttributes, HTML-encodes each value
 * and writes the tag, with an image, text or the href as its content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;

namespace Branebex.Web.Controls.Mvc
{
    public class LinkButton : BaseControl
    {
        protected string ImageURL { get; set; }
        protected string Text { get; set; }
        protected string Href { get; set; }

        /// <summary>
        /// A null value writes no target attribute, and so does any value other than Blank, Parent
        /// and Top.
        /// </summary>
        protected TargetTypeEnum? Target { get; set; }

        /// <summary>
        /// 事件Js
        /// </summary>
        protected Dictionary<MouseEventEnum, string> Function { get; set; }

        public LinkButton()
        {
        }

        /// <summary>
        /// Builds a new map on each call. The values here are raw and are only HTML-encoded later,
        /// in Render.
        /// </summary>
        public Dictionary<string, string> GetAttributesList()
        {
            Dictionary<string, string> attr = new Dictionary<string, string>();

            // Without an ID, a random one is made on every call from the Guid's hex digits with
            // the dashes removed and only the first six kept, e.g. identify_3f2a9c. Repeated
            // renders of one instance therefore get different ids.
            if (!string.IsNullOrEmpty(ID))
                attr.Add("id", ID);
            else
                attr.Add("id", string.Format("identify_{0}", Guid.NewGuid().ToString().Replace("-", "").Substring(0, 6)));

            if (!string.IsNullOrEmpty(CssClass))
                attr.Add("class", CssClass);

            // Href is the address of the link's target; without one the link does nothing.
            if (!string.IsNullOrEmpty(Href))
                attr.Add("href", Href);
            else
                attr.Add("href", "javascript:;");

            if (Target != null)
            {
                switch (Target)
                {
                    case TargetTypeEnum.Blank:
                        attr.Add("target", "_blank");
                        break;
                    case TargetTypeEnum.Parent:
                        attr.Add("target", "_parent");
                        break;
                    case TargetTypeEnum.Top:
                        attr.Add("target", "_top");
                        break;
                    default:
                        break;
                }
            }

            // Each entry becomes an inline handler attribute named after its event, e.g. OnClick
            // with "save()" gives onclick="save()". A null or empty dictionary writes no handlers.
            if (Function != null && Function.Count > 0)
            {
                string functionEvent;
                foreach (var item in Function)
                {
                    functionEvent = "";
                    switch (item.Key)
                    {
                        case MouseEventEnum.OnClick:
                            functionEvent = "onclick";
                            break;
                        case MouseEventEnum.OnMouseOut:
                            functionEvent = "onmouseout";
                            break;
                        case MouseEventEnum.OnMouseOver:
                            functionEvent = "onmouseover";
                            break;
                        default:
                            break;
                    }

                    attr.Add(functionEvent, item.Value);
                }
            }

            Dictionary<string, string> dataDictionary = new Dictionary<string, string>();
            attr.Add("data", string.Join(" ", dataDictionary.Select(delegate(KeyValuePair<string, string> i) { return string.Format(@"data-{0}=""{1}""", i.Key, i.Value); })));
            return attr;
        }

        /// <summary>
        /// The Attributes property is replaced only when a map is passed. Every option value is
        /// copied as it is, including null ones.
        /// </summary>
        public static LinkButton CreateControl(LinkButtonOptions linkButtonOptions, IDictionary<string, string> attributes = null)
        {
            LinkButton linkButton = new LinkButton();

            if (attributes != null)
            {
                linkButton.Attributes = attributes;
            }

            linkButton.CssClass = linkButtonOptions.CssClass;
            linkButton.IsShow = linkButtonOptions.IsShow;
            linkButton.IsEnabled = linkButtonOptions.IsEnabled;
            linkButton.Function = linkButtonOptions.Function;
            linkButton.Href = linkButtonOptions.Href;
            linkButton.ID = linkButtonOptions.ID;
            linkButton.Target = linkButtonOptions.Target;
            linkButton.Text = linkButtonOptions.Text;
            linkButton.ImageURL = linkButtonOptions.ImageURL;
            return linkButton;
        }

        public override string Render()
        {
            StringBuilder sbHtml = new StringBuilder();
            sbHtml.Append("<a ");
            // Every value is HTML-encoded as an attribute value, so quotes in scripts become
            // &quot; and the markup stays well formed.
            sbHtml.Append(string.Join(" ", MergeAttributes(GetAttributesList()).Select(delegate(KeyValuePair<string, string> i) { return string.Format(@"{0}=""{1}""", i.Key, HttpUtility.HtmlEncode(i.Value)); })));
            sbHtml.Append(">");

            // Content is chosen in order: an image whose alt text is Text, else Text, else the
            // Href itself as visible text. With none of the three set, rendering throws.
            if (!string.IsNullOrEmpty(ImageURL))
                sbHtml.AppendFormat(@"<img src=""{0}"" alt=""{1}"" />", HttpUtility.HtmlEncode(ImageURL), HttpUtility.HtmlEncode(Text));
            else if (!string.IsNullOrEmpty(Text))
                sbHtml.Append(HttpUtility.HtmlEncode(Text));
            else if (!string.IsNullOrEmpty(Href))
                sbHtml.Append(HttpUtility.HtmlEncode(Href));
            else
                throw new Exception("Text 或 ImageURL或Href 属性未设置");

            sbHtml.Append(@"</a>");
            return sbHtml.ToString();
        }

    }
}
