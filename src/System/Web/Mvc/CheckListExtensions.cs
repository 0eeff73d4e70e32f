/*
 * HtmlHelper extensions that render a CheckList either from options or from item and value
 * callbacks, wrapping the HTML in MvcHtmlString. A reader turns a posted CheckList field back into
 * Guids.
 */
using System.Collections.Generic;
using System.Web.Mvc.Html;

namespace System.Web.Mvc
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// 多选框CheckList在MVC中的扩展方法
    /// </summary>
    public static class CheckListExtensions
    {
        /// <summary>
        /// 创建列表
        /// </summary>
        /// <param name="htmlHelper">Html辅助类</param>
        /// <param name="listControlOptions">列表选项</param>
        /// <param name="htmlAttributes">Html属性</param>
        /// <returns>输出的HTML代码</returns>
        public static MvcHtmlString CheckList(this HtmlHelper htmlHelper, Branebex.Web.Controls.Mvc.ListControlOptions listControlOptions, IDictionary<string, string> htmlAttributes = null)
        {
            // MvcHtmlString marks the output as already HTML, so Razor writes it without encoding
            // it again.
            return MvcHtmlString.Create(
                Branebex.Web.Controls.Mvc.CheckList.CreateControl(listControlOptions, htmlAttributes).Render());
        }

        /// <summary>
        /// 创建列表
        /// </summary>
        /// <param name="htmlHelper">Html辅助类</param>
        /// <param name="getFunction">获取Item的方法</param>
        /// <param name="valueFunction">获取Value的方法</param>
        /// <param name="listControlOptions">列表选项</param>
        /// <param name="htmlAttributes">Html属性</param>
        /// <returns>输出的HTML代码</returns>
        public static MvcHtmlString CheckList(this HtmlHelper htmlHelper, Func<List<Branebex.Web.Controls.Mvc.ListControlItem>> getFunction, Func<List<object>> valueFunction = null, Branebex.Web.Controls.Mvc.ListControlOptions listControlOptions = null, IDictionary<string, string> htmlAttributes = null)
        {
            // A null options object is replaced by a new default one, so callers may pass only the
            // item callback.
            if (listControlOptions == null)
            {
                listControlOptions = new Branebex.Web.Controls.Mvc.ListControlOptions();
            }

            // getFunction always runs and replaces any ItemList on the passed options, which
            // changes the caller's object; a null getFunction throws.
            listControlOptions.ItemList = getFunction();

            // Without valueFunction, the options keep whatever SelectedValues they already had.
            if (valueFunction != null)
            {
                listControlOptions.SelectedValues = valueFunction();
            }

            return MvcHtmlString.Create(
                Branebex.Web.Controls.Mvc.CheckList.CreateControl(listControlOptions, htmlAttributes).Render());
        }

        /// <summary>
        /// 得到多选框中选择的Item的值，如果是GUID类型，如果什么都没有选择可以返回一个Guid空集合
        /// </summary>
        /// <param name="controlName">控件名字</param>
        /// <returns>返回Guid集合</returns>
        public static IList<Guid> GetGuidValues(string controlName)
        {
            IList<Guid> resultList = new List<Guid>();
            // This needs a current HTTP request; several checked boxes sharing one name arrive as
            // one string joined by commas.
            string selectedValue = HttpContext.Current.Request.Form[controlName];

            if (selectedValue != null && selectedValue != "")
            {
                var values = selectedValue.Split(',');
                Guid guidValueTry;
                foreach (var result in values)
                {
                    // Entries that fail to parse are skipped without error, so "x,{guid}" gives a
                    // one-item list; duplicates are kept.
                    if (Guid.TryParse(result, out guidValueTry))
                    {
                        resultList.Add(guidValueTry);
                    }
                }
            }

            // The result is never null: a missing or empty field gives an empty list.
            return resultList;
        }
    }
}
