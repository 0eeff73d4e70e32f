/*
 * Edit modes coded 0 to 2; an unset value equals Disabled.
 */
using System.Web;

namespace Branebex.Web.Controls.Mvc
{
    public enum EditerModelEnum
    {
        Disabled = 0,
        Enabled = 1,
        Forthwith = 2
    }
}
