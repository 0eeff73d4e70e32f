/*
 * Exposes the QQList control as Razor HtmlHelper calls. Both overloads build the control through
 * QQList.CreateControl and return its markup unescaped. They differ only in where the items come
 * from. One takes a ready options object. The other fills the options' item list from a delegate
 * that runs at render time.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using System.Linq.Expressions;

namespace Branebex.Web.Controls.Mvc.HtmlHelperExtensions
{
    /// <summary>
    /// HtmlHelper辅助类，写法适用于M的V中
    /// </summary>
    public static class QQListExtensions
    {
        /// <summary>
        /// qq列表输入框辅助方法
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="qqListOptions"></param>
        /// <param name="htmlAttributes">html自定义属性</param>
        /// <returns></returns>
        public static MvcHtmlString QQList(this HtmlHelper htmlHelper, QQListOptions qqListOptions, IDictionary<string, string> htmlAttributes = null)
        {
            // The options object must not be null, because CreateControl reads its members
            // directly.
            return MvcHtmlString.Create(Branebex.Web.Controls.Mvc.QQList.CreateControl(qqListOptions, htmlAttributes).Render());
        }

        /// <summary>
        /// qq列表输入框辅助方法
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="getFunction"></param>
        /// <param name="qqListOptions"></param>
        /// <param name="htmlAttributes">html自定义属性</param>
        /// <returns></returns>
        public static MvcHtmlString QQList(this HtmlHelper htmlHelper, Func<List<ListControlItem>> getFunction,
            QQListOptions qqListOptions = null, IDictionary<string, string> htmlAttributes = null)
        {
            // With no options given, defaults apply: one column, 32px items, and Text/Value field
            // names.
            if (qqListOptions == null)
            {
                qqListOptions = new QQListOptions();
            }
            // The delegate's list replaces any items already on the options. If the delegate
            // returns null, AddRange inside CreateControl throws.
            qqListOptions.ItemList = getFunction();

            return MvcHtmlString.Create(Branebex.Web.Controls.Mvc.QQList.CreateControl(qqListOptions, htmlAttributes).Render());
        }
    }
}
