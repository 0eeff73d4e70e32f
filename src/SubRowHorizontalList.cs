namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 子表列表描述
    /// </summary>
    public class SubRowHorizontalList : ISubTableRow
    {
        /// <summary>
        /// 数据列表
        /// </summary>
        public DataGrid DataTable { get; set; }
        /// <summary>
        /// 说明当前子表的元素属于列表元素
        /// </summary>
        public bool IsList
        {
            get
            {

                // Always true; this row type always describes a list.
                return true;
            }
        }

        /// <summary>
        /// 加载网页时，折叠（false）、展开（true）子表
        /// </summary>
        public bool ExpandOnLoad { get; set; }

        /// <summary>
        /// 集合元素属性
        /// </summary>
        public string ListElement { get; set; }

        /// <summary>
        /// 描述元素属性
        /// </summary>
        public string TextElement { get; set; }

        /// <summary>
        /// 值元素属性
        /// </summary>
        public string ValueElement { get; set; }

        /// <summary>
        /// 是否显示选中列
        /// </summary>
        public bool IsShowCheck { get; set; }

        /// <summary>
        /// 是否显示删除列
        /// </summary>
        public bool IsShowDelete { get; set; }

        /// <summary>
        /// Builds a JavaScript formatter function(value,row,index) as source text for the data grid
        /// column.
        /// </summary>
        public string Formatter
        {
            get
            {
                var sb = new System.Collections.Generic.List<string>();
                string del, partialEditor;
                // Without a dot, the list is read as row.<ListElement>.DataSource.
                string x = "row." + ListElement + ".DataSource";
                // With a dot, e.g. "A.B.C", the list is row.A.B.C, or null when row.A is null, so
                // ListElement must contain only plain identifiers.
                if (!string.IsNullOrEmpty(ListElement) && ListElement.IndexOf('.') > -1)
                    x = "(row." + ListElement.Trim().Split('.')[0].Trim() + " != null ? row." + ListElement.Trim() + " : null)";
                string valElement = "";
                if (!string.IsNullOrEmpty(ValueElement)) valElement = ", '" + ValueElement + "'";
                string txtElement = "";
                if (!string.IsNullOrEmpty(TextElement)) txtElement = ", '" + TextElement + "'";
                // DataTable must be set before this is read; its table id is set as the grid renders.
                del = "$('#" + DataTable.TableId + "')";
                partialEditor = "'" + DataTable.TableId + "'";
                sb.Add("function(value,row,index){var x = " + x + ";");
                sb.Add("\r\nvar html = ''; if(x!=null) {\r\n");
                sb.Add("    var itemIdName1= " + partialEditor + "; var dg = $('#'+itemIdName1).data('datagrid');");
                sb.Add("$.each(" + x + ", function(i,item){");
                // Empty ValueElement or TextElement passes the item alone to getText.
                sb.Add("html += dg.options.dataResolver.getText(item" + valElement + ") + dg.options.dataResolver.getText(item" + txtElement + ");");
                sb.Add("});");
                if (IsShowCheck)
                {
                    sb.Add("html += '<a data-index='+index+' data-grid='+" + partialEditor + "+' class=\"modify-monitor-item\" href=\"#\" >'+util.getRedirctFormDataName(value, row" + valElement + ")+'</a>';");
                }
                sb.Add("html = '<span class=\"label label-primary\" > '+ dg.options.dataResolver.getText(row" + txtElement + ") + '</span>' + html;");
                if (IsShowDelete)
                {
                    // off then on keeps a single document-level handler, so rendering many rows
                    // does not stack click handlers; it reads the clicked row by its data-index.
                    sb.Add("$(document).off(\"click\",\".delete-row-item\").on(\"click\",\".delete-row-item\", function(e){e.stopImmediatePropagation(); var grid = " + del.Replace("'", "\"") + "; var url = '/CRUDExtCmd/DeleteCommand?selfdsource=" + ListElement + "&selfdsourcePropertyName=" + ValueElement + "&selfdsourcePropertyValue='+util.getRedirctFormDataName(value, grid.datagrid('getRows')[e.target.dataset.index]" + valElement + "); $.getJSON(url,function(r){ }); grid.datagrid('deleteRow', e.target.dataset.index);});");
                }
                sb.Add("\r\n");
                sb.Add("}");
                sb.Add("return html;");
                sb.Add("\r\n");
                sb.Add("}");
                return string.Join("", sb);
            }
        }
    }
}
