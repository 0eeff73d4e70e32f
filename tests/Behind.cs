using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.Serialization;
using System.Linq;
using AngleSharp.Dom;
using AngleSharp.Html.Parser;
using Newtonsoft.Json;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using Xunit;

namespace Branebex.Web.Controls.Mvc.Tests
{
    /// <summary>
    /// Builds controls behind the licence check: without their constructors, with what those set.
    /// </summary>
    internal static class Behind
    {
        public static T Control<T>(IDictionary<string, string> attributes = null) where T : BaseControl
        {
            var control = (T)FormatterServices.GetUninitializedObject(typeof(T));
            typeof(BaseControl).GetProperty("Attributes", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(control, attributes ?? new Dictionary<string, string>());
            if (control is BaseFormControl form)
            {
                form.Validator = new ValidatorBox();
            }
            return control;
        }

        /// <summary>
        /// The attributes a view hands to a helper.
        /// </summary>
        public static Dictionary<string, string> Attributes()
        {
            return new Dictionary<string, string> { { "data-role", "part" } };
        }

        public static void Set(object target, string member, object value)
        {
            var type = target.GetType();
            while (type.GetField(member, BindingFlags.NonPublic | BindingFlags.Instance) == null
                && type.GetProperty(member, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance) == null)
            {
                type = type.BaseType;
            }
            var field = type.GetField(member, BindingFlags.NonPublic | BindingFlags.Instance);
            if (field != null) field.SetValue(target, value);
            else type.GetProperty(member, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
        }

        /// <summary>
        /// A helper that builds a control meets the licence stand-in, which refuses.
        /// </summary>
        public static void Refused(Func<object> helper)
        {
            var refusal = Assert.ThrowsAny<Exception>(() => helper());
            Assert.Equal("注册异常！", refusal.Message);
        }

        /// <summary>
        /// Sets HttpContext.Current to a request posting the given form fields, routed through the view host.
        /// </summary>
        public static void Request(string form)
        {
            HttpContext.Current = new HttpContext(new PostRequest(form));
            typeof(HttpRequest).GetProperty("RequestContext").SetValue(HttpContext.Current.Request,
                new System.Web.Routing.RequestContext(new HostContext(), new System.Web.Routing.RouteData()));
        }

        private class PostRequest : SimpleWorkerRequest
        {
            private readonly byte[] body;

            public PostRequest(string form) : base("/app", "/", "page", "", new System.IO.StringWriter())
            {
                body = System.Text.Encoding.UTF8.GetBytes(form);
            }

            public override string GetHttpVerbName() { return "POST"; }
            public override byte[] GetPreloadedEntityBody() { return body; }
            public override int GetPreloadedEntityBodyLength() { return body.Length; }
            public override int GetTotalEntityBodyLength() { return body.Length; }
            public override bool IsEntireEntityBodyIsPreloaded() { return true; }

            public override string GetKnownRequestHeader(int index)
            {
                return index == HeaderContentType ? "application/x-www-form-urlencoded"
                    : index == HeaderContentLength ? body.Length.ToString() : base.GetKnownRequestHeader(index);
            }
        }

        /// <summary>
        /// Parses the markup as a browser does.
        /// </summary>
        public static IDocument Page(string html)
        {
            return new HtmlParser().ParseDocument(html);
        }

        /// <summary>
        /// Every data-options value in the page is the body of a JavaScript object literal, and
        /// every script element holds JavaScript.
        /// </summary>
        public static IDocument Parses(string html, string optionsSelector = "[data-options]")
        {
            var page = Page(html);
            var code = page.QuerySelectorAll(optionsSelector).Select(e => "({" + e.GetAttribute("data-options") + "});")
                .Concat(page.QuerySelectorAll("script").Where(e => (e.GetAttribute("type") ?? "text/javascript") == "text/javascript").Select(e => e.TextContent));
            ScriptParses(code.ToArray());
            return page;
        }

        /// <summary>
        /// Each script parses as JavaScript (node checks them without running them).
        /// </summary>
        public static void ScriptParses(params string[] scripts)
        {
            Node("for (const s of JSON.parse(require('fs').readFileSync(0,'utf8'))) { try { new Function(s); } catch (e) { console.error(e.message + '\\n' + s); process.exitCode = 1; } }",
                JsonConvert.SerializeObject(scripts));
        }

        /// <summary>
        /// Runs the script as the body of a function in node and gives back what it returns.
        /// </summary>
        public static string Runs(string script)
        {
            return Node("process.stdout.write(String(new Function(require('fs').readFileSync(0,'utf8'))()))", script);
        }

        private static string Node(string program, string input)
        {
            var node = new ProcessStartInfo("node", "-e \"" + program + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                StandardOutputEncoding = System.Text.Encoding.UTF8,
                RedirectStandardError = true,
            };
            using (var process = Process.Start(node))
            {
                var error = process.StandardError.ReadToEndAsync();
                process.StandardInput.Write(input);
                process.StandardInput.Close();
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, error.Result);
                return output;
            }
        }

        public static HtmlHelper<object> Html()
        {
            return ViewHost.Html<object>(null, out _);
        }
    }
}
