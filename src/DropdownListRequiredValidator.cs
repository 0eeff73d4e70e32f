/*
 * Validator preset with the rule SelectIndex>0 and both messages set to "", so GetOptions leaves
 * the messages out.
 */
namespace Branebex.Web.Controls.Mvc
{
    public class DropdownListRequiredValidator : ValidatorBox
    {
        public DropdownListRequiredValidator()
        {
            ValidType = "SelectIndex>0";
            MissingMessage = "";
            InvalidMessage = "";
        }
    }
}
