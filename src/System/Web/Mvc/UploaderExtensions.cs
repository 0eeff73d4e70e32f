/*
 * Razor helpers for file upload controls. The three Uploader variants each write a stylesheet link
 * to ~/Content/Public.Css, resolved with a UrlHelper built from the request, followed by the
 * Uploader control rendered with that same UrlHelper; they differ only in where the uploaderOption
 * comes from. SingleUploaderFor works separately: it writes only a marker span, with no stylesheet
 * and no Uploader control.
 */
using Branebex.Web.Controls.Mvc;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Text;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Web.Routing;

namespace System.Web.Mvc
{
    public static class UploaderExtensions
    {
        /// <summary>
        /// 文件上传控件。实体绑定扩展。
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <typeparam name="TProperty"></typeparam>
        /// <param name="htmlHelper"></param>
        /// <param name="expression"></param>
        /// <param name="attributes"></param>
        /// <param name="fileType"></param>
        /// <returns></returns>
        public static MvcHtmlString UploaderFor<TModel, TProperty>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TProperty>> expression, IDictionary<string, object> attributes = null, FileType fileType = FileType.ALL)
        {
            // Both expression-bound helpers require an expression; a null one fails before any
            // markup is built.
            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }

            // 使用表达式，获取数据模型内容
            ModelMetadata metadata = ModelMetadata.FromLambdaExpression(expression, htmlHelper.ViewData);
            // 使用表达式，获取属性名称
            string name = htmlHelper.ViewContext.ViewData.TemplateInfo.GetFullHtmlFieldName(ExpressionHelper.GetExpressionText(expression));

            // The same UrlHelper resolves the stylesheet path and is then passed to Render.
            UrlHelper urlHelper = new UrlHelper(htmlHelper.ViewContext.RequestContext);

            //加载层叠样式表
            StringBuilder sb = new StringBuilder();
            // Every call writes its own link tag, so two uploaders on one page produce two
            // identical links.
            sb.AppendFormat("<link href=\"{0}\" rel=\"stylesheet\" type=\"text/css\" />"
                           , urlHelper.Content("~/Content/Public.Css"));
            // Name is the expression's full field name, and MainTableID gets the bound property's
            // current value, which may be null for a new model.
            sb.Append(
                        Branebex.Web.Controls.Mvc.Uploader.CreateControl(new uploaderOption { Name = name, MainTableID = metadata.Model }
                                               , attributes, fileType)
                                   .Render(urlHelper)
                     );
            // The link and the control are joined into one string that the view writes without
            // encoding.
            return MvcHtmlString.Create(sb.ToString());
        }
        /// <summary>
        /// 扩展方法，文件上传控件
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="_uploaderOption"></param>
        /// <param name="attributes"></param>
        /// <param name="fileType"></param>
        /// <returns></returns>
        public static MvcHtmlString Uploader(this HtmlHelper htmlHelper, uploaderOption _uploaderOption, IDictionary<string, object> attributes = null, FileType fileType = FileType.ALL)
        {
            // The caller's uploaderOption goes to the factory as given, with no name or model
            // value filled in.
            StringBuilder sb = new StringBuilder();
            UrlHelper urlHelper = new UrlHelper(htmlHelper.ViewContext.RequestContext);
            sb.AppendFormat("<link href=\"{0}\" rel=\"stylesheet\" type=\"text/css\" />"
                           , urlHelper.Content("~/Content/Public.Css"));
            sb.Append(
                        Branebex.Web.Controls.Mvc.Uploader.CreateControl(_uploaderOption, attributes, fileType)
                                   .Render(urlHelper)
                     );
            return MvcHtmlString.Create(sb.ToString());
        }
        /// <summary>
        /// 扩展方法，文件上传控件
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="attributes"></param>
        /// <param name="fileType"></param>
        /// <returns></returns>
        public static MvcHtmlString Uploader(this HtmlHelper htmlHelper, IDictionary<string, object> attributes = null, FileType fileType = FileType.ALL)
        {
            StringBuilder sb = new StringBuilder();
            UrlHelper urlHelper = new UrlHelper(htmlHelper.ViewContext.RequestContext);
            sb.AppendFormat("<link href=\"{0}\" rel=\"stylesheet\" type=\"text/css\" />"
                           , urlHelper.Content("~/Content/Public.Css"));
            // An empty uploaderOption is passed, which leaves Name and MainTableID unset.
            sb.Append(
                        Branebex.Web.Controls.Mvc.Uploader.CreateControl(new uploaderOption {}, attributes, fileType)
                                   .Render(urlHelper)
                     );
            return MvcHtmlString.Create(sb.ToString());
        }
        /// <summary>
        /// 单文件上传控件
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <typeparam name="TProperty"></typeparam>
        /// <param name="htmlHelper"></param>
        /// <param name="expression"></param>
        /// <param name="attributes"></param>
        /// <returns></returns>
        public static MvcHtmlString SingleUploaderFor<TModel, TProperty>(this HtmlHelper<TModel> htmlHelper,
            Expression<Func<TModel, TProperty>> expression,
            IDictionary<string, object> attributes = null)
        {
            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }

            // 使用表达式，获取属性名称
            string name = htmlHelper.ViewContext.ViewData.TemplateInfo.GetFullHtmlFieldName(ExpressionHelper.GetExpressionText(expression));
            // Only an empty span with a type and an id is produced, because
            // ToString(TagRenderMode.Normal) writes the opening and closing tags with no content.
            TagBuilder singleUploaderBuilder = new TagBuilder("span");
            singleUploaderBuilder.MergeAttribute("type", "singleUploader");
            // The full field name is used as the id without sanitizing, so m => m.Photo under a
            // prefix of Item gives id="Item.Photo".
            singleUploaderBuilder.MergeAttribute("id", name);
            // MergeAttributes does not replace existing keys by default, so the type and id set
            // above win over the same keys in attributes.
            if (attributes != null)
            {
                singleUploaderBuilder.MergeAttributes(attributes);
            }
            return MvcHtmlString.Create(singleUploaderBuilder.ToString(TagRenderMode.Normal));
        } 
    }
}
