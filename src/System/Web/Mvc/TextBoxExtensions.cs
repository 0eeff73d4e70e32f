using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Linq.Expressions;
using System.Web.Routing;
using System.Web;
using Branebex.Common;
using Branebex.Web.Controls.Mvc;
using System.Web.Mvc.Html;

namespace System.Web.Mvc
{
    /// <summary>
    /// TextBoxExtensions
    /// </summary>
    public static class TextBoxExtensions
    {
        /// <summary>
        /// TextBox
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="textBoxOptions"></param>
        /// <param name="htmlAttributes"></param>
        /// <returns></returns>
        public static MvcHtmlString TextBox(this HtmlHelper htmlHelper, TextBoxOptions textBoxOptions, IDictionary<string, string> htmlAttributes = null)
        {
            return MvcHtmlString.Create(Branebex.Web.Controls.Mvc.TextBox.CreateControl(textBoxOptions, htmlAttributes).Render());
        }

        /// <summary>
        /// TextBoxFor
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <typeparam name="TProperty"></typeparam>
        /// <param name="htmlHelper"></param>
        /// <param name="expression"></param>
        /// <param name="textBoxOptions"></param>
        /// <param name="htmlAttributes"></param>
        /// <returns></returns>
        public static MvcHtmlString TextBoxFor<TModel, TProperty>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TProperty>> expression, TextBoxOptions textBoxOptions, IDictionary<string, string> htmlAttributes = null)
        {
            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }

            ModelMetadata metadata = ModelMetadata.FromLambdaExpression(expression, htmlHelper.ViewData);
            string fullPropertyName = htmlHelper.ViewContext.ViewData.TemplateInfo.GetFullHtmlFieldName(ExpressionHelper.GetExpressionText(expression));
            textBoxOptions.ID = fullPropertyName;
            textBoxOptions.Name = fullPropertyName;
            // The model value is set before the date conversions below, which test it for null and
            // then reformat it according to the box type.
            textBoxOptions.Value = metadata.Model;

            if (textBoxOptions.TextBoxType == TextBoxType.Month && textBoxOptions.Value != null)
            {
                // Month boxes show only year and month, for example 2024-03-15 becomes "2024-03";
                // a value that cannot convert to DateTime throws.
                textBoxOptions.Value = Convert.ToDateTime(metadata.Model).ToString("yyyy-MM");
            }

            if (textBoxOptions.TextBoxType == TextBoxType.yyyyMMdd && textBoxOptions.Value != null)
            {
                // yyyyMMdd boxes use slashes, for example 2024-03-15 becomes "2024/03/15", whatever
                // the current culture's date separator.
                textBoxOptions.Value = Convert.ToDateTime(metadata.Model).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture);
            }

            IDictionary<string, object> validatorAttrs = htmlHelper.GetUnobtrusiveValidationAttributes(fullPropertyName, metadata);

            htmlAttributes = htmlAttributes == null ? new Dictionary<string, string>() : new Dictionary<string, string>(htmlAttributes);
            // Validation attributes are merged into a copy of the caller's attributes, which win
            // on a shared key; a null attribute value would throw on ToString.
            validatorAttrs.Where(x => !htmlAttributes.ContainsKey(x.Key)).ToList().ForEach(x => htmlAttributes.Add(x.Key, x.Value.ToString()));

            return MvcHtmlString.Create(Branebex.Web.Controls.Mvc.TextBox.CreateControl(textBoxOptions, htmlAttributes).Render());
        }
    }
}
