/*
 * Five preset validators, each a ValidatorBox subclass whose constructor fixes a rule name in
 * ValidType and sets Required to true. Callers get a configured validator just by constructing
 * one. Both values are plain property assignments, so a caller can still change either one after
 * construction.
 */
namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 手机号的校验器(预置的)
    /// </summary>
    public class MobileValidator : ValidatorBox
    {
        public MobileValidator()
        {
            this.ValidType = "CnMobileRange";
            // Every preset starts as required; set Required to false after construction to make
            // the field optional.
            this.Required = true;
        }
    }


    /// <summary>
    /// 电话号的校验器(预置的)
    /// </summary>
    public class TelNumberValidator : ValidatorBox
    {
        public TelNumberValidator()
        {
            this.ValidType = "CnTelRange";
            this.Required = true;
        }
    }


    /// <summary>
    /// 身份证号码的校验器(预置的)
    /// </summary>
    public class IDCardValidator : ValidatorBox
    {
        public IDCardValidator()
        {
            this.ValidType = "CnIDCardRange";
            this.Required = true;
        }
    }


    /// <summary>
    /// 只能输入金额的校验器(预置的)
    /// </summary>
    public class OnlyMoneyValidator : ValidatorBox
    {
        public OnlyMoneyValidator()
        {
            this.ValidType = "OnlyMoneyRange";
            this.Required = true;
        }
    }

    /// <summary>
    /// 只能输入折扣的校验器(预置的)
    /// </summary>
    public class OnlyDiscountValidator : ValidatorBox
    {
        public OnlyDiscountValidator()
        {
            this.ValidType = "OnlyDiscountRange";
            this.Required = true;
        }
    }
}
