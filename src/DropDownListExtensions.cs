/*
 * Renders a dropdown as an HTML string through DropdownList.CreateControl and Render. The plain
 * overload passes options and attributes through unchanged. The expression overload first fills
 * the options from the model property: the current value becomes the selection, the full HTML
 * field name becomes ID and Name, a list of items may come from ViewData, and unobtrusive
 * validation attributes join the caller's attributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Mvc.Html;
using System.Web.Mvc;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// DropDownListExtensions
    /// </summary>
    public static class DropDownListExtensions
    {
        /// <summary>
        /// DropDownList
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="options"></param>
        /// <param name="htmlAttributes"></param>
        /// <returns></returns>
        public static MvcHtmlString DropDownList(this HtmlHelper htmlHelper, DropdownListOptions options, IDictionary<string, string> htmlAttributes = null)
        {
            return MvcHtmlString.Create(Branebex.Web.Controls.Mvc.DropdownList.CreateControl(options, htmlAttributes).Render());
        }

        /// <summary>
        /// DropDownListFor
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <typeparam name="TProperty"></typeparam>
        /// <param name="htmlHelper"></param>
        /// <param name="expression"></param>
        /// <param name="options"></param>
        /// <param name="htmlAttributes"></param>
        /// <returns></returns>
        public static MvcHtmlString DropDownListFor<TModel, TProperty>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TProperty>> expression, DropdownListOptions options, IDictionary<string, string> htmlAttributes = null)
        {
            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }

            ModelMetadata metadata = ModelMetadata.FromLambdaExpression(expression, htmlHelper.ViewData);
            // The full name carries any template prefix, so nested editor templates get names that
            // the model binder can map back.
            string fullPropertyName = htmlHelper.ViewContext.ViewData.TemplateInfo.GetFullHtmlFieldName(ExpressionHelper.GetExpressionText(expression));

            // The caller's options object is changed in place, so reusing one instance for several
            // fields carries these values over.
            options.SelectedValue = metadata.Model;
            options.ID = fullPropertyName;
            options.Name = fullPropertyName;

            //自动获取对象名
            string viewDataKey = fullPropertyName.IndexOf('.') > -1 ? fullPropertyName.Split('.')[0] : expression.Body.Type.Name;
            //设置默认数据
            List<DropdownListItem> viewDataItems = htmlHelper.ViewData.ContainsKey(viewDataKey) ? htmlHelper.ViewData[viewDataKey] as List<DropdownListItem> : null;
            // The key is the part before the first dot, so "Order.Status" looks up "Order"; an
            // undotted name uses the property type's name, such as "String". A value of any other
            // type becomes null through as, and ItemList keeps whatever the caller set.
            if (viewDataItems != null)
                options.ItemList = viewDataItems;

            IDictionary<string, object> validatorAttrs = htmlHelper.GetUnobtrusiveValidationAttributes(fullPropertyName, metadata);

            // Validation attributes go into a copy of the caller's attributes; a caller attribute
            // with the same key, such as data-val, wins.
            htmlAttributes = htmlAttributes == null ? new Dictionary<string, string>() : new Dictionary<string, string>(htmlAttributes);
            // Each validation value is turned into a string with ToString before it is added.
            validatorAttrs.Where(x => !htmlAttributes.ContainsKey(x.Key)).ToList().ForEach(x => htmlAttributes.Add(x.Key, x.Value.ToString()));

            return MvcHtmlString.Create(Branebex.Web.Controls.Mvc.DropdownList.CreateControl(options, htmlAttributes).Render());
        }
    }
}
