/*
 * Settings object for the AutoComplete control that extends BaseControlOptions with sizing,
 * matching, data-source and default-value properties, each a plain get/set over a private field.
 */
using System.Web;
using System.Web.UI.WebControls;
namespace Branebex.Web.Controls.Mvc
{
    public class AutoCompleteOptions : BaseControlOptions
    {
        #region 属性
        /// <summary>
        /// The numeric and flag settings are nullable, so each can stay null, meaning unset,
        /// separate from an explicit zero or false.
        /// </summary>
        private int? _Width;
        private int? _ScrollHeight;
        private bool? _MatchContains;
        private bool? _MustMatch;
        private bool? _AutoFill;
        /// <summary>
        /// This is a string, not a delegate, and nothing in this class checks its contents.
        /// </summary>
        private string _CustomFormatterFun;
        /// <summary>
        /// The AutoComplete helpers rewrite a non-empty Url through UrlHelper.Content before
        /// rendering, so an app-relative "~/..." value may be given.
        /// </summary>
        private string _Url;
        /// <summary>
        /// TextField and ValueField are stored as given; nothing in this class validates them.
        /// </summary>
        private string _TextField;
        private string _ValueField;
        /// <summary>
        /// Typed as object so it can take any model property value; the expression-bound
        /// AutoComplete helper copies the bound property here when it is not null.
        /// </summary>
        private object _DefaultValue;
        public int? Width
        {
            get
            {
                return _Width;
            }
            set
            {
                _Width = value;
            }
        }
        public int? ScrollHeight
        {
            get
            {
                return _ScrollHeight;
            }
            set
            {
                _ScrollHeight = value;
            }
        }
        public bool? MatchContains
        {
            get
            {
                return _MatchContains;
            }
            set
            {
                _MatchContains = value;
            }
        }
        public bool? MustMatch
        {
            get
            {
                return _MustMatch;
            }
            set
            {
                _MustMatch = value;
            }
        }
        public bool? AutoFill
        {
            get
            {
                return _AutoFill;
            }
            set
            {
                _AutoFill = value;
            }
        }
        public string CustomFormatterFun
        {
            get
            {
                return _CustomFormatterFun;
            }
            set
            {
                _CustomFormatterFun = value;
            }
        }
        public string Url
        {
            get
            {
                return _Url;
            }
            set
            {
                _Url = value;
            }
        }
        public string TextField
        {
            get
            {
                return _TextField;
            }
            set
            {
                _TextField = value;
            }
        }
        public string ValueField
        {
            get
            {
                return _ValueField;
            }
            set
            {
                _ValueField = value;
            }
        }
        public object DefaultValue
        {
            get
            {
                return _DefaultValue;
            }
            set
            {
                _DefaultValue = value;
            }
        }
        #endregion
    }
}
