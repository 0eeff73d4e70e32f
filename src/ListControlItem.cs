using System.Collections.Generic;

using Branebex.Common;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// Represents an item that is presented in a List-derived control.
    /// </summary>
    /// <remarks>
    ///List-derived 可以是下拉框
    ///</remarks>
    public class ListControlItem
    {
        /// <summary>
        /// Text has a plain backing field; null is stored and returned unchanged.
        /// </summary>
        private string _text; 

        /// <summary> Gets or sets the display text for this item</summary>
        public string Text 
        {
            get { return _text; }
            set { _text = value; }
        }

        /// <summary> Gets or sets the object that is being displayed for this item </summary>
        public object Value { get; set; }

        /// <summary> Gets or sets a value indicating whether this item isselected </summary>
        public bool IsSelected { get; set; }

        /// <summary>Initializes a new instance of the <see cref="ListControlItem"/> class.</summary>
        public ListControlItem()
        {
            // Matches the default for bool, so a new item always starts unselected.
            this.IsSelected = false;
        }

    }//end class 
}

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// Represents an item that is presented in a treeview-derived control.
    /// </summary>
    /// <remarks>treeview-derived 表示树控件</remarks>
    public class ListTreeItem : ListControlItem
    {
        /// <summary> Gets or sets the parent value. </summary>
        public object ParentValue { get; set; }

    }//end class 
}
