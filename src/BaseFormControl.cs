/*
 * Base for form controls that carry a validator and an optional required flag; derived controls
 * call MergeRequiredValidator while building their tag, so that a required control gets the
 * validator's CSS class and options.
 */
using Branebex.Common.JsonSearial;
using System.Xml.Serialization;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 表单类Web控件的基类
    /// </summary>
    public abstract class BaseFormControl : BaseControl
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public BaseFormControl()
        {
            // A validator is created here, so the fallback in MergeRequiredValidator applies only
            // after Validator is set to null.
            Validator = new ValidatorBox();
        }
        private bool? _isRequired;

        /// <summary>
        /// 是否必填项,该属性和验证是否必填同步,该属性是给客户看到的,如果为空说明该控件不知是必填项,如果为TRUE或FALSE,说明该控件有明显的要求
        /// </summary>
        public bool? IsRequired
        {
            get
            {
                return _isRequired;
            }
            set
            {
                _isRequired = value;
            }
        }

        private ValidatorBox _validator;

        public ValidatorBox Validator
        {
            get { return _validator; }
            set { _validator = value; }
        }

        /// <summary>
        /// 必填时输出验证器的样式和选项；没有验证器时使用给定的验证器
        /// </summary>
        protected void MergeRequiredValidator(System.Web.Mvc.TagBuilder builder, ValidatorBox defaultValidator)
        {
            // A null flag means the requirement is unstated and, like false, adds nothing.
            if (this.IsRequired != null && this.IsRequired.Value)
            {
                // The fallback is stored back, so later calls reuse it.
                this.Validator = this.Validator ?? defaultValidator;
                builder.AddCssClass(this.Validator.ValidatorClass);
                builder.MergeAttributes(this.Validator.GetOptions());
            }
        }

    }
}
