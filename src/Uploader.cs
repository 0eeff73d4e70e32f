/*
 * Builds a file-upload input and turns text-box values into display strings. Render emits a file
 * input carrying the file type and upload URL as data attributes, plus a script that starts the
 * mp_upload plugin on it. On success the script stores the raw response in #FileNames, calls
 * uploadifyComplete and lists a link to the file in #filenamelist. CreateControl fills an Uploader
 * from an uploaderOption, and CreateValueResolver picks a resolver by TextBoxType; each resolver
 * returns empty text for a null Value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.Mvc;
using System.Web.UI;

namespace Branebex.Web.Controls.Mvc
{

    public class Uploader 
    {

        /// <summary>
        /// 标识控件
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 控件初始值
        /// </summary>
        public object Value { get; set; }

        public Dictionary<string, object> Attributes { get; set; }
        public FileType FileType { get; set; }
        public Uploader()
        {
            
        }
        public string Render(UrlHelper Url)
        {
           
            var html = new TagBuilder("input");
            html.MergeAttribute("id", Name);
            html.MergeAttribute("type", "file");
            html.MergeAttribute("value", (Value ?? "").ToString());
            // The enum's numeric value is written, not its name.
            html.MergeAttribute("data-filetype", ((int)this.FileType).ToString());
            // Url.Content resolves the application-relative path, so an application at /app posts
            // to /app/UploadFile/Upload.
            html.MergeAttribute("data-uploadurl", Url.Content("~/UploadFile/Upload"));
            // Without the replace flag only absent keys are added, so caller attributes cannot
            // override the id, type, value or data attributes set above.
            html.MergeAttributes(this.Attributes);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("\r\n<script type=\"text/javascript\">");
            sb.AppendFormat("$(function () {{  $('#{0}').mp_upload({{url: '{1}',", Name, Url.Content("~/UploadFile/Upload"));
            sb.AppendLine("  onUploadSuccess: function (file, data, response){$('#FileNames').val(data);uploadifyComplete(data);");
            // The response must be JSON with path and name; the link is the application's '/Files'
            // plus path, e.g. path '/a.doc' gives '/Files/a.doc' at the site root.
            sb.AppendLine("var data=$.parseJSON(data);var cnt=$('<a target=\"_blank\"></a>').attr('href','" + Url.Content("~/Files") + "'+data.path).text(data.name);");
            sb.AppendLine("$('#filenamelist').empty().append(cnt).append(document.createTextNode(';'));");
            sb.AppendLine("}});});");
            sb.AppendLine("\r\n </script>");
            // TagRenderMode.Normal writes start and end tags, so the script becomes the input
            // element's content.
            html.InnerHtml = sb.ToString();
            return html.ToString(TagRenderMode.Normal);
        }
        public static Uploader CreateControl( uploaderOption uOption,IDictionary<string, object> attributes=null,  FileType fileType=FileType.ALL)
        {
            Uploader ret = new Uploader();
            // Without a Name the input gets a generated one, which its script selects by.
            ret.Name = uOption.Name ?? "UploaderControl_" + Guid.NewGuid().ToString().Substring(0, 6);
            // The dictionary is copied, so later changes by the caller do not reach the control.
            ret.Attributes = attributes == null ? null : new Dictionary<string, object>(attributes);
            ret.Value = uOption.MainTableID ?? Guid.Empty.ToString();
            // FileType.ALL, the default, defers to the option's type, so passing ALL explicitly
            // cannot override it.
            ret.FileType = (fileType == FileType.ALL ? uOption.FileType : fileType);
            
            return ret;
        }

    }

    public abstract class TextBoxValueResolver
    {
        public abstract string Execute(TextBox txtBox);

        /// <summary>
        /// Types other than the three listed fall back to the default resolver, which returns
        /// Value.ToString().
        /// </summary>
        public static TextBoxValueResolver CreateValueResolver(TextBoxType type)
        {
            TextBoxValueResolver ret = new DefaultTextBoxValueResolver();
            switch (type)
            {
                case TextBoxType.DateTime: ret = new DateTimeTextValueResolver(); break;
                case TextBoxType.Date: ret = new DateTextValueResolver(); break;
                case TextBoxType.Time: ret = new TimeTextValueResolver(); break;
            }
            return ret;
        }
    }

    public class DefaultTextBoxValueResolver : TextBoxValueResolver
    {
        public override string Execute(TextBox txtBox)
        {
            return txtBox.Value == null ? "" : txtBox.Value.ToString();

        }

    }
    class DateTextValueResolver : TextBoxValueResolver
    {
        public override string Execute(TextBox txtBox)
        {
            // Value must convert to DateTime; strings are parsed with the current culture.
            return txtBox.Value == null ? "" : Convert.ToDateTime(txtBox.Value).ToString("yyyy-MM-dd");
        }
    }
    class DateTimeTextValueResolver : TextBoxValueResolver
    {

        public override string Execute(TextBox txtBox)
        {
            return txtBox.Value == null ? "" : Convert.ToDateTime(txtBox.Value).ToString("yyyy-MM-dd HH:mm");

        }

    }
    class TimeTextValueResolver : TextBoxValueResolver
    {

        public override string Execute(TextBox txtBox)
        {
            if (txtBox.Value is TimeSpan)
            {
                // The hh specifier takes only the hours part, so days are dropped: a TimeSpan of
                // 1.02:30 gives 02:30.
                return txtBox.Value == null ? "" : ((TimeSpan)txtBox.Value).ToString("hh\\:mm");
            }
            else
            {
                // A null Value fails the TimeSpan test and returns empty here; other values use
                // the 24-hour clock, such as 14:05.
                return txtBox.Value == null ? "" : Convert.ToDateTime(txtBox.Value).ToString("HH:mm");
            }

        }
    }
}
