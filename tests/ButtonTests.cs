using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Xunit;

namespace Branebex.Web.Controls.Mvc.Tests
{
    public class ButtonTests
    {
        public class Login
        {
            public string Code { get; set; }
            public string Attachment { get; set; }
        }

        [Fact]
        public void ButtonHelperMeetsTheLicenceCheck()
        {
            Behind.Refused(() => Behind.Html().Button(new ButtonOptions { Text = "保存" }));
        }

        [Fact]
        public void ButtonRendersBehindTheCheck()
        {
            var button = Behind.Control<Button>(Behind.Attributes());
            button.Text = "保存";
            button.Enable = true;
            button.IsPlain = false;
            button.Icon = ButtonIcon.Add;
            button.OnClick = "save(\"draft\")";
            var a = Behind.Parses(button.Render()).QuerySelector("a");
            Assert.Equal("save(\"draft\")", a.GetAttribute("onclick"));
            Assert.Equal("保存", a.TextContent.Trim());
            Assert.Equal("", a.ClassName);
            Assert.Equal("javascript:void(0)", a.GetAttribute("href"));
            Assert.Equal("part", a.GetAttribute("data-role"));
        }

        [Fact]
        public void LinkButtonKeepsItsAddress()
        {
            Behind.Refused(() => Behind.Html().LinkButton(new LinkButtonOptions { Text = "首页", Href = "/Home/Index" }));
            var link = Behind.Control<LinkButton>(Behind.Attributes());
            Behind.Set(link, "Text", "首页");
            Behind.Set(link, "Href", "/Home/Index");
            Behind.Set(link, "Target", (TargetTypeEnum?)TargetTypeEnum.Blank);
            Behind.Set(link, "Function", new Dictionary<MouseEventEnum, string> { { MouseEventEnum.OnClick, "go('a')" } });
            var a = Behind.Page(link.Render()).QuerySelector("a");
            Assert.Equal("/Home/Index", a.GetAttribute("href"));
            Assert.Equal("_blank", a.GetAttribute("target"));
            Assert.Equal("go('a')", a.GetAttribute("onclick"));
            Assert.Equal("part", a.GetAttribute("data-role"));

            Behind.Set(link, "Href", null);
            Assert.Equal("javascript:;", Behind.Page(link.Render()).QuerySelector("a").GetAttribute("href"));
        }

        private static ToolbarButton ToolButton(string text)
        {
            var button = Behind.Control<ToolbarButton>();
            button.Text = text;
            button.Icon = "icon-add";
            button.OnClick = "add()";
            return button;
        }

        [Fact]
        public void ToolbarRendersItsButtons()
        {
            Behind.Refused(() => Behind.Html().Toolbar(new ToolbarOptions()));
            var toolbar = Behind.Control<Toolbar>(Behind.Attributes());
            Behind.Set(toolbar, "ButtonList", new List<ToolbarButton> { ToolButton("新增"), ToolButton("删除") });
            var div = Behind.Parses(toolbar.Render()).QuerySelector("div");
            Assert.Equal(new[] { "add-on", "btn-group" }, div.ClassList);
            Assert.Equal("part", div.GetAttribute("data-role"));
            Assert.Equal(new[] { "新增", "删除" }, div.QuerySelectorAll("a.u-toolbar-button").Select(a => a.TextContent));
        }

        [Fact]
        public void PostionBarRendersItsBreadcrumbAndTools()
        {
            var options = new PostionBarOptions();
            Behind.Refused(() => Behind.Html().PostionBar(options, new Dictionary<string, string>()));
            var home = Behind.Control<PostionBarButton>();
            home.Text = "首页";
            home.Href = "/Home/Index";
            var bar = Behind.Control<PostionBar>(Behind.Attributes());
            bar.ButtonList = new List<PostionBarButton> { home };
            bar.ToolButtonList = new List<ToolbarButton> { ToolButton("帮助") };
            bar.NavIconUrl = options.NavIconUrl;
            bar.ID = options.ID;
            bar.CssClassName = null;
            var page = Behind.Parses(bar.Render());
            var div = page.Body.FirstElementChild;
            Assert.Equal("sub_nav", div.ClassName);
            Assert.Equal(options.ID, div.Id);
            Assert.Equal("part", div.GetAttribute("data-role"));
            Assert.Equal("/image/position/nav_h_icon.jpg", page.QuerySelector("img.sub_nav_icon").GetAttribute("src"));
            Assert.Equal("/Home/Index", page.QuerySelector(".sub_nav_l a").GetAttribute("href"));
            Assert.Equal("帮助", page.QuerySelector(".sub_nav_r a").TextContent);
        }

        [Fact]
        public void SystemClockRendersTheTimeAndItsJump()
        {
            Behind.Refused(() => Behind.Html().SystemClock(new SystemClockOptions()));
            var clock = Behind.Control<SystemClock>(Behind.Attributes());
            clock.ID = "clock";
            clock.CssClass = "time";
            var page = Behind.Parses(clock.Render());
            Assert.Equal("part", page.QuerySelector("div#clock.time").GetAttribute("data-role"));
            Assert.Empty(page.QuerySelectorAll("script"));
            clock.IsJump = true;
            Assert.Contains("$(\"#clock\").click", Behind.Parses(clock.Render()).QuerySelector("script").TextContent);
        }

        [Fact]
        public void UploadersWriteStylesheetInputAndScript()
        {
            var html = ViewHost.Html(new Login { Attachment = "42" }, out _);
            var page = Behind.Parses(html.Uploader(new uploaderOption { Name = "file" }, new Dictionary<string, object> { { "data-role", "upload" } }, FileType.ALL).ToString());
            Assert.Equal("/app/Content/Public.Css", page.QuerySelector("link").GetAttribute("href"));
            var input = page.QuerySelector("input[type=file]");
            Assert.Equal("file", input.Id);
            Assert.Equal("upload", input.GetAttribute("data-role"));
            Assert.Contains("$('#file').mp_upload({url: '/app/UploadFile/Upload'", page.QuerySelector("script").TextContent);

            page = Behind.Parses(html.Uploader().ToString());
            var id = page.QuerySelector("input[type=file]").Id;
            Assert.StartsWith("UploaderControl_", id);
            Assert.Contains("$('#" + id + "')", page.QuerySelector("script").TextContent);

            input = Behind.Parses(html.UploaderFor(m => m.Attachment).ToString()).QuerySelector("input[type=file]");
            Assert.Equal("Attachment", input.Id);
            Assert.Equal("42", input.GetAttribute("value"));

            var span = Behind.Page(html.SingleUploaderFor(m => m.Attachment, new Dictionary<string, object> { { "data-role", "upload" } }).ToString() + "<p>after</p>").QuerySelector("span");
            Assert.Empty(span.Children);
            Assert.Equal("singleUploader", span.GetAttribute("type"));
            Assert.Equal("Attachment", span.Id);
            Assert.Equal("upload", span.GetAttribute("data-role"));
        }

        [Fact]
        public void VerfyCodeBindsToTheModelField()
        {
            var html = ViewHost.Html(new Login(), out _);
            var page = Behind.Page(html.VerfyCodeFor(m => m.Code, "/Account/VerifyCode").ToString());
            Assert.Equal("Code", page.QuerySelector("label").GetAttribute("for"));
            var input = page.QuerySelector("input");
            Assert.Equal("Code", input.GetAttribute("name"));
            Assert.Equal("Code", input.Id);
            Assert.Equal("/Account/VerifyCode", page.QuerySelector("div[onclick='reCreate(this);'] img").GetAttribute("src"));
        }

        [Fact]
        public void BeginFormWritesTheFormToTheView()
        {
            var html = ViewHost.Html<object>(null, out var view);
            using (html.BeginForm("orderForm", "order"))
            {
            }
            using (html.BeginForm())
            {
            }
            var forms = Behind.Page(view.Output.ToString()).QuerySelectorAll("form");
            Assert.Equal("orderForm", forms[0].Id);
            Assert.Equal("order", forms[0].GetAttribute("name"));
            Assert.Equal("post", forms[0].GetAttribute("method"));
            Assert.StartsWith("form", forms[1].Id);
            Assert.Equal(forms[1].Id, forms[1].GetAttribute("name"));
        }

        [Fact]
        public void ScriptKeysAreRegisteredOncePerRequest()
        {
            Behind.Request("");
            var request = HttpContext.Current;
            // The first use may come outside a request.
            HttpContext.Current = null;
            Assert.False(request.IsRegisterScript("jquery"));
            request.RegisterScript("jquery");
            Assert.True(request.IsRegisterScript("jquery"));
            Assert.Equal(new[] { "jquery" }, request.GetRegisterKeyList());
            Assert.ThrowsAny<System.Exception>(() => request.RegisterScript("jquery"));

            Behind.Request("");
            Assert.False(HttpContext.Current.IsRegisterScript("jquery"));
        }
    }
}
