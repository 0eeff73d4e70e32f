using System.Collections.Generic;

using Branebex.Common;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 文本框控件属性
    /// </summary>
    public class TextBoxOptions : BaseFormControlOptions
    {
        /// <summary>
        /// Gets or sets the additional Html attributes.
        /// </summary>
        /// <value> The Html attributes.</value>
        /// <remarks>Html attributes can be applied on elements when rendering such as style, class, id</remarks>
        public IDictionary<string, object> HtmlAttributes { get; set; }
        /// <summary>
        /// textbox类型
        /// </summary>
        public TextBoxType TextBoxType { get; set; }        
        /// <summary>
        /// 文本内容(特别注意，该属性会覆盖非绑定属性的值)
        /// </summary>
        public object Value { get; set; }
        /// <summary>
        /// 选择事件
        /// </summary>
        public string OnSelect { get; set; }
        /// <summary>
        /// 改变事件
        /// </summary>
        public string OnChange { get; set; }
        /// <summary>Initializes a new instance of the <see cref="TextBoxOptions"/> class.</summary>
        public TextBoxOptions()
        {
            // Text boxes are not required by default; callers must set IsRequired to ask for it.
            this.IsRequired = false;
        }
    }
}
