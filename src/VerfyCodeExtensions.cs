/*
 * Builds the markup for a verification-code field bound to a model property: a screen-reader-only
 * label, a text input of up to four characters named after the property's full HTML field name,
 * and a clickable refresh box holding an image loaded from the given url.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Xml.Serialization;


namespace Branebex.Web.Controls.Mvc
{
    public static class VerfyCodeExtensions
    {
        public static MvcHtmlString VerfyCodeFor<TModel, TProperty>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TProperty>> expression,string url)
        {
        
        if (expression == null)
        {
            throw new ArgumentNullException("expression");
        }

        ModelMetadata metaData = ModelMetadata.FromLambdaExpression(expression, htmlHelper.ViewData);

        // The name joins the view's HTML field prefix with the expression text, so prefix 'Login'
        // and m => m.Code give 'Login.Code'.
        string name = htmlHelper.ViewContext.ViewData.TemplateInfo.GetFullHtmlFieldName(ExpressionHelper.GetExpressionText(expression));

        System.Text.StringBuilder htmlBuilder = new System.Text.StringBuilder();
        htmlBuilder.AppendFormat(@"<label class='sr-only' for='{0}'></label>",name);
        htmlBuilder.Append(@"<div class='col-sm-7'>
                             <div class='input-group'>");
        // The input's id and name are the model field's, so the code binds to it; maxlength
        // limits entry to four characters.
        htmlBuilder.AppendFormat(@"<input onkeypress='Submit(this);' class='form-control keyboardNum' id='{0}'  type='text' size='4' maxlength='4' placeholder='验证码' name='{0}'/>",name);
        // The url argument goes into the image source as given; the input and the refresh box call
        // the page functions Submit and reCreate by name.
        htmlBuilder.AppendFormat(@"</div></div><div onclick='reCreate(this);'class='float_random fa fa-refresh'title='刷新验证码'><img src='{0}' /></div><span class='error-tip' data-placement='left'title=''></span>",url);

        
        return MvcHtmlString.Create(htmlBuilder.ToString());
        }
    }
}
