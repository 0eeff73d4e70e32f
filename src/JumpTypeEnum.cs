/*
 * Two-valued enumeration: 顺序 is zero, which makes it the default, and 倒序 is one.
 */
namespace Branebex.Web.Controls.Mvc
{
    public enum JumpTypeEnum
    {
        顺序 = 0,
        倒序 = 1
    }
}
