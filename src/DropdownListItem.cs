using System;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// Dropdown组件ViewModel
    /// </summary>
    [Serializable]
    public class DropdownListItem
    {
        /// <summary>
        /// Text
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// Value
        /// </summary>
        public object Value { get; set; }
    }
}
