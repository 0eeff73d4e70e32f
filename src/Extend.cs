/*
 * Two ValidatorBox subclasses whose parameterless constructors preset ValidType, one to
 * Type_Number and one to Type_OnlyChar, and both set Required to true before any caller code runs.
 */
namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 数字验证器
    /// </summary>
    public class OnlyNumberValidator : ValidatorBox
    {
        public OnlyNumberValidator()
        {
            ValidType = Branebex.Web.Controls.Mvc.ValidType.Type_Number;
            Required = true;
        }
    }

    /// <summary>
    /// 文本验证器
    /// </summary>
    public class OnlyCharValidator : ValidatorBox
    {
        public OnlyCharValidator()
        {
            ValidType = Branebex.Web.Controls.Mvc.ValidType.Type_OnlyChar;
            Required = true;
        }
    }
}
