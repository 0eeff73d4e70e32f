/*
 * Builds an EasyUI tree widget as HTML for an MVC view. CreateControl copies a TreeOptions object
 * onto a new Tree and gives it a UrlHelper built from the current request. Render then writes a
 * hidden input followed by an empty div. GetPropertyList turns the tree settings into the div's
 * id, class and data-options attributes. TreeItem describes one node of the tree, and its children
 * list nests further nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using System.Collections;

namespace Branebex.Web.Controls.Mvc
{
    public class Tree : BaseControl
    {
        #region 公共属性
        /// <summary>
        /// Tree数据源
        /// </summary>
        public string ItemSourceUrl { get; set; }

        /// <summary>
        /// 是否使用CheckBox选择Node
        /// </summary>
        public bool? IsCheckTree { get; set; }

        /// <summary>
        /// 当Tree使用CheckBox时。是否使用层叠选择
        /// </summary>
        public bool? IsCascadeCheck { get; set; }

        /// <summary>
        /// URL辅助
        /// </summary>
        public UrlHelper UrlHelper { get; set; }

        #endregion

        #region 控件渲染方法

        /// <summary>
        /// The div is written with no inner content, so the nodes must come from the url
        /// data-option. The hidden input's id is ID plus "_Value", so with ID "menu" it becomes
        /// "menu_Value".
        /// </summary>
        public override string Render()
        {
            StringBuilder sb = new StringBuilder();
            var divBuilder = new TagBuilder("div");
            divBuilder.MergeAttributes(GetPropertyList());//属性合并

            //自定义属性合并
            if (Attributes != null)
            {
                // MergeAttributes does not replace existing keys by default. Custom attributes
                // therefore cannot override the id, class or data-options values set from
                // GetPropertyList; they only add new keys.
                divBuilder.MergeAttributes(Attributes);
            }

            //输出Dom元素字符串 自动生成带ID和Name的隐藏域
            sb.Append(string.Format("<input type=\"hidden\" id=\"{0}\" name=\"{1}\" />", ID + "_Value", Name));
            sb.Append(divBuilder.ToString(TagRenderMode.Normal));

            return sb.ToString();
        }

        protected IDictionary<string, string> GetPropertyList()
        {
            #region EasyUi标签属性赋值设置
            var propertyList = new Dictionary<string, string>();
            //填充ID属性
            if (!string.IsNullOrEmpty(ID))
            {
                propertyList.Add("id", ID);
            }

            //填充class属性
            propertyList.Add("class", string.Format("easyui-tree {0}", string.IsNullOrEmpty(CssClass) ? "" : CssClass));

            var dataOptions = new Dictionary<string, string>();

            #region data-options属性项赋值

            if (string.IsNullOrEmpty(ItemSourceUrl))
            {
                // Thrown when ItemSourceUrl is null or empty, so Render fails before producing any
                // output.
                throw new Exception("Tree远程请求数据源URL不能为空！");
            }
            else
            {
                // Content resolves an app-relative path such as "~/x" to a site path. The value is
                // wrapped in single quotes to form a script string. UrlHelper must be set first,
                // which CreateControl does.
                dataOptions.Add("url", "'" + UrlHelper.Content(ItemSourceUrl) + "'");
            }

            if (IsCheckTree == true)
            {
                dataOptions.Add("checkbox", "true");
            }

            if (IsCascadeCheck != null)
            {
                dataOptions.Add("cascadeCheck", IsCascadeCheck == true ? "true" : "false");
            }

            // With IsCascadeCheck null, only onlyLeafCheck:false is added. With true, only
            // cascadeCheck:true is added. With false, both cascadeCheck:false and
            // onlyLeafCheck:false are added.
            if (!(IsCascadeCheck ?? false))
            {
                dataOptions.Add("onlyLeafCheck", "false");
            }

            #endregion

            #region data-options属性序列化至Dom

            // Pairs are joined as key:value with commas, for example
            // url:'/x',checkbox:true,onlyLeafCheck:false.
            propertyList.Add("data-options", string.Join(",", dataOptions.Select(i => string.Format("{0}:{1}", i.Key, i.Value))));
            #endregion
            return propertyList;

            #endregion

        }

        #endregion

        #region 控件创建方法

        /// <summary>
        /// A null treeOptions falls back to a default TreeOptions. A null attributes argument
        /// leaves Attributes unset. htmlHelper supplies the request context needed for URL
        /// resolution.
        /// </summary>
        public static Tree CreateControl(HtmlHelper htmlHelper, TreeOptions treeOptions,IDictionary<string,string> attributes=null)
        {
            var tree = new Tree();

            if (attributes != null)
            {
                tree.Attributes = attributes;
            }

            //设置默认值
            treeOptions = treeOptions ?? new TreeOptions();

            tree.CssClass = treeOptions.CssClass;
            tree.ID = treeOptions.ID;
            tree.Name = treeOptions.Name;
            tree.ItemSourceUrl = treeOptions.ItemSourceUrl;
            tree.IsCheckTree = treeOptions.IsCheckTree;
            tree.IsCascadeCheck = treeOptions.IsCascadeCheck;

            tree.UrlHelper = new UrlHelper(htmlHelper.ViewContext.RequestContext);

            return tree;
        }

        #endregion
    }

    /// <summary>
    /// 树型结构循环节点对象
    /// </summary>
    public class TreeItem
    {
        /// <summary>
        /// 节点id
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 节点文本
        /// </summary>
        public string text { get; set; }
        /// <summary>
        /// 节点样式
        /// </summary>
        public string iconCls { get; set; }
        /// <summary>
        /// 选择状态
        /// </summary>
        public bool @checked { get; set; }
        /// <summary>
        /// 自定义属性
        /// 必须为匿名对象的json实例
        /// </summary>
        public object attributes { get; set; }
        /// <summary>
        /// 二级节点集合
        /// </summary>
        public List<TreeItem> children { get; set; }
    }
}
