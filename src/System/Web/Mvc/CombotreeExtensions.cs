using System;
using System.Collections.Generic;
using System.Linq.Expressions;

using System.Web.Mvc;
using System.Web.Mvc.Html;

using Branebex.Web.Controls.Mvc;

namespace System.Web.Mvc
{
    /// <summary>
    /// 扩展HtmlHelper，生成tree combobox下拉框控件，点击输入框自动出现树结构
    /// </summary>
    public static class CombotreeExtensions
    {
        /// <summary>
        /// 生成tree combobox下拉框控件，点击输入框自动出现树结构
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="combotreeOptions">数据源路径，树结构以Json格式发送</param>
        /// <param name="htmlAttributes"></param>
        /// <returns></returns>
        public static MvcHtmlString Combotree(this HtmlHelper htmlHelper,
            CombotreeOptions combotreeOptions, IDictionary<string, object> htmlAttributes = null)
        {
            return MvcHtmlString.Create(Branebex.Web.Controls.Mvc.Combotree.CreateControl(combotreeOptions, htmlAttributes).Render());
        }

        /// <summary>
        /// 生成tree combobox下拉框控件，点击输入框自动出现树结构
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="expression"></param>
        /// <param name="dataSourceUrl">数据源路径，树结构以Json格式发送</param>
        /// <returns></returns>
        public static MvcHtmlString CombotreeFor<TModel, TProperty>(this HtmlHelper<TModel> htmlHelper,
            Expression<Func<TModel, TProperty>> expression, string dataSourceUrl)
        {
            CombotreeOptions combotreeOptions = new CombotreeOptions(){
                DataSourceUrl = dataSourceUrl
            };

            // The returned dictionary holds the field's unobtrusive validation attributes, and
            // these become the control's HTML attributes.
            IDictionary<string, object> attributes = TreeExtensionsHelper(htmlHelper, expression, combotreeOptions);

            return Combotree(htmlHelper, combotreeOptions, attributes);
        }

        /// <summary>
        /// 生成tree combobox下拉框控件，点击输入框自动出现树结构
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="expression"></param>
        /// <param name="combotreeOptions"></param>
        /// <returns></returns>
        public static MvcHtmlString CombotreeFor<TModel, TProperty>(this HtmlHelper<TModel> htmlHelper,
            Expression<Func<TModel, TProperty>> expression, CombotreeOptions combotreeOptions)
        {
            IDictionary<string, object> attributes = TreeExtensionsHelper(htmlHelper, expression, combotreeOptions);
            return Combotree(htmlHelper, combotreeOptions, attributes);
        }

        /// <summary>
        /// 生成tree combobox下拉框控件，点击输入框自动出现树结构
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="expression"></param>
        /// <param name="combotreeOptions"></param>
        /// <param name="htmlAttributes"></param>
        /// <returns></returns>
        /// <code>
        ///            <th>@Html.LabelFor(model => model.ParentCategories)</th>
        ///            <td>
        ///                @Html.CombotreeFor(model => model.ParentCategories, 
        ///                    new CombotreeOptions() { 
        ///                        Multiple = true,
        ///                        InputPlaceHolder = "点击选择公共菜单"
        ///                    }, 
        ///                    new Dictionary<string, object>(){ 
        ///                        {"data-provide", "auth" }
        ///                    })
        ///                @Html.ValidationMessageFor(model => model.ParentCategories)
        ///            </td>
        /// </code>
        public static MvcHtmlString CombotreeFor<TModel, TProperty>(this HtmlHelper<TModel> htmlHelper,
            Expression<Func<TModel, TProperty>> expression, CombotreeOptions combotreeOptions,
            IDictionary<string, object> htmlAttributes)
        {
            // The call sets Name and SelectedValue on the options; the caller's htmlAttributes are
            // rendered along with the returned validation attributes, and win over them.
            IDictionary<string, object> attributes = TreeExtensionsHelper(htmlHelper, expression, combotreeOptions);
            foreach (var it in htmlAttributes ?? new Dictionary<string, object>())
            {
                attributes[it.Key] = it.Value;
            }
            return Combotree(htmlHelper, combotreeOptions, attributes);
        }

        #region private

        /// <summary>
        /// Changes the passed options: Name always becomes the full field name, with any template
        /// prefix, e.g. "Parent.ParentCategories". SelectedValue is set only when the model value
        /// is not null, so a preset value survives a null model.
        /// </summary>
        private static IDictionary<string, object> TreeExtensionsHelper<TModel, TProperty>(HtmlHelper<TModel> htmlHelper,
            Expression<Func<TModel, TProperty>> expression, CombotreeOptions combotreeOptions)
        {
            if (expression == null)
            {
                // Checked first because both the metadata lookup and the field name need the
                // expression.
                throw new ArgumentNullException("expression");
            }
            var metadata = ModelMetadata.FromLambdaExpression(expression, htmlHelper.ViewData);
            string name = htmlHelper.ViewContext.ViewData.TemplateInfo.GetFullHtmlFieldName(ExpressionHelper.GetExpressionText(expression));
            combotreeOptions.Name = name;
            if (metadata.Model != null)
            {
                combotreeOptions.SelectedValue = metadata.Model;
            }

            // Built from the same full name the control renders under, so validation messages line
            // up with the posted field.
            var validation = htmlHelper.GetUnobtrusiveValidationAttributes(name, metadata);

            return validation;
        }

        #endregion
    }//end class
}
