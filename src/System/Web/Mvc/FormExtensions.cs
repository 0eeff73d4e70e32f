/*
 * Adds a BeginForm overload that opens a POST form to the current action and controller, with both
 * an id and a name attribute set.
 */
using System;
using System.Collections.Generic;

using System.Web.Mvc;
using System.Web.Mvc.Html;

namespace System.Web.Mvc
{
    public static class FormExtensions
    {
        public static MvcForm BeginForm(this HtmlHelper htmlHelper,
            string formID = null, string formName = null)
        {
            // With no formID, the id is "form" plus the first six characters of a new Guid; the
            // name then defaults to that id.
            string id = String.IsNullOrEmpty(formID)
                ? "form" + Guid.NewGuid().ToString().Substring(0, 6)
                : formID;
            return htmlHelper.BeginForm(null, null, FormMethod.Post,
                new Dictionary<string, object> {
                    {"id", id},
                    {"name", String.IsNullOrEmpty(formName)?id:formName }
                }
            );
        }
    }
}
