/*
 * Two HtmlHelper extensions build a dropdown list by passing options and HTML attributes to
 * DropdownList.CreateControl, rendering it, and wrapping the markup in an MvcHtmlString.
 * DropdownListFor first derives the control's name and ID from a model expression, copies the
 * model value into SelectedValue, and merges MVC's unobtrusive validation attributes into the HTML
 * attributes. Both methods resolve an app-relative ItemSourceUrl before rendering. Both write into
 * the caller's options object, so a reused options instance carries over the ID, Name,
 * SelectedValue and already-resolved URL from an earlier call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Mvc;
using Branebex.Web.Controls.Mvc;

namespace System.Web.Mvc
{
    /// <summary>
    /// 下拉列表框的扩展方法，此类为静态类，所以也是一个工具类
    /// </summary>
    public static class DropdownListExtensions
    {
        /// <summary>
        /// 下拉列表框的创建方法
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="dropdownListOptions"></param>
        /// <param name="htmlAttributes"></param>
        /// <returns></returns>
        public static MvcHtmlString DropdownList(this HtmlHelper htmlHelper,
            DropdownListOptions dropdownListOptions,
            IDictionary<string, string> htmlAttributes = null)
        {
            // A null or empty ItemSourceUrl is left alone. Otherwise UrlHelper.Content turns a
            // path such as "~/Items/List" into one rooted at the application path and writes it
            // back into the options.
            if (!String.IsNullOrEmpty(dropdownListOptions.ItemSourceUrl))
            {
                UrlHelper url = new UrlHelper(htmlHelper.ViewContext.RequestContext);
                dropdownListOptions.ItemSourceUrl = url.Content(dropdownListOptions.ItemSourceUrl);
            }

            return MvcHtmlString.Create(Branebex.Web.Controls.Mvc.DropdownList.CreateControl(dropdownListOptions, htmlAttributes).Render());
        }

        /// <summary>
        /// 下拉列表框的扩展方法
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <typeparam name="TProperty"></typeparam>
        /// <param name="htmlHelper"></param>
        /// <param name="expression"></param>
        /// <param name="dropdownListOptions"></param>
        /// <param name="htmlAttributes"></param>
        /// <returns></returns>
        public static MvcHtmlString DropdownListFor<TModel, TProperty>(this HtmlHelper<TModel> htmlHelper,
            Expression<Func<TModel, TProperty>> expression,
            DropdownListOptions dropdownListOptions,
            IDictionary<string, string> htmlAttributes = null)
        {
            #region 获取属性的元数据

            //基于元数据(元数据是前端显示的数据描述，自描述)的ID的生成模式
            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }

            // The metadata supplies the current model value and decides which validation
            // attributes MVC emits below.
            ModelMetadata modelMetaData = ModelMetadata.FromLambdaExpression(expression, htmlHelper.ViewData);
            // The name includes any template prefix. For m => m.City inside a template with prefix
            // "Address", controlName is "Address.City".
            string controlName = htmlHelper.ViewContext.ViewData.TemplateInfo.GetFullHtmlFieldName(ExpressionHelper.GetExpressionText(expression));

            //设置为元数据的名称作为ID与Name
            if (String.IsNullOrEmpty(dropdownListOptions.ID))
            {
                dropdownListOptions.ID = controlName;
            }
            // A caller-supplied ID is kept, but Name is always replaced by controlName, so the
            // posted value binds back to the model property.
            dropdownListOptions.Name = controlName;

            //设置控件绑定的值为模型中的值
            if (modelMetaData.Model != null)
            {
                // A null model value leaves any SelectedValue the caller set untouched.
                dropdownListOptions.SelectedValue = modelMetaData.Model;
            }


            #endregion

            #region 向Html属性集合添加非侵入式验证(unobtrusive)所需的属性

            //这里仅仅是为了在html当中追加了：data-val:"true"  data-val-required="这是一个必选项"
            //另外一些数据：Validation.checkValidationEnabled() 中会追加其他属性：
            //data-val-regex-pattern data-val-regex data-val-digits data-val-digits-pattern
            //实展上最主要的数据是在html当中追中上面的自定义属性，轻量级,较短
            var validationAttributes = htmlHelper.GetUnobtrusiveValidationAttributes(controlName, modelMetaData);
            // A copy of the caller's attributes, or a fresh dictionary when the caller passed none,
            // takes the validation attributes.
            htmlAttributes = htmlAttributes == null ? new Dictionary<string, string>() : new Dictionary<string, string>(htmlAttributes);
            // A caller attribute such as "data-val" that MVC also emits wins.
            validationAttributes.Where(x => !htmlAttributes.ContainsKey(x.Key)).ToList()
                .ForEach(x => htmlAttributes.Add(x.Key, x.Value.ToString()));

            if (!String.IsNullOrEmpty(dropdownListOptions.ItemSourceUrl))
            {
                UrlHelper url = new UrlHelper(htmlHelper.ViewContext.RequestContext);
                // This is the same URL resolution as in DropdownList, done after the attributes
                // are merged and just before rendering.
                dropdownListOptions.ItemSourceUrl = url.Content(dropdownListOptions.ItemSourceUrl);
            }

            //显示为控件
            return MvcHtmlString.Create(Branebex.Web.Controls.Mvc.DropdownList.CreateControl(dropdownListOptions, htmlAttributes).Render());
            #endregion
        }
    }
}
