using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 页面使用的工具栏清单，包含<see cref="ToolbarButton"/>对象。
    /// </summary>
    public class Toolbar : BaseControl
    {
        /// <summary>Initializes a new instance of the <see cref="Toolbar"/> class</summary>
        public Toolbar()
        {
            // Created here so ButtonList is never null; it has a private setter, so callers add to
            // the list and cannot replace it.
            this.ButtonList = new List<ToolbarButton>();
        }

        /// <summary> Gets the Button list. </summary>
        /// <returns>List of Buttons.</returns>
        public IList<ToolbarButton> ButtonList { get; private set; }

        /// <summary> Renders the Button list into markup. </summary>
        /// <returns> Markup that represents the toolbar.</returns>
        public override string Render()
        {
            var sb = new StringBuilder();
            // Buttons are rendered in list order, one per line, inside a single wrapper div; an
            // empty list still gives the empty div.
            sb.AppendLine("<div " + string.Join(" ", this.MergeAttributes(new Dictionary<string, string> { { "class", "add-on btn-group" } }).Select(i => string.Format("{0}=\"{1}\"", i.Key, i.Value))) + ">");
            foreach (var item in ButtonList)
            {
                sb.AppendLine(item.Render());
            }
            sb.AppendLine("</div>");
            return sb.ToString();
        }

        /// <summary>工具栏对象生成工具 </summary>
        /// <param name="toolbarOptions"></param>
        /// <param name="attributes"></param>
        /// <returns></returns> 
        public static Toolbar CreateControl(ToolbarOptions toolbarOptions, IDictionary<string, string> attributes = null)
        {
            Toolbar toolbar = new Toolbar();
            // Buttons are copied into a new list, so later changes to the options' list do not
            // affect this toolbar.
            foreach (var item in toolbarOptions.ButtonList)
            {
                toolbar.ButtonList.Add(item);
            }
            toolbar.Attributes = attributes;
            return toolbar;
        }
    }
}
