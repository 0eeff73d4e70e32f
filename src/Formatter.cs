/*
 * Formatting modes coded 0 through 9, with None at zero, so an unset value equals None.
 */
using System.Web;
namespace Branebex.Web.Controls.Mvc
{
    public enum Formatter
    {
        None = 0x0,
        FullDate = 0x1,
        ShortDate = 0x2,
        LongDate = 0x3,
        OnlyYearMonthDay = 0x4,
        CHSShortDate = 0x5,
        CHSLongDate = 0x6,
        CHSLongDateNoSecond = 0x7,
        CHSOnlyYearMonthDay = 0x8,
        CodeConvertName = 0x9,
    }
}
