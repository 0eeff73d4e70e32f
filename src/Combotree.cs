/*
 * Renders a tree-style combo as an empty select element whose settings all travel in its
 * attributes. CreateControl copies fields from CombotreeOptions and converts caller attributes to
 * strings. Render asks GetPropertyList for the attribute set, HTML-attribute-encodes each value
 * and writes them onto the select. Client-side settings are packed into data-options as
 * semicolon-separated key:value pairs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
namespace Branebex.Web.Controls.Mvc
{
    public class Combotree : BaseControl
    {
        /// <summary>
        /// Enable starts as true, and CreateControl does not copy it from the options.
        /// </summary>
        public Combotree()
        {
            Enable = true;
        }
        public bool? Enable { get; set; }
        public bool Required { get; set; }
        public string DataSourceUrl { get; set; }
        public string Style { get; set; }
        public object SelectedValue { get; set; }
        public string DataCondition { get; set; }
        public override string Render()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<select");
            sb.Append(" ");
            // Only values are encoded; keys are written as they are. Each pair is written as
            // key="value", separated by spaces.
            sb.Append(string.Join(" ", GetPropertyList().Select(it => string.Format("{0}=\"{1}\"", it.Key, HttpUtility.HtmlAttributeEncode(it.Value)))));
            sb.AppendLine("></select>");
            return sb.ToString();
        }
        /// <summary>
        /// Each attribute value is converted with ToString, and a null value becomes an empty
        /// string. For example, tabindex 3 and a null title yield tabindex="3" title="". Attributes
        /// is left unset when no attributes are passed.
        /// </summary>
        public static BaseControl CreateControl(CombotreeOptions combotreeOptions, IDictionary<string, object> attributes = null)
        {
            Combotree combotree = new Combotree();
            combotree.ID = combotreeOptions.ID;
            combotree.CssClass = combotreeOptions.CssClass;
            combotree.DataSourceUrl = combotreeOptions.DataSourceUrl;
            combotree.Style = combotreeOptions.Style;
            combotree.SelectedValue = combotreeOptions.SelectedValue;
            combotree.Name = combotreeOptions.Name; //文本域 带Name
            combotree.DataCondition = combotreeOptions.DataCondition;
            combotree.Required = combotreeOptions.Required;
            if (attributes != null)
            {
                var stringAttributes = new Dictionary<string, string>();
                attributes.ToList().ForEach(it => stringAttributes.Add(it.Key, (it.Value ?? "").ToString()));
                combotree.Attributes = stringAttributes;
            }
            return combotree;
        }
        protected Dictionary<string, string> GetPropertyList()
        {
            var dictPropertyList = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(ID))
            {
                dictPropertyList.Add("id", ID);
            }
            if (!string.IsNullOrEmpty(Name)) dictPropertyList.Add("name", this.Name);//文本域 带Name
            if (!string.IsNullOrEmpty(this.DataCondition))
                dictPropertyList.Add("data-condition", this.DataCondition);
            if (!string.IsNullOrEmpty(Style)) dictPropertyList.Add("style", Style);
            // class is always written, empty when CssClass is null. id, name, data-condition and
            // style appear only when they are non-empty.
            dictPropertyList.Add("class", this.CssClass == null ? "" : this.CssClass);
            if (this.Required) dictPropertyList.Add("required", "required");
            Dictionary<string, string> dicTextboxAttributes = new Dictionary<string, string>();
            // A URL made only of whitespace counts as missing.
            if (!string.IsNullOrWhiteSpace(this.DataSourceUrl))
            {
                dicTextboxAttributes.Add("data-url", "'" + HttpUtility.JavaScriptStringEncode(this.DataSourceUrl) + "'");
            }
            // Only null skips data-value. Any other value is written through ToString, then
            // escaped and quoted.
            if (this.SelectedValue != null)
            {
                dicTextboxAttributes.Add("data-value", "'" + HttpUtility.JavaScriptStringEncode(this.SelectedValue.ToString()) + "'");
            }
            // The data-url and data-value values are escaped and wrapped in single quotes so the
            // joined text reads like key:'value';key:'value'. An empty result still emits
            // data-options with an empty value.
            dictPropertyList.Add("data-options", string.Join(";", dicTextboxAttributes.Select(i => string.Format("{0}:{1}", i.Key, i.Value))));
            // The caller's attributes override keys already set above, such as "id" or "class".
            Attributes.ToList().ForEach(it =>
            {
                dictPropertyList[it.Key] = it.Value;
            });
            return dictPropertyList;
        }
    }
}
