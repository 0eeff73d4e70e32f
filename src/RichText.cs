/*
 * Renders a rich-text editor as a textarea carrying the easyui-richtext class, for a client-side
 * widget to enhance. CreateControl builds the control from a RichTextOptions object and gives it a
 * random ID when none is supplied. Render builds the tag in a fixed order. First come the
 * generated attributes from GetPropertyList. Then come any caller attributes, then the
 * required-field validation, and finally the textarea content. GetPropertyList turns ID, name,
 * title, enabled and visible state, and integer width and height into attributes. It collects
 * every style rule into a single style attribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Branebex.Web.Controls.Mvc
{
    public class RichText : BaseFormControl
    {
        public int? Width { get; set; }

        public int? Height { get; set; }

        public string Value { get; set; }
        /// <summary>
        /// 编译成文本框元素
        /// <textarea class="easyui-richtext" id="richtext2" name="content3" style="width: 200px; height: 200px" data-options="required:true">123312312</textarea>
        /// </summary>
        /// <returns></returns>
        public override string Render()
        {
            TagBuilder tagBuilder = new TagBuilder("textarea"); //控件使用textarea标签

            // Generated attributes are merged first and are never replaced by later merges, so
            // caller attributes can only add new keys.
            tagBuilder.MergeAttributes(GetPropertyList());

            if (this.Attributes != null)//合并自定义attributes
            {
                tagBuilder.MergeAttributes(this.Attributes);
            }
            // Required-field validation is merged after the custom attributes.
            this.MergeRequiredValidator(tagBuilder, new ValidatorBox());
            // The stored value is HTML-decoded and then re-encoded by SetInnerText.
            // Already-encoded content is therefore not escaped twice: "&lt;b&gt;" is output once
            // as &lt;b&gt;. This line needs a current HTTP request, because HttpContext.Current is
            // dereferenced.
            tagBuilder.SetInnerText(HttpContext.Current.Server.HtmlDecode(this.Value));

            return tagBuilder.ToString(TagRenderMode.Normal);
        }

        /// <summary>
        ///<input class="easyui-validatebox" type="text" name="email4" data-options="required:true,validType:'email'" />
        /// </summary>
        /// <returns></returns>
        protected IDictionary<string, string> GetPropertyList()
        {
            Dictionary<string, string> attributeDictionary = new Dictionary<string, string>();

            attributeDictionary.Add("class", string.Format("easyui-richtext {0}", (string.IsNullOrEmpty(this.CssClass) ? "" : this.CssClass)));

            if (!string.IsNullOrEmpty(ID))
                attributeDictionary.Add("id", ID);

            if (!string.IsNullOrEmpty(this.Name))
                attributeDictionary.Add("name", Name);
            if (!string.IsNullOrEmpty(this.Title))
                attributeDictionary.Add("title", Title);
            // Disabling needs an explicit false, and hiding below follows the same rule.
            if (this.IsEnabled != null && IsEnabled.Value == false)
                attributeDictionary.Add("disabled", "true");

            if (this.IsShow != null && IsShow.Value == false)
            {
                if (attributeDictionary.Keys.Contains("style"))
                    attributeDictionary["style"] = attributeDictionary["style"] + "display:none;";
                else
                    attributeDictionary.Add("style", "display:none;");
            }

            #region 样式相关，宽度高度信息

            //宽
            if (this.Width != null && Width > 0)
            {
                // A width of 1 becomes 100%, and 300 becomes 300px. Zero or negative sizes add no
                // style.
                string widthText = string.Format("width:{0};", Width <= 1 ? (Width * 100).ToString() + "%" : Width.ToString() + "px");

                if (attributeDictionary.Keys.Contains("style"))
                    attributeDictionary["style"] = attributeDictionary["style"] + widthText;
                else
                    attributeDictionary.Add("style", widthText);

            }
            //高
            if (this.Height != null && Height > 0)
            {

                // Style pieces are appended in order, so a hidden 300 by 1 editor gets
                // "display:none;width:300px;height:100%;".
                string heightText = string.Format("height:{0};", Height <= 1 ? (Height * 100).ToString() + "%" : Height.ToString() + "px");

                if (attributeDictionary.Keys.Contains("style"))
                    attributeDictionary["style"] = attributeDictionary["style"] + heightText;
                else
                    attributeDictionary.Add("style", heightText);
            }
            #endregion 样式相关

            return attributeDictionary;
        }

        /// <summary>
        /// 富文本输入框辅助方法
        /// </summary>
        public static BaseControl CreateControl(RichTextOptions richTextOptions, IDictionary<string, string> attributes = null)
        {
            // Only a null ID is replaced, by "txt_" plus six GUID characters. An empty string is
            // kept, and GetPropertyList then omits the id attribute.
            RichText richText = new RichText()
            {
                CssClass = richTextOptions.CssClass,
                ID = richTextOptions.ID ?? "txt_" + Guid.NewGuid().ToString().Substring(0, 6),//可以为空，则做个随机ID数
                Name = richTextOptions.Name,
                Title = richTextOptions.Title,
                Value = richTextOptions.Value,
                IsEnabled = richTextOptions.IsEnabled,
                IsShow = richTextOptions.IsShow,
                IsRequired = richTextOptions.IsRequired,
                Validator = richTextOptions.Validator,
                Width = richTextOptions.Width,
                Height = richTextOptions.Height
            };

            if (attributes != null)
            {
                richText.Attributes = attributes;
            }

            return richText;
        }

    }
}
