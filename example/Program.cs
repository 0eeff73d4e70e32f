using System;
using System.Collections.Generic;
using System.Web.Mvc;
using Branebex.Web.Controls.Mvc;
using Branebex.Web.Controls.Mvc.Tests;

namespace Example
{
    /// <summary>
    /// A small page built the way a view calls the helpers, written to standard output.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            Console.OutputEncoding = new System.Text.UTF8Encoding(false);
            HtmlHelper<object> html = ViewHost.Html<object>(null, out ViewHost view);

            view.Output.WriteLine("<html><body>");
            using (html.BeginForm("orderForm", "order"))
            {
                view.Output.WriteLine(html.Uploader(new uploaderOption { Name = "attachment" }));

                var regions = new ListTreeOptions { ItemName = "region", LeafWidth = 2 };
                regions.ItemList.Add(new ListTreeItem { Value = "cn", Text = "中国" });
                regions.ItemList.Add(new ListTreeItem { Value = "bj", Text = "北京", ParentValue = "cn" });
                regions.ItemList.Add(new ListTreeItem { Value = "sh", Text = "上海", ParentValue = "cn" });
                view.Output.WriteLine(html.CheckListTree(regions));

                view.Output.WriteLine(Control("Html.TextBox", () => html.TextBox(new TextBoxOptions { ID = "customer", Name = "customer" })));
                view.Output.WriteLine(Control("Html.Button", () => html.Button(new ButtonOptions { Text = "保存" })));
            }
            view.Output.WriteLine("</body></html>");
            Console.Write(view.Output.ToString());
        }

        /// <summary>
        /// A control helper: its markup, or the licence refusal that an unregistered copy gets.
        /// </summary>
        private static string Control(string name, Func<MvcHtmlString> helper)
        {
            try
            {
                return helper().ToString();
            }
            catch (Exception refusal)
            {
                return "<p>" + name + ": " + refusal.Message + "</p>";
            }
        }
    }
}
