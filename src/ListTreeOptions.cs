using System.Collections.Generic;

namespace Branebex.Web.Controls.Mvc {
	/// <summary>
	/// Settings for a tree list control.
	/// </summary>
	public class ListTreeOptions {
		#region
		public int? LeafWidth { get; set; }
		public string ItemName { get; set; } 
		public List<object> SelectedValues { get; set; }
		public List<ListTreeItem> ItemList { get; set; } 

		#endregion

		public ListTreeOptions ()
		{
			// Both lists start empty so callers can add items directly.
			ItemList = new List<ListTreeItem>();
			SelectedValues = new List<object>();
		}
	}
}
