// The host's part of a view: an HtmlHelper over a minimal request, shared by the tests and the example.
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace Branebex.Web.Controls.Mvc.Tests
{
    /// <summary>
    /// Only Request, Response and Items are overridden; any other HttpContextBase member used by
    /// code under test throws NotImplementedException from the base class.
    /// </summary>
    public class HostContext : HttpContextBase
    {
        private readonly HttpRequestBase request = new HostRequest();
        private readonly HttpResponseBase response = new HostResponse();
        private readonly IDictionary items = new Hashtable();
        public override HttpRequestBase Request { get { return request; } }
        public override HttpResponseBase Response { get { return response; } }
        public override IDictionary Items { get { return items; } }
    }

    public class HostRequest : HttpRequestBase
    {
        private readonly NameValueCollection serverVariables = new NameValueCollection();
        /// <summary>
        /// This path is why the tests expect "~/x" to come out as "/app/x".
        /// </summary>
        public override string ApplicationPath { get { return "/app"; } }
        public override NameValueCollection ServerVariables { get { return serverVariables; } }
    }

    public class HostResponse : HttpResponseBase
    {
        /// <summary>
        /// The base class throws here; returning the path unchanged lets URL resolution finish
        /// without altering it.
        /// </summary>
        public override string ApplyAppPathModifier(string virtualPath) { return virtualPath; }
    }

    /// <summary>
    /// A view with no template: what the helpers write to the view goes to Output.
    /// </summary>
    public class ViewHost : IViewDataContainer, IView
    {
        public ViewDataDictionary ViewData { get; set; }
        public StringWriter Output { get; } = new StringWriter();

        /// <summary>
        /// There is no template to render; ViewContext only needs an IView.
        /// </summary>
        public void Render(ViewContext viewContext, TextWriter writer) { }

        public static HtmlHelper<TModel> Html<TModel>(TModel model, out ViewHost host)
        {
            host = new ViewHost { ViewData = new ViewDataDictionary<TModel>(model) };
            var controller = new ControllerContext(new HostContext(), new RouteData(), new EmptyController());
            var viewContext = new ViewContext(controller, host, host.ViewData, new TempDataDictionary(), host.Output);
            // A form context with both flags on lets the helpers produce unobtrusive data-val
            // attributes, the key the tests put in caller dictionaries.
            viewContext.FormContext = new FormContext();
            viewContext.ClientValidationEnabled = true;
            viewContext.UnobtrusiveJavaScriptEnabled = true;
            return new HtmlHelper<TModel>(viewContext, host);
        }

        /// <summary>
        /// ControllerContext needs a controller instance, and Controller itself is abstract.
        /// </summary>
        private class EmptyController : Controller { }
    }
}
