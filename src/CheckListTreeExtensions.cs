/*
 * Renders a list of parent-linked items as nested checkbox markup for an MVC view. CheckListTree
 * fills in option defaults, emits one wrapper block for each item with a null ParentValue and
 * hands that root to RenderChildNode. RenderChildNode recurses down the tree. It lays out
 * childless items in rows of LeafWidth, and it gives each child that has children of its own a row
 * plus a deeper call. Selected values become a checked preset, and each node's onset id extends
 * its parent's id.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 复选树扩展类
    /// </summary>
    public static class CheckListTreeExtensions
    {
        /// <summary>
        /// 复选树扩展方法
        /// </summary>
        public static MvcHtmlString CheckListTree(this HtmlHelper htmlHelper, ListTreeOptions listTreeOptions)
        {
            // A null argument is replaced by a fresh ListTreeOptions instead of being rejected.
            if (listTreeOptions == null)
            {
                listTreeOptions = new ListTreeOptions();
            }
            var dataSource = listTreeOptions.ItemList;
            var rootItems = dataSource.Where(i => i.ParentValue == null).ToList();
            // A null or empty ItemName gets a GUID-based one, and every checkbox in the tree
            // carries this shared item name.
            if ((listTreeOptions.ItemName ?? "") == "")
            {
                listTreeOptions.ItemName = "checkListTree" + Guid.NewGuid().ToString();
            }
            // LeafWidth is both the divisor for the leaf row count and the bound on leaves per
            // row, so it is held at one or more.
            if (listTreeOptions.LeafWidth == null || listTreeOptions.LeafWidth < 1)
            {
                listTreeOptions.LeafWidth = 1;

            }
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < rootItems.Count; i++)
            {
                // The GUID keeps root ids distinct across calls and between trees on one page;
                // descendants build their ids by appending to this one.
                string onsetId = listTreeOptions.ItemName + Guid.NewGuid() + i;
                int depth = 0;
                stringBuilder.AppendFormat(@"<div class='ff-list_tree'>
                                                      <ul>
                                                            <li _label ff-box='checkbox' style=""position:relative;"" ff-onset_id='{4}' ff-value='{0}' ff-label_name='{1}' ff-item_name='{2}' ff-preset=""{3}"">
                                                                <i></i>{1}
                                                            </li>"
                            , HttpUtility.HtmlEncode(rootItems[i].Value)
                            , HttpUtility.HtmlEncode(rootItems[i].Text)
                            , listTreeOptions.ItemName
                            , listTreeOptions.SelectedValues.Contains(rootItems[i].Value) ? "checked" : ""
                            , onsetId);
                // Depth starts at zero and RenderChildNode raises it before drawing, so a root's
                // direct children get one spacer.
                RenderChildNode(stringBuilder, listTreeOptions, onsetId, rootItems[i], depth);
                stringBuilder.Append("</ul></div>");
            }
            return MvcHtmlString.Create(stringBuilder.ToString());
        }
        /// <summary>
        /// 递归呈现子节点
        /// </summary>
        private static void RenderChildNode(StringBuilder html, ListTreeOptions listTreeOptions, string id, ListTreeItem item, int depth)
        {
            // Children are the items whose ParentValue equals this item's Value; items with a null
            // ParentValue never count as children.
            var items = listTreeOptions.ItemList.Where(x => x.ParentValue != null ? x.ParentValue.Equals(item.Value) : false);
            // A leaf is a child that no item names as its parent; every other child is a branch,
            // and all leaves are drawn before any branch whatever their list order.
            var leafItems = items.Where(x => listTreeOptions.ItemList.Exists(i => i.ParentValue != null ? i.ParentValue.Equals(x.Value) : false) == false).ToList();
            var branchItems = items.Where(x => leafItems.Contains(x) == false).ToList();

            // The depth sets how many 15px spacer divs indent each row.
            depth++;
            // Rounding up keeps a partial last row: 5 leaves with LeafWidth 2 give 3 rows.
            int rowCount = Convert.ToInt32(Math.Ceiling(leafItems.Count() / (double)listTreeOptions.LeafWidth.Value));
            for (int r = 0; r < rowCount; r++)
            {
                html.Append("<div class='clearfix' style='position:relative; z-index:1;padding-left:15px;'>");
                //添加 
                for (int j = 0; j < depth; j++)
                {
                    html.Append("<div class='clearfix' style='float:left;width:15px'></div>");
                }
                for (int leafDomIndex = 0; leafDomIndex < listTreeOptions.LeafWidth; leafDomIndex++)
                {
                    // A leaf id is the parent id, then D, then the flat leaf index, so with
                    // LeafWidth 2 the first leaf of the second row ends in D2.
                    var leafID = string.Concat(id, "D", r * listTreeOptions.LeafWidth.Value + leafDomIndex);
                    // The last row may hold fewer leaves than LeafWidth; an empty slot, such as
                    // index 5 when there are 5 leaves, emits only the line break below.
                    if (leafItems.Count > r * listTreeOptions.LeafWidth.Value + leafDomIndex)
                        html.AppendFormat(@"<div class='clearfix' style=""float:left;"">
                                                        <li _label ff-box='checkbox' ff-tree_leaf='1' ff-onset_id='{4}' ff-value='{0}' ff-label_name='{1}' ff-item_name='{2}' ff-preset=""{3}"">
                                                            <i></i>{1}
                                                        </li>
                                                    </div>", HttpUtility.HtmlEncode(leafItems[r * listTreeOptions.LeafWidth.Value + leafDomIndex].Value)
                                    , HttpUtility.HtmlEncode(leafItems[r * listTreeOptions.LeafWidth.Value + leafDomIndex].Text)
                                    , listTreeOptions.ItemName
                                    , listTreeOptions.SelectedValues.Contains(leafItems[r * listTreeOptions.LeafWidth.Value + leafDomIndex].Value) ? "checked" : ""
                                    , leafID
                                    );
                    html.Append("\r\n");
                }
                html.Append("</div>");
            }

            for (int i = 0; i < branchItems.Count; i++)
            {
                // A branch id is the parent id with the branch index appended, and the branch's
                // own children then extend it.
                string onsetId = id + i;
                html.Append("<div class='clearfix' style='position:relative; z-index:1;padding-left:15px;'>");
                for (int j = 0; j < depth; j++)
                {
                    html.Append("<div class='clearfix' style='float:left;width:15px'></div>");
                }
                html.AppendFormat(@"<div class='clearfix' style=""float:left;"">
                                        <li _label ff-box='checkbox' ff-tree_branch='1' ff-onset_id='{4}' ff-value='{0}' style='position: relative;' ff-label_name='{1}' ff-item_name='{2}' ff-preset=""{3}"">
                                               <i></i>{1}
                                        </li>
                                    </div>", HttpUtility.HtmlEncode(branchItems[i].Value)
                            , HttpUtility.HtmlEncode(branchItems[i].Text)
                            , listTreeOptions.ItemName
                            , listTreeOptions.SelectedValues.Contains(branchItems[i].Value) ? "checked" : ""
                            , onsetId);
                html.Append("</div>");
                // The already raised depth is passed on, so this branch's children get one more
                // spacer; recursion stops at nodes with no children.
                RenderChildNode(html, listTreeOptions, onsetId, branchItems[i], depth);
            }
        }
    }
}
