/*
 * Razor helpers for an autocomplete input. Both resolve an app-relative Url on the options and
 * pass the options to the AutoComplete factory, returning its rendered markup as an MvcHtmlString.
 * The generic overload first fills Name and DefaultValue from a model expression. Both write into
 * the options object passed in, so the caller sees those changes afterwards.
 */
using Branebex.Web.Controls.Mvc;
using System.Linq.Expressions;
using System.Web.Mvc;
using System;
using System.Collections.Generic;

namespace Branebex.Web.Controls.Mvc
{
    public static class AutoCompleteExtensions
    {
        #region Html助手扩展
        /// <summary>
        /// 自动匹配扩展方法。
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="autoCompleteOptions"></param>
        /// <param name="htmlAttributes"></param>
        /// <returns></returns>
        public static MvcHtmlString AutoComplete(this HtmlHelper htmlHelper, AutoCompleteOptions autoCompleteOptions, IDictionary<string, string> htmlAttributes = null)
        {
            // autoCompleteOptions must not be null, because it is read here at once; a null or
            // empty Url is left as it is.
            if (!string.IsNullOrEmpty(autoCompleteOptions.Url))
            {
                UrlHelper urlHelper = new UrlHelper(htmlHelper.ViewContext.RequestContext);
                // Content expands a leading ~ against the application path, so "~/Search" in an
                // app at /shop becomes "/shop/Search".
                autoCompleteOptions.Url = urlHelper.Content(autoCompleteOptions.Url);
            }
            return MvcHtmlString.Create(
                                          Branebex.Web.Controls.Mvc.AutoComplete.CreateControl(autoCompleteOptions, htmlAttributes)
                                                      .Render()
                                        );

        }
        /// <summary>
        /// 自动匹配扩展方法。实体绑定
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <typeparam name="TProperty"></typeparam>
        /// <param name="htmlHelper"></param>
        /// <param name="expression"></param>
        /// <param name="autoCompleteOptions"></param>
        /// <param name="htmlAttributes"></param>
        /// <returns></returns>
        public static MvcHtmlString AutoComplete<TModel, TProperty>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TProperty>> expression, AutoCompleteOptions autoCompleteOptions, IDictionary<string, string> htmlAttributes = null)
        {
            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }

            // 使用表达式，获取数据模型内容
            ModelMetadata metadata = ModelMetadata.FromLambdaExpression(expression, htmlHelper.ViewData);
            // 使用表达式，获取属性名称
            string name = htmlHelper.ViewContext.ViewData.TemplateInfo.GetFullHtmlFieldName(ExpressionHelper.GetExpressionText(expression));
            // The name includes any template prefix, so m => m.City under a prefix of Address
            // gives "Address.City", and it always replaces a Name set by the caller.
            autoCompleteOptions.Name = name;
            // DefaultValue is set only when the model property holds a value, so a value the
            // caller set beforehand survives a null property.
            if (metadata.Model != null)
            {
                autoCompleteOptions.DefaultValue = metadata.Model;
            }
            if (!string.IsNullOrEmpty(autoCompleteOptions.Url))
            {
                UrlHelper urlHelper = new UrlHelper(htmlHelper.ViewContext.RequestContext);
                autoCompleteOptions.Url = urlHelper.Content(autoCompleteOptions.Url);
            }
            return MvcHtmlString.Create(
                                          Branebex.Web.Controls.Mvc.AutoComplete.CreateControl(autoCompleteOptions, htmlAttributes)
                                                      .Render()
                                        );

        }
        #endregion
    }
}
