/*
 * Razor helpers that pass their arguments to the AccordionTree and Tree control factories, call
 * Render on the built control, and wrap the markup in an MvcHtmlString so the view writes it
 * without HTML-encoding.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Web.Routing;
namespace Branebex.Web.Controls.Mvc
{
    public static class AccordionTreeExtensions
    {
        public static MvcHtmlString AccordionTree(this HtmlHelper htmlHelper, List<AccordionTreeDataItem> DataItemList, AccordionTreeOptions accordiontreeOptions = null, IDictionary<string, string> htmlAttributes = null)
        {
            // Options and attributes go to the factory unchanged, null included; unlike Tree, no
            // default options object is created here.
            return MvcHtmlString.Create(
                                          Branebex.Web.Controls.Mvc.AccordionTree.CreateControl(htmlHelper, DataItemList, accordiontreeOptions, htmlAttributes)
                                                            .Render()
                                        );
        }
        /// <summary>
        /// 树控件扩展
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="treeOptions">树控件需要的参数</param>
        /// <param name="htmlAttributes">html属性设置</param>
        /// <returns></returns>
        public static MvcHtmlString Tree(this HtmlHelper htmlHelper, TreeOptions treeOptions = null, IDictionary<string, string> htmlAttributes = null)
        {
            // A null treeOptions is replaced by a new TreeOptions, so the factory always receives
            // an object.
            if (treeOptions == null)
            {
                treeOptions = new TreeOptions();
            }

            return MvcHtmlString.Create(
                                          Branebex.Web.Controls.Mvc.Tree.CreateControl(htmlHelper, treeOptions, htmlAttributes)
                                                            .Render()
                                        );
        }
    }
}
