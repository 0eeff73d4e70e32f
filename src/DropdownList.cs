namespace Branebex.Web.Controls.Mvc
{
    #region using

    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.Mvc;

    using Branebex.Common;

    #endregion

    /// <summary>
    /// 下拉菜单
    /// </summary>
    public class DropdownList : BaseFormControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DropdownList" /> class.
        /// </summary>
        public DropdownList()
        {
            // ItemList starts empty, so no "data" option is written until items are added.
            this.ItemList = new List<DropdownListItem>();
            this.SelectedValue = null;
            this.BindType = DropdownListBindType.None;
        }

        #region 属性

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        /// <value>
        /// The width.
        /// </value>
        public int? Width { get; set; }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        /// <value>
        /// The height.
        /// </value>
        public int? Height { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the dropdown is editable
        /// </summary>
        public bool? IsEditable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether allows the user select more than one item at once. Default value is false.
        /// When is true, the values of the combo box are separated with comma character (, ).
        /// </summary>
        public bool? IsMultiple { get; set; }

        /// <summary>
        /// Gets or sets the type of the bind.
        /// </summary>
        /// <value>
        /// The type of the bind.
        /// </value>
        public DropdownListBindType BindType { get; set; }

        /// <summary>
        /// Gets or sets the url parameters.
        /// </summary>
        /// <value>
        /// The URL parameters.
        /// </value>
        public Dictionary<string, string> UrlParameters { get; set; }

        /// <summary>
        /// Gets or sets the select all item.
        /// </summary>
        /// <value>
        /// The select all item.
        /// </value>
        public static DropdownListItem SelectAllItem { get; set; }

        /// <summary>
        /// Gets or sets the please select item.
        /// </summary>
        /// <value>
        /// The please select item.
        /// </value>
        public static DropdownListItem PleaseSelectItem { get; set; }

        /// <summary>
        /// Gets the SelectAll's value.
        /// </summary>
        /// <value>
        /// The builin SelectAll's value.
        /// </value>
        public static int SELECT_ALL { get; private set; }

        /// <summary>
        /// Gets the PleaseSelect's value.
        /// </summary>
        /// <value>
        /// The builin PleaseSelect's value.
        /// </value>
        public static int PLEASE_SELECT { get; private set; }

        /// <summary>
        /// Initializes static members of the <see cref="DropdownList" /> class.
        /// </summary>
        static DropdownList()
        {
            // Both markers are -1. A "please select" entry and an "all" entry therefore post the
            // same value and differ only in their text.
            DropdownList.SELECT_ALL = -1;
            DropdownList.PLEASE_SELECT = -1;
            DropdownList.SelectAllItem = new DropdownListItem() { Text = "--所有--", Value = DropdownList.SELECT_ALL };
            DropdownList.PleaseSelectItem = new DropdownListItem() { Text = "--请选择--", Value = DropdownList.PLEASE_SELECT };
        }

        /// <summary>
        /// Gets or sets the selected value.
        /// </summary>
        /// <value>
        /// The selected value.
        /// </value>
        public object SelectedValue { get; set; }

        /// <summary>
        /// Gets the item list.
        /// </summary>
        /// <value>
        /// The item list.
        /// </value>
        public List<DropdownListItem> ItemList { get; private set; }

        /// <summary>
        /// Gets or sets the item source URL.
        /// </summary>
        /// <value>
        /// The item source URL.
        /// </value>
        public string ItemSourceUrl { get; set; }

        /// <summary>
        /// Gets or sets the text field.
        /// </summary>
        /// <value>
        /// The text field.
        /// </value>
        public string TextField { get; set; }

        /// <summary>
        /// Gets or sets the value field.
        /// </summary>
        /// <value>
        /// The value field.
        /// </value>
        public string ValueField { get; set; }

        /// <summary>
        /// Gets or sets the formatter.
        /// </summary>
        /// <value>
        /// The formatter.
        /// </value>
        public string Formatter { get; set; }

        /// <summary>
        /// Gets or sets the on select.
        /// </summary>
        /// <value>
        /// The on select.
        /// </value>
        public string OnSelect { get; set; }

        /// <summary>
        /// Gets or sets the on unselect.
        /// </summary>
        /// <value>
        /// The on unselect.
        /// </value>
        public string OnUnselect { get; set; }

        /// <summary>
        /// Gets or sets the on change.
        /// </summary>
        /// <value>
        /// The on change.
        /// </value>
        public string OnChange { get; set; }

        /// <summary>
        ///  Gets or sets the on load success event
        /// </summary>
        public string OnLoadSuccess { get; set; }

        /// <summary>
        ///  Gets or sets the on before load event
        /// </summary>
        public string OnBeforeLoad { get; set; }

        #endregion

        #region 方法

        /// <summary>
        /// Gets the property list.
        /// </summary>
        /// <returns></returns>
        protected IDictionary<string, string> GetPropertyList()
        {
            // 属性列表
            Dictionary<string, string> propertyList = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(this.ID))
            {
                propertyList.Add("id", this.ID);
            }

            if (!string.IsNullOrEmpty(this.Name))
            {
                propertyList.Add("name", this.Name);
            }

            // IsShow
            if (this.IsShow != null && !this.IsShow.Value)
            {
                // Only id and name can have been added before this, so the style key is never
                // present yet and the Add branch always runs.
                if (propertyList.Keys.Contains("style"))
                {
                    propertyList["style"] = propertyList["style"] + "display: none;";
                }
                else
                    propertyList.Add("style", "display: none;");
            }

            if (this.Validator == null)
            {
                // When CssClass is empty, the class attribute keeps a trailing space, as in
                // "easyui-combobox ".
                propertyList.Add("class", string.Format("easyui-combobox {0}", string.IsNullOrEmpty(this.CssClass) ? "" : this.CssClass));
            }
            else
            {
                propertyList.Add("class", string.Format("easyui-combobox {0} {1}", this.Validator.ValidatorClass, string.IsNullOrEmpty(this.CssClass) ? "" : this.CssClass));
            }

            Dictionary<string, string> configDict = new Dictionary<string, string>();

            #region SourceUrl
            if (!string.IsNullOrEmpty(this.ItemSourceUrl))
            {
                var url = string.Empty;
                var urlParts = this.ItemSourceUrl.Split('?');
                if (urlParts.Length > 1)
                {
                    // The bind type is appended to an existing query as its enum number. For
                    // example, "/a/b?x=1" becomes "/a/b?x=1&bindType=n". Any text after a second
                    // '?' is dropped, because only the first two split parts are used.
                    url = urlParts[0] + "?" + string.Join("&", new string[] { urlParts[1], "bindType=" + (int)this.BindType });
                }
                else
                {
                    url = this.ItemSourceUrl + "?bindType=" + (int)this.BindType;
                }

                // Url额外的参数
                if (this.UrlParameters != null && this.UrlParameters.Count > 0)
                {
                    // At this point the url always contains '?', so the extra parameters are
                    // always joined with '&'. Keys and values are URL-encoded.
                    url += string.Format(@"{0}{1}",
                        url.IndexOf("?") == -1 ? "?" : "&",
                        string.Join("&", this.UrlParameters.Select(i => string.Format(@"{0}={1}", HttpUtility.UrlEncode(i.Key), HttpUtility.UrlEncode(i.Value)))));
                }

                // The url is escaped for a single-quoted JS string because data-options is
                // evaluated as a JavaScript object literal.
                configDict.Add("url", @"'" + DropdownList.EncodeJsString(url) + @"'");
                // Remote data needs both field names to map server rows to text and value. The url
                // is already added to configDict before these checks throw.
                if (string.IsNullOrEmpty(this.TextField))
                {
                    throw new System.Exception("控件属性值'TextField'不能为空");
                }

                if (string.IsNullOrEmpty(this.ValueField))
                {
                    throw new System.Exception("控件属性值'ValueField'不能为空");
                }
            }
            #endregion

            #region TextField

            if (!string.IsNullOrEmpty(this.TextField))
            {
                configDict.Add("textField", @"'" + DropdownList.EncodeJsString(this.TextField) + @"'");
            }

            #endregion

            #region ValueField

            if (!string.IsNullOrEmpty(this.ValueField))
            {
                configDict.Add("valueField", @"'" + DropdownList.EncodeJsString(this.ValueField) + @"'");
            }
            #endregion

            #region  OnSelect,onUnselect,onChange,onLoadSuccess
            // The user handler is wrapped so that EasyUI calls it with the combobox as "this" and
            // with its original arguments; an unset handler is an empty function. If the script
            // text contains "javascriptFunction" after its first character, only the text before
            // it is kept. For example, "foo javascriptFunction(){}" becomes "foo ".
            configDict.Add("onSelect", @"function javascriptFunction(){(" + (string.IsNullOrEmpty(this.OnSelect) ? "function(){}" : this.OnSelect.IndexOf("javascriptFunction") > 0 ? this.OnSelect.Substring(0, this.OnSelect.IndexOf("javascriptFunction")) : this.OnSelect) + @").apply(this, arguments);}");
            configDict.Add("onUnselect", @"function javascriptFunction(){(" + (string.IsNullOrEmpty(this.OnUnselect) ? "function(){}" : this.OnUnselect.IndexOf("javascriptFunction") > 0 ? this.OnUnselect.Substring(0, this.OnUnselect.IndexOf("javascriptFunction")) : this.OnUnselect) + @").apply(this, arguments);}");
            if (!string.IsNullOrEmpty(this.OnChange)) configDict.Add("onChange", this.OnChange);

            // LoadSuccess
            configDict.Add("onLoadSuccess", @"function javascriptFunction(){(" + (string.IsNullOrEmpty(this.OnLoadSuccess) ? "function(){}" : this.OnLoadSuccess.IndexOf("javascriptFunction") > 0 ? this.OnLoadSuccess.Substring(0, this.OnLoadSuccess.IndexOf("javascriptFunction")) : this.OnLoadSuccess) + @").apply(this, arguments);}");

            if (!string.IsNullOrEmpty(this.OnBeforeLoad))
            {
                configDict.Add("onBeforeLoad", this.OnBeforeLoad);
            }

            if (!string.IsNullOrEmpty(this.Formatter))
            {
                configDict.Add("formatter", this.Formatter);
            }
            #endregion

            #region Width, Height

            if (this.Width != null)
            {
                configDict.Add("width", this.Width.ToString());
                // The drop-down panel gets the same width as the box.
                configDict.Add("panelWidth", this.Width.ToString());
            }

            if (this.Height != null)
            {
                // Without a Height, the panel height is 'auto', so it grows with the number of
                // items.
                configDict.Add("panelHeight", this.Height.ToString());
            }
            else configDict.Add("panelHeight", "'auto'");

            #endregion

            #region ItemList

            // These inserts go into a copy of this.ItemList, so each call to GetPropertyList puts
            // exactly one leading entry in front. The entry is added only for local data. With
            // ItemSourceUrl set, the bind type goes to the server in the query string instead.
            var itemList = new List<DropdownListItem>(this.ItemList);
            if (string.IsNullOrEmpty(this.ItemSourceUrl))
            {
                if (this.BindType == DropdownListBindType.PleaseSelect)
                {
                    // This creates a new item with the same text and value as the static
                    // PleaseSelectItem, not the shared instance.
                    itemList.Insert(0, new DropdownListItem() { Text = "--请选择--", Value = DropdownList.PLEASE_SELECT });
                }
                else if (this.BindType == DropdownListBindType.SelectAll)
                {
                    itemList.Insert(0, new DropdownListItem() { Text = "--所有--", Value = DropdownList.SELECT_ALL });
                }
            }

            #endregion

            #region SelectedValue

            if (this.SelectedValue != null)
            {
                // Arrays, lists and other collections other than a string are sent as a JS array.
                // For example, new[] { 1, 2 } becomes ['1','2'].
                if (!(this.SelectedValue is System.Collections.IEnumerable) || this.SelectedValue is string) configDict.Add("value", "'" + DropdownList.EncodeJsString(this.SelectedValue.ToString()) + "'");
                else
                {
                    List<string> values = new List<string>();
                    foreach (var item in (System.Collections.IEnumerable)this.SelectedValue)
                    {
                        values.Add(item.ToString());
                    }

                    configDict.Add("value", @"[" + string.Join(",", values.Select(i => string.Format("'{0}'", DropdownList.EncodeJsString(i)))) + @"]");
                }
            }
            #endregion

            #region Data
            if (itemList.Count > 0)
            {
                // Text and Value are both written as quoted strings. A numeric value such as -1
                // becomes '-1' on the client, so it matches SelectedValue, which is also quoted.
                configDict.Add("data", @"[" + string.Join(",", itemList.Select(i => string.Format("{{'text':'{0}','value':'{1}'}}", DropdownList.EncodeJsString(i.Text), DropdownList.EncodeJsString(i.Value)))) + @"]");
            }
            #endregion

            #region IsEditable, IsMultiple
            if (this.IsEditable != null)
            {
                configDict.Add("editable", this.IsEditable.Value.ToString().ToLower());
            }

            if (this.IsMultiple != null)
            {
                configDict.Add("multiple", this.IsMultiple.Value.ToString().ToLower());
            }
            #endregion

            if (this.IsEnabled != null)
            {
                // EasyUI takes "disabled", so IsEnabled is inverted. IsEnabled = true gives
                // disabled:false.
                configDict.Add("disabled", (!this.IsEnabled.Value).ToString().ToLower());
            }
            // The options are joined as key:value pairs into one object-literal body. For example,
            // url:'/a?bindType=n',textField:'text',valueField:'value'. The values are already in
            // JS form: quoted strings, numbers, booleans or function text.
            propertyList.Add("data-options", string.Join(",", configDict.Select(i => string.Format("{0}:{1}", i.Key, i.Value))));

            return propertyList;
        }

        /// <summary>
        /// Encodes a value for use inside a quoted JavaScript string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        private static string EncodeJsString(object value)
        {
            return HttpUtility.JavaScriptStringEncode(System.Convert.ToString(value));
        }

        /// <summary>
        /// 以html形式返回控件对象。(需要子类实现各自的方法)
        /// </summary>
        /// <returns></returns>
        public override string Render()
        {
            // MergeAttributes keeps the first value for a key by default. The id, name, class and
            // data-options built by GetPropertyList therefore win over the validator options and
            // the caller's Attributes merged after them.
            TagBuilder builder = new TagBuilder("input");

            // 公共
            builder.MergeAttributes(this.GetPropertyList());

            if (this.Validator != null)
            {
                builder.MergeAttributes(this.Validator.GetOptions());
            }

            if (this.Attributes != null)
            {
                builder.MergeAttributes(this.Attributes);
            }

            this.MergeRequiredValidator(builder, new DropdownListRequiredValidator());
            return builder.ToString(TagRenderMode.SelfClosing);
        }
        #endregion

        #region 静态函数
        /// <summary>
        /// Creates the control.
        /// </summary>
        /// <param name="dropdownListOptions">The dropdown list options.</param>
        /// <param name="attributes">The attributes.</param>
        /// <returns></returns>
        public static DropdownList CreateControl(DropdownListOptions dropdownListOptions, IDictionary<string, string> attributes = null)
        {
            DropdownList dropdownList = new DropdownList();
            dropdownList.BindType = dropdownListOptions.BindType;
            dropdownList.UrlParameters = dropdownListOptions.UrlParameters;
            dropdownList.CssClass = dropdownListOptions.CssClass;
            dropdownList.Formatter = dropdownListOptions.Formatter;
            dropdownList.Height = dropdownListOptions.Height;
            dropdownList.ID = dropdownListOptions.ID;

            if (dropdownListOptions.ItemList != null)
            {
                // Items are copied into the control's own list, so later inserts at index 0 do not
                // touch the caller's list.
                dropdownList.ItemList.AddRange(dropdownListOptions.ItemList);
            }
            dropdownList.ItemSourceUrl = dropdownListOptions.ItemSourceUrl;
            dropdownList.Name = dropdownListOptions.Name;
            dropdownList.OnSelect = dropdownListOptions.OnSelect;
            dropdownList.OnUnselect = dropdownListOptions.OnUnselect;
            dropdownList.OnChange = dropdownListOptions.OnChange;
            dropdownList.OnBeforeLoad = dropdownListOptions.OnBeforeLoad;
            dropdownList.SelectedValue = dropdownListOptions.SelectedValue;
            // Blank field names default to "text" and "value". These match the keys used for local
            // data, and they keep the TextField and ValueField checks from throwing unless the
            // fields are cleared afterwards.
            dropdownList.TextField = string.IsNullOrWhiteSpace(dropdownListOptions.TextField) ? "text" : dropdownListOptions.TextField;
            dropdownList.ValueField = string.IsNullOrWhiteSpace(dropdownListOptions.ValueField) ? "value" : dropdownListOptions.ValueField;
            dropdownList.Width = dropdownListOptions.Width;
            dropdownList.IsEditable = dropdownListOptions.IsEditable;
            dropdownList.IsMultiple = dropdownListOptions.IsMultiple;
            dropdownList.Attributes = attributes;
            dropdownList.Validator = dropdownListOptions.Validator;
            dropdownList.IsRequired = dropdownListOptions.IsRequired;
            dropdownList.IsEnabled = dropdownListOptions.IsEnabled;
            dropdownList.IsShow = dropdownListOptions.IsShow;
            dropdownList.OnLoadSuccess = dropdownListOptions.OnLoadSuccess;
            return dropdownList;
        }

        /// <summary>
        /// Formats the dropdown item list.
        /// </summary>
        /// <param name="bindType">Type of the bind.</param>
        /// <param name="items">The items.</param>
        public static void FormatDropdownItemList(DropdownListBindType bindType, IList<DropdownListItem> items)
        {
            if (bindType == DropdownListBindType.PleaseSelect)
            {
                // This inserts the shared static instance, so every list formatted here holds the
                // same object. Changing its Text or Value changes all of them.
                items.Insert(0, DropdownList.PleaseSelectItem);
            }
            else if (bindType == DropdownListBindType.SelectAll)
            {
                items.Insert(0, DropdownList.SelectAllItem);
            }
        }
        #endregion
    }
}
