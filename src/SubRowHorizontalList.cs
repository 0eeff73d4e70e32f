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
                var script = new System.Collections.Generic.List<string>();
                string gridSelector, quotedTableId;
                // Without a dot, the list is read as row.<ListElement>.DataSource.
                string listExpression = "row." + ListElement + ".DataSource";
                // With a dot, e.g. "A.B.C", the list is row.A.B.C, or null when row.A is null, so
                // ListElement must contain only plain identifiers.
                if (!string.IsNullOrEmpty(ListElement) && ListElement.IndexOf('.') > -1)
                    listExpression = "(row." + ListElement.Trim().Split('.')[0].Trim() + " != null ? row." + ListElement.Trim() + " : null)";
                string valElement = "";
                if (!string.IsNullOrEmpty(ValueElement)) valElement = ", '" + ValueElement + "'";
                string txtElement = "";
                if (!string.IsNullOrEmpty(TextElement)) txtElement = ", '" + TextElement + "'";
                // DataTable must be set before this is read; its table id is set as the grid renders.
                gridSelector = "$('#" + DataTable.TableId + "')";
                quotedTableId = "'" + DataTable.TableId + "'";
                script.Add("function(value,row,index){var x = " + listExpression + ";");
                script.Add("\r\nvar html = ''; if(x!=null) {\r\n");
                script.Add("    var itemIdName1= " + quotedTableId + "; var dg = $('#'+itemIdName1).data('datagrid');");
                script.Add("$.each(" + listExpression + ", function(i,item){");
                // Empty ValueElement or TextElement passes the item alone to getText.
                script.Add("html += dg.options.dataResolver.getText(item" + valElement + ") + dg.options.dataResolver.getText(item" + txtElement + ");");
                script.Add("});");
                if (IsShowCheck)
                {
                    script.Add("html += '<a data-index='+index+' data-grid='+" + quotedTableId + "+' class=\"modify-monitor-item\" href=\"#\" >'+util.getRedirctFormDataName(value, row" + valElement + ")+'</a>';");
                }
                script.Add("html = '<span class=\"label label-primary\" > '+ dg.options.dataResolver.getText(row" + txtElement + ") + '</span>' + html;");
                if (IsShowDelete)
                {
                    // off then on keeps a single document-level handler, so rendering many rows
                    // does not stack click handlers; it reads the clicked row by its data-index.
                    script.Add("$(document).off(\"click\",\".delete-row-item\").on(\"click\",\".delete-row-item\", function(e){e.stopImmediatePropagation(); var grid = " + gridSelector.Replace("'", "\"") + "; var url = '/CRUDExtCmd/DeleteCommand?selfdsource=" + ListElement + "&selfdsourcePropertyName=" + ValueElement + "&selfdsourcePropertyValue='+util.getRedirctFormDataName(value, grid.datagrid('getRows')[e.target.dataset.index]" + valElement + "); $.getJSON(url,function(r){ }); grid.datagrid('deleteRow', e.target.dataset.index);});");
                }
                script.Add("\r\n");
                script.Add("}");
                script.Add("return html;");
                script.Add("\r\n");
                script.Add("}");
                return string.Join("", script);
            }
        }
    }
}
