using System.Collections.Generic;
using System.Web.Mvc;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// DataGrid服务端扩展
    /// </summary>
    public static class DataGridExtensions
    {
        /// <summary>
        /// Datagrid
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="dataTableID"></param>
        /// <returns></returns>
        public static MvcHtmlString DataGrid(this HtmlHelper htmlHelper, string dataTableID)
        {
            // The table id becomes the grid's ID, and no columns are passed, so only
            // columns already set on the options are rendered.
            return DataGrid(htmlHelper, new DataGridOptions() { ID = dataTableID }, null);
        }

        /// <summary>
        /// Datagrid
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="dataTableID"></param>
        /// <param name="gridOptions"></param>
        /// <returns></returns>
        public static MvcHtmlString DataGrid(this HtmlHelper htmlHelper, string dataTableID, DataGridOptions gridOptions)
        {
            // The table id becomes the grid's ID.
            gridOptions.ID = dataTableID;
            return DataGrid(htmlHelper, gridOptions, null);
        }

        /// <summary>
        /// Datagrid
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="dataTableID"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        public static MvcHtmlString DataGrid(this HtmlHelper htmlHelper, string dataTableID, params DataGridColumn[] columns)
        {
            return DataGrid(htmlHelper, new DataGridOptions() { ID = dataTableID }, columns);
        }

        /// <summary>
        /// Datagrid
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="dataTableID"></param>
        /// <param name="gridOptions"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        public static MvcHtmlString DataGrid(this HtmlHelper htmlHelper, string dataTableID, DataGridOptions gridOptions, params DataGridColumn[] columns)
        {
            // The table id becomes the grid's ID, and the columns are passed on as given.
            gridOptions.ID = dataTableID;
            return DataGrid(htmlHelper, gridOptions, columns);
        }


        /// <summary>
        /// Datagrid
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="gridOptions"></param>
        /// <returns></returns>
        public static MvcHtmlString DataGrid(this HtmlHelper htmlHelper, DataGridOptions gridOptions)
        {
            return DataGrid(htmlHelper, gridOptions, null);
        }

        /// <summary>
        /// Datagrid
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="gridOptions"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        public static MvcHtmlString DataGrid(this HtmlHelper htmlHelper, DataGridOptions gridOptions, params DataGridColumn[] columns)
        {
            // Explicit columns are used only when the options carry no Columns of their own and at
            // least one column is given; otherwise options' columns win and the passed ones are
            // dropped.
            if (gridOptions.Columns == null && (columns != null && columns.Length > 0))
                gridOptions.Columns = new List<DataGridColumn>(columns);
            return TableExtensions.DataGrid(htmlHelper, gridOptions);
        }
    }
}
