/*
 * Builds the HTML for an autocomplete box: a visible text input whose data-options carry the
 * widget settings, plus a hidden input that holds the selected value under the form field name.
 * CreateControl copies an options object onto a new instance. Render then calls GetPropertyList,
 * which throws when Url, TextField or ValueField is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
namespace Branebex.Web.Controls.Mvc {
	public class AutoComplete : BaseControl {
		
		#region
		public Nullable<int> Width { get; set; }		
		public Nullable<int> ScrollHeight { get; set; }		
		public Nullable<bool> MatchContains { get; set; }		
		public Nullable<bool> MustMatch { get; set; }		
		public Nullable<bool> AutoFill { get; set; }		
		public string CustomFormatterFun { get; set; }		
		public string Url { get; set; }		
		public string TextField { get; set; }		
		public string ValueField { get; set; }		
		public object DefaultValue { get; set; }
		#endregion

		
		#region Method

		/// <summary>
		/// Gathers the visible input's attributes. All widget settings are packed into one
		/// data-options string, which is not a JSON object.
		/// </summary>
		protected IDictionary<string, string> GetPropertyList() {
			Dictionary<string, string> attribute = new Dictionary<string, string>();
			
			#region ID,Name,CssClass
			// With no ID, a full Guid is used here. The hidden input in Render still builds its id
			// from ID.
			var controlId = string.IsNullOrEmpty (ID) ? Guid.NewGuid ().ToString () : ID;
			attribute.Add( "id", controlId);
			if (!string.IsNullOrEmpty(Name))
			{
				// The suffix keeps the visible text box from posting under Name. The hidden input
				// posts under the plain Name instead.
				attribute.Add( "name",Name + "_AutoComplete");
			}
			// An empty CssClass leaves a trailing space, as in "autocompletebox ".
			attribute.Add ("class", string.Format ("autocompletebox {0}", string.IsNullOrEmpty (CssClass) ? "" : CssClass));
			#endregion

			#region 
			Dictionary<string, string> options = new Dictionary<string, string>();
            if (Width.HasValue) options.Add("width", Width.ToString());
            if (ScrollHeight.HasValue) options.Add("scrollHeight", ScrollHeight.ToString());
            // ToString on a bool gives "True" or "False", so it is lowercased to a script boolean
            // literal.
            if (MatchContains.HasValue) options.Add("matchContains", MatchContains.ToString().ToLower());
            if (MustMatch.HasValue) options.Add("mustMatch", MustMatch.ToString().ToLower());
            if (AutoFill.HasValue) options.Add("autoFill", AutoFill.ToString().ToLower());
            // Url, TextField and ValueField are checked in that order. The first empty one throws,
            // so nothing is rendered.
            if (!string.IsNullOrEmpty(Url)) options.Add("url", "'" + Url + "'"); else throw new Exception("Url 不能为空");
            if (!string.IsNullOrEmpty(TextField)) options.Add("textField", "'" + TextField + "'"); else throw new Exception("TextField 不能为空");
            if (!string.IsNullOrEmpty(ValueField)) options.Add("valueField", "'" + ValueField + "'"); else throw new Exception("ValueField 不能为空");
			if (!string.IsNullOrEmpty (CustomFormatterFun)) 
				options.Add ("formatItem", CustomFormatterFun); 
			else
				options.Add ("formatItem", "function(item){ return item." + TextField + ";}");
			// With Width 200 and the required fields set, the pairs read like
			// width:200,url:'/x',textField:'Name',valueField:'Id',formatItem:function(item){
			// return item.Name;}.
			attribute.Add ("data-options", string.Join (",", options.Select (i => string.Format ("{0}:{1}", i.Key, i.Value))));
			#endregion
			return attribute;
		}

		public static BaseControl CreateControl(AutoCompleteOptions autoCompleteOptions, IDictionary<string, string> attributes = null){
			AutoComplete autoComplete = new AutoComplete();
			autoComplete.Width = autoCompleteOptions.Width;
			autoComplete.ScrollHeight = autoCompleteOptions.ScrollHeight;
			autoComplete.MatchContains = autoCompleteOptions.MatchContains;
			autoComplete.MustMatch = autoCompleteOptions.MustMatch;
			autoComplete.AutoFill = autoCompleteOptions.AutoFill;
			autoComplete.CustomFormatterFun = autoCompleteOptions.CustomFormatterFun;
			autoComplete.TextField = autoCompleteOptions.TextField;
			autoComplete.ValueField = autoCompleteOptions.ValueField;
			autoComplete.DefaultValue = autoCompleteOptions.DefaultValue;
			// A missing ID gets "autocomplete" plus the first six characters of a new Guid, which
			// keeps the hidden field id "<ID>_HiddenField" distinct.
			autoComplete.ID = autoCompleteOptions.ID ?? ("autocomplete" + Guid.NewGuid ().ToString ().Substring (0, 6));
			autoComplete.Name = autoCompleteOptions.Name;
			autoComplete.Title = autoCompleteOptions.Title;
			autoComplete.Url = autoCompleteOptions.Url;
			autoComplete.IsEnabled = autoCompleteOptions.IsEnabled;
			autoComplete.IsShow = autoCompleteOptions.IsShow;
			autoComplete.CssClass = autoCompleteOptions.CssClass;
			if (attributes != null ) {
				autoComplete.Attributes = attributes;
			}
			return autoComplete;
		}
		#endregion

		public override string Render ()
		{
			
			TagBuilder input = new TagBuilder("input");
			TagBuilder hiddenInput = new TagBuilder("input");
			// MergeAttributes does not replace keys that already exist. The generated id, name,
			// class and data-options therefore win over matching keys in Attributes.
			input.MergeAttributes(this.GetPropertyList());
			input.MergeAttributes(this.Attributes);
			hiddenInput.Attributes.Add("type","hidden");
			hiddenInput.Attributes.Add("id",this.ID + "_HiddenField");
			hiddenInput.Attributes.Add("name",this.Name);
			// A null DefaultValue renders as an empty value attribute.
			hiddenInput.Attributes.Add("value",(DefaultValue ?? "").ToString());
			return input.ToString(TagRenderMode.Normal) + hiddenInput.ToString(TagRenderMode.Normal);
		}

	}
}
