/*
 * Two formatter kinds; an unset value equals None, and DateTime is one.
 */
using System;
using System.Web;

namespace Branebex.Web.Controls.Mvc.Helper
{
    public enum FormatterType
    {
        None = 0x0,
        DateTime = 0x1,
    }
}
