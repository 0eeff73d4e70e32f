namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 控件的文本资源
    /// </summary>
    public static class ControlResource
    {
        /// <summary>
        /// 未选择时的提示文本
        /// </summary>
        public const string EmptyText = "请选择...";
    }
}
