using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Web;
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
        /// Sets HttpContext.Current to a request carrying the given form fields.
        /// </summary>
        public static void Request(string form)
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", form),
                new HttpResponse(new System.IO.StringWriter()));
        }

        /// <summary>
        /// Every data-options value in the markup must be a JavaScript object literal's body.
        /// </summary>
        public static void DataOptionsParse(string html)
        {
            var found = Regex.Matches(html, "data-options=(\"([^\"]*)\"|'([^']*)')");
            Assert.NotEmpty(found);
            foreach (Match m in found)
            {
                var body = HttpUtility.HtmlDecode(m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value);
                ScriptParses("({" + body + "});");
            }
        }

        /// <summary>
        /// The script parses as JavaScript (node checks it without running it).
        /// </summary>
        public static void ScriptParses(string script)
        {
            var node = new ProcessStartInfo("node", "-e \"new Function(require('fs').readFileSync(0,'utf8'))\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardError = true,
            };
            using (var process = Process.Start(node))
            {
                process.StandardInput.Write(script);
                process.StandardInput.Close();
                var error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, error + "\n" + script);
            }
        }

        /// <summary>
        /// The script bodies of every script element in the markup parse.
        /// </summary>
        public static void ScriptsParse(string html)
        {
            foreach (Match m in Regex.Matches(html, "<script[^>]*>(.*?)</script>", RegexOptions.Singleline))
            {
                ScriptParses(m.Groups[1].Value);
            }
        }

        public static HtmlHelper<object> Html()
        {
            return ViewHost.Html<object>(null, out _);
        }
    }
}
