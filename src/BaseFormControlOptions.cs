namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// BaseFormControlOptions
    /// </summary>
    public class BaseFormControlOptions : BaseControlOptions
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public BaseFormControlOptions()
        {
            // Validator is created here so it is never null on a fresh options object and callers
            // can set rules without creating it first.
            Validator = new ValidatorBox();
        }

        /// <summary>
        /// 是否必须
        /// </summary>
        public bool? IsRequired { get; set; }

        /// <summary>
        /// 校验
        /// </summary>
        public ValidatorBox Validator { get; set; }
    }
}
