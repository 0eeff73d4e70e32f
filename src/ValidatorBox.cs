/*
 * Holds the settings of one field validator and turns them into a string dictionary of client-side
 * options through GetOptions, using the key names in ValidatorBoxOptionKeys. The constructor sets
 * defaults: required, rule "Default", the required-field message and the default tip position.
 * Subclasses change these in their own constructors, as DropdownListRequiredValidator does.
 * GetOptions and ValidTypeParamList are virtual for further tailoring. Entries whose value is
 * empty or default are left out of the dictionary.
 */
using System.Collections.Generic;
using System.Linq;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 验证器控件
    /// </summary>
    public class ValidatorBox
    {
        #region 构造函数

        /// <summary>
        /// 初始化一个ValidatorBox 对象
        /// </summary>
        public ValidatorBox()
        {
            // With these defaults GetOptions yields required "true", validType "Default" and a
            // missingMessage entry, but no invalidMessage or messagePosition.
            ValidType = "Default";
            ValidatorClass = "Javascript";
            Required = true;
            MissingMessage = "必填";
            InvalidMessage = "";
            MessageTipPosition = TipPosition.Default;
            // Starts non-null because GetOptions calls Any() on it; assigning null later makes
            // that call throw ArgumentNullException.
            ValidTypeParamList = new List<string>();
        }

        #endregion 构造函数

        #region 属性

        /// <summary>
        /// 获取验证器类别名称 默认值：Javascript
        /// </summary>
        public string ValidatorClass { get; private set; }

        /// <summary>
        /// 获取或设置值指示当前对象是否为必填 默认：true
        /// </summary>
        public bool Required { get; set; }

        /// <summary>
        /// 获取或设置 属性验证方法（默认值：Default）
        /// </summary>
        public string ValidType { get; set; }

        /// <summary>
        /// 获取或设置 当对象被标记为必填项时返回的错误信息
        /// </summary>
        public string MissingMessage { get; set; }

        /// <summary>
        /// 获取或设置 当前对象与ValidType不匹配时返回的错误信息
        /// </summary>
        public string InvalidMessage { get; set; }

        /// <summary>
        /// 校验信息相对于控件框展示的位置
        /// </summary>
        public TipPosition MessageTipPosition { get; set; }

        /// <summary>
        /// 属性验证方法所需参数
        /// </summary>
        public virtual List<string> ValidTypeParamList { get; set; }

        #endregion 属性

        #region 方法

        /// <summary>
        /// 获取验证器控件选项
        /// </summary>
        /// <returns></returns>
        public virtual Dictionary<string, string> GetOptions()
        {
            // Each key is added at most once. Required.ToString() gives "True" or "False", which
            // ToLower turns into "true" or "false".
            Dictionary<string, string> validatorBoxOptions = new Dictionary<string, string>();
            //必填
            validatorBoxOptions.Add(ValidatorBoxOptionKeys.REQUIRED, Required.ToString().ToLower());
            //验证类型，非必须，不输入表示不验证
            if (!string.IsNullOrEmpty(ValidType))
            {
                // A null or empty ValidType leaves validType out entirely, and any parameters are
                // then ignored.
                validatorBoxOptions.Add(ValidatorBoxOptionKeys.VALIDTYPE, ValidType);
                // With parameters the rule is written as name[p1,p2].
                if (ValidTypeParamList.Any())
                {
                    // The indexer overwrites the plain name added just above; for ValidType
                    // "length" with parameters "1" and "10" the value becomes "length[1,10]".
                    validatorBoxOptions[ValidatorBoxOptionKeys.VALIDTYPE] = ValidType + "[" + string.Join(",", ValidTypeParamList) + "]";
                }
            }

            // Empty messages are skipped, so setting one to "" removes its key from the result.
            if (!string.IsNullOrEmpty(MissingMessage))
            {
                validatorBoxOptions.Add(ValidatorBoxOptionKeys.MISSINGMESSAGE, MissingMessage);
            }
            if (!string.IsNullOrEmpty(InvalidMessage))
            {
                validatorBoxOptions.Add(ValidatorBoxOptionKeys.INVALIDMESSAGE, InvalidMessage);
            }
            // Default adds no messagePosition entry; Left and Right are written out explicitly.
            if (MessageTipPosition != TipPosition.Default)
            {
                validatorBoxOptions.Add(ValidatorBoxOptionKeys.TIPPOSITION, TipPositionHelper.GetValidatorTipPosition(MessageTipPosition));
            }
            return validatorBoxOptions;
        }

        #endregion 方法

        /// <summary>
        /// 校验信息相对于控件框展示的位置
        /// </summary>
        public enum TipPosition
        {
            /// <summary>
            /// 左
            /// </summary>
            Left,

            /// <summary>
            /// 右
            /// </summary>
            Right,

            /// <summary>
            /// 默认右
            /// </summary>
            Default
        }

        #region 内部类

        /// <summary>
        /// 验证器控件配置项键名
        /// </summary>
        public class ValidatorBoxOptionKeys
        {
            /// <summary>
            /// 获取或设置值指示当前对象是否为必填
            /// </summary>
            public static readonly string REQUIRED = "required";

            /// <summary>
            /// 获取或设置 属性验证方法
            /// </summary>
            public static readonly string VALIDTYPE = "validType";

            /// <summary>
            /// 获取或设置 当对象被标记为必填项时返回的错误信息
            /// </summary>
            public static readonly string MISSINGMESSAGE = "missingMessage";

            /// <summary>
            /// 获取或设置 当前对象与ValidType不匹配时返回的错误信息
            /// </summary>
            public static readonly string INVALIDMESSAGE = "invalidMessage";

            /// <summary>
            /// 校验信息相对于控件框展示的位置
            /// </summary>
            public static readonly string TIPPOSITION = "messagePosition";
        }

        /// <summary>
        /// 校验提示位置辅助类
        /// </summary>
        private class TipPositionHelper
        {
            /// <summary>
            /// 获取校验提示信息的位置
            /// </summary>
            /// <param name="position"></param>
            /// <returns></returns>
            public static string GetValidatorTipPosition(TipPosition position)
            {
                // Left maps to "left" and every other value, including Default, maps to "right";
                // GetOptions only calls this for Left or Right.
                return position == TipPosition.Left ? "left" : "right";
            }
        }

        #endregion 内部类
    }
}
