using System.Collections.Generic;
using System.Web.Mvc;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 创建下拉列表选项。
    /// </summary>
    public class DropdownListOptions : BaseFormControlOptions
    {
        /// <summary>
        /// 初始化 <see cref="DropdownListOptions" /> 类的新实例。
        /// </summary>
        public DropdownListOptions()
        {
            // The list starts empty rather than null, so callers can add items without a null
            // check; other reference options such as UrlParameters stay null until set.
            ItemList = new List<DropdownListItem>();
            // Both flags are nullable but start as false, so a consumer sees an explicit
            // single-select, non-editable list unless the caller sets them.
            IsEditable = false;
            // Null is still allowed here afterwards, so readers of this option must treat null as
            // distinct from false.
            IsMultiple = false;
            // A dropdown has no validation unless the caller assigns a validator after
            // construction.
            Validator = null;
        }

        /// <summary>
        /// 获取或设置选定的项的值。
        /// </summary>
        /// <value>
        /// 选定项的值。
        /// </value>
        public object SelectedValue { get; set; }

        /// <summary>
        /// 获取或设置列表项的集合。
        /// </summary>
        /// <value>
        /// 列表项的集合。
        /// </value>
        public List<DropdownListItem> ItemList { get; set; }

        /// <summary>
        /// 获取或设置远程源URL。
        /// </summary>
        /// <value>
        /// 远程源URL。
        /// </value>
        public string ItemSourceUrl { get; set; }

        /// <summary>
        /// 获取或设置文本字段，如名称字段。
        /// </summary>
        /// <value>
        /// 文本字段。
        /// </value>
        public string TextField { get; set; }

        /// <summary>
        /// 获取或设置值字段，如ID字段。
        /// </summary>
        /// <value>
        /// 值字段。
        /// </value>
        public string ValueField { get; set; }

        /// <summary>
        /// 获取或设置在提交到后台之前格式化最终显示值的回调函数。
        /// </summary>
        /// <value>
        /// 值的回调函数。
        /// </value>
        public string Formatter { get; set; }

        /// <summary>
        /// 获取或设置选中一项时触发该事件。
        /// </summary>
        /// <value>
        /// 选中一项时触发该事件。
        /// </value>
        public string OnSelect { get; set; }

        /// <summary>
        /// 获取或设置下拉项值变化时触发该事件。
        /// </summary>
        /// <value>
        /// 下拉项值变化时触发该事件。
        /// </value>
        public string OnChange { get; set; }

        /// <summary>
        /// 获取或设置取消选中一项时触发该事件。
        /// </summary>
        /// <value>
        /// 取消选中一项时触发该事件。
        /// </value>
        public string OnUnselect { get; set; }

        /// <summary>
        /// 获取或设置数据加载成功时触发该事件。
        /// </summary>
        /// <value>
        /// 数据加载成功时触发该事件。
        /// </value>
        public string OnLoadSuccess { get; set; }

        /// <summary>
        /// 获取或设置数据装载之前触发该事件，返回false将取消加载数据。
        /// </summary>
        /// <value>
        /// 数据装载之前触发该事件，返回false将取消加载数据。
        /// </value>
        public string OnBeforeLoad { get; set; }

        /// <summary>
        /// 获取或设置下拉列表的绑定方式。
        /// </summary>
        /// <value>
        /// 下拉列表的绑定方式。
        /// </value>
        public DropdownListBindType BindType { get; set; }

        /// <summary>
        /// 获取或设置Url的参数参数。
        /// </summary>
        /// <value>
        /// Url的参数参数。
        /// </value>
        public Dictionary<string, string> UrlParameters { get; set; }

        /// <summary>
        /// 获取或设置控件的长度。
        /// </summary>
        /// <value>
        /// 控件的长度。
        /// </value>
        public int? Width { get; set; }

        /// <summary>
        /// 获取或设置控件的高度。
        /// </summary>
        /// <value>
        /// 控件的高度。
        /// </value>
        public int? Height { get; set; }

        /// <summary>
        /// 获取或设置一个值，指示控件是否可编辑的。
        /// </summary>
        /// <value>
        ///   <c>true</c>表示可编辑，<c>false</c>表示不可编辑。
        /// </value>
        public bool? IsEditable { get; set; }

        /// <summary>
        /// 获取或设置一个值，指示控件是否能选择多选项。
        /// </summary>
        /// <value>
        ///   <c>true</c>表示可能选择多选项，<c>false</c>表示不可多选项。
        /// </value>
        public bool? IsMultiple { get; set; }
    }
}
