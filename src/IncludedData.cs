/*
 * Data choices coded 0 to 2; an unset value equals Table_CurrentRow, not None.
 */
using System.Web;

namespace Branebex.Web.Controls.Mvc
{
    public enum IncludedData
    {
        Table_CurrentRow = 0,
        Table_Selections = 0x1,
        None = 0x2,
    }
}
