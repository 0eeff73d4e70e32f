/*
 * Tests the list-style helpers and controls: drop-down lists, combo grids, combo trees,
 * auto-complete boxes, check lists, check list trees, icon lists and the user selector. The helper
 * tests build an HtmlHelper over an Order model through ViewHost and run a helper inside
 * Behind.Refused. They then check what the helper wrote into the caller's options: the model-bound
 * name and value, URLs resolved under "/app", and attribute dictionaries left as they were passed
 * in. The render tests get a control from Behind.Control, set its properties directly or through
 * Behind.Set, render it and query the parsed markup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web.Mvc;
using Branebex.Web.Controls.Mvc.HtmlHelperExtensions;
using Xunit;

namespace Branebex.Web.Controls.Mvc.Tests
{
    public class ListControlTests
    {
        /// <summary>
        /// Kind is marked Required, so helpers bound to it have a validation rule to emit, while
        /// KindName and Score feed the overloads that take a separate text and value expression.
        /// </summary>
        public class Order
        {
            [Required]
            public string Kind { get; set; }
            public string KindName { get; set; }
            public int Score { get; set; }
        }

        /// <summary>
        /// The fixture values matter: the bound tests expect "b" from Kind, "乙" from KindName and 3
        /// from Score to show up as selected value, selected text and value.
        /// </summary>
        private static HtmlHelper<Order> Html(out ViewHost view)
        {
            return ViewHost.Html(new Order { Kind = "b", KindName = "乙", Score = 3 }, out view);
        }

        [Fact]
        public void DropdownListHelpersPrepareTheOptionsAndMeetTheLicenceCheck()
        {
            var html = Html(out _);
            var options = new DropdownListOptions { ItemSourceUrl = "~/Kinds" };
            // The assertion runs after the helper call and reads the same options object, so the
            // helper writes the resolved URL back into the caller's options; "~/Kinds" becomes
            // "/app/Kinds" because HostRequest reports "/app" as its application path.
            Behind.Refused(() => html.DropdownList(options));
            Assert.Equal("/app/Kinds", options.ItemSourceUrl);

            // A caller's key that validation also writes is kept, and the caller's dictionary stays as it was.
            var attributes = new Dictionary<string, string> { { "data-val", "true" } };
            var bound = new DropdownListOptions();
            Behind.Refused(() => html.DropdownListFor(m => m.Kind, bound, attributes));
            // Binding to m => m.Kind puts the expression name "Kind" into both ID and Name, and
            // the model's "b" into SelectedValue.
            Assert.Equal("Kind", bound.ID);
            Assert.Equal("Kind", bound.Name);
            Assert.Equal("b", bound.SelectedValue);
            Assert.Single(attributes);
        }

        [Fact]
        public void DropdownListRendersItsComboboxOptions()
        {
            var list = Behind.Control<DropdownList>(Behind.Attributes());
            // ItemList is filled through Behind.Set rather than by assignment; the apostrophe in
            // the second text is there to test escaping.
            Behind.Set(list, "ItemList", new List<DropdownListItem> { new DropdownListItem { Text = "甲", Value = "a" }, new DropdownListItem { Text = "乙's", Value = "b" } });
            // PleaseSelect makes the rendered data begin with a "--请选择--" entry whose value is
            // "-1", ahead of the two given items.
            list.BindType = DropdownListBindType.PleaseSelect;
            list.ID = list.Name = "kind";
            list.TextField = "text";
            list.ValueField = "value";
            list.SelectedValue = new[] { "a", "b" };
            list.IsRequired = true;
            // With IsRequired set and no Validator, the input's validType comes out as
            // "SelectIndex>0".
            list.Validator = null;
            var input = Behind.Parses(list.Render()).QuerySelector("input");
            var options = input.GetAttribute("data-options");

            Assert.Equal("part", input.GetAttribute("data-role"));
            // onLoadSuccess is written as a wrapped function, and no loadFilter entry is written
            // because none is set here.
            Assert.Contains("onLoadSuccess:function javascriptFunction(){(function(){}).apply(this, arguments);}", options);
            Assert.DoesNotContain("loadFilter", options);
            Assert.Contains("data:[{'text':'--请选择--','value':'-1'},{'text':'甲','value':'a'},{'text':'乙\\u0027s','value':'b'}]", options);
            // A string array as SelectedValue renders as a JavaScript array literal rather than a
            // single value.
            Assert.Contains("value:['a','b']", options);
            Assert.Equal("SelectIndex>0", input.GetAttribute("validType"));
        }

        [Fact]
        public void DropDownListHelpersTakeModelValueAndViewDataItems()
        {
            var html = Html(out _);
            var items = new List<DropdownListItem> { new DropdownListItem { Text = "乙", Value = "b" } };
            // The items go into ViewData under "String"; the Assert.Same below shows the same list
            // instance ends up as options.ItemList.
            html.ViewData["String"] = items;
            var options = new DropdownListOptions();
            var attributes = new Dictionary<string, string> { { "data-val", "true" } };
            Behind.Refused(() => html.DropDownListFor(m => m.Kind, options, attributes));
            Assert.Single(attributes);
            Assert.Equal("b", options.SelectedValue);
            Assert.Equal("Kind", options.Name);
            Assert.Same(items, options.ItemList);
            Behind.Refused(() => html.DropDownList(new DropdownListOptions()));
        }

        [Fact]
        public void DateDropdownListsFillTheirItems()
        {
            var html = Html(out _);
            // Each case pairs a helper with the item count it must produce and the value of its
            // first item: Score gives 5 items from "1", Month 12 from "1", Day 31 from "1" and
            // Year 21 items.
            var cases = new (Func<HtmlHelper<Order>, DropdownListOptions, IDictionary<string, string>, MvcHtmlString> helper, int count, string first)[]
            {
                ((h, o, a) => h.ScoreDropdownList("grid", o, a), 5, "1"),
                ((h, o, a) => h.YearDropdownList("grid", o, a), 21, "2030"),
                ((h, o, a) => h.MonthDropdownList("grid", o, a), 12, "1"),
                ((h, o, a) => h.DayDropdownList("grid", o, a), 31, "1"),
                ((h, o, a) => h.ScoreDropdownListFor(m => m.Score, o, a), 5, "1"),
                ((h, o, a) => h.YearDropdownListFor(m => m.Score, o, a), 21, "2030"),
                ((h, o, a) => h.MonthDropdownListFor(m => m.Score, o, a), 12, "1"),
                ((h, o, a) => h.DayDropdownListFor(m => m.Score, o, a), 31, "1"),
            };
            foreach (var c in cases)
            {
                // Fresh options and attributes for every case keep one helper's filled ItemList
                // from being counted under the next case.
                var options = new DropdownListOptions();
                var attributes = new Dictionary<string, string>();
                Behind.Refused(() => c.helper(html, options, attributes));
                Assert.Equal(c.count, options.ItemList.Count);
                Assert.Equal(c.first, options.ItemList[0].Value);
            }
            var target = new Dictionary<string, string>();
            // Null options are accepted here, and unlike the helpers above this one writes into
            // the caller's dictionary: the target "grid" is added as data-option-target.
            Behind.Refused(() => html.YearDropdownList("grid", null, target));
            Assert.Equal("grid", target["data-option-target"]);
        }

        [Fact]
        public void FormatDropdownItemListPutsTheFirstItemFirst()
        {
            var items = new List<DropdownListItem> { new DropdownListItem { Text = "甲", Value = "a" } };
            // FormatDropdownItemList inserts at index 0 of the given list in place: one item
            // becomes two with "--请选择--" first, SelectAll then makes three with "--所有--" first,
            // and None leaves the count at three.
            DropdownList.FormatDropdownItemList(DropdownListBindType.PleaseSelect, items);
            Assert.Equal(new[] { "--请选择--", "甲" }, items.Select(i => i.Text));
            DropdownList.FormatDropdownItemList(DropdownListBindType.SelectAll, items);
            Assert.Equal("--所有--", items[0].Text);
            DropdownList.FormatDropdownItemList(DropdownListBindType.None, items);
            Assert.Equal(3, items.Count);
        }

        [Fact]
        public void ComboGridHelpersPrepareTheOptionsAndMeetTheLicenceCheck()
        {
            var html = Html(out _);
            var untyped = new ComboGridOptions { GridOptions = new DataGridOptions() };
            Behind.Refused(() => html.ComboGrid(untyped));
            // Without a model expression the empty text is set to "请选择..."; the bound call below
            // is checked against ControlResource.EmptyText instead.
            Assert.Equal("请选择...", untyped.EmptyText);

            var attributes = new Dictionary<string, string> { { "data-val", "true" } };
            var bound = new ComboGridOptions { GridOptions = new DataGridOptions { DataSourceUrl = "~/Kinds" } };
            Behind.Refused(() => html.ComboGridFor(m => m.Kind, bound, attributes));
            Assert.Equal("Kind", bound.Name);
            Assert.Equal("b", bound.SelectedValue);
            // The grid's data source URL is resolved in the nested DataGridOptions too, giving
            // "/app/Kinds".
            Assert.Equal("/app/Kinds", bound.GridOptions.DataSourceUrl);
            Assert.Equal(ControlResource.EmptyText, bound.EmptyText);

            var withText = new ComboGridOptions { GridOptions = new DataGridOptions() };
            // With separate value and text expressions, SelectedValue keeps the int 3 from Score
            // and SelectedText gets "乙" from KindName.
            Behind.Refused(() => html.ComboGridFor(m => m.Score, m => m.KindName, withText, attributes));
            Assert.Single(attributes);
            Assert.Equal("乙", withText.SelectedText);
            Assert.Equal(3, withText.SelectedValue);

            // Behind the check the combo grid still builds its own grid, which meets the check too.
            var combo = Behind.Control<ComboGrid>();
            combo.ComboGridOptions = new ComboGridOptions { ID = "kind", TextField = "Name", ValueField = "Id", SelectedText = "O'Neil", GridOptions = new DataGridOptions() };
            Behind.Refused(() => combo.Render());
            var properties = (IDictionary<string, string>)typeof(ComboGrid).GetMethod("GetPropertyList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(combo, null);
            Assert.Contains("data-text:'O\\u0027Neil'", properties["data-options"]);
        }

        [Fact]
        public void CombotreeHelpersBindTheModelAndRender()
        {
            var html = Html(out _);
            Behind.Refused(() => html.Combotree(new CombotreeOptions()));
            // This overload takes the data URL as a plain string instead of an options object.
            Behind.Refused(() => html.CombotreeFor(m => m.Kind, "~/Kinds"));
            var options = new CombotreeOptions();
            Behind.Refused(() => html.CombotreeFor(m => m.Kind, options));
            Assert.Equal("Kind", options.Name);
            Assert.Equal("b", options.SelectedValue);
            Behind.Refused(() => html.CombotreeFor(m => m.Kind, new CombotreeOptions(), new Dictionary<string, object>()));

            var attributes = Behind.Attributes();
            attributes.Add("class", "picker");
            var tree = Behind.Control<Combotree>(attributes);
            tree.Enable = true;
            tree.ID = "kind";
            tree.DataSourceUrl = "/app/Kinds";
            tree.Required = true;
            var select = Behind.Page(tree.Render()).QuerySelector("select");
            Assert.Equal("part", select.GetAttribute("data-role"));
            // The caller's "class" attribute becomes the select's class name.
            Assert.Equal("picker", select.ClassName);
            Assert.True(select.HasAttribute("required"));
            // With only DataSourceUrl set, data-options holds nothing but the url entry.
            Assert.Equal("data-url:'/app/Kinds'", select.GetAttribute("data-options"));
        }

        [Fact]
        public void AutoCompleteRendersTheCallersAttributes()
        {
            var html = Html(out _);
            var options = new AutoCompleteOptions { Url = "~/Users", TextField = "Name", ValueField = "Id" };
            Behind.Refused(() => html.AutoComplete(options));
            Assert.Equal("/app/Users", options.Url);
            var bound = new AutoCompleteOptions();
            Behind.Refused(() => html.AutoComplete(m => m.Kind, bound));
            Assert.Equal("Kind", bound.Name);
            // The bound model value "b" goes into DefaultValue rather than a SelectedValue.
            Assert.Equal("b", bound.DefaultValue);

            var box = Behind.Control<AutoComplete>(Behind.Attributes());
            box.ID = "user";
            box.Name = "User";
            box.Url = "/app/Users";
            box.TextField = "Name";
            box.ValueField = "Id";
            box.MatchContains = true;
            box.ScrollHeight = 200;
            var page = Behind.Parses(box.Render());
            Assert.Equal("part", page.QuerySelector("#user").GetAttribute("data-role"));
            // The form name "User" goes on the hidden "#user_HiddenField" element, while the
            // visible "#user" element carries data-role and data-options.
            Assert.Equal("User", page.QuerySelector("#user_HiddenField").GetAttribute("name"));
            Assert.Contains("scrollHeight:200", page.QuerySelector("#user").GetAttribute("data-options"));
        }

        [Fact]
        public void CheckListRendersAndGuidValuesAreRead()
        {
            var html = Html(out _);
            Behind.Refused(() => html.CheckList(new ListControlOptions()));
            var options = new ListControlOptions();
            // Items and selected values come from delegates; the options receive one item and one
            // selected value.
            Behind.Refused(() => html.CheckList(() => new List<ListControlItem> { new ListControlItem { Text = "甲", Value = 1 } }, () => new List<object> { 1 }, options));
            Assert.Single(options.ItemList);
            Assert.Single(options.SelectedValues);

            var list = Behind.Control<CheckList>(Behind.Attributes());
            Behind.Set(list, "ItemList", options.ItemList);
            Behind.Set(list, "SelectedValues", options.SelectedValues);
            list.TextField = "simple";
            list.ValueField = "detail";
            var div = Behind.Page(list.Render()).QuerySelector("div");
            Assert.Equal("part", div.GetAttribute("data-role"));
            // TextField and ValueField become the keys inside data-items, and the int value 1 is
            // written as the string "1".
            Assert.Contains("data-items='[{simple:\"甲\",detail:\"1\"}]'", div.GetAttribute("validata"));

            var first = Guid.NewGuid();
            var second = Guid.NewGuid();
            // The "ids" value decodes to first, "not-a-guid" and second joined by commas;
            // GetGuidValues skips the entry that doesn't parse and keeps the order of the rest,
            // and with no value it returns an empty result.
            Behind.Request("ids=" + first + "%2Cnot-a-guid%2C" + second);
            Assert.Equal(new[] { first, second }, CheckListExtensions.GetGuidValues("ids"));
            Behind.Request("");
            Assert.Empty(CheckListExtensions.GetGuidValues("ids"));
        }

        [Fact]
        public void CheckListTreeRendersEachRootApart()
        {
            // cn and jp have no ParentValue, so they are roots; east hangs under cn and sh under
            // east.
            var options = new ListTreeOptions { ItemName = "region", LeafWidth = 2 };
            options.ItemList.Add(new ListTreeItem { Value = "cn", Text = "中国" });
            options.ItemList.Add(new ListTreeItem { Value = "east", Text = "华东", ParentValue = "cn" });
            options.ItemList.Add(new ListTreeItem { Value = "sh", Text = "上海", ParentValue = "east" });
            options.ItemList.Add(new ListTreeItem { Value = "jp", Text = "日本" });
            var page = Behind.Page(Behind.Html().CheckListTree(options).ToString());

            // Each root is rendered as its own ff-list_tree element directly in the body, so two
            // roots give two.
            var roots = page.Body.Children.Where(e => e.ClassName == "ff-list_tree").ToList();
            Assert.Equal(2, roots.Count);
            var branch = page.QuerySelector("li[ff-tree_branch]");
            var leaf = page.QuerySelector("li[ff-tree_leaf]");
            Assert.Equal("", branch.GetAttribute("ff-preset"));
            // Ids are chained by prefix: a child's ff-onset_id starts with its parent's, from the
            // root down through the branch to the leaf.
            Assert.StartsWith(roots[0].QuerySelector("li").GetAttribute("ff-onset_id"), branch.GetAttribute("ff-onset_id"));
            Assert.StartsWith(branch.GetAttribute("ff-onset_id"), leaf.GetAttribute("ff-onset_id"));

            options.SelectedValues.Add("east");
            page = Behind.Page(Behind.Html().CheckListTree(options).ToString());
            // Once "east" is among SelectedValues, its branch's ff-preset changes from empty to
            // "checked".
            Assert.Equal("checked", page.QuerySelector("li[ff-tree_branch]").GetAttribute("ff-preset"));
            // Null options render as an empty string.
            Assert.Equal("", Behind.Html().CheckListTree(null).ToString());
        }

        [Fact]
        public void QQListRendersItsOptions()
        {
            var html = Html(out _);
            Behind.Refused(() => html.QQList(new QQListOptions()));
            var options = new QQListOptions();
            Behind.Refused(() => html.QQList(() => new List<ListControlItem> { new ListControlItem { Text = "甲", Value = "a" } }, options));
            Assert.Single(options.ItemList);

            var list = Behind.Control<QQList>(Behind.Attributes());
            Behind.Set(list, "ItemList", options.ItemList);
            list.ID = "icons";
            list.ColumnCount = 1;
            list.TextField = "Text";
            list.ValueField = "Value";
            list.OnClick = "pick";
            var div = Behind.Parses(list.Render()).QuerySelector("div");
            Assert.Equal("part", div.GetAttribute("data-role"));
            // The 32px item width and height appear without being set.
            Assert.Contains("itemWidth:'32px',itemHeight:'32px'", div.GetAttribute("data-options"));
            // OnClick is written unquoted, so "pick" stands as a script reference rather than a
            // string.
            Assert.Contains("onClick:pick", div.GetAttribute("data-options"));
        }

        [Fact]
        public void UserSelectorWritesItsChoiceAndState()
        {
            var options = new UserSelectorOptions { ID = "user", IsEnabled = true };
            options.DefaultUserInfo = new Dictionary<string, string[]> { { "1", new[] { "u1", "张三", "c1", "t", "v" } } };
            var div = Behind.Parses(Behind.Html().UserSelector(options).ToString()).QuerySelector("div");
            Assert.Contains("issingle: false", div.GetAttribute("data-options"));
            // The API URL comes out under the "/app" application path.
            Assert.Contains("apiurl: \"/app/Api/User/GetList\"", div.GetAttribute("data-options"));
            // data-disabled is the inverse of IsEnabled, and its value keeps the double quotes
            // inside the attribute.
            Assert.Equal("\"false\"", div.GetAttribute("data-disabled"));
            options.IsSingleSelect = true;
            options.IsEnabled = false;
            // Width 0.5 is written as a percentage, "width:50%".
            options.Width = 0.5;
            div = Behind.Page(Behind.Html().UserSelector(options).ToString()).QuerySelector("div");
            Assert.Contains("issingle: true", div.GetAttribute("data-options"));
            Assert.Equal("\"true\"", div.GetAttribute("data-disabled"));
            Assert.Contains("width:50%", div.GetAttribute("style"));
        }
    }
}
