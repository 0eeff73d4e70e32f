/*
 * Builds the HTML for a position bar. CreateControl copies the buttons, tool buttons, icon URL,
 * ID, inner HTML and CSS class from a PostionBarOptions and keeps the caller's attributes. Render
 * then writes nested divs: on the left, an icon and the "位置：" label followed by the buttons joined
 * by arrow images; on the right, the inner HTML followed by the tool buttons separated by "|"
 * dividers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Html;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 位置条。
    /// </summary>
    public class PostionBar : BaseControl
    {
        /// <summary>
        /// 初始化 <see cref="PostionBar"/> 类的新实例。
        /// </summary>
        public PostionBar()
        {
            // Both lists start empty, so CreateControl can add to them directly.
            ButtonList = new List<PostionBarButton>();
            ToolButtonList = new List<ToolbarButton>();
            NavIconUrl = "/image/position/nav_h_icon.jpg";
        }

        /// <summary>
        /// 获取或设置菜单集合。
        /// </summary>
        /// <value>
        /// 菜单集合。
        /// </value>
        public List<PostionBarButton> ButtonList { get; set; }

        /// <summary>
        /// 获取或设置右上角工具条菜单集合。
        /// </summary>
        /// <value>
        /// 右上角工具条菜单集合。
        /// </value>
        public List<ToolbarButton> ToolButtonList { get; set; }

        /// <summary>
        /// 获取或设置图片的URL。
        /// </summary>
        /// <value>
        /// 图片的URL。
        /// </value>
        public string NavIconUrl { get; set; }

        /// <summary>
        /// 类样式名称。
        /// </summary>
        private string cssClassName;

        /// <summary>
        /// 获取或设置的类样式名称。
        /// </summary>
        /// <value>
        /// 类样式名称。
        /// </value>
        public string CssClassName
        {
            get
            {
                return cssClassName;
            }

            // A null, empty or whitespace value is stored as "sub_nav". For example, setting "  "
            // makes the getter return "sub_nav".
            set
            {
                cssClassName = value;
                if (string.IsNullOrWhiteSpace(cssClassName))
                    cssClassName = "sub_nav";          
            }
        }

        /// <summary>
        /// 获取或设置body部分的html代码。
        /// </summary>
        /// <value>
        /// body部分的html代码。
        /// </value>
        public string PostionInnerHtml { get; set; }

        /// <summary>
        /// 根据对象的属性生成属性列表。
        /// </summary>
        /// <returns>返回属性列表。</returns>
        public Dictionary<string, string> GetAttributesList()
        {
            // This reads CssClass rather than CssClassName, and falls back to "position" when
            // CssClass is empty. The "id" entry is added even when ID is null.
            Dictionary<string, string> attributesList = new Dictionary<string, string>();
            attributesList.Add("id", this.ID);
            if (!string.IsNullOrEmpty(this.CssClass))
                attributesList.Add("class", this.CssClass);
            else
                attributesList.Add("class", "position");

            return attributesList;
        }

        /// <summary>
        /// 创建一个位置条。
        /// </summary>
        /// <param name="postionBarOptions">创建位置条所使用的选项。</param>
        /// <param name="attributes">Html属性集合。</param>
        /// <returns>位置条的实例。</returns>
        public static PostionBar CreateControl(PostionBarOptions postionBarOptions, IDictionary<string, string> attributes = null)
        {
            PostionBar postionBar = new PostionBar();
            // Options.ButtonList must not be null, because foreach over null throws.
            // ToolButtonList, by contrast, is null-checked below.
            foreach (var button in postionBarOptions.ButtonList)
            {
                postionBar.ButtonList.Add(button);
            }
            if (postionBarOptions.ToolButtonList != null)
            {
                postionBar.ToolButtonList.AddRange(postionBarOptions.ToolButtonList);
            }

            postionBar.NavIconUrl = postionBarOptions.NavIconUrl;
            postionBar.ID = postionBarOptions.ID;
            postionBar.PostionInnerHtml = postionBarOptions.PostionInnerHtml;
            // This assignment goes through the CssClassName setter, so a blank CssClass in the
            // options becomes "sub_nav".
            postionBar.CssClassName = postionBarOptions.CssClass;
            postionBar.Attributes = attributes;

            return postionBar;
        }

        /// <summary>
        /// 转换成字符串对象。
        /// </summary>
        /// <returns>转换的字符串对象。</returns>
        public override string Render()
        {
            StringBuilder sb = new StringBuilder();
            // The id attribute is only emitted when ID is non-empty, avoiding an empty id on the
            // outer div; the caller's attributes follow the bar's own.
            var divAttributes = new Dictionary<string, string> { { "class", this.CssClassName } };
            if (!string.IsNullOrEmpty(this.ID))
            {
                divAttributes.Add("id", this.ID);
            }
            // The merged attributes are written as space-separated key="value" pairs inside the
            // opening tag.
            sb.AppendLine("<div " + string.Join(" ", this.MergeAttributes(divAttributes).Select(i => string.Format("{0}=\"{1}\"", i.Key, i.Value))) + ">");

            sb.AppendLine("<div class=\"sub_nav_bg\">");
            sb.AppendLine("<div class=\"sub_nav_l\">");
            // Prefixing "/" and collapsing "//" gives a rooted path either way: "image/a.jpg" and
            // "/image/a.jpg" both become "/image/a.jpg". The icon and label appear only when there
            // is at least one button.
            sb.AppendLine(this.ButtonList != null && this.ButtonList.Any() ? ("<img src=\"" + ("/" + this.NavIconUrl).Replace("//", "/") + "\" class=\"sub_nav_icon\"/>" + "<div class=\"sub_nav_bgl\">" + "位置：" + "</div>") : string.Empty);
            // string.Join places the arrow only between items, so three buttons get two arrows and
            // a single button gets none.
            sb.AppendLine(string.Join("<img src=\"/image/arrow_right2.jpg\"/>", this.ButtonList.Select(i => i.Render())));
            sb.AppendLine("</div>");
            sb.AppendLine("<div class=\"sub_nav_r\">");
            sb.AppendLine("<div class=\"sub_nav_r_div1\">");
            // A null PostionInnerHtml writes an empty line.
            sb.AppendLine(this.PostionInnerHtml ?? String.Empty);
            sb.AppendLine("</div>");
            // As with the buttons, dividers go only between tool buttons, and an empty list writes
            // an empty line.
            sb.AppendLine(string.Join("<div class=\"sub_nav_r_div2\">|</div>", this.ToolButtonList.Select(i => i.Render())));
            sb.AppendLine("</div>");
            sb.AppendLine("</div>");
            sb.AppendLine("</div>");

            return sb.ToString();
        }
    }
}
