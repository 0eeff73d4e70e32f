/*
 * Describes a grid column whose cells show clickable images. GetOptionsList extends the base
 * option list with field, handler, enable-field and image size entries. Each value is written as a
 * JavaScript literal fragment, so string values are wrapped in single quotes. The client-side grid
 * reads these options to draw the buttons. Default sizes are 16 pixels in each dimension.
 */
using System;
using System.Collections.Generic;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 图片按钮列
    /// </summary>
    public class ImageButtonColumn : FieldColumn
    {
        public ImageButtonColumn()
        {
        }

        /// <summary>
        /// 事件处理函数
        /// </summary>
        public string Handle = string.Empty;

        /// <summary>
        /// 图片宽
        /// </summary>
        public int? ImageWidth { get; set; }

        /// <summary>
        /// 图片高
        /// </summary>
        public int? ImageHeight { get; set; }

        /// <summary>
        /// 按钮启用字段名
        /// </summary>
        public string EnableFieldName { get; set; }

        protected override IDictionary<string, string> GetOptionsList()
        {
            var options = base.GetOptionsList();

            // A column with no field name gets a random placeholder: "emptyField_" plus the first
            // six characters of a new GUID. The placeholder differs on every call.
            options.Add("field", string.Format("'{0}'", string.IsNullOrEmpty(this.FieldName) ? "emptyField_" + Guid.NewGuid().ToString().Substring(0, 6) : this.FieldName));

            if (!string.IsNullOrEmpty(this.EnableFieldName))
            {
                // The enable field names a data column that the client side checks per row.
                options.Add("enableFieldName", "'" + EnableFieldName + "'");
            }
            options.Add("columnType", "'imagebutton'");
            if (!string.IsNullOrEmpty(Handle))
            {
                // Handle is inserted inside quotes, so it must be a function name, not code.
                options.Add("handle", "'" + Handle + "'");
            }
            // A width of 24 yields '24px'.
            if (this.ImageWidth != null)
            {
                options.Add("imageWidth", "'" + this.ImageWidth + "px'");
            }
            else
            {
                options.Add("imageWidth", "'16px'");
            }
            if (this.ImageHeight != null)
            {
                // The height is emitted under the itemHeight key.
                options.Add("itemHeight", "'" + this.ImageHeight + "px'");
            }
            else
            {
                options.Add("itemHeight", "'16px'");
            }
            return options;
        }
    }
}
