namespace Branebex.Web.Controls.Mvc.HTML
{
    /// <summary>
    /// HTML标签名
    /// </summary>
    public static class HTMLTAG
    {
        /// <summary>
        /// div
        /// </summary>
        public const string Div = "div";
    }
}
