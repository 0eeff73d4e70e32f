/*
 * Text box input kinds coded 0 to 6; an unset value equals Normal.
 */
using System;
using System.Web;

namespace Branebex.Web.Controls.Mvc
{
    public enum TextBoxType
    {
        Normal = 0,
        Password = 0x1,
        DateTime = 0x2,
        Date = 0x3,
        Time = 0x4,
        Month = 0x5,
        yyyyMMdd = 0x6,
    }
}
