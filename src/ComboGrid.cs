/*
 * Renders a combo box whose drop-down is a data grid, as one HTML fragment. CreateControl stores
 * the options and derives the nested grid's ID, name and pager from the combo's. Render then
 * builds the visible input from GetPropertyList, adds two hidden inputs and the rendered grid, and
 * closes the input around them. Most client-side settings travel in a single data-options
 * attribute as semicolon-separated key:value pairs. The options object is held by reference, and
 * both CreateControl and Render change its GridOptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Html;
namespace Branebex.Web.Controls.Mvc
{
    public class ComboGrid : BaseControl
    {
        private ComboGridOptions _comboGridOptions;
        private IDictionary<string, string> _gridAttributes;
        public ComboGridOptions ComboGridOptions { get { return _comboGridOptions; } set { _comboGridOptions = value; } }
        public IDictionary<string, string> GridAttributes { get { return _gridAttributes; } set { _gridAttributes = value; } }
        /// <summary>
        /// Sets the grid's ID and Name by suffixing the combo's, so ID "city" gives grid ID
        /// "city_grid", and a null Name gives "_grid" because null concatenates as empty. The pager
        /// is forced to PagerType.Simple whatever the caller set. comboGridOptions and its
        /// GridOptions must be non-null or this throws a NullReferenceException.
        /// </summary>
        public static ComboGrid CreateControl(ComboGridOptions comboGridOptions,
            IDictionary<string, string> attributes = null,
            IDictionary<string, string> gridAttributes = null)
        {
            ComboGrid comboGrid = new ComboGrid();
            comboGrid.ComboGridOptions = comboGridOptions;
            comboGrid.ComboGridOptions.GridOptions.ID = comboGrid.ComboGridOptions.ID + "_grid";
            comboGrid.ComboGridOptions.GridOptions.Name = comboGrid.ComboGridOptions.Name + "_grid";
            comboGrid.ComboGridOptions.GridOptions.PagerType = PagerType.Simple;
            comboGrid.Attributes = attributes;
            comboGrid.GridAttributes = gridAttributes;
            return comboGrid;
        }
        /// <summary>
        /// Builds the visible input's attributes. It always writes id, class and data-options, and
        /// writes name and width only when they are set. It throws a plain Exception before
        /// returning if TextField or ValueField is null or empty, so a misconfigured control fails
        /// when it renders.
        /// </summary>
        protected IDictionary<string, string> GetPropertyList()
        {
            var dictPropertyList = new Dictionary<string, string>();
            dictPropertyList.Add("id", this.ComboGridOptions.ID);
            if (!string.IsNullOrEmpty(this.ComboGridOptions.Name))
            {
                dictPropertyList.Add("name", this.ComboGridOptions.Name);
            }
            dictPropertyList.Add("class", string.IsNullOrEmpty(this.ComboGridOptions.CssClass) ? "" : this.ComboGridOptions.CssClass);
            if (this.ComboGridOptions.Width.HasValue)
            {
                dictPropertyList.Add("width", this.ComboGridOptions.Width.ToString());
            }
            // Only an IsShow equal to false hides the input with display:none. Any other value
            // leaves it visible.
            if (this.ComboGridOptions.IsShow == false)
            {
                if (dictPropertyList.Keys.Contains("style"))
                {
                    dictPropertyList["style"] = dictPropertyList["style"] + ";display:none;";
                }
                else
                    dictPropertyList.Add("style", ";display:none;");
            }
            var dicTextboxAttributes = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(this.ComboGridOptions.TextField))
            {
                throw new Exception("显示列的字段必须有，ID值字段必须有");
            }
            if (string.IsNullOrEmpty(this.ComboGridOptions.ValueField))
            {
                throw new Exception("显示列的字段必须有，ID值字段必须有");
            }
            // Field names are wrapped in single quotes as given, so a TextField of Name becomes
            // data-text-field:'Name'.
            dicTextboxAttributes.Add("data-text-field", "'" + this.ComboGridOptions.TextField + "'");
            dicTextboxAttributes.Add("data-value-field", "'" + this.ComboGridOptions.ValueField + "'");
            // data-min is written only inside this branch, so a MinReloadCharactor is dropped when
            // IsAutoComplete is null.
            if (this.ComboGridOptions.IsAutoComplete != null)
            {
                dicTextboxAttributes.Add("data-enable-autocomplete", this.ComboGridOptions.IsAutoComplete.Value ? "true" : "false");
                if (this.ComboGridOptions.MinReloadCharactor != null)
                {
                    dicTextboxAttributes.Add("data-min", this.ComboGridOptions.MinReloadCharactor.Value.ToString());
                }
            }
            if (!string.IsNullOrEmpty(this.ComboGridOptions.OnSelect))
            {
                dicTextboxAttributes.Add("data-onselect", this.ComboGridOptions.OnSelect);
            }
            if (!string.IsNullOrEmpty(this.ComboGridOptions.OnChange))
            {
                dicTextboxAttributes.Add("data-onchange", this.ComboGridOptions.OnChange);
            }
            if (this.ComboGridOptions.Width != null)
            {
                // The expanded drop-down is 1.5 times the combo size, rounded up. A Width of 101
                // gives 151.5, which is written as 152.
                dicTextboxAttributes.Add("data-expand-width", Math.Ceiling(this.ComboGridOptions.Width.Value * 1.5).ToString());
            }
            if (this.ComboGridOptions.Height != null)
            {
                dicTextboxAttributes.Add("data-expand-height", Math.Ceiling(this.ComboGridOptions.Height.Value * 1.5).ToString());
            }
            // The value and text keys are always present, with an empty value when unset, so
            // client script can read them without checking for a missing key. Quoted values are
            // escaped for a JavaScript string.
            if (this.ComboGridOptions.SelectedValue != null && this.ComboGridOptions.SelectedValue.ToString() != "")
            {
                dicTextboxAttributes.Add("data-value", "'" + HttpUtility.JavaScriptStringEncode(this.ComboGridOptions.SelectedValue.ToString()) + "'");
            }
            else
            {
                dicTextboxAttributes.Add("data-value", "");
            }
            if (!string.IsNullOrEmpty(this.ComboGridOptions.SelectedText))
            {
                dicTextboxAttributes.Add("data-text", "'" + HttpUtility.JavaScriptStringEncode(this.ComboGridOptions.SelectedText) + "'");
            }
            else
            {
                dicTextboxAttributes.Add("data-text", "");
            }
            if (this.ComboGridOptions.SelectedIndex != null)
            {
                dicTextboxAttributes.Add("data-selected-index", this.ComboGridOptions.SelectedIndex.Value.ToString());
            }
            if (!string.IsNullOrEmpty(this.ComboGridOptions.EmptyText))
            {
                dicTextboxAttributes.Add("data-empty-text", "'" + HttpUtility.JavaScriptStringEncode(this.ComboGridOptions.EmptyText) + "'");
            }
            // Only an explicit IsEnabled of false disables the control. A null value counts as
            // enabled.
            if (this.ComboGridOptions.IsEnabled != null && this.ComboGridOptions.IsEnabled == false)
            {
                dicTextboxAttributes.Add("data-enabled", "false");
            }
            else
            {
                dicTextboxAttributes.Add("data-enabled", "true");
            }
            // Pairs are joined with semicolons, for example
            // data-text-field:'Name';data-value-field:'Id';data-value:;data-text:;data-enabled:true.
            // Keys with empty values still appear, with nothing after the colon.
            dictPropertyList.Add("data-options", string.Join(";", dicTextboxAttributes.Select(i => string.Format("{0}:{1}", i.Key, i.Value))));
            return dictPropertyList;
        }
        /// <summary>
        /// The output is the visible input's start tag, then the hidden value input, a line break,
        /// the hidden name input, and a div holding the rendered grid. The input's end tag comes
        /// last, so the grid markup sits inside the input element.
        /// </summary>
        public override string Render()
        {
            StringBuilder sb = new StringBuilder();
            var txtTextBuild = new TagBuilder("input");
            txtTextBuild.MergeAttributes(GetPropertyList());
            // MergeAttributes without replaceExisting keeps keys that are already present. Caller
            // attributes therefore only add keys that GetPropertyList did not set, and cannot
            // override id, class or data-options.
            if (Attributes != null)
            {
                txtTextBuild.MergeAttributes(Attributes);
            }
            var txtValueBuild = new TagBuilder("input");
            txtValueBuild.AddCssClass("hdb-datactrl");
            // A required combo marks the hidden value input with validate[required], not the
            // visible input.
            if (_comboGridOptions.IsRequired.HasValue && _comboGridOptions.IsRequired == true)
            {
                txtValueBuild.AddCssClass("validate[required]");
            }
            txtValueBuild.Attributes.Add("type", "hidden");
            // With EmptyText set, the hidden value starts as that text. The same text is also
            // kept, escaped and quoted, in data-empty-value and data-restoretext.
            if (!string.IsNullOrEmpty(this.ComboGridOptions.EmptyText))
            {
                txtValueBuild.Attributes.Add("value", this.ComboGridOptions.EmptyText);
                txtValueBuild.Attributes.Add("data-empty-value", "'" + HttpUtility.JavaScriptStringEncode(this.ComboGridOptions.EmptyText) + "'");
                txtValueBuild.Attributes.Add("data-restoretext", "'" + HttpUtility.JavaScriptStringEncode(this.ComboGridOptions.EmptyText) + "'");
            }
            if (this.ComboGridOptions.IsEnabled != null && this.ComboGridOptions.IsEnabled == false)
            {
                txtValueBuild.Attributes.Add("data-disabled", "data-disabled");
            }
            if (this.ComboGridOptions.IsAutoComplete != null && this.ComboGridOptions.IsAutoComplete == false)
            {
                txtValueBuild.Attributes.Add("data-autocomplete", "false");
            }
            // This hidden input carries the same Name as the visible input. Without a Name it
            // renders with no name attribute.
            var txtNameBuild = new TagBuilder("input");
            if (!string.IsNullOrEmpty(this.ComboGridOptions.Name))
            {
                txtNameBuild.Attributes.Add("name", this.ComboGridOptions.Name);
            }
            txtNameBuild.Attributes.Add("type", "hidden");
            txtNameBuild.AddCssClass("hdb-textctrl");//文本框自动寻找带有该class样式的HIDDEN值赋值
            sb.Append(txtTextBuild.ToString(TagRenderMode.StartTag));
            sb.Append(txtValueBuild.ToString(TagRenderMode.SelfClosing));
            sb.Append("\r\n");
            sb.Append(txtNameBuild.ToString(TagRenderMode.SelfClosing));
            sb.Append("<div>");
            // Zero or one column, including a null Columns list, hides the grid header. This
            // writes to the shared GridOptions, so the change stays on the options object after
            // Render returns.
            if ((this.ComboGridOptions.GridOptions.Columns?.Count ?? 0) <= 1)
            {
                this.ComboGridOptions.GridOptions.IsShowHeader = false;
            }
            // GridAttributes is passed to DataGrid.CreateControl as given, including when it is
            // null.
            sb.Append(DataGrid.CreateControl(this.ComboGridOptions.GridOptions, GridAttributes).Render());
            sb.Append("</div>");
            sb.Append(txtTextBuild.ToString(TagRenderMode.EndTag));
            return sb.ToString();
        }
    }
}
