/*
 * A link button whose text, address and event scripts are public settable properties. Render
 * copies them into the matching protected LinkButton members before handing off to the base
 * rendering.
 */
using System.Collections.Generic;

namespace Branebex.Web.Controls.Mvc
{
    public class PostionBarButton : LinkButton
    {
        public string Text { get; set; }
        public string Href { get; set; }

        /// <summary>
        /// 事件Js
        /// </summary>
        public Dictionary<MouseEventEnum, string> Function { get; set; }

        public PostionBarButton()
        {
        }

        public override string Render()
        {
            base.Text = Text;
            base.Href = Href;
            base.Function = Function;
            return base.Render();
        }
    }
}
