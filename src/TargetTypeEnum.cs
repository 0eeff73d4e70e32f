/*
 * Link target kinds coded 0 to 4; an unset value equals Ajax.
 */
using System.Web;

namespace Branebex.Web.Controls.Mvc
{
    public enum TargetTypeEnum
    {
        Ajax = 0x0,
        Blank = 0x1,
        Self = 0x2,
        Parent = 0x3,
        Top = 0x4,
    }
}
