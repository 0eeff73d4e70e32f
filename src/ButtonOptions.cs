using Branebex.Common;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 按钮
    /// </summary>
    public class ButtonOptions : BaseControlOptions
    {
        /// <summary>
        /// 图标
        /// </summary>
        public ButtonIcon? Icon { get; set; }
        /// <summary>
        /// 按钮上面的文本
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// 是否可用状态
        /// </summary>
        public bool? Enable { get; set; }
        /// <summary>
        /// 按钮 为 plain 属性
        /// </summary>
        public bool? IsPlain { get; set; }
        /// <summary>
        /// 鼠标单击事件
        /// </summary>
        public string OnClick { get; set; }
        /// <summary>Initializes a new instance of the <see cref="ButtonOptions"/> class.</summary>
        public ButtonOptions()
        {
        }

    }
}
