namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 预置的客户端验证规则名称
    /// </summary>
    public static class ValidType
    {
        /// <summary>
        /// 只能输入数字
        /// </summary>
        public const string Type_Number = "OnlyNumberRange";

        /// <summary>
        /// 只能输入字母
        /// </summary>
        public const string Type_OnlyChar = "OnlyCharRange";
    }
}
