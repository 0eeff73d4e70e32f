namespace Branebex.Web.Controls.Mvc.XDataTable
{
    using System.Collections.ObjectModel;
    using System.Web;

    /// <summary>
    /// 操作列的按钮集合
    /// </summary>
    public class OperateColumnButtonColletion : Collection<OperateButton>
    {
    }
}
