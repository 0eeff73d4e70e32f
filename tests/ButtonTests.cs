using System.Collections.Generic;
using System.Web.Mvc;
using Xunit;

namespace Branebex.Web.Controls.Mvc.Tests
{
    public class ButtonTests
    {
        [Fact]
        public void ButtonHelperMeetsTheLicenceCheck()
        {
            Behind.Refused(() => Behind.Html().Button(new ButtonOptions { Text = "保存" }));
        }

        [Fact]
        public void ButtonRendersBehindTheCheck()
        {
            var button = Behind.Control<Button>();
            button.Text = "保存";
            button.Enable = true;
            button.IsPlain = false;
            button.Icon = ButtonIcon.Add;
            var html = button.Render();
            var a = Behind.Parses(html).QuerySelector("a");
            Assert.Equal("保存", a.TextContent.Trim());
            Assert.Equal("javascript:void(0)", a.GetAttribute("href"));
        }
    }
}
