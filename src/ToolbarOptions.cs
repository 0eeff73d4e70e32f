/*
 * Holds the buttons of a toolbar behind a lazily created list.
 */
using System.Collections.Generic;
using Branebex.Web.Controls.Mvc;

namespace Branebex.Web.Controls.Mvc
{
    using System.Collections.Generic;
    using System.Web.Mvc;

    /// <summary>
    /// 工具条参数
    /// </summary>
    public class ToolbarOptions
    {
        /// <summary>
        /// 按钮集合
        /// </summary>
        private IList<ToolbarButton> buttonList;

        /// <summary>
        /// Gets or sets 按钮集合
        /// </summary>
        public IList<ToolbarButton> ButtonList
        {
            get
            {
                // The list is created on first read, so ButtonList never returns null; assigning
                // null makes the next read start a new empty list.
                if (this.buttonList == null)
                {
                    this.buttonList = new List<ToolbarButton>();
                }

                return this.buttonList;
            }

            set
            {
                this.buttonList = value;
            }
        }
    }
}
