/*
 * Renders a jQuery EasyUI datagrid as one HTML string. The output is a wrapper div whose
 * data-options attribute carries the grid settings, a table holding the column header markup, and
 * inline scripts that set height and client-side paging. Render calls GetPropertyList first,
 * because that call fixes TableId from ID or a fresh GUID. The table id and every script selector
 * written afterwards then share that value. Settings come from the properties directly or through
 * CreateControl, which copies a DataGridOptions object. GetTableData reads a grid's posted rows
 * back on the server.
 */
namespace Branebex.Web.Controls.Mvc
{
    using Branebex.Common.JSON;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Web;
    using System.Web.Mvc;

    public class DataGrid : BaseControl
    {
        /// <summary>
        /// Default page sizes in ascending order. GetPropertyList depends on that order when it
        /// inserts a custom PageSize, and the list lives on the instance, so an inserted size stays
        /// for later calls.
        /// </summary>
        private List<int> pageList = new List<int> { 10, 20, 50, 100, 200, 500 };
        private ISubTableRow subTableRow;

        public DataGrid()
        {
            // The column collection is built with a reference to this grid. IsPostBack starts as
            // false rather than null, so isPostback:false is emitted unless it is cleared.
            Columns = new DataGridColumnColletion(this);
            IsNoWrap = false;
            IsPostBack = false;
        }

        /// <summary>
        /// Set only by GetPropertyList. It is null until Render or GetPropertyList has run.
        /// </summary>
        internal string TableId { get; private set; }

        public ISubTableRow SubTableRow
        {
            get { return subTableRow; }
            // Besides storing the value, the setter links the sub-row back to this grid through
            // DataTable. A null value just clears the field.
            set
            {
                this.subTableRow = value;
                if (subTableRow != null)
                    subTableRow.DataTable = this;
            }

        }
        public bool IsAutoAddEasyUIClass { get; set; }
        /// <summary>
        /// 表头是否带排序控件
        /// </summary>
        public bool IsShowOrder { get; set; }
        public bool? IsAutoLoad { get; set; }

        public bool? IsAutoHeight { get; set; }
        public object QueryParams { get; set; }

        public DataGridColumnColletion Columns { get; private set; }


        public bool? IsSelectOnCheck { get; set; }

        public bool? IsSingleSelect { get; set; }

        public bool? IsCheckOnSelect { get; set; }
        public bool? IsShowRowNumbers { get; set; }



        public bool IsPagination { get; set; }

        public bool? IsFitColumns { get; set; }
        public bool? IsCrossSelectable { get; set; }
        public bool? IsPostBack { get; set; }
        public bool IsNoWrap { get; set; }

        public bool IsVerticalExpand { get; set; }


        public int? MaxHeight { get; set; }


        public string DataSourceUrl { get; set; }

        public string Style { get; set; }


        public Color? RowHighlightColor { get; set; }
        /// <summary>
        /// 鼠标划过是否高亮
        /// </summary>
        public bool IsMouseOverHighlight { get; set; }

        /// <summary>
        /// 自定义行高亮方法
        /// </summary>
        public string RowHighlightFun { get; set; }
        public string QueryFormID { get; set; }
        public string OnSubRowItemDelete { get; set; }



        public PagerType PagerType { get; set; }


        public int? PageSize { get; set; }
        /// <summary>
        /// 横间行
        /// </summary>
        public bool? CorssRowsStyle { get; set; }

        public EditerModelEnum EditerModel { get; set; }


        public EditerLoadModelEnum EditerLoadModel { get; set; }

        public string EditerHandleUrl { get; set; }

        public string EditerHandleUrlParamFields { get; set; }

        public string OnLoadSuccessFun { get; set; }
        /// <summary>
        /// 双击行方法
        /// </summary>
        public string OnDoubleClickRow { get; set; }

        /// <summary>
        /// 是否显示标题
        /// </summary>
        public bool IsShowTitle { get; set; }
        /// <summary>
        /// 是否显示表头
        /// </summary>
        public bool IsShowHeader { get; set; }

        public string TitleImgPath { get; set; }

        public string CustomerRowStyleFun { get; set; }

        public string OnClickRow { get; set; }
        /// <summary>
        /// Property-list attributes are merged before Attributes, and MergeAttributes keeps
        /// existing keys by default. So for a shared key such as id or class, the computed value
        /// wins over the caller's.
        /// </summary>
        public override string Render()
        {
            TagBuilder wrapper = new TagBuilder(HTML.HTMLTAG.Div);
            wrapper.MergeAttributes(GetPropertyList());
            wrapper.MergeAttributes(Attributes);
            StringBuilder stringBuilder = new StringBuilder();
            // The check comes after GetPropertyList, so TableId is already set even when nothing
            // is output. A hidden grid returns an empty string with no wrapper div.
            if (!this.IsShow.GetValueOrDefault(true))
                return stringBuilder.ToString();
            if (IsShowTitle)
            {
                stringBuilder.AppendLine("<div data-options=\"region:'north',border:false\">");
                stringBuilder.AppendLine("<h1>");
                stringBuilder.AppendLine(this.Title);
                stringBuilder.AppendLine("</h1>");
                stringBuilder.AppendLine("</div>");
            }
            stringBuilder.Append("<table ");
            stringBuilder.AppendLine("  id=\"" + TableId + "\"  name=\"" + TableId + "\"");

            // Only an explicit false adds the showHeader attribute. The default false also counts,
            // since the property is a plain bool.
            if (IsShowHeader == false)
            {
                stringBuilder.AppendLine("showHeader=\"false\"");
            }
            stringBuilder.AppendLine(" >");
            stringBuilder.AppendLine("<thead>");
            stringBuilder.AppendLine(" <tr >");

            // The operation header cell spans two rows so it sits beside the header rows that
            // Columns.Render writes. The same condition controls the maxHeight script below.
            if (!IsVerticalExpand && this.PagerType == PagerType.Normal)
            {
                stringBuilder.AppendLine("	<td  rowspan=\"2\" align=\"center\" width=\"5%\">操作</td>");
            }

            stringBuilder.AppendLine("</tr>");

            stringBuilder.AppendLine(Columns.Render());


            stringBuilder.AppendLine("</thead>");
            stringBuilder.AppendLine("</table>");
            stringBuilder.AppendLine("<script type=\"text/javascript\">");
            stringBuilder.AppendLine("$(function(){");
            if (!IsVerticalExpand && this.PagerType == PagerType.Normal)
            {
                // The doubled braces survive string.Format as literal braces. With MaxHeight null
                // this writes $("#id").datagrid({ maxHeight:234} );.
                stringBuilder.AppendLine(string.Format(@"  $(""#" + TableId + @""").datagrid({{ maxHeight:{0}}} );", MaxHeight ?? 234));
            }
            stringBuilder.AppendLine("");
            stringBuilder.AppendLine("")
                .AppendLine("})");
            stringBuilder.AppendLine("</script>");

            // Paging markup is emitted only when IsPagination is set. Normal pagers get a
            // client-side filter script; other pager types get only a meta marker.
            if (IsPagination)
            {
                stringBuilder.AppendLine("<div style=\"text-align: center;\"> ");
                if (this.PagerType == PagerType.Normal)
                {
                    stringBuilder.AppendLine("<script>");
                    stringBuilder.AppendLine("");
                    // pagerFilter is written as a global function so the loader script below can
                    // compare the grid's loadFilter against it.
                    stringBuilder.AppendLine("function pagerFilter(data){");
                    // A plain array is wrapped as {total, rows} so the rest of the filter always
                    // works on the object form.
                    stringBuilder.AppendLine("if (typeof data.length == 'number' && typeof data.splice == 'function'){	// is array");
                    stringBuilder.AppendLine("data = {");
                    stringBuilder.AppendLine("total: data.length,");
                    stringBuilder.AppendLine("rows: data");
                    stringBuilder.AppendLine("}");
                    stringBuilder.AppendLine("}");
                    stringBuilder.AppendLine("var dg = $(this);");
                    stringBuilder.AppendLine("var opts = dg.datagrid('options');");
                    stringBuilder.AppendLine("var pager = dg.datagrid('getPager');");
                    stringBuilder.AppendLine("pager.pagination({");
                    // On a page change the requested page and size are stored in the grid options,
                    // and the same data object is reloaded through this filter, which slices the
                    // new page.
                    stringBuilder.AppendLine("onSelectPage:function(pageNum, pageSize){");
                    stringBuilder.AppendLine("opts.pageNumber = pageNum;");
                    stringBuilder.AppendLine("opts.pageSize = pageSize;");
                    stringBuilder.AppendLine("pager.pagination('refresh',{");
                    stringBuilder.AppendLine("pageNumber:pageNum,");
                    stringBuilder.AppendLine("pageSize:pageSize");
                    stringBuilder.AppendLine("});");
                    stringBuilder.AppendLine("dg.datagrid('loadData',data);");
                    stringBuilder.AppendLine("         return data;");
                    stringBuilder.AppendLine("}");
                    stringBuilder.AppendLine("});");
                    // The full row set is saved once as originalRows. Later passes slice from it,
                    // not from the already-cut rows.
                    stringBuilder.AppendLine("if (!data.originalRows){");
                    stringBuilder.AppendLine("data.originalRows = (data.rows);");
                    stringBuilder.AppendLine("}");
                    // Page numbers start at 1. For pageNumber 3 and pageSize 20 this gives start
                    // 40 and end 60, so rows 40 through 59 are shown.
                    stringBuilder.AppendLine("var start = (opts.pageNumber-1)*parseInt(opts.pageSize);");
                    stringBuilder.AppendLine("var end = start + parseInt(opts.pageSize);");
                    stringBuilder.AppendLine("data.rows = (data.originalRows.slice(start, end));");
                    stringBuilder.AppendLine("return data;");
                    stringBuilder.AppendLine("}");
                    stringBuilder.AppendLine("</script>");

                    // After the first load, the loaded data is put back through pagerFilter, and
                    // the pager is set to the server total and the configured page size, which
                    // defaults to 10; the loads that follow leave the grid as it is.
                    stringBuilder.AppendLine("<script type=\"text/javascript\">");
                    stringBuilder.AppendLine("    $(function(){");
                    stringBuilder.AppendLine("     $('#" + TableId + "').datagrid({");
                    stringBuilder.AppendLine("     onLoadSuccess:function(data){");
                    // Once pagerFilter is in place the grid is set up, so the loads below end here.
                    stringBuilder.AppendLine("if ($(this).datagrid('options').loadFilter == pagerFilter) return;");
                    stringBuilder.AppendLine("	 $(this).datagrid({");
                    stringBuilder.AppendLine("	 loadFilter:pagerFilter");
                    stringBuilder.AppendLine("});");
                    // Reloading the same data now passes through pagerFilter, which cuts it to the
                    // current page.
                    stringBuilder.AppendLine("$(\"#" + TableId + "\").datagrid('loadData',data);");
                    stringBuilder.AppendLine("$(\"#" + TableId + "\").datagrid('getPager').pagination({");
                    stringBuilder.AppendLine("total:data.total,");
                    // Same default of 10 as the pageSize entry written to data-options.
                    stringBuilder.AppendLine("pageSize:" + (this.PageSize.GetValueOrDefault(10)) + ",");
                    stringBuilder.AppendLine("pageNumber:data.pageNumber,");
                    stringBuilder.AppendLine("pageList:[10,20,30,40,50]");
                    stringBuilder.AppendLine("});");
                    stringBuilder.AppendLine("console.log($(\"#" + TableId + "\").datagrid('getPager'));");
                    stringBuilder.AppendLine("}});");
                    stringBuilder.AppendLine("})");
                    stringBuilder.AppendLine("");
                    stringBuilder.AppendLine("</script>");
                }
                else
                {
                    // For non-Normal pager types only this meta element is written, with content
                    // remote.
                    stringBuilder.AppendLine("<meta name=\"datagrid-pager\" content=\"remote\" />");
                }
                stringBuilder.AppendLine("</div>");
            }

            wrapper.InnerHtml = stringBuilder.ToString();

            return wrapper.ToString(TagRenderMode.Normal);
        }

        /// <summary>
        /// Builds the wrapper div's attributes and, as a side effect, sets TableId, which Render
        /// needs before it writes any markup. Grid settings go into one data-options value as
        /// key:value pairs joined by commas. Booleans are lower-cased and strings are quoted where
        /// needed.
        /// </summary>
        protected IDictionary<string, string> GetPropertyList()
        {
            Dictionary<string, string> result = new Dictionary<string, string>();

            if (!string.IsNullOrEmpty(ID))
            {
                TableId = ID;
            }
            else
            {
                // With no ID, each call makes a new GUID, so the id changes every time the grid is
                // rendered.
                TableId = Guid.NewGuid().ToString();
            }
            result.Add("id", TableId);


            if (!string.IsNullOrEmpty(Title))
            {
                result.Add("title", Title);

            }

            if (!string.IsNullOrEmpty(this.Style))
                result.Add("style", this.Style);


            // Both parts fall back to empty strings, so the value always contains spaces. With
            // CssClass grid and the flag set it is "grid datagrid-f easyui-fluid ".
            result.Add("class", $"{(string.IsNullOrEmpty(this.CssClass) ? "" : this.CssClass)} {(IsAutoAddEasyUIClass ? "datagrid-f easyui-fluid" : "")} ");

            Dictionary<string, string> attrs = new Dictionary<string, string>();

            // Always emitted, as the enum's integer value.
            attrs.Add("pagerType", ((int)this.PagerType).ToString());
            if (IsSelectOnCheck.HasValue)
                attrs.Add("selectOnCheck", IsSelectOnCheck.ToString().ToLower());
            if (IsSingleSelect.HasValue)
                attrs.Add("singleSelect", IsSingleSelect.ToString().ToLower());
            if (IsCheckOnSelect.HasValue)
                attrs.Add("checkOnSelect", IsCheckOnSelect.ToString().ToLower());

            if (IsPostBack.HasValue)
                attrs.Add("isPostback", IsPostBack.ToString().ToLower());

            // QueryFormID takes precedence over QueryParams. Its text is put as-is into $("...")
            // as a selector, so it needs a prefix such as # for an id.
            if (!string.IsNullOrWhiteSpace(this.QueryFormID))
            {
                attrs.Add("queryParams", $@"function(){{return $(""{QueryFormID}"").serializeObject();}}");
            }
            else
            {
                if (this.QueryParams != null)
                {

                    // With no query form, QueryParams is serialized to JSON and written as a
                    // literal object.
                    attrs.Add("queryParams", ConvertJsonToObject.ToJson(this.QueryParams));
                }
            }

            if (this.IsShowRowNumbers.HasValue)
                attrs.Add("rownumbers", IsShowRowNumbers.ToString().ToLower());

            if (!string.IsNullOrEmpty(DataSourceUrl))
                attrs.Add("url", "\"" + DataSourceUrl + "\"");

            // striped is emitted only when CorssRowsStyle is true. Null and false both leave it
            // out.
            if (this.CorssRowsStyle.GetValueOrDefault())
                attrs.Add("striped", "\"" + CorssRowsStyle.Value.ToString() + "\"");
            if (IsFitColumns.HasValue)
                attrs.Add("fitColumns", IsFitColumns.ToString().ToLower());

            if (IsAutoHeight.HasValue)
                attrs.Add("fit", IsAutoHeight.ToString().ToLower());

            // isVerticalExpand, nowrap and pagination are always emitted because their properties
            // are plain bools.
            attrs.Add("isVerticalExpand", IsVerticalExpand.ToString().ToLower());

            if (IsCrossSelectable.HasValue)
                attrs.Add("crossSelectable", IsCrossSelectable.ToString().ToLower());
            attrs.Add("nowrap", IsNoWrap.ToString().ToLower());

            if (IsAutoLoad.HasValue)
                attrs.Add("autoLoad", IsAutoLoad.ToString().ToLower());

            // Only the name before the first parenthesis is kept, and it is always called with
            // data. For myFn(a,b) this gives function(data){ myFn(data); }. A name with no
            // parenthesis, or one starting with it, is used whole.
            attrs.Add("onLoadSuccess", "function(data){ " + string.Format(@"
                    {0}(data);",
                 string.IsNullOrEmpty(OnLoadSuccessFun) ? "" : OnLoadSuccessFun.IndexOf('(') > 0 ? OnLoadSuccessFun.Substring(0, OnLoadSuccessFun.IndexOf('(')) : OnLoadSuccessFun)
 + @"
                    }");
            if (!string.IsNullOrEmpty(OnDoubleClickRow))
                attrs.Add("onDblClickRow", OnDoubleClickRow);

            if (!string.IsNullOrEmpty(OnClickRow))
                attrs.Add("onClickRow", OnClickRow);

            if (!string.IsNullOrEmpty(OnSubRowItemDelete))
                attrs.Add("onSubRowItemDelete", OnSubRowItemDelete);
            attrs.Add("pagination", IsPagination.ToString().ToLower());



            if (RowHighlightColor != null)
            {
                // ToArgb packs alpha into the top byte. For Color.Red the hex is FFFF0000, and
                // dropping the first two characters gives "#FF0000".
                attrs.Add("rowHighlightColor", "\"#" + string.Format("{0:X}", RowHighlightColor.Value.ToArgb()).Substring(2) + "\"");
                // The hover flag and custom highlight function are emitted only when a highlight
                // color is set.
                attrs.Add("mouseOverHighLighting", IsMouseOverHighlight.ToString().ToLower());
                if (!string.IsNullOrEmpty(RowHighlightFun))
                    attrs.Add("rowHighlightFun", RowHighlightFun);
            }
            if (this.IsPagination)
            {
                // An unset PageSize counts as 10, as in the pager script.
                int pageSize = this.PageSize.GetValueOrDefault(10);
                attrs.Add("pageSize", pageSize.ToString());
                // pageList is emitted only when PageSize is not one of the listed sizes. Otherwise
                // the grid's own list is left in place.
                if (!this.pageList.Contains(pageSize))
                {
                    int i = 0;
                    // Counts the entries not larger than pageSize to find its slot in the
                    // ascending list. For 30, the entries 10 and 20 give i = 2, and the list
                    // becomes 10,20,30,50,100,200,500.
                    this.pageList.ForEach(x =>
                    {
                        if (x > pageSize) return;
                        i++;
                    });
                    pageList.Insert(i, pageSize);

                    attrs.Add("pageList", "[" + string.Join(",", pageList) + "]");
                }
            }



            if (this.subTableRow != null)
            {
                // A sub-row turns on EasyUI's detail view. Its formatter and expand setting go
                // along with it.
                attrs.Add("view", "detailview");
                attrs.Add("detailFormatter", this.GetDetailFormatter());
                attrs.Add("expandOnLoad", this.subTableRow.ExpandOnLoad ? "true" : "false");
            }

            // The default style function returns an empty string for every row.
            attrs.Add("customerRowStyle", string.IsNullOrEmpty(CustomerRowStyleFun) ? "function (index,rowData){return \"\";}" : CustomerRowStyleFun);
            // Values are joined as they are, so each one must already be a valid JavaScript
            // literal, object or function.
            result.Add("data-options", string.Join(",", attrs.Select(c => string.Format("{0}:{1}", c.Key, c.Value))));
            return result;

        }



        /// <summary>
        /// 获取前端提交的表格数据
        /// </summary>
        public static List<TModel> GetTableData<TModel>(string tableID) where TModel : class
        {
            // The client posts the grid's data under the key tableID_query. The value must be JSON
            // shaped like JsonDataGridResult, and its rows are returned.
            var queryKey = tableID + "_query";
            var queryParam = HttpContext.Current.Request[queryKey];
            if (!string.IsNullOrEmpty(queryParam))
            {

                return ConvertJsonToObject.JsonToObject<JsonDataGridResult<TModel>>(queryParam).rows.ToList();
            }
            // A missing or empty request value gives an empty list, never null.
            return new List<TModel>();

        }

        /// <summary>
        /// Called only from GetPropertyList when subTableRow is set. Formatter must hold JavaScript
        /// function source, because it is wrapped in parentheses and invoked.
        /// </summary>
        string GetDetailFormatter()
        {
            // The detail formatter is a function that calls the sub-row's formatter function.
            return "function(value,rowData,index){return (" + this.subTableRow.Formatter + ")(value,rowData,index);}";
        }



        /// <summary>
        /// Copies each DataGridOptions setting onto a new grid. IsPagination must have a value,
        /// because .Value throws on null.
        /// </summary>
        public static BaseControl CreateControl(DataGridOptions dataGridOptions, IDictionary<string, string> attributes = null)
        {
            var grid = new DataGrid();

            grid.CssClass = dataGridOptions.CssClass;
            grid.DataSourceUrl = dataGridOptions.DataSourceUrl;
            grid.ID = dataGridOptions.ID;
            grid.IsCheckOnSelect = dataGridOptions.IsCheckOnSelect;
            grid.IsSelectOnCheck = dataGridOptions.IsSelectOnCheck;
            grid.IsShowRowNumbers = dataGridOptions.IsShowRowNumbers;
            grid.IsSingleSelect = dataGridOptions.IsSingleSelect;
            grid.IsPagination = dataGridOptions.IsPagination.Value;
            grid.Title = dataGridOptions.Title;
            grid.IsFitColumns = dataGridOptions.IsFitColumns;
            grid.IsCrossSelectable = dataGridOptions.IsCrossSelectable;
            grid.IsPostBack = dataGridOptions.IsPostBack;
            grid.Style = dataGridOptions.Style;
            grid.QueryFormID = dataGridOptions.QueryFormID;
            grid.PageSize = dataGridOptions.PageSize;
            grid.OnLoadSuccessFun = dataGridOptions.OnLoadSuccessFun;
            grid.OnDoubleClickRow = dataGridOptions.OnDoubleClickRow;
            grid.OnClickRow = dataGridOptions.OnClickRow;
            grid.IsAutoHeight = dataGridOptions.IsAutoHeight;
            grid.CorssRowsStyle = dataGridOptions.CorssRowsStyle;
            grid.RowHighlightColor = dataGridOptions.RowHighlightColor;
            grid.IsMouseOverHighlight = dataGridOptions.IsMouseOverHighlight;
            grid.RowHighlightFun = dataGridOptions.RowHighlightFun;
            grid.IsAutoAddEasyUIClass = dataGridOptions.IsAutoAddEasyUIClass;
            grid.QueryParams = dataGridOptions.QueryParams;
            grid.IsAutoLoad = dataGridOptions.IsAutoLoad;
            grid.EditerLoadModel = dataGridOptions.EditerLoadModel;
            grid.EditerModel = dataGridOptions.EditerModel;
            grid.EditerHandleUrl = dataGridOptions.EditerHandleUrl;
            grid.EditerHandleUrlParamFields = dataGridOptions.EditerHandleUrlParamFields;
            grid.OnSubRowItemDelete = dataGridOptions.OnSubRowItemDelete;
            grid.IsShowTitle = dataGridOptions.IsShowTitle;
            grid.IsShowHeader = dataGridOptions.IsShowHeader;
            grid.IsVerticalExpand = dataGridOptions.IsVerticalExpand;
            grid.MaxHeight = dataGridOptions.MaxHeight;
            grid.TitleImgPath = dataGridOptions.TitleImgPath;
            // Goes through the SubTableRow setter, so the sub-row's DataTable points at the new
            // grid.
            grid.SubTableRow = dataGridOptions.SubTableRow;
            grid.PagerType = dataGridOptions.PagerType;
            grid.CustomerRowStyleFun = dataGridOptions.CustomerRowStyleFun;
            grid.IsShow = dataGridOptions.IsShow;
            // Null Columns gives a grid with no columns instead of an exception.
            foreach (DataGridColumn item in dataGridOptions.Columns ?? new List<DataGridColumn>())
            {
                grid.Columns.Add(item);
            }



            if (attributes != null)
            {
                // Caller attributes replace the grid's Attributes only when given. Render still
                // merges them after the computed ones, so the computed values win on shared keys.
                grid.Attributes = attributes;
            }

            return grid;
        }
    }

}
