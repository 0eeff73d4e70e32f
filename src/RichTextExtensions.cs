/*
 * Exposes the RichText control as Razor HtmlHelper calls. RichText passes explicit options
 * straight to RichText.CreateControl and renders the result unescaped. RichTextFor first binds a
 * model property. It takes the full HTML field name from the expression and uses it as both ID and
 * name. It reads the current model value as the content. It then adds MVC's unobtrusive validation
 * attributes to the caller's attributes, keeping the caller's value wherever a key exists in both.
 * It finally renders through the same factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Linq.Expressions;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// HtmlHelper辅助类，写法适用于M的V中
    /// </summary>  
    public static class RichTextExtensions
    {
        /// <summary>
        /// 富文本输入框辅助方法，IComponent控件调用
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="richTextOptions"></param>
        /// <param name="htmlAttributes">html自定义属性</param>
        /// <returns></returns>
        public static MvcHtmlString RichText(this HtmlHelper htmlHelper, RichTextOptions richTextOptions, IDictionary<string, string> htmlAttributes = null)
        {
            return MvcHtmlString.Create(Branebex.Web.Controls.Mvc.RichText.CreateControl(richTextOptions, htmlAttributes).Render());
        }

        /// <summary>
        /// 富文本输入框辅助方法 ,针对MVC的强类型模型绑定的 TextBoxFor扩展，IComponent控件调用
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <typeparam name="TProperty"></typeparam>
        /// <param name="htmlHelper"></param>
        /// <param name="expression"></param>
        /// <param name="richTextOptions"></param>
        /// <param name="htmlAttributes"></param>
        /// <returns></returns>
        public static MvcHtmlString RichTextFor<TModel, TProperty>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TProperty>> expression, RichTextOptions richTextOptions, IDictionary<string, string> htmlAttributes = null)
        {
            // A null expression is rejected up front. A null richTextOptions would fail later,
            // when it is first written to.
            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }

            //获取model结构中具体的Value以及属性元数据    
            ModelMetadata metadata = ModelMetadata.FromLambdaExpression(expression, htmlHelper.ViewData);

            //字段名称
            string fieldName = htmlHelper.ViewContext.ViewData.TemplateInfo.GetFullHtmlFieldName(ExpressionHelper.GetExpressionText(expression));

            // These assignments change the caller's options object, so reusing it for another
            // field carries over this field's ID, name and value.
            richTextOptions.ID = fieldName;
            richTextOptions.Name = fieldName;
            // A null model value becomes an empty string.
            richTextOptions.Value = Convert.ToString(metadata.Model);
            //获取验证规则
            IDictionary<string, object> validationAttributes = htmlHelper.GetUnobtrusiveValidationAttributes(fieldName, metadata);

            // The caller's dictionary is copied so that adding validation attributes never changes
            // it.
            htmlAttributes = htmlAttributes == null ? new Dictionary<string, string>() : new Dictionary<string, string>(htmlAttributes);

            // Caller attributes win. If the caller supplies data-val, the generated data-val is
            // skipped and the other validation keys are still added.
            validationAttributes.Where(x => !htmlAttributes.ContainsKey(x.Key)).ToList().ForEach(x => htmlAttributes.Add(x.Key, x.Value.ToString()));

            return MvcHtmlString.Create(Branebex.Web.Controls.Mvc.RichText.CreateControl(richTextOptions, htmlAttributes).Render());
        }
    }
}
