/*
 * Describes sub-table rows: DataTable and ExpandOnLoad are settable, while IsList and Formatter
 * are read-only.
 */
namespace Branebex.Web.Controls.Mvc
{
    public interface ISubTableRow
    {
        DataGrid DataTable { get; set; }

        bool IsList { get; }

        bool ExpandOnLoad { get; set; }

        string Formatter { get; }
    }
}
