using System.Collections.Generic;
using System.Web;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// DefaultUserInfo values need five entries each. A null Width leaves the width to CSS.
    /// </summary>
    public class UserSelectorOptions : BaseControlOptions
    {
        /// <summary>
        /// 员工预选值key：编码(不是ID)，value：名字
        /// </summary>
        public Dictionary<string, string[]> DefaultUserInfo { get; set; }
        /// <summary>
        /// 宽度(如果小于1使用百分比，大于1使用固定像素，null使用css控制)
        /// </summary>
        public double? Width { get; set; }
        /// <summary>
        /// 是否为单选(default false)
        /// </summary>
        public bool IsSingleSelect { get; set; }
        /// <summary>
        /// 附加数据
        /// </summary>
        public Dictionary<string, object> Data { get; set; }
        /// <summary>
        /// 选择回调执行函数
        /// </summary>
        public string afterSelectScript { get; set; }
        public UserSelectorOptions()
        {
            // Multiple choice unless the caller asks for a single pick.
            this.IsSingleSelect = false;     //初始化为多选
        }
    }
}
