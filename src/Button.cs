/*
 * Builds the HTML anchor for a clickable button. CreateControl copies a ButtonOptions onto a new
 * Button, and GetPropertyList turns that state into an attribute dictionary whose data-options
 * entry carries the icon, plain and disabled settings. Render passes that dictionary through
 * MergeAttributes and writes the tag with HTML-encoded attribute values.
 */
namespace Branebex.Web.Controls.Mvc
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    public class Button : BaseControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Button"/> class. 构造函数
        /// </summary>
        public Button()
        {
            // With these defaults a bare Button yields plain:false and disabled:false in
            // data-options; setting either property to null drops that entry.
            this.Enable = true;
            this.IsPlain = false;
        }

        /// <summary>
        /// Gets or sets 按钮内部的图标信息
        /// </summary>
        public ButtonIcon? Icon { get; set; }

        /// <summary>
        /// Gets or sets 按钮显示的文字
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets 是否可用
        /// </summary>
        public bool? Enable { get; set; }

        /// <summary>
        /// Gets or sets 是否是简单样式
        /// </summary>
        public bool? IsPlain { get; set; }

        /// <summary>
        /// Gets or sets 点击事件的回调JS方法
        /// </summary>
        public string OnClick { get; set; }

        /// <summary>
        /// 转化为HTML代码
        /// </summary>
        /// <returns>html代码</returns>
        public override string Render()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("<a ");

            // Each attribute value is HTML-encoded, so quotes inside data-options or onclick
            // become entities within the double-quoted attribute.
            builder.Append(string.Join(" ", this.MergeAttributes(this.GetPropertyList()).Select(i => string.Format("{0}=\"{1}\"", i.Key, System.Web.HttpUtility.HtmlEncode(i.Value)))));

            builder.AppendLine(">");

            // Text is written unencoded, so it may carry markup; a null or empty Text writes a
            // line break instead, so the anchor is never empty.
            if (!string.IsNullOrEmpty(this.Text))
            {
                builder.AppendLine(this.Text);
            }
            else
            {
                builder.AppendLine("<br />");
            }

            builder.AppendLine("</a>");

            return builder.ToString();
        }

        /// <summary>
        /// 得到属性集合
        /// </summary>
        /// <returns>属性集</returns>
        protected IDictionary<string, string> GetPropertyList()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();

            if (!string.IsNullOrEmpty(this.ID))
            {
                dic.Add("id", this.ID);
            }

            // class is always emitted, with an empty value when CssClass is null or empty.
            dic.Add("class", string.IsNullOrEmpty(this.CssClass) ? string.Empty : this.CssClass);

            dic.Add("href", "javascript:void(0)");

            if (!string.IsNullOrEmpty(this.OnClick))
            {
                dic.Add("onclick", this.OnClick);
            }

            Dictionary<string, string> dataConfigDic = new Dictionary<string, string>();

            if (this.Icon != null)
            {
                dataConfigDic.Add("iconCls", "'" + ButtonIconHelper.GetButtonIconClass(this.Icon.Value) + "'");
            }

            if (this.IsPlain != null)
            {
                dataConfigDic.Add("plain", this.IsPlain.ToString().ToLower());
            }

            if (this.Enable != null)
            {
                // disabled is the negated Enable, so Enable true gives disabled:false; with an
                // icon and IsPlain false the whole value reads
                // iconCls:'...',plain:false,disabled:false.
                dataConfigDic.Add("disabled", (!this.Enable).ToString().ToLower());
            }

            // data-options is added even when no entry exists, and then holds an empty string.
            dic.Add("data-options", string.Join(",", dataConfigDic.Select(i => string.Format("{0}:{1}", i.Key, i.Value))));

            // 如果是被禁用的，那么就使用disable，这样让他失去点击效果
            if (this.Enable == null || this.Enable == true)
            {
            }
            else
            {
                // Only Enable false reaches here; besides disabled:true in data-options, the
                // anchor also gets a plain disabled attribute.
                dic.Add("disabled", "disabled");
            }

            return dic;
        }

        /// <summary>
        /// 得到属性集合
        /// </summary>
        /// <param name="buttonOptions">按钮参数</param>
        /// <param name="attributes">属性集合</param>
        /// <returns>按钮</returns>
        public static Button CreateControl(ButtonOptions buttonOptions, IDictionary<string, string> attributes = null)
        {
            Button result = new Button();
            // Attributes is replaced only when a dictionary is passed; a null buttonOptions throws
            // at the first property read below.
            if (attributes != null)
            {
                result.Attributes = attributes;
            }

            result.CssClass = buttonOptions.CssClass;
            result.Icon = buttonOptions.Icon;
            result.ID = buttonOptions.ID;
            result.Text = buttonOptions.Text;
            result.IsPlain = buttonOptions.IsPlain;
            result.Enable = buttonOptions.Enable;
            result.OnClick = buttonOptions.OnClick;
            return result;
        }
    }
}
