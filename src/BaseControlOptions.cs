using System.Web;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// Settings shared by form controls. For the nullable flags, null means "not set", and the
    /// related attribute is left out.
    /// </summary>
    public class BaseControlOptions
    {
        /// <summary>
        /// ID 
        /// </summary>
        public string ID { get; set; }
        /// <summary>
        /// Name属性
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// class
        /// </summary>
        public string CssClass { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// Has no effect on the staff picker's output.
        /// </summary>
        public bool Required { get; set; }
        /// <summary>
        /// 隐藏
        /// </summary>
        public bool? IsShow { get; set; }
        /// <summary>
        /// 禁用
        /// </summary>
        public bool? IsEnabled { get; set; }
        /// <summary>
        /// textbox的Name属性
        /// </summary>
        public string TextName { get; set; }
        public BaseControlOptions()
        {

        }
    }
}
