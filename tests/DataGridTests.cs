using System.Collections.Generic;
using AngleSharp.Dom;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using Branebex.Web.Controls.Mvc.Component.DataGrid;
using Xunit;

namespace Branebex.Web.Controls.Mvc.Tests
{
    public class DataGridTests
    {
        /// <summary>
        /// A grid behind the licence check, with what its constructor and DataGridOptions set.
        /// </summary>
        private static DataGrid Grid(string id = "orders", IDictionary<string, string> attributes = null)
        {
            var grid = Behind.Control<DataGrid>(attributes);
            Behind.Set(grid, "Columns", new DataGridColumnColletion(grid));
            Behind.Set(grid, "pageList", new List<int> { 10, 20, 50, 100, 200, 500 });
            grid.ID = id;
            grid.IsPostBack = false;
            grid.IsFitColumns = true;
            grid.PageSize = 10;
            grid.CorssRowsStyle = true;
            grid.IsAutoAddEasyUIClass = true;
            grid.IsPagination = true;
            grid.IsShowTitle = true;
            grid.IsShowHeader = true;
            grid.PagerType = PagerType.Normal;
            return grid;
        }

        private static IDictionary<string, string> Options(DataGridColumn column)
        {
            return (IDictionary<string, string>)column.GetType()
                .GetMethod("GetOptionsList", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(column, null);
        }

        [Fact]
        public void DataGridHelpersResolveTheUrlAndMeetTheLicenceCheck()
        {
            var html = Behind.Html();
            var options = new DataGridOptions { ID = "orders", DataSourceUrl = "~/Orders/List" };
            Behind.Refused(() => html.DataGrid(options, new Dictionary<string, string> { { "data-role", "grid" } }));
            Assert.Equal("/app/Orders/List", options.DataSourceUrl);

            var fromExtensions = new DataGridOptions { DataSourceUrl = "~/Orders/List" };
            Behind.Refused(() => html.DataGrid("orders", fromExtensions, new FieldColumn { FieldName = "Name" }));
            Assert.Equal("/app/Orders/List", fromExtensions.DataSourceUrl);
            Assert.Equal("orders", fromExtensions.ID);
            Assert.Single(fromExtensions.Columns);
            var withOptions = new DataGridOptions();
            Behind.Refused(() => html.DataGrid("orders", withOptions));
            Assert.Equal("orders", withOptions.ID);
            Behind.Refused(() => html.DataGrid("orders"));
        }

        [Fact]
        public void DataGridRendersTableOptionsAndScripts()
        {
            var grid = Grid(null, new Dictionary<string, string> { { "data-role", "grid" } });
            grid.Title = "订单";
            grid.QueryParams = new { status = 1, name = "a'b" };
            grid.RowHighlightColor = System.Drawing.Color.Red;
            grid.PageSize = 30;
            var page = Behind.Parses(grid.Render());

            var wrapper = page.Body.FirstElementChild;
            Assert.Equal("grid", wrapper.GetAttribute("data-role"));
            var table = page.QuerySelector("table");
            Assert.Equal(wrapper.Id, table.Id);
            Assert.Contains("$(\"#" + table.Id + "\")", page.Body.InnerHtml);
            Assert.Contains("$('#" + table.Id + "')", page.Body.InnerHtml);
            Assert.Contains("pageList:[10,20,30,50,100,200,500]", wrapper.GetAttribute("data-options"));

            // The first load sets the pager up once; the loads it starts do not start it again.
            Assert.Equal("1", Behind.Runs(@"var loads = 0, grids = {}, console = { log: function(){} };
                var $ = function(s){ if (typeof s == 'function') return s(); if (typeof s != 'string') return s;
                    return grids[s] = grids[s] || { opts: {}, datagrid: function(a, d){
                        if (typeof a == 'object') { Object.assign(this.opts, a); return this; }
                        if (a == 'options') return this.opts;
                        if (a == 'getPager') return { pagination: function(){} };
                        if (++loads > 9) throw new Error('loads without end');
                        this.opts.onLoadSuccess.call(this, this.opts.loadFilter ? this.opts.loadFilter.call(this, d) : d); } }; };
                " + string.Join("\n", page.QuerySelectorAll("script").Select(e => e.TextContent)) + @"
                var grid = $('#" + table.Id + @"'); grid.opts.onLoadSuccess.call(grid, { total: 2, rows: [1, 2] });
                return loads;"));

            grid.PageSize = null;
            Assert.Contains("pageSize:10,", Behind.Page(grid.Render()).Body.FirstElementChild.GetAttribute("data-options"));

            grid.IsShow = false;
            Assert.Equal("", grid.Render());
        }

        [Fact]
        public void EveryColumnKindRendersItsHeader()
        {
            Behind.Request("");
            var grid = Grid();
            var columns = new DataGridColumn[]
            {
                new DataGridColumn { HeaderText = "普通" },
                new FieldColumn { FieldName = "Name", HeaderText = "名称" },
                new BoundFieldColumn { FieldName = "Order.Code", HeaderText = "编号", CustomFormatFun = "fmt(x)" },
                new CheckBoxFieldColumn { CheckFieldName = "Checked" },
                new CheckButtonColumn { FieldName = "Pick" },
                new TextBoxColumn { FieldName = "Memo", IsRequired = true },
                new DropdownListColumn { Url = "~/Kinds", FieldName = "Kind", TextField = "Text", ValueField = "Value", IsRequired = true },
                new TriggerBoxColumn { TargetTextFieldName = "UserName", TargetFieldName = "UserId" },
                new RadioButtonColumn { FieldName = "Main", RadioValue = 1 },
                new Component.DataGrid.RadioButtonColumn { FieldName = "Main", RadioValue = 1 },
                new ImageButtonColumn { FieldName = "Photo" },
                new LinkButtonColumn { FieldName = "Detail", Text = "查看" },
                new TreeColumn { IDFieldName = "Id", TextFieldName = "Name", ParentIDFieldName = "ParentId", OrderByFieldName = "Sort" },
                new AutoCompleteColumn { Url = "~/Users", FieldName = "User", TextField = "Name", ValueField = "Id", HeaderText = "用户" },
            };
            foreach (var column in columns)
            {
                grid.Columns.Add(column);
            }
            var page = Behind.Parses(grid.Render());

            var headers = page.QuerySelectorAll("th").Select(th => th.GetAttribute("attrList")).ToList();
            Assert.Equal(columns.Length - 1, headers.Count);
            Assert.Contains(headers, a => a.Contains("field='Photo'"));
            Assert.Contains(page.QuerySelectorAll("th"), th => th.TextContent.Trim() == "名称");
            Assert.Contains(headers, a => a.Contains("url='/app/Kinds'") && a.Contains("field='Kind'"));
            Assert.Contains(headers, a => a.Contains("field='Checked'") && a.Contains("width='30px'"));
            Assert.Contains(headers, a => a.Contains("validatoroptions={'required':'true'"));
            Assert.Contains("selects[\"#extGrid_'User''\"]=\"用户\";", page.Body.InnerHtml);

            Behind.ScriptParses(
                "return " + Options(columns[2])["formatter"],
                "return " + Options(columns[11])["dataIndex"]);
            Assert.Contains("formatContent(tables['Order']['Code'],0,'',fmt)", Options(columns[2])["formatter"]);
            Assert.Contains("formatContent(val,", Options(new BoundFieldColumn { FieldName = "Name" })["formatter"]);
            Assert.Equal(Helper.FormatterType.DateTime, FormatterHelper.GetFormatterType(Formatter.CHSLongDateNoSecond));
        }

        [Fact]
        public void OperateColumnHoldsItsButtonTemplate()
        {
            var edit = Behind.Control<OperateButton>();
            edit.Text = "编辑";
            edit.CssClass = "edit";
            edit.OpreationColButtonStyle = OpreationColButtonStyles.Blue;
            edit.VisibleFun = "procsVal.State == 1";
            edit.IncludedData = IncludedData.Table_CurrentRow;
            var delete = Behind.Control<OperateButton>();
            delete.Text = "删除";
            delete.Handle = "Id";
            delete.OpreationColButtonStyle = OpreationColButtonStyles.Red;
            delete.OnClick = "delSale(this,'hard')";
            delete.SuccessFun = "reload";
            var column = new OperateColumn { HeaderText = "操作", Width = 80 };
            column.ButtonList.Add(edit);
            column.ButtonList.Add(delete);
            var grid = Grid();
            grid.Columns.Add(column);

            var th = Behind.Parses(grid.Render()).QuerySelector("th");
            Assert.Equal("操作", th.TextContent.Trim());
            Assert.Equal("80", th.GetAttribute("width"));
            var attrList = th.GetAttribute("attrList");
            var template = Behind.Page(attrList.Substring(attrList.IndexOf("<ul")));
            var buttons = template.QuerySelectorAll("li.actionButton a");
            Assert.Equal(2, buttons.Length);
            Assert.Equal("ff-icon ff-icon-edit", buttons[0].ClassName);
            Assert.Equal("function(procsVal){ return procsVal.State == 1; }", buttons[0].GetAttribute("fun"));
            Assert.Equal("ff-btn ff-btn-small ff-btn-warning", buttons[1].ClassName);
            Assert.Equal("删除", buttons[1].QuerySelector("span.ff-txt-underline").TextContent);
            Assert.Equal("handleMethodColButton(this),delSale(this,'hard')", buttons[1].GetAttribute("onclick"));
            Assert.Equal("reload", buttons[1].GetAttribute("successFun"));
            Behind.ScriptParses("return " + buttons[0].GetAttribute("fun"));
        }

        [Fact]
        public void SubTableRowBecomesTheDetailFormatter()
        {
            var grid = Grid(null);
            grid.SubTableRow = new SubRowHorizontalList { ListElement = "Order.Lines", TextElement = "Name", ValueElement = "LineId", IsShowCheck = true, IsShowDelete = true };
            var page = Behind.Parses(grid.Render());
            var wrapper = page.Body.FirstElementChild;
            Assert.All(wrapper.ChildNodes.OfType<IText>(), text => Assert.True(string.IsNullOrWhiteSpace(text.Data), text.Data));
            var cells = page.QuerySelectorAll("thead tr").Last().Children;
            Assert.Equal(new[] { "编辑", "属性列表" }, cells.Select(th => th.TextContent));
            Assert.StartsWith("field:'$edit',title:'编辑',", cells[0].GetAttribute("data-options"));
            Assert.EndsWith("formatter:combineAttributeFormatter", cells[1].GetAttribute("data-options"));

            var run = Behind.Runs(@"var named = [], document = 'document', detailview = {}, util = { getRedirctFormDataName: function(value, row, name){ return name; } };
                var $ = function(selector){ named.push(selector); return { data: function(){ return { options: { dataResolver: { getText: function(item, name){ return item[name]; } } } }; }, off: function(){ return this; }, on: function(){ return this; } }; };
                $.each = function(list, each){ list.forEach(function(item, i){ each(i, item); }); };
                var options = ({" + wrapper.GetAttribute("data-options") + @"});
                return [options.detailFormatter(null, { Name: '订单', Order: { Lines: [{ LineId: 1, Name: 'a' }, { LineId: 2, Name: 'b' }] } }, 0),
                    options.detailFormatter(null, { Name: '订单', Order: null }, 1), named].join('|');");
            Assert.Equal("<span class=\"label label-primary\" > 订单</span>1a2b<a data-index=0 data-grid=" + wrapper.Id
                + " class=\"modify-monitor-item\" href=\"#\" >LineId</a>||#" + wrapper.Id + ",document", run);

            // Deleting a row's item asks the server about that row, not the last one formatted.
            Assert.EndsWith("selfdsourcePropertyValue=1", Behind.Runs(@"var url, click, document = 'document', detailview = {}, util = { getRedirctFormDataName: function(value, row, name){ return row[name]; } };
                var rows = [{ Name: 'a', LineId: 1, Order: { Lines: [] } }, { Name: 'b', LineId: 2, Order: { Lines: [] } }];
                var $ = function(){ return { data: function(){ return { options: { dataResolver: { getText: function(item, name){ return item[name]; } } } }; },
                    off: function(){ return this; }, on: function(e, s, f){ click = f; return this; }, datagrid: function(a){ return a == 'getRows' ? rows : null; } }; };
                $.each = function(){}; $.getJSON = function(u){ url = u; };
                var options = ({" + wrapper.GetAttribute("data-options") + @"});
                rows.forEach(function(row, i){ options.detailFormatter(null, row, i); });
                click({ stopImmediatePropagation: function(){}, target: { dataset: { index: 0 } } });
                return url;"));
        }

        [Fact]
        public void GetTableDataReadsThePostedRows()
        {
            Behind.Request("orders_query=" + HttpUtility.UrlEncode("{\"total\":2,\"rows\":[{\"Name\":\"a\"},{\"Name\":\"b\"}]}"));
            Assert.Equal(new[] { "a", "b" }, DataGrid.GetTableData<Row>("orders").Select(r => r.Name));
            Behind.Request("");
            Assert.Empty(DataGrid.GetTableData<Row>("orders"));
        }

        public class Row
        {
            public string Name { get; set; }
        }

        [Fact]
        public void ValidatorsWriteTheirRules()
        {
            var length = new ValidatorBox { ValidType = "length", MissingMessage = "" };
            length.ValidTypeParamList.AddRange(new[] { "0", "5" });
            Assert.Equal("length[0,5]", length.GetOptions()["validType"]);
            Assert.Equal("Default", new ValidatorBox().GetOptions()["validType"]);
            Assert.Equal("OnlyNumberRange", new OnlyNumberValidator().GetOptions()["validType"]);
            Assert.Equal("OnlyCharRange", new OnlyCharValidator().GetOptions()["validType"]);
            Assert.Equal("CnMobileRange", new MobileValidator().GetOptions()["validType"]);

            var column = new TextBoxColumn { FieldName = "Phone", IsRequired = true, Validator = new MobileValidator { MessageTipPosition = ValidatorBox.TipPosition.Left } };
            Assert.Equal("{'required':'true','validType':'CnMobileRange','missingMessage':'必填','messagePosition':'left'}", Options(column)["validatoroptions"]);
        }
    }
}
