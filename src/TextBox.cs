/*
 * Builds the HTML for a self-closing input element from a text box's settings. CreateControl
 * copies a TextBoxOptions object onto a new TextBox and generates an id when none is given. Render
 * then turns the box's properties into attributes through GetPropertyList, merges the caller's
 * extra Attributes after them, and adds the required-field validator. For date, time and month
 * kinds it also writes a rel attribute that holds picker options and event handler names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Branebex.Web.Controls.Mvc
{
    public class TextBox : BaseFormControl
    {
        //文本框类型
        public TextBoxType TextBoxType { get; set; }

        public string OnSelect { get; set; }
        public string OnChange { get; set; }

        public Object Value { get; set; }

        public TextBox()
            : base()
        {
            TextBoxType = TextBoxType.Normal;
            Value = null;
        }

        public override string Render()
        {
            // TagBuilder merges without replacing keys that are already present, so the attributes
            // from GetPropertyList win over a key of the same name in Attributes; keep this order.
            System.Web.Mvc.TagBuilder builder = new System.Web.Mvc.TagBuilder("input");
            builder.MergeAttributes(GetPropertyList());
            if (this.Attributes != null)
            {
                builder.MergeAttributes(Attributes);
            }
            this.MergeRequiredValidator(builder, new ValidatorBox());
            return builder.ToString(System.Web.Mvc.TagRenderMode.SelfClosing);
        }


        /// <summary>
        /// Keys are added with Dictionary.Add, which throws on a duplicate key, so each key may be
        /// added at most once per call.
        /// </summary>
        protected IDictionary<string, string> GetPropertyList()
        {
            Dictionary<string, string> attributes = new Dictionary<string, string>();
            if (!String.IsNullOrEmpty(ID)) attributes.Add("id", ID);
            if (!String.IsNullOrEmpty(Name)) attributes.Add("name", Name);
            if (!String.IsNullOrEmpty(Title)) attributes.Add("title", Title);

            // Only Password changes the input type; every other kind, including Time and Month,
            // renders as a plain text input.
            String type = "text";
            switch (TextBoxType)
            {
                case TextBoxType.Password: type = "password"; break;
                case TextBoxType.DateTime: break;
                case TextBoxType.Date: break;
                case TextBoxType.Normal: break;
            }
            attributes.Add("type", type);

            // A resolver chosen by TextBoxType produces the value string, so Value is formatted
            // differently for each kind.
            attributes.Add("value", TextBoxValueResolver.CreateValueResolver(TextBoxType).Execute(this));

            string relOptions = "";
            Dictionary<string, string> dataCollection = new Dictionary<string, string>(){
                {"with","true"}
            };

            // OnSelect is ignored for Normal, Password and Month boxes.
            if (!String.IsNullOrEmpty(OnSelect) && (TextBoxType == TextBoxType.DateTime || TextBoxType == TextBoxType.Date || TextBoxType == TextBoxType.Time))
                dataCollection.Add("onSelect", OnSelect);
            if (!String.IsNullOrEmpty(OnChange))
            {
                // DateTime takes both branches, so it gets the day and the time events.
                if (TextBoxType == TextBoxType.Date || TextBoxType == TextBoxType.DateTime)
                {
                    dataCollection.Add("onSelectDay", OnChange);
                }
                if (TextBoxType == TextBoxType.DateTime || TextBoxType == TextBoxType.Time)
                {
                    dataCollection.Add("onSelectTime", OnChange);
                    dataCollection.Add("onSelectHour", OnChange);
                    dataCollection.Add("onSelectMinute", OnChange);
                }
            }
            if (dataCollection.Count > 0)
            {
                // Each pair becomes key:"value", and the trailing comma lets the fixed type and
                // split options follow. For a Date box with OnChange "f" this gives
                // with:"true",onSelectDay:"f", and the rel below becomes
                // {with:"true",onSelectDay:"f",type:true,split:3}.
                relOptions = String.Join(",", dataCollection.Select(i => string.Format("{0}:\"{1}\"", i.Key, i.Value))) + ",";
            }

            // class is emitted only for a CssClass, so otherwise the caller's class is kept.
            if (!string.IsNullOrEmpty(CssClass)) attributes.Add("class", CssClass);

            // Normal and Password boxes get no rel attribute, and the split number differs for
            // each of the other kinds.
            if (TextBoxType == TextBoxType.DateTime)
            {
                attributes.Add("rel", "{" + relOptions + "type:true,split:5}");
            }
            else if (TextBoxType == TextBoxType.Date)
            {
                attributes.Add("rel", "{" + relOptions + "type:true,split:3}");
            }
            else if (TextBoxType == TextBoxType.Time)
            {
                attributes.Add("rel", "{" + relOptions + "type:true,split:2}");
            }
            else if (TextBoxType == TextBoxType.Month)
            {
                attributes.Add("rel", "{" + relOptions + "type:true,split:4}");
            }
            // A null IsEnabled or IsShow means the setting is unset, so only an explicit false
            // disables or hides the box.
            if (IsEnabled.HasValue && !IsEnabled.Value) attributes.Add("disabled", "true");
            if (IsShow.HasValue && !IsShow.Value)
            {
                if (attributes.Keys.Contains("style"))
                    attributes["style"] += "display:none;";
                else
                    attributes.Add("style", "display:none;");
            }
            return attributes;
        }

        public static BaseControl CreateControl(TextBoxOptions textBoxOptions, IDictionary<string, string> attributes = null)
        {
            TextBox textBox = new TextBox();
            textBox.TextBoxType = textBoxOptions.TextBoxType;
            textBox.CssClass = textBoxOptions.CssClass;
            // The ?? applies to the whole concatenation, so a null ID yields TextBoxControl_
            // followed by the first six characters of a new Guid. An empty ID is kept as it is.
            textBox.ID = textBoxOptions.ID ?? "TextBoxControl_" + Guid.NewGuid().ToString().Substring(0, 6);
            textBox.Name = textBoxOptions.Name;
            textBox.Title = textBoxOptions.Title;
            textBox.Value = textBoxOptions.Value;
            textBox.IsEnabled = textBoxOptions.IsEnabled;
            textBox.IsShow = textBoxOptions.IsShow;
            textBox.IsRequired = textBoxOptions.IsRequired;
            textBox.OnSelect = textBoxOptions.OnSelect;
            textBox.OnChange = textBoxOptions.OnChange;
            textBox.Validator = textBoxOptions.Validator;

            // Attributes is replaced only when a dictionary is passed; otherwise it keeps the
            // value it had after construction.
            if (attributes != null)
            {
                textBox.Attributes = attributes;
            }

            return textBox;
        }
    }

}
