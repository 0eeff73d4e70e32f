/*
 * Maps Formatter values to composite format strings and tells which of them format dates. Both
 * tables are filled once by the static constructor and then only read by the two lookup methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Branebex.Web.Controls.Mvc.Helper;

namespace Branebex.Web.Controls.Mvc
{
    public class FormatterHelper
    {
        /// <summary>
        /// 格式化字典
        /// </summary>
        protected static Dictionary<Formatter, string> DictFormatter = new Dictionary<Formatter, string>();


        /// <summary>
        /// 默认格式化串
        /// </summary>
        protected static string DefaultFormatter = "";

        /// <summary>
        /// 日期时间格式
        /// </summary>
        protected static List<Formatter> DateFormatterList = new List<Formatter>();
        /// <summary>
        /// 静态构造函数
        /// </summary>
        static FormatterHelper()
        {
            // None maps to an empty pattern, the same as DefaultFormatter, so callers cannot tell
            // it apart from an unknown formatter.
            DictFormatter.Add(Formatter.None, "");
            // Each pattern puts a custom date format on {0}, so it is meant for string.Format with
            // the value as the first argument. "/" and ":" are replaced by the current culture's
            // date and time separators.
            DictFormatter.Add(Formatter.FullDate, "{0:yy/MM/dd HH:mm:ss}");
            DictFormatter.Add(Formatter.ShortDate, "{0:yy/MM/dd}");
            DictFormatter.Add(Formatter.LongDate, "{0:yy/MM/dd HH:mm}");
            DictFormatter.Add(Formatter.OnlyYearMonthDay, "{0:yyyyMMdd}");
            // The Chinese characters between the fields are literal text and appear unchanged in
            // the output.
            DictFormatter.Add(Formatter.CHSShortDate, "{0:yyyy年MM月dd日}");
            DictFormatter.Add(Formatter.CHSLongDate, "{0:yyyy年MM月dd日 HH时mm分ss秒}");
            DictFormatter.Add(Formatter.CHSLongDateNoSecond, "{0:yyyy年MM月dd日 HH时mm分}");
            DictFormatter.Add(Formatter.CHSOnlyYearMonthDay, "{0:yyyy年MM月dd日}");

            // Every key except None is listed here, so GetFormatterType reports DateTime for each
            // formatter that has a date pattern.
            DateFormatterList.Add(Formatter.CHSLongDate);
            DateFormatterList.Add(Formatter.CHSLongDateNoSecond);
            DateFormatterList.Add(Formatter.CHSOnlyYearMonthDay);
            DateFormatterList.Add(Formatter.CHSShortDate);
            DateFormatterList.Add(Formatter.FullDate);
            DateFormatterList.Add(Formatter.LongDate);
            DateFormatterList.Add(Formatter.OnlyYearMonthDay);
            DateFormatterList.Add(Formatter.ShortDate);

        }

        /// <summary>
        /// 获取格式化格式
        /// </summary>
        /// <param name="formatter"></param>
        /// <returns></returns>
        public static string GetFormatterString(Formatter formatter)
        {
            // The ContainsKey check guards the indexer, which would throw KeyNotFoundException for
            // a formatter missing from the table.
            if (DictFormatter.ContainsKey(formatter))
            {
                return DictFormatter[formatter];
            }
            else
            {
                return DefaultFormatter;
            }
        }

        /// <summary>
        /// 获格式化类型
        /// </summary>
        /// <param name="formatter"></param>
        /// <returns></returns>
        public static FormatterType GetFormatterType(Formatter formatter)
        {
            // Any formatter not in the list, None included, yields FormatterType.None.
            if (DateFormatterList.Contains(formatter))
                return FormatterType.DateTime;
            else
                return FormatterType.None;
        }
    }
}
