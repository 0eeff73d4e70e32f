/*
 * Renders a grid column whose header carries a template of action buttons. Render takes the base
 * options, drops IsHidden and style, and puts into attrList a script-wrapped template that
 * AddOperateTemplate builds from ButtonList. Each button's own Render output becomes a list item,
 * guarded by a template condition when its VisibleFun is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 操作列类，能够添加按钮和菜单
    /// </summary>
    public class OperateColumn : DataGridColumn
    {
        /// <summary>
        /// 文本
        /// </summary>
        public string Text;

        /// <summary>
        /// Set to an empty list by the constructor; assigning null makes Render throw when
        /// AddOperateTemplate enumerates it.
        /// </summary>
        private List<OperateButton> _buttonList;
        /// <summary>
        /// 按钮列表
        /// </summary>
        public List<OperateButton> ButtonList
        {
            get { return _buttonList; }
            set { _buttonList = value; }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public OperateColumn()
        {
            Text = string.Empty;
            ButtonList = new List<OperateButton>();
        }

        /// <summary>
        /// 获得属性列表
        /// </summary>
        /// <returns></returns>
        protected override IDictionary<string, string> GetOptionsList()
        {
            return base.GetOptionsList();
        }

        /// <summary>
        /// 数据网格列控件的输出流
        /// </summary>
        /// <returns></returns>
        public override string Render()
        {
            // Uses GetOptionsList rather than GetPropertyList, so the header gets no id or name;
            // of the base options, only width and overflowLength remain after the removals, plus
            // attrList.
            IDictionary<string, string> propertyList = GetOptionsList();

            propertyList.Remove("IsHidden");
            propertyList.Remove("style");

            //buildItemTemplate
            propertyList["attrList"] = "<script>" + AddOperateTemplate() + "</script>";
            //installString
            StringBuilder sb = new StringBuilder();

            sb.Append("<th ");
            // Each value is encoded for the attribute, as DataGridColumn.Render does.
            sb.Append(String.Join("", from item in propertyList select
                                                string.Format(" {0}='{1}' ", item.Key, System.Web.HttpUtility.HtmlAttributeEncode(item.Value))));

            sb.AppendLine(">");
            sb.AppendLine(this.HeaderText);
            sb.AppendLine("</th>");

            return sb.ToString();
        }

        private string AddOperateTemplate()
        {
            List<string> template = new List<string>();
            template.Add(@"    <script type=""text/template"">       <ul class=""ul_menu actionPanel""> ");
            foreach (var item in this.ButtonList)
            {
                // A non-empty VisibleFun is written verbatim as the condition of a template if
                // block around the item, so the button appears only where that expression holds
                // when the template is evaluated. An empty ButtonList yields just the opening and
                // closing list tags.
                if (!String.IsNullOrEmpty(item.VisibleFun))
                {
                    template.Add("<% if(" + item.VisibleFun + "){%>");
                }
                template.Add(@"      <li class=""actionButton"">" + item.Render() + "</li>");
                if (!String.IsNullOrEmpty(item.VisibleFun))
                {
                    template.Add("<%}%>");
                }
            }
            template.Add(@"      </ul> </script>");
            return string.Join("", template);
        }
    }
}
