/*
 * Tests the tree, accordion menu, text box, rich text, draggable list and droppable container
 * controls. The helper tests run a helper on a Person model inside Behind.Refused and then check
 * what it wrote into the options. The render tests build a control with Behind.Control, set its
 * properties, render it and query the parsed markup. Url() gives controls a UrlHelper over
 * HostContext, so "~/" paths resolve under "/app/". Menu() and Accordion() build one shared
 * eight-item menu, which the accordion test renders as an accordion, a plain tree and a check
 * tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web.Mvc;
using System.Web.Routing;
using Xunit;

namespace Branebex.Web.Controls.Mvc.Tests
{
    public class TreeTextTests
    {
        /// <summary>
        /// Name is marked Required so it has a rule to validate, Birthday drives the date formats,
        /// and Resume holds text that is already entity-encoded.
        /// </summary>
        public class Person
        {
            [Required]
            public string Name { get; set; }
            public DateTime Birthday { get; set; }
            public string Resume { get; set; }
        }

        private static HtmlHelper<Person> Html()
        {
            // Resume is stored as "a &amp; b" so the rich text test can show the value is not
            // encoded a second time on output.
            return ViewHost.Html(new Person { Name = "张三", Birthday = new DateTime(1990, 3, 15, 8, 30, 0), Resume = "a &amp; b" }, out _);
        }

        private static UrlHelper Url()
        {
            // A UrlHelper over HostContext resolves "~/" paths under "/app/", which the trees and
            // accordions need for their URLs and icons.
            return new UrlHelper(new RequestContext(new HostContext(), new RouteData()));
        }

        [Fact]
        public void TreeRendersItsRemoteSource()
        {
            Behind.Refused(() => Html().Tree(new TreeOptions { ItemSourceUrl = "~/Menu" }));
            var tree = Behind.Control<Tree>(Behind.Attributes());
            tree.ID = "menu";
            tree.Name = "menu";
            tree.ItemSourceUrl = "~/Menu";
            tree.IsCheckTree = true;
            tree.UrlHelper = Url();
            var page = Behind.Parses(tree.Render());
            var div = page.QuerySelector("div#menu");
            Assert.Equal("part", div.GetAttribute("data-role"));
            // IsCheckTree turns into checkbox:true with onlyLeafCheck:false, after the resolved
            // URL.
            Assert.Equal("url:'/app/Menu',checkbox:true,onlyLeafCheck:false", div.GetAttribute("data-options"));
            // The form name goes on the hidden "menu_Value" input, not on the tree's div.
            Assert.Equal("menu", page.QuerySelector("input#menu_Value").GetAttribute("name"));
        }

        private static List<AccordionTreeDataItem> Menu()
        {
            // The roots are sys and doc; sys holds user, role and group, role holds perm, doc
            // holds help, and group holds member. Only user, role and perm have a program.
            return new List<AccordionTreeDataItem>
            {
                new AccordionTreeDataItem { MnuId = "sys", MnuName = "系统", MnuOrder = 1, MnuPic = "~/img/sys.png" },
                new AccordionTreeDataItem { MnuId = "doc", MnuName = "文档", MnuOrder = 2 },
                new AccordionTreeDataItem { MnuId = "user", ParentMnuId = "sys", MnuName = "用户", MnuProgram = "User/Index", MnuOrder = 1 },
                new AccordionTreeDataItem { MnuId = "role", ParentMnuId = "sys", MnuName = "角色", MnuProgram = "Role/Index", MnuOrder = 2, MnuPic = "~/img/role.png" },
                new AccordionTreeDataItem { MnuId = "help", ParentMnuId = "doc", MnuName = "帮助", MnuOrder = 1 },
                new AccordionTreeDataItem { MnuId = "perm", ParentMnuId = "role", MnuName = "权限", MnuProgram = "Perm/Index", MnuOrder = 1 },
                new AccordionTreeDataItem { MnuId = "group", ParentMnuId = "sys", MnuName = "分组", MnuOrder = 3 },
                new AccordionTreeDataItem { MnuId = "member", ParentMnuId = "group", MnuName = "成员", MnuOrder = 1 },
            };
        }

        /// <summary>
        /// A true normal flag asks for the plain tree and a true check flag for the check tree; the
        /// accordion test builds its accordion with both null. The OnClick template's
        /// TreeItemsMenu_URL_Value is replaced with each item's resolved program URL.
        /// </summary>
        private static AccordionTree Accordion(bool? normal, bool? check)
        {
            var tree = Behind.Control<AccordionTree>(Behind.Attributes());
            tree.ID = "nav";
            tree.Name = "menus";
            tree.CssClass = "itm";
            tree.DateItemCss = "itm";
            tree.OnClick = "onclick=\"open('TreeItemsMenu_URL_Value')\"";
            tree.DataOptions = "data-interval='50'  ";
            tree.AccordionItemOptions = "";
            tree.DataItemList = Menu();
            tree.Url = Url();
            tree.IsNormalTree = normal;
            tree.IsCheckTree = check;
            return tree;
        }

        [Fact]
        public void AccordionTreeRendersMenuPlainAndCheckTrees()
        {
            Behind.Refused(() => Html().AccordionTree(Menu()));

            var page = Behind.Page(Accordion(null, null).Render());
            var container = page.QuerySelector("div.panel-group");
            Assert.Equal("part", container.GetAttribute("data-role"));
            var headings = page.QuerySelectorAll(".panel-heading a");
            // There is one heading for each root, so sys and doc give two.
            Assert.Equal(2, headings.Length);
            foreach (var heading in headings)
            {
                var list = page.QuerySelector(heading.GetAttribute("href"));
                Assert.Equal("UL", list.TagName);
                Assert.Contains("in", list.ClassList);
                Assert.Contains("itm", list.ClassList);
            }
            // Four lists: the two root panels plus the sublists of role and group, the only
            // non-root items that have children.
            Assert.Equal(4, page.QuerySelectorAll("ul").Length);
            // The heading icons' "~/img/..." pictures resolve under "/app/".
            Assert.All(page.QuerySelectorAll(".panel-heading .menu-icon"), icon => Assert.Matches(@"background-image:url\(/app/", icon.GetAttribute("style")));
            var links = page.QuerySelectorAll("a.list-group-item");
            // Link hrefs are "#" + ID + "mnu" + MnuId, in tree order; help and member, which have
            // neither a program nor children, get no link of this kind.
            Assert.Equal(new[] { "#navmnuuser", "#navmnurole", "#navmnuperm", "#navmnugroup" }, links.Select(a => a.GetAttribute("href")));
            // Trace: "open('TreeItemsMenu_URL_Value')" with user's "User/Index" gives
            // "open('/app/User/Index')".
            Assert.Equal("open('/app/User/Index')", links[0].GetAttribute("onclick"));
            // group has no program, so its link gets no onclick.
            Assert.Null(links[3].GetAttribute("onclick"));

            var tree = Accordion(true, null);
            var plain = Behind.Page(tree.Render());
            Assert.Equal("part", plain.Body.FirstElementChild.GetAttribute("data-role"));
            Assert.Equal("UL", plain.Body.FirstElementChild.TagName);
            // A second render of the same control gives identical markup, so rendering adds
            // nothing to the control's state.
            Assert.Equal(plain.Body.FirstElementChild.InnerHtml, Behind.Page(tree.Render()).Body.FirstElementChild.InnerHtml);
            // In the accordion only the two sublists are collapsed, because the root panels carry
            // "in"; in the plain tree all four lists are collapsed. Every collapsed list must have
            // a toggle anchor pointing at its id.
            foreach (var (form, collapsed) in new[] { (page, 2), (plain, 4) })
            {
                var lists = form.QuerySelectorAll("ul.collapse:not(.in)");
                Assert.Equal(collapsed, lists.Length);
                Assert.All(lists, list => Assert.NotNull(form.QuerySelector("a[data-toggle=collapse][href='#" + list.Id + "']")));
            }

            var boxes = Behind.Page(Accordion(null, true).Render()).QuerySelectorAll("input[type=checkbox]");
            // Six of the eight items get a checkbox, all sharing the Name "menus" so they post as
            // one field.
            Assert.Equal(6, boxes.Length);
            Assert.All(boxes, box => Assert.Equal("menus", box.GetAttribute("name")));
            Assert.Equal("user", boxes[0].GetAttribute("value"));
            // Checkbox ids are ID + "chk" + MnuId, and the first one belongs to user.
            Assert.Equal("navchkuser", boxes[0].Id);
        }

        [Fact]
        public void TextBoxHelpersPrepareTheModelValue()
        {
            var html = Html();
            Behind.Refused(() => html.TextBox(new TextBoxOptions()));
            var attributes = new Dictionary<string, string> { { "data-val", "true" } };
            var name = new TextBoxOptions();
            Behind.Refused(() => html.TextBoxFor(m => m.Name, name, attributes));
            Assert.Equal("Name", name.Name);
            // The expression gives the name "Name" and the model value "张三", and the caller's
            // single data-val entry is left alone.
            Assert.Equal("张三", name.Value);
            Assert.Single(attributes);

            var month = new TextBoxOptions { TextBoxType = TextBoxType.Month };
            Behind.Refused(() => html.TextBoxFor(m => m.Birthday, month));
            // The Month type formats the model's DateTime as year and month joined by a dash; the
            // yyyyMMdd type below uses slashes and includes the day.
            Assert.Equal("1990-03", month.Value);
            var day = new TextBoxOptions { TextBoxType = TextBoxType.yyyyMMdd };
            Behind.Refused(() => html.TextBoxFor(m => m.Birthday, day));
            Assert.Equal("1990/03/15", day.Value);
            Behind.Refused(() => html.DateTimeBox(new TextBoxOptions { TextBoxType = TextBoxType.DateTime }));
        }

        [Fact]
        public void TextBoxRendersEachTypeAndItsValidator()
        {
            // A null expected value means the input shows birthday.ToString() unformatted; a null
            // rel means the type writes no split entry to check.
            var expected = new Dictionary<TextBoxType, (string type, string value, string rel)>
            {
                { TextBoxType.Normal, ("text", null, null) },
                { TextBoxType.Password, ("password", null, null) },
                { TextBoxType.DateTime, ("text", "1990-03-15 08:30", "split:5") },
                { TextBoxType.Date, ("text", "1990-03-15", "split:3") },
                { TextBoxType.Time, ("text", "08:30", "split:2") },
                { TextBoxType.Month, ("text", null, "split:4") },
                { TextBoxType.yyyyMMdd, ("text", null, null) },
            };
            var birthday = new DateTime(1990, 3, 15, 8, 30, 0);
            foreach (var type in expected)
            {
                var box = Behind.Control<TextBox>(Behind.Attributes());
                box.ID = box.Name = "birthday";
                box.TextBoxType = type.Key;
                box.Value = birthday;
                box.OnChange = "changed";
                var input = Behind.Page(box.Render()).QuerySelector("input");
                Assert.Equal(type.Value.type, input.GetAttribute("type"));
                Assert.Equal(type.Value.value ?? birthday.ToString(), input.GetAttribute("value"));
                Assert.Equal("part", input.GetAttribute("data-role"));
                // The split count is the last entry of rel, right after type:true.
                if (type.Value.rel != null) Assert.EndsWith("type:true," + type.Value.rel + "}", input.GetAttribute("rel"));
                // The DateTime type copies OnChange into four select handlers at the start of rel.
                if (type.Key == TextBoxType.DateTime) Assert.StartsWith("{with:\"true\",onSelectDay:\"changed\",onSelectTime:\"changed\",onSelectHour:\"changed\",onSelectMinute:\"changed\",", input.GetAttribute("rel"));
            }

            var required = Behind.Control<TextBox>();
            required.IsRequired = true;
            required.Validator = new MobileValidator();
            var field = Behind.Page(required.Render()).QuerySelector("input");
            // Required with a validator adds the "Javascript" class, takes validType from the
            // validator ("CnMobileRange" for MobileValidator) and writes required="true".
            Assert.Contains("Javascript", field.ClassList);
            Assert.Equal("CnMobileRange", field.GetAttribute("validType"));
            Assert.Equal("true", field.GetAttribute("required"));
        }

        [Fact]
        public void RichTextRendersItsValueAndValidator()
        {
            var html = Html();
            var options = new RichTextOptions();
            var attributes = new Dictionary<string, string>();
            Behind.Refused(() => html.RichTextFor(m => m.Resume, options, attributes));
            Assert.Equal("Resume", options.Name);
            Assert.Equal("a &amp; b", options.Value);
            Behind.Refused(() => html.RichText(new RichTextOptions()));

            Behind.Request("");
            var text = Behind.Control<RichText>(Behind.Attributes());
            text.ID = text.Name = "Resume";
            text.Value = options.Value;
            text.Width = 300;
            text.IsRequired = true;
            var area = Behind.Page(text.Render()).QuerySelector("textarea");
            // The textarea text reads "a & b" because the control writes the stored "a &amp; b" as
            // it is and the HTML parser decodes the entity once.
            Assert.Equal("a & b", area.TextContent);
            // A Width of 300 becomes "width:300px;".
            Assert.Equal("width:300px;", area.GetAttribute("style"));
            Assert.Equal("part", area.GetAttribute("data-role"));
            Assert.Contains("Javascript", area.ClassList);
            // With IsRequired set and no validator given, validType comes out as "Default".
            Assert.Equal("Default", area.GetAttribute("validType"));
        }

        [Fact]
        public void DraggableListRendersItsOptions()
        {
            Behind.Refused(() => Html().DraggableList(new DraggableListControlOptions()));
            var list = Behind.Control<DraggableList>(Behind.Attributes());
            list.ID = "tools";
            list.ItemSourceUrl = "/app/Tools";
            list.TitleField = "Title";
            list.ItemHeight = 24;
            list.Width = 200;
            list.ForeColor = System.Drawing.Color.FromArgb(255, 0, 16);
            var div = Behind.Parses(list.Render()).QuerySelector("div#tools");
            Assert.Equal("part", div.GetAttribute("data-role"));
            // height:auto and overflow-y:hidden are written without being set; only the width
            // comes from the control.
            Assert.Equal("width:200px;height:auto;overflow-y:hidden;", div.GetAttribute("style"));
            // ForeColor is written as secondaryColor in rgb() form.
            Assert.Contains("secondaryColor:\"rgb(255,0,16)\"", div.GetAttribute("data-options"));
        }

        [Fact]
        public void DroppableContainerRendersAndReadsItsItems()
        {
            Behind.Refused(() => Html().DroppableContainer(new DroppableContainerOptions()));
            var box = Behind.Control<DroppableContainer>(Behind.Attributes());
            box.ID = "desk";
            box.DraggableInfo = new DraggableListDropOptions
            {
                TitleField = "Title",
                ItemList = new List<DraggableItemPosition> { new DraggableItemPosition { Title = "Box", Value = "7", Left = 10, Top = 20 } },
            };
            var page = Behind.Parses(box.Render());
            var div = page.QuerySelector("div#desk");
            Assert.Equal("part", div.GetAttribute("data-role"));
            // With no size set, the container comes out 300px wide and 200px high.
            Assert.Equal("width:300px;height:200px;", div.GetAttribute("style"));
            // The jpostoptions attribute must parse as the body of a JavaScript object literal.
            Behind.ScriptParses("return {" + div.GetAttribute("jpostoptions") + "};");
            // Rendering writes two scripts, one of them with id ID + "_jpost".
            Assert.Equal(2, page.QuerySelectorAll("script").Length);
            Assert.NotNull(page.QuerySelector("script#desk_jpost"));

            // The field read is ID + "_jpost_dataset"; it decodes to "7|Box|10|20,8|Pen|30|40", so
            // items split on commas and fields on pipes, in the order value, title, left, top.
            Behind.Request("desk_jpost_dataset=7%7CBox%7C10%7C20%2C8%7CPen%7C30%7C40");
            var items = DroppableContainer.GetContainerItems("desk");
            Assert.Equal(new[] { "7:Box:10:20", "8:Pen:30:40" }, items.Select(i => i.Value + ":" + i.Title + ":" + i.Left + ":" + i.Top));
            Behind.Request("desk_jpost_dataset=");
            // An empty dataset gives no items.
            Assert.Empty(DroppableContainer.GetContainerItems("desk"));
        }
    }
}
