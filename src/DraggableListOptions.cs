/*
 * Holds the settings for DraggableList.CreateControl. The base class carries the data source and
 * field names. The derived class adds the element id, form name, size and colour, which
 * CreateControl copies one by one.
 */
using System.Collections.Generic;

namespace Branebex.Web.Controls.Mvc {
	public class DraggableListOptions {
		#region
		public List<DraggableItem> ItemList { get; set; }
		public string ItemSourceUrl { get; set; }
		public int ItemHeight { get; set; }
		public string TitleField { get; set; }
		public string ValueField { get; set; }
		public string IconField { get; set; }
		#endregion
	}

	public class DraggableListControlOptions : DraggableListOptions {
		#region
		public string ID { get; set; }
		public string Name { get; set; }
		/// <summary>
		/// A null size makes the rendered div use auto for that dimension.
		/// </summary>
		public int? Width { get; set; }
		public int? Height { get; set; }
		public System.Drawing.Color ForeColor { get; set; }
		#endregion
	}
}
