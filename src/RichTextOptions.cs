/*
 * Holds the settings copied by RichText.CreateControl. Width and Height follow its rule that 1 or
 * less is a percentage and larger values are pixels. Required validation is off by default.
 */
using System.Collections.Generic;

namespace Branebex.Web.Controls.Mvc
{
    public class RichTextOptions : BaseFormControlOptions
    {
        public RichTextOptions()
        {
            this.IsRequired = false;//富文本输入框默认不是必填的
        }

        public int? Width { get; set; }

        public int? Height { get; set; }

        public IDictionary<string, object> HtmlAttributes { get; set; }

        public string Value { get; set; }
    }
}
