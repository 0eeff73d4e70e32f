/*
 * Renders HTML drop-down lists filled with fixed integer ranges: scores 1 to 5, years 2030 down to
 * 2010, months 1 to 12 and days 1 to 31. Each range has a pair of extension methods. The ...For
 * variant binds to a model property through an expression and hands off to
 * DropdownListExtensions.DropdownListFor. The unbound variant can tag the list with a
 * data-option-target attribute and hands off to DropdownListExtensions.DropdownList. Both build
 * their range with a private helper, turn every number into an item, and add the items to the
 * ItemList of the options object they are given before rendering.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web.Mvc;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 下拉框助手扩展类
    /// </summary>
    public static class DateDropDownListExtensions
    {
        #region 日期下拉列表

        /// <summary>
        /// 获取分数下拉框
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <typeparam name="TProperty"></typeparam>
        /// <param name="htmlHelper"></param>
        /// <param name="expression"></param>
        /// <param name="dropdownListOptions"></param>
        /// <param name="htmlAttributes"></param>
        /// <returns></returns>
        public static MvcHtmlString ScoreDropdownListFor<TModel, TProperty>(
            this HtmlHelper<TModel> htmlHelper,
            Expression<Func<TModel, TProperty>> expression,
            DropdownListOptions dropdownListOptions = null,
            IDictionary<string, string> htmlAttributes = null
           )
        {
            // A null options argument is replaced by a new default instance so there is always an
            // object to add the score items to; a caller-supplied object is used as is, and the
            // items are added to its ItemList next to whatever it already holds.
            if (dropdownListOptions == null)
            {
                dropdownListOptions = new DropdownListOptions();
            }
            // Each score becomes one item whose Text and Value are the same decimal string, so 3
            // becomes Text "3" and Value "3"; the posted value is therefore the plain number.
            GetScores().ForEach(x => { dropdownListOptions.ItemList.Add(new DropdownListItem() { Text = x.ToString(), Value = x.ToString() }); });
            // The expression selects the model property the rendered list is bound to;
            // htmlAttributes is passed through unchanged, and may be null.
            return DropdownListExtensions.DropdownListFor<TModel, TProperty>(htmlHelper, expression, dropdownListOptions, htmlAttributes);
        }

        /// <summary>
        /// 获取分数下拉框
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="dataGridID"></param>
        /// <param name="dropdownListOptions"></param>
        /// <param name="htmlAttributes"></param>
        /// <returns></returns>
        public static MvcHtmlString ScoreDropdownList(
        this HtmlHelper htmlHelper, string dataGridID = null,
            DropdownListOptions dropdownListOptions = null,
            IDictionary<string, string> htmlAttributes = null
        )
        {
            // Same default as in the bound variant: without options a fresh instance receives the
            // items.
            if (dropdownListOptions == null)
            {
                dropdownListOptions = new DropdownListOptions();
            }
            // Only a non-null, non-empty id adds the attribute; a null or "" id leaves
            // htmlAttributes untouched, possibly still null, while an id of only spaces is still
            // added.
            if (dataGridID != null && dataGridID != "")
            {
                if (htmlAttributes == null)
                {
                    // A dictionary is created only when an attribute actually has to be attached,
                    // so no attributes means null is passed on.
                    htmlAttributes = new Dictionary<string, string>();
                }
                // A caller-supplied dictionary receives this entry and keeps it after the call; if
                // that dictionary is a Dictionary<string,string> that already has a
                // data-option-target key, Add throws ArgumentException.
                htmlAttributes.Add("data-option-target", dataGridID);
            }
            GetScores().ForEach(x => { dropdownListOptions.ItemList.Add(new DropdownListItem() { Text = x.ToString(), Value = x.ToString() }); });
            // The unbound overload has no expression, so the list is not tied to a model property.
            return DropdownListExtensions.DropdownList(htmlHelper, dropdownListOptions, htmlAttributes);
        }

        /// <summary>
        /// 获取年份下拉框
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <typeparam name="TProperty"></typeparam>
        /// <param name="htmlHelper"></param>
        /// <param name="expression"></param>
        /// <param name="dropdownListOptions"></param>
        /// <param name="htmlAttributes"></param>
        /// <returns></returns>
        public static MvcHtmlString YearDropdownListFor<TModel, TProperty>(
            this HtmlHelper<TModel> htmlHelper,
            Expression<Func<TModel, TProperty>> expression,
            DropdownListOptions dropdownListOptions = null,
            IDictionary<string, string> htmlAttributes = null
           )
        {
            if (dropdownListOptions == null)
            {
                dropdownListOptions = new DropdownListOptions();
            }
            // Years arrive newest first, so 2030 is the first item and 2010 the last.
            GetYears().ForEach(x => { dropdownListOptions.ItemList.Add(new DropdownListItem() { Text = x.ToString(), Value = x.ToString() }); });
            return DropdownListExtensions.DropdownListFor<TModel, TProperty>(htmlHelper, expression, dropdownListOptions, htmlAttributes);
        }

        /// <summary>
        /// 获取年份下拉框
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="dataGridID"></param>
        /// <param name="dropdownListOptions"></param>
        /// <param name="htmlAttributes"></param>
        /// <returns></returns>
        public static MvcHtmlString YearDropdownList(
        this HtmlHelper htmlHelper, string dataGridID = null,
            DropdownListOptions dropdownListOptions = null,
            IDictionary<string, string> htmlAttributes = null
        )
        {
            if (dropdownListOptions == null)
            {
                dropdownListOptions = new DropdownListOptions();
            }
            if (dataGridID != null && dataGridID != "")
            {
                if (htmlAttributes == null)
                {
                    htmlAttributes = new Dictionary<string, string>();
                }
                htmlAttributes.Add("data-option-target", dataGridID);
            }
            // Same attribute handling as ScoreDropdownList, with the year range from GetYears.
            GetYears().ForEach(x => { dropdownListOptions.ItemList.Add(new DropdownListItem() { Text = x.ToString(), Value = x.ToString() }); });
            return DropdownListExtensions.DropdownList(htmlHelper, dropdownListOptions, htmlAttributes);
        }

        /// <summary>
        /// 获取月份下拉框
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <typeparam name="TProperty"></typeparam>
        /// <param name="htmlHelper"></param>
        /// <param name="expression"></param>
        /// <param name="dropdownListOptions"></param>
        /// <param name="htmlAttributes"></param>
        /// <returns></returns>
        public static MvcHtmlString MonthDropdownListFor<TModel, TProperty>(
           this HtmlHelper<TModel> htmlHelper,
            Expression<Func<TModel, TProperty>> expression,
            DropdownListOptions dropdownListOptions = null,
            IDictionary<string, string> htmlAttributes = null
            )
        {
            if (dropdownListOptions == null)
            {
                dropdownListOptions = new DropdownListOptions();
            }
            // Months are numbered 1 to 12 without leading zeros, so January is Text and Value "1",
            // not "01".
            GetMonths().ForEach(x => { dropdownListOptions.ItemList.Add(new DropdownListItem() { Text = x.ToString(), Value = x.ToString() }); });
            return DropdownListExtensions.DropdownListFor<TModel, TProperty>(htmlHelper, expression, dropdownListOptions, htmlAttributes);
        }

        /// <summary>
        /// 获取月份下拉框
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="dataGridID"></param>
        /// <param name="dropdownListOptions"></param>
        /// <param name="htmlAttributes"></param>
        /// <returns></returns>
        public static MvcHtmlString MonthDropdownList(
            this HtmlHelper htmlHelper, string dataGridID = null,
            DropdownListOptions dropdownListOptions = null,
            IDictionary<string, string> htmlAttributes = null
            )
        {
            if (dropdownListOptions == null)
            {
                dropdownListOptions = new DropdownListOptions();
            }
            if (dataGridID != null && dataGridID != "")
            {
                if (htmlAttributes == null)
                {
                    htmlAttributes = new Dictionary<string, string>();
                }
                htmlAttributes.Add("data-option-target", dataGridID);
            }
            // The month items are the same 12 as in MonthDropdownListFor.
            GetMonths().ForEach(x => { dropdownListOptions.ItemList.Add(new DropdownListItem() { Text = x.ToString(), Value = x.ToString() }); });
            return DropdownListExtensions.DropdownList(htmlHelper, dropdownListOptions, htmlAttributes);
        }

        /// <summary>
        /// 获取号数下拉框
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <typeparam name="TProperty"></typeparam>
        /// <param name="htmlHelper"></param>
        /// <param name="expression"></param>
        /// <param name="dropdownListOptions"></param>
        /// <param name="htmlAttributes"></param>
        /// <returns></returns>
        public static MvcHtmlString DayDropdownListFor<TModel, TProperty>(
            this HtmlHelper<TModel> htmlHelper,
            Expression<Func<TModel, TProperty>> expression,
            DropdownListOptions dropdownListOptions = null,
            IDictionary<string, string> htmlAttributes = null
           )
        {
            if (dropdownListOptions == null)
            {
                dropdownListOptions = new DropdownListOptions();
            }
            // The day range is always 1 to 31 and does not depend on any month or year, so a
            // 30-day month still offers 31.
            GetDays().ForEach(x => { dropdownListOptions.ItemList.Add(new DropdownListItem() { Text = x.ToString(), Value = x.ToString() }); });
            return DropdownListExtensions.DropdownListFor<TModel, TProperty>(htmlHelper, expression, dropdownListOptions, htmlAttributes);
        }


        /// <summary>
        /// 获取号数下拉框
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="dataGridID"></param>
        /// <param name="dropdownListOptions"></param>
        /// <param name="htmlAttributes"></param>
        /// <returns></returns>
        public static MvcHtmlString DayDropdownList(
            this HtmlHelper htmlHelper, string dataGridID = null,
            DropdownListOptions dropdownListOptions = null,
            IDictionary<string, string> htmlAttributes = null
        )
        {
            if (dropdownListOptions == null)
            {
                dropdownListOptions = new DropdownListOptions();
            }
            if (dataGridID != null && dataGridID != "")
            {
                if (htmlAttributes == null)
                {
                    htmlAttributes = new Dictionary<string, string>();
                }
                htmlAttributes.Add("data-option-target", dataGridID);
            }
            // The day items are the same 31 as in DayDropdownListFor; the attribute handling above
            // is the same as in the other unbound methods.
            GetDays().ForEach(x => { dropdownListOptions.ItemList.Add(new DropdownListItem() { Text = x.ToString(), Value = x.ToString() }); });
            return DropdownListExtensions.DropdownList(htmlHelper, dropdownListOptions, htmlAttributes);
        }

        #endregion 日期下拉列表

        #region 私有方法

        /// <summary>
        /// 获取年，从2010年-2030年列表
        /// </summary>
        /// <returns></returns>
        private static List<int> GetYears()
        {
            // Builds a new list on every call, so callers cannot share or alter a cached range.
            List<int> years = new List<int>();
            // Counts down from 2030 to 2010 inclusive, giving 21 entries in descending order.
            for (int i = 2030; i >= 2010; i--)
            {
                years.Add(i);
            }
            return years;
        }

        /// <summary>
        /// 获取月份，从1月-12月份列表
        /// </summary>
        /// <returns></returns>
        private static List<int> GetMonths()
        {
            List<int> months = new List<int>();
            // Ascending 1 through 12 inclusive, 12 entries.
            for (int i = 1; i <= 12; i++)
            {
                months.Add(i);
            }
            return months;
        }

        /// <summary>
        /// 获取号数，从1号-31号列表
        /// </summary>
        /// <returns></returns>
        private static List<int> GetDays()
        {
            List<int> days = new List<int>();
            // Ascending 1 through 31 inclusive, 31 entries.
            for (int i = 1; i <= 31; i++)
            {
                days.Add(i);
            }
            return days;
        }

        /// <summary>
        /// 获取分数，从1分-5分列表
        /// </summary>
        /// <returns></returns>
        private static List<int> GetScores()
        {
            List<int> scores = new List<int>();
            // Ascending 1 through 5 inclusive, 5 entries.
            for (int i = 1; i <= 5; i++)
            {
                scores.Add(i);
            }
            return scores;
        }

        #endregion 私有方法
    }
}
