/*
 * Renders a data grid as an HTML string. Before rendering, its data source and title image paths
 * are resolved against the application root through UrlHelper.Content.
 */
using System;
using System.Collections.Generic;

using System.Web.Mvc;
using System.Web.Mvc.Html;

using Branebex.Web.Controls.Mvc;

namespace Branebex.Web.Controls.Mvc
{
    public static class TableExtensions
    {
        public static MvcHtmlString DataGrid(this HtmlHelper htmlHelper,
            DataGridOptions dataGridOptions, IDictionary<string, string> attributes = null)
        {
            UrlHelper url = new UrlHelper(htmlHelper.ViewContext.RequestContext);
            // Null or empty paths are skipped. For example, "~/Orders/List" under a virtual
            // directory "/app" becomes "/app/Orders/List".
            if (!String.IsNullOrEmpty(dataGridOptions.DataSourceUrl))
            {
                // The options object is changed in place.
                dataGridOptions.DataSourceUrl = url.Content(dataGridOptions.DataSourceUrl);
            }


            if (!String.IsNullOrEmpty(dataGridOptions.TitleImgPath))
            {
                dataGridOptions.TitleImgPath = url.Content(dataGridOptions.TitleImgPath);
            }
            return MvcHtmlString.Create(Branebex.Web.Controls.Mvc.DataGrid.CreateControl(dataGridOptions, attributes).Render());
        }
    }//end class
}
