/*
 * Has the same members and codes as JumpTypeEnum: 顺序 is zero and 倒序 is one.
 */
namespace Branebex.Web.Controls.Mvc
{
    public enum TimeJumpType
    {
        顺序 = 0,
        倒序 = 1
    }
}
