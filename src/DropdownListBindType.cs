/*
 * Binding choices coded 0 to 2; an unset value equals PleaseSelect, not None.
 */
using System.Web;

namespace Branebex.Web.Controls.Mvc
{
    public enum DropdownListBindType
    {
        PleaseSelect = 0,
        SelectAll = 0x1,
        None = 0x2,
    }
}
