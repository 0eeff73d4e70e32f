using System.Text;
using System.Collections.ObjectModel;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 列集合
    /// </summary>
    public class DataGridColumnColletion : Collection<DataGridColumn>
    {
        private DataGrid _dataGrid;

        public DataGridColumnColletion(DataGrid dataGrid)
        {
            this._dataGrid = dataGrid;
        }

        /// <summary>
        /// 插入列并设置其序号及所属Grid
        /// </summary>
        protected override void InsertItem(int index, DataGridColumn item)
        {
            // The column's index is its insertion position; columns after it keep their old
            // ColumnIndex when an item is inserted in the middle.
            item.ColumnIndex = index;
            item.DataGrid = this._dataGrid;
            base.InsertItem(index, item);
        }

        /// <summary>
        /// 呈现Grid列集合
        /// </summary>
        /// <returns></returns>
        public string Render()
        {
            StringBuilder columnSourceBuilder = new StringBuilder();
            columnSourceBuilder.AppendLine("<tr>");
            // A sub-table row adds the edit and attribute header cells ahead of all user columns.
            // btnFormatter and combineAttributeFormatter must exist in the page script.
            if (this._dataGrid.SubTableRow != null)
            {
                columnSourceBuilder.AppendLine("<th data-options=\"field:'$edit',title:'编辑',width:20,align:'center',iconCls:'commonRecordEditImg',sortable:0,formatter:btnFormatter\">编辑</th>");
                columnSourceBuilder.AppendLine("<th data-options=\"field:'$combineAttribute',title:'属性列表',width:20,align:'center',iconCls:'commonRedButtonImg',sortable:0,formatter:combineAttributeFormatter\">属性列表</th>");
            }
            foreach (var column in this)
            {
                columnSourceBuilder.AppendLine(column.Render());
            }
            columnSourceBuilder.AppendLine("</tr>");
            return columnSourceBuilder.ToString();
        }
    }
}
