  /*
   * Renders a menu tree as an HTML string from a flat list of items linked by MnuId and
   * ParentMnuId. Render copies the CSS settings into private properties and picks one of two
   * layouts: a plain nested list, or collapsible panels with one panel per parentless item. Both
   * layouts recurse through GetTreeHtmlList, which finds an item's children by matching their
   * ParentMnuId to its MnuId and orders them by MnuOrder. Render expects Url and DataItemList to
   * be set, as CreateControl does, because icon and program paths are resolved through Url.
   */
  #region 引用命名空间
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
 
using System.Web.Mvc;
using System.Web.Routing;

using System.Web;
#endregion
namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 手风琴树类
    /// </summary>
    public class AccordionTree : BaseControl
    {
        /// <summary>
        /// 子节点点击链接地址
        /// </summary>
        public string OnClick { get; set; }


        /// <summary>
        /// 树容器Div样式
        /// </summary>
        private string TreeCssClass { get; set; }

        /// <summary>
        /// 节点元素容器样式
        /// </summary>
        private string ItemCssClass { get; set; }

        /// <summary>
        /// 节点元素样式
        /// </summary>
        public string DateItemCss { get; set; }

        /// <summary>
        /// 树属性
        /// </summary>
        public string DataOptions { get; set; }

        /// <summary>
        /// 树菜单折叠面板属性设置
        /// </summary>
        public string AccordionItemOptions { get; set; }

        /// <summary>
        /// 树节点数据源
        /// </summary>
        public List<AccordionTreeDataItem> DataItemList { get; set; }


        /// <summary>  
        /// 用于构造某一相对于当前应用程序的Url实例  
        /// </summary>  
        public UrlHelper Url { get; set; }

        /// <summary>
        /// 是否为普通折叠面板树
        /// </summary>
        public bool? IsNormalTree { get; set; }

        /// <summary>
        /// 是否为多选树
        /// </summary>
        public bool? IsCheckTree { get; set; }

        /// <summary>
        /// 生成控件
        /// </summary>
        public override string Render()
        {
            
            //树根目录容器Div
            TreeCssClass = this.CssClass;

            //树节点元素容器Div
            this.ItemCssClass = this.DateItemCss;

            // A null IsNormalTree counts as false, so the panel layout is the default.
            if (this.IsNormalTree.HasValue && this.IsNormalTree.Value)
            {
                return this.RenderNormalTree();
            }
            else
            {
                return this.RenderAccordionTree();
            }
        }

        /// <summary>
        /// 生成普通手风琴树
        /// </summary>
        private string RenderNormalTree()
        {

            // The plain tree's root list takes the tree CSS class rather than DateItemCss, since
            // GetTreeHtmlList adds ItemCssClass only to the list of a parentless item, which here
            // is the synthetic root.
            this.ItemCssClass = this.TreeCssClass;

            List<AccordionTreeDataItem> list = this.DataItemList;

            // A new GUID serves as the MnuId of a synthetic root that is never placed in
            // DataItemList; every parentless item is re-parented under it so the whole forest
            // renders as one list.
            string mainMnuId = Guid.NewGuid().ToString();
            // Parentless items are rendered from copies under that root, so the caller's items
            // keep their ParentMnuId and a later render sees them as roots again.
            this.DataItemList = list.Select(x => !string.IsNullOrEmpty(x.ParentMnuId) ? x : new AccordionTreeDataItem
            {
                MnuId = x.MnuId,
                ParentMnuId = mainMnuId,
                MnuOrder = x.MnuOrder,
                MnuName = x.MnuName,
                MnuProgram = x.MnuProgram,
                MnuPic = x.MnuPic,
                state = x.state
            }).ToList();
            
            // The synthetic root has no parent, so its list counts as the root list and gets the
            // 'in' class, which shows it expanded, plus ItemCssClass.
            var result = this.GetTreeHtmlList(
                new AccordionTreeDataItem()
                {
                    MnuId = mainMnuId,
                    ParentMnuId = null
                });
            // DataItemList is put back to the caller's list so the property does not keep the
            // re-parented copies after rendering.
            this.DataItemList = list;

            // The caller's attributes go on the root list, the plain tree's container.
            return result.Length > 0 ? result.Insert("<ul".Length, this.GetAttributesHtml()) : result;
        }


        /// <summary>
        /// 生成手风琴树
        /// </summary>
        private string RenderAccordionTree()
        {
            StringBuilder htmlBuilder = new StringBuilder();

            //菜单栏
            string strTreeParas = "";
            // The CssClass value becomes the container's id, not a class; the container's classes
            // come from the fixed literal.
            strTreeParas += string.Format("id='{0}'  class='panel-group box-menu' ", this.TreeCssClass);
            // DataOptions is written raw, followed by the caller's attributes, whose values
            // GetAttributesHtml has attribute-encoded.
            strTreeParas += string.Format("  {0}", this.DataOptions) + this.GetAttributesHtml();

            htmlBuilder.AppendFormat("<div {0}>", strTreeParas);

            // Only parentless items become panels; each panel body is that item's child list, so a
            // root with no children gets an empty body because GetTreeHtmlList returns an empty
            // string.
            var rootMenuList = this.DataItemList.Where(i => string.IsNullOrEmpty(i.ParentMnuId)).OrderBy(i => i.MnuOrder).ToList();
            rootMenuList.ForEach(
                    it =>
                    {
                        // An item without an icon path takes the other branch, which uses a fixed
                        // background image resolved from the application root.
                        if (it.MnuPic != null)
                        {
                            // Placeholder {0} is the rendered child list and {4} its id, which the
                            // heading's href points at; {2} is the icon URL resolved from "~/" and
                            // attribute-encoded.
                            htmlBuilder.AppendFormat(@"<div class='panel panel-default menu-tree'>
                                                        <div class='panel-heading' > 
                                                            <span class='fa menu-icon' style='background-image:url({2})' > </span>
                                                            <a  data-toggle='collapse' {3}    href='#{4}'>{1} </a>
                                                        </div> 
                                                           {0}
                                                     </div> ", this.GetTreeHtmlList(it), HttpUtility.HtmlEncode(it.MnuName), HttpUtility.HtmlAttributeEncode(this.Url.Content(it.MnuPic)),
                                                           this.AccordionItemOptions, this.GetTreeListId(it));
                        }
                        else
                        {
                            // Here the image URL is concatenated into the template before
                            // formatting, so the placeholders shift by one: {2} is
                            // AccordionItemOptions and {3} the child-list id.
                            htmlBuilder.AppendFormat(@"<div class='panel panel-default menu-tree'>
                                                        <div class='panel-heading' > 
                                                            <span class='fa menu-icon' style='background-image:url(" + this.Url.Content("~/Areas/System/Content/Images/bg_pic.png") + @")' > </span> <a  data-toggle='collapse' {2} href='#{3}'>{1} </a>                                                            
                                                        </div>                                                      
                                                         {0}
                                                     </div> "
                                                        , this.GetTreeHtmlList(it), HttpUtility.HtmlEncode(it.MnuName), this.AccordionItemOptions, this.GetTreeListId(it));
                        }
                    }
                );

            htmlBuilder.Append("</div>");

            return htmlBuilder.ToString();
        }

        /// <summary>
        /// 生成树形菜单节点
        /// </summary>
        private string GetTreeHtmlList(AccordionTreeDataItem item)
        {
            // A root is an item whose ParentMnuId is null, empty or whitespace; only a root's
            // child list is expanded and styled, and deeper lists start collapsed.
            bool isRootFlag = string.IsNullOrWhiteSpace(item.ParentMnuId);

            StringBuilder htmltreeBuilder = new StringBuilder();
            // Children are found by exact string equality between ParentMnuId and this item's
            // MnuId, so each call scans the whole list.
            List<AccordionTreeDataItem> list = this.DataItemList.Where(w => w.ParentMnuId == item.MnuId).OrderBy(w => w.MnuOrder).ToList();
            // With no children no list markup is produced at all; callers depend on that empty
            // result, as RenderNormalTree skips inserting attributes and a parent then treats the
            // item as a leaf.
            if (list.Count > 0)
            {
                // {0} is 'in' plus ItemCssClass for a root and empty otherwise; {1} is the id that
                // the parent's collapse anchor points at.
                htmltreeBuilder.AppendFormat("<ul id='{1}' class='panel-collapse {0} list-group collapse'>",
                    (isRootFlag ? string.Format("in {0}", this.ItemCssClass) : ""), this.GetTreeListId(item));

                list.ForEach(it =>
                {
                    // The child list is built first because whether this item becomes a collapse
                    // anchor depends on that list being non-empty.
                    string strSubMenu = this.GetTreeHtmlList(it);
                    string strMenu = "";
                    //是否多选树菜单
                    if (this.IsCheckTree.HasValue && this.IsCheckTree.Value)
                    {
                        // The name attribute is shared by every checkbox so the selected values
                        // (the MnuIds) post as one collection; the id joins ID, "chk" and MnuId.
                        strMenu = string.Format("<label class='list-group-item'><input type=\"checkbox\" id=\"{3}\"  value=\"{0}\"  name=\"{2}\" />{1}</label>",
                                HttpUtility.HtmlAttributeEncode(it.MnuId),
                                HttpUtility.HtmlEncode(it.MnuName),
                                HttpUtility.HtmlAttributeEncode(this.Name),
                                HttpUtility.HtmlAttributeEncode(string.Concat(this.ID, "chk", it.MnuId)));
                    }
                    else
                    {
                        // A click script is built only when both an OnClick template and a
                        // MnuProgram exist; an item with a click script or a child list is a
                        // collapse anchor pointing at its own child list, otherwise the item shows
                        // as plain encoded text.
                        bool isLink = !string.IsNullOrWhiteSpace(this.OnClick) && !string.IsNullOrWhiteSpace(it.MnuProgram);
                        // Either condition yields an anchor; for a link the filled-in click script
                        // is placed inside the anchor tag as {0}, so the OnClick template's text
                        // ends up among the anchor's attributes.
                        if (isLink || strSubMenu.Length > 0)
                        {
                            // The placeholders are replaced as plain text, each value
                            // JavaScript-string encoded and then attribute encoded; for example,
                            // MnuProgram 'Home/Index' in an application at '/app' becomes
                            // '/app/Home/Index'.
                            if (isLink)
                                strMenu = this.OnClick.Replace("TreeItemsMenu_MenuID_Value", EncodeScriptValue(it.MnuId))
                                                 .Replace("TreeItemsMenu_URL_Value", EncodeScriptValue(this.Url.Content("~/" + it.MnuProgram)))
                                                 .Replace("TreeItemsMenu_Title_Value", EncodeScriptValue(it.MnuName));

                            if (it.MnuPic != null)
                            {
                                strMenu = string.Format("<a class='list-group-item' data-toggle='collapse'  {0} href='#{3}'><span class='fa menu-icon' style='background-image:url({2})' > </span>  {1}</a>",
                                    strMenu, HttpUtility.HtmlEncode(it.MnuName), HttpUtility.HtmlAttributeEncode(this.Url.Content(it.MnuPic)), this.GetTreeListId(it));
                            }
                            else
                            {
                                strMenu = string.Format("<a class='list-group-item' data-toggle='collapse'   {0} href='#{2}'><span class='fa menu-icon' style='background-image:url' >   </span>   {1}</a>",
                                                           strMenu, HttpUtility.HtmlEncode(it.MnuName), this.GetTreeListId(it));
                            }

                        }
                        else
                        {
                            // A leaf without a click script is only encoded text, with no
                            // list-group-item element around it.
                            strMenu = HttpUtility.HtmlEncode(it.MnuName);
                        }
                    }

                    // An item's own markup and its nested child list share one li element, which
                    // is what produces the nesting.
                    htmltreeBuilder.AppendFormat("<li >{0}   {1}   </li>",
                        strMenu,
                        strSubMenu);
                });
                htmltreeBuilder.Append("</ul>");
            }


            return htmltreeBuilder.ToString();
        }

        /// <summary>
        /// 节点的子菜单列表的id
        /// </summary>
        private string GetTreeListId(AccordionTreeDataItem item)
        {
            // The id joins ID, 'mnu' and MnuId, so ID 'side' with MnuId '7' gives 'sidemnu7'; it
            // is already attribute-encoded, and it has to differ between items for each collapse
            // target to be unique.
            return HttpUtility.HtmlAttributeEncode(string.Concat(this.ID, "mnu", item.MnuId));
        }

        /// <summary>
        /// 控件的自定义属性
        /// </summary>
        private string GetAttributesHtml()
        {
            // MergeAttributes gets an empty default set; each resulting pair becomes a space-led
            // key='value' fragment, and only the value is encoded, so keys are written as given.
            return string.Concat(this.MergeAttributes(new Dictionary<string, string>()).Select(i => string.Format(" {0}='{1}'", i.Key, HttpUtility.HtmlAttributeEncode(i.Value))));
        }

        /// <summary>
        /// 将节点值编码后写入点击脚本属性
        /// </summary>
        private static string EncodeScriptValue(string value)
        {
            // JavaScript encoding escapes quotes and backslashes for a script string literal, and
            // the attribute encoding then lets that result sit inside an HTML attribute.
            return HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(value));
        }

        /// <summary>
        /// 默认属性列表,如果某字段可以由属性赋值,则返回Kvp（字段,属性）
        /// </summary>
        protected IDictionary<string, string> GetPropertyList()
        {
            //此处Key一定为Model中的属性名   this[0] =》  this.ControlHeight   ||  this[1] => this.ControlWeight
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// 生成对象
        /// </summary>
        public static AccordionTree CreateControl(
                                            HtmlHelper htmlHelper,
                                            List<AccordionTreeDataItem> DataItemList,
                                            AccordionTreeOptions treeOptions,
                                            IDictionary<string, string> attributes = null)
        {
            AccordionTree accordionTree = new AccordionTree();

            //Html添加到属性
            if (attributes != null)
            {
                // When attributes is null the Attributes property is left as the new instance has
                // it.
                accordionTree.Attributes = attributes;
            }
            // A null list becomes empty, so Render then yields an empty container in panel mode
            // and an empty string in plain mode.
            DataItemList = DataItemList ?? new List<AccordionTreeDataItem>();
            
            // Null options are replaced by defaults so the reads below need no null checks.
            treeOptions = treeOptions ?? new AccordionTreeOptions();

            //属性设置
            accordionTree.ID = treeOptions.ID;
            accordionTree.Name = treeOptions.Name;
            accordionTree.CssClass = treeOptions.CssClass;
            accordionTree.OnClick = treeOptions.OnClick;
            accordionTree.DateItemCss = treeOptions.DateItemCss;
            accordionTree.DataOptions = string.IsNullOrWhiteSpace(treeOptions.DataOptions) ? @"data-interval='50'  " : treeOptions.DataOptions;
            // AccordionItemOptions is just an element id: 'menu' becomes data-parent='#menu',
            // which every panel heading anchor carries; a blank value adds nothing.
            accordionTree.AccordionItemOptions = string.IsNullOrWhiteSpace(treeOptions.AccordionItemOptions) ?
                                      "" : string.Format("  data-parent='#{0}'", treeOptions.AccordionItemOptions);
            accordionTree.DataItemList = DataItemList;
            //打开的链接使用当前域名路径
            accordionTree.Url = new UrlHelper(htmlHelper.ViewContext.RequestContext);
            accordionTree.IsNormalTree = treeOptions.IsNormalTree;
            accordionTree.IsCheckTree = treeOptions.IsCheckTree;
            return accordionTree;
        }

    }
}
