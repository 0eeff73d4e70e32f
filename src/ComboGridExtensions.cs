/*
 * Three HtmlHelper extensions build a ComboGrid control from a ComboGridOptions object and return
 * its rendered HTML as an MvcHtmlString. The options object is changed in place before rendering.
 * The untyped overload only fills in defaults. The two strongly typed overloads take the field
 * name from a lambda and use it for both ID and Name. They copy the model's current value, and
 * optionally its display text, into the options, and merge unobtrusive validation attributes into
 * a copy of the caller's attributes. They also resolve an app-relative grid data URL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Mvc;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 模板表格
    /// </summary>
    public static class ComboGridExtensions
    {
        #region HTMLHelper拓展方法

        /// <summary>
        /// HTMLHelper拓展--总的创建方法
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="comboGridOptions"></param>
        /// <param name="htmlAttributes"></param>
        /// <returns></returns>
        public static MvcHtmlString ComboGrid(this HtmlHelper htmlHelper, ComboGridOptions comboGridOptions, IDictionary<string, string> htmlAttributes = null)
        {
            // A null options object is replaced with a default one, so callers of this overload
            // may pass null.
            if (comboGridOptions == null)
            {
                comboGridOptions = new ComboGridOptions();
            }
            // An empty or null EmptyText falls back to the shared resource string, and a caller's
            // non-empty text is kept.
            if (string.IsNullOrEmpty(comboGridOptions.EmptyText))
            {
                comboGridOptions.EmptyText = ControlResource.EmptyText;
            }

            // The fully qualified name is needed because, inside this class, the bare name
            // ComboGrid resolves to this method group, not to the control type.
            return MvcHtmlString.Create(Branebex.Web.Controls.Mvc.ComboGrid.CreateControl(comboGridOptions, htmlAttributes).Render());
        }


        /// <summary>
        /// HTMLHelper拓展--强类型版的创建方法
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="expression"></param>
        /// <param name="comboGridOptions"></param>
        /// <param name="htmlAttributes"></param>
        /// <returns></returns>
        public static MvcHtmlString ComboGridFor<TModel, TProperty>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TProperty>> expression, ComboGridOptions comboGridOptions, IDictionary<string, string> htmlAttributes = null)
        {
            #region 处理 模型
            // The expression is checked first because both the metadata and the field name come
            // from it.
            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }
            // The metadata evaluates the lambda against the current ViewData, and its Model is the
            // property's current value.
            ModelMetadata modelMetadata = ModelMetadata.FromLambdaExpression(expression, htmlHelper.ViewData);

            // The template prefix is prepended, so m => m.Dept.Id rendered under prefix "Order"
            // yields "Order.Dept.Id", which model binding expects on post.
            var name = htmlHelper.ViewContext.ViewData.TemplateInfo.GetFullHtmlFieldName(ExpressionHelper.GetExpressionText(expression));
            //设置各个属性：名称相同，便于提交后的后续处理
            comboGridOptions.ID = name;
            comboGridOptions.Name = name;

            //指定并覆盖默认值
            if (modelMetadata.Model != null)
            {
                // Only a non-null model value overrides SelectedValue, and a null keeps whatever
                // the caller put in the options.
                comboGridOptions.SelectedValue = modelMetadata.Model;
            }
            // Validation attributes are looked up under the same full name, so they match the
            // rendered field.
            var validationAttributes = htmlHelper.GetUnobtrusiveValidationAttributes(name, modelMetadata);
            // The caller's dictionary is copied rather than modified, so the same dictionary can
            // be passed to several calls.
            htmlAttributes = htmlAttributes == null ? new Dictionary<string, string>() : new Dictionary<string, string>(htmlAttributes);
            // A key the caller already passed, such as "data-val", wins over validation's.
            validationAttributes.Where(x => !htmlAttributes.ContainsKey(x.Key)).ToList().ForEach(x => htmlAttributes.Add(x.Key, x.Value.ToString()));
            // GridOptions must be set here. An app-relative URL such as "~/Dept/List" becomes
            // "/MyApp/Dept/List" when the application runs under /MyApp.
            if (!string.IsNullOrEmpty(comboGridOptions.GridOptions.DataSourceUrl))
            {
                var urlHelper = new UrlHelper(htmlHelper.ViewContext.RequestContext);
                comboGridOptions.GridOptions.DataSourceUrl = urlHelper.Content(comboGridOptions.GridOptions.DataSourceUrl);
            }
            if (string.IsNullOrEmpty(comboGridOptions.EmptyText))
            {
                comboGridOptions.EmptyText = ControlResource.EmptyText;
            }
           
            #endregion
            // Rendering happens only after all option adjustments, so the control sees the final
            // ID, value and URL.
            return MvcHtmlString.Create(Branebex.Web.Controls.Mvc.ComboGrid.CreateControl(comboGridOptions, htmlAttributes).Render());
        }

       

        /// <summary>
        /// HTMLHelper拓展--强类型版的创建方法
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="valueExpression"></param>
        /// <param name="textExpression"></param>
        /// <param name="comboGridOptions"></param>
        /// <param name="htmlAttributes"></param>
        /// <returns></returns>
        public static MvcHtmlString ComboGridFor<TModel, TValueProperty>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TValueProperty>> valueExpression, Expression<Func<TModel, string>> textExpression, ComboGridOptions comboGridOptions, IDictionary<string, string> htmlAttributes = null)
        {
            #region 处理 模型
            // Both expressions are required. The value expression names the field, and the text
            // expression only supplies the displayed text.
            if (valueExpression == null)
            {

                throw new ArgumentNullException("valueExpression");
            }
            if (textExpression == null)
            {

                throw new ArgumentNullException("textExpression");
            }
            // The field name comes from the value expression alone, so ID and Name follow the
            // value property.
            var name = htmlHelper.ViewContext.ViewData.TemplateInfo.GetFullHtmlFieldName(ExpressionHelper.GetExpressionText(valueExpression));
            //设置各个属性：名称相同，便于提交后的后续处理
            comboGridOptions.ID = name;
            comboGridOptions.Name = name;

            //获取Value和Text的值
            ModelMetadata valueMetadata = ModelMetadata.FromLambdaExpression(valueExpression, htmlHelper.ViewData);
            if (valueMetadata.Model != null)
            {
                comboGridOptions.SelectedValue = valueMetadata.Model;
            }
            // The text lambda is typed to return string, so the cast of its Model always holds
            // when it is non-null.
            ModelMetadata textMetadata = ModelMetadata.FromLambdaExpression(textExpression, htmlHelper.ViewData);
            if (textMetadata.Model != null)
            {
                comboGridOptions.SelectedText = (string)textMetadata.Model;
            }

            // Validation rules are taken from the value property's metadata, not the text
            // property's.
            var validationAttributes = htmlHelper.GetUnobtrusiveValidationAttributes(name, valueMetadata);
            htmlAttributes = htmlAttributes == null ? new Dictionary<string, string>() : new Dictionary<string, string>(htmlAttributes);
            // As in the other overload, a key the caller already supplied is kept and the
            // validation value for it is dropped.
            validationAttributes.Where(x => !htmlAttributes.ContainsKey(x.Key)).ToList().ForEach(x => htmlAttributes.Add(x.Key, x.Value.ToString()));
            if (!string.IsNullOrEmpty(comboGridOptions.GridOptions.DataSourceUrl))
            {
                var urlHelper = new UrlHelper(htmlHelper.ViewContext.RequestContext);
                comboGridOptions.GridOptions.DataSourceUrl = urlHelper.Content(comboGridOptions.GridOptions.DataSourceUrl);
            }
            if (string.IsNullOrEmpty(comboGridOptions.EmptyText))
            {
                comboGridOptions.EmptyText = ControlResource.EmptyText;
            }

            #endregion

            // The same control type renders here, and the only difference from the
            // single-expression overload is SelectedText.
            return MvcHtmlString.Create(Branebex.Web.Controls.Mvc.ComboGrid.CreateControl(comboGridOptions, htmlAttributes).Render());
        }

        #endregion
    }
}
