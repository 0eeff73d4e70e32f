/*
 * Single-member enumeration; DoubleClickRow is zero and so is also the default value.
 */
using System.Web;

namespace Branebex.Web.Controls.Mvc
{
    public enum EditerLoadModelEnum
    {
        DoubleClickRow = 0
    }
}
