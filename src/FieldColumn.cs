/*
 * Builds the HTML header cell for a grid column bound to a data field. Render starts the th tag
 * with the attributes from GetPropertyList. It then adds an inline width and wraps the header text
 * in a full-width div. GetHeader decides whether that text becomes a clickable sort link, based on
 * the owning grid's IsShowOrder flag. Subclasses such as image-button columns reuse FieldName
 * through their own option lists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 字段列
    /// </summary>
    public class FieldColumn : DataGridColumn
    {
        /// <summary>
        /// 字段名称
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// 排序用的字段名
        /// </summary>
        public string OrderFieldName { get; set; }

        /// <summary>
        /// 表头上是否带排序控件
        /// </summary>
        /// <param name="headerText">标题文本</param>
        /// <returns>带排序控件或是不带的</returns>
        public string GetHeader(string headerText)
        {
            // Sorting is switched on per grid, not per column.
            if (DataGrid.IsShowOrder)
            {
                // The sort key falls back to FieldName when OrderFieldName is null. The asc
                // attribute starts at 1 for the client-side sort handler.
                return string.Format("<a href=#this onclick=\"BranebexFunction.DataGrid.OrderColumn(this, '{0}')\" asc=\"1\">{1}</a>", OrderFieldName ?? FieldName, HeaderText);
            }

            return HeaderText;
        }

        /// <summary>
        /// 渲染成<th></th>格式
        /// </summary>
        /// <returns></returns>
        public override string Render()
        {
            //<th >

            StringBuilder headerHtml = new StringBuilder();

            IDictionary<string, string> propertyList = GetPropertyList();
            headerHtml.Append("<th ");

            headerHtml.Append(string.Join(" ", propertyList.Select(x => string.Format("{0}=\"{1}\"", x.Key, x.Value))));

            // Checkbox columns always get a fixed 1% width, and any Width set on them is ignored.
            if (this is CheckBoxFieldColumn)
            {
                headerHtml.Append(" style='width: 1%;'");
            }
            else
            {
                //宽度设置
                if (Width != null)
                {
                    // A Width below 1 is read as a fraction of the table. For example, 0.25 is
                    // formatted with "p2" as roughly 25.00%, and the exact spacing depends on the
                    // current culture.
                    if (Width < 1)
                    {
                        headerHtml.AppendFormat(" style='width: {0};'", Width.Value.ToString("p2"));
                    }
                    else
                    {
                        // A Width of 1 or more is taken as pixels, so 120 becomes "120px".
                        headerHtml.AppendFormat(" style='width: {0};'", Width.Value + "px");
                    }
                }
            }

            headerHtml.AppendLine(" >");//<th end

            headerHtml.Append("<div ");
            headerHtml.Append(" style='width:100%'>");
            headerHtml.AppendLine(GetHeader(HeaderText));
            headerHtml.AppendLine("</div>");

            headerHtml.AppendLine("</th>");
            return headerHtml.ToString();
        }
    }
}
