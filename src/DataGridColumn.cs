/*
 * Describes one grid column and renders its header cell as a th element. Render calls
 * GetPropertyList, which packs id, name and the options from the virtual GetOptionsList into a
 * single attrList string. Render then writes each entry as a quoted, attribute-encoded attribute,
 * adds a width attribute, and puts the header text inside an anchor. Subclasses change the output
 * by overriding GetOptionsList or Render; a CheckBoxFieldColumn gets a fixed 22px width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// DataGridColumn数据网格基类
    /// </summary>
    public class DataGridColumn
    {
        /// <summary>
        /// Stays 0 until OverflowLength is set, because the constructor never sets it, so
        /// GetOptionsList reports overflowLength 0 by default.
        /// </summary>
        private int _overflowLength;

        private DataGrid _dataGrid;

        /// <summary>
        /// 数据网格
        /// </summary>
        public DataGrid DataGrid
        {
            get { return _dataGrid; }
            set { _dataGrid = value; }
        }

        private int _columnIndex;
        /// <summary>
        /// 列索引
        /// </summary>
        public int ColumnIndex
        {
            get { return _columnIndex; }
            set { _columnIndex = value; }
        }

        private string _columnID;
        /// <summary>
        /// 列ID
        /// </summary>
        [Obsolete]
        public string ColumnID
        {
            get { return _columnID; }
            set { _columnID = value; }
        }

        private string _columnName;
        /// <summary>
        /// 列名
        /// </summary>
        [Obsolete]
        public string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }

        private string _headerText;
        /// <summary>
        /// 列头部显示文本
        /// </summary>
        public string HeaderText
        {
            get { return _headerText; }
            set { _headerText = value; }
        }

        private double? _width;
        /// <summary>
        /// 宽度
        /// </summary>
        public double? Width
        {
            get { return _width; }
            set { _width = value; }
        }

        private AlignStyle _align;
        /// <summary>
        /// 文本对齐样式
        /// </summary>
        public AlignStyle Align
        {
            get { return _align; }
            set { _align = value; }
        }

        /// <summary>
        /// 文本换行长度
        /// </summary>
        public int OverflowLength
        {
            get { return _overflowLength; }
            // Any value below 4 is stored as 3: 0, 2 or -5 all become 3, while 4 and above are
            // kept.
            set { _overflowLength = (value < 4 ? 3 : value); }
        }

        private bool _isHidden;
        /// <summary>
        /// 设置该列是否隐藏 
        /// </summary>
        public bool IsHidden
        {
            get { return _isHidden; }
            set { _isHidden = value; }
        }

        private bool? _isFrozenColumn;
        /// <summary>
        /// 是否冻结列（带横向滚动条时）
        /// </summary>
        public bool? IsFrozenColumn
        {
            set { _isFrozenColumn = value; }
            get { return _isFrozenColumn; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public DataGridColumn()
        {
            // Width is left null, which GetOptionsList renders as auto.
            Align = AlignStyle.Left;
            IsHidden = false;
            IsFrozenColumn = false;
        }

        /// <summary>
        /// 获取属性列表
        /// </summary>
        /// <returns></returns>
        protected IDictionary<string, string> GetPropertyList()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // The obsolete ColumnID and ColumnName are still read here; id is left out when empty,
            // but name is added even when null.
            if (!String.IsNullOrEmpty(ColumnID))
            {
                dic.Add("id", ColumnID);
            }
            dic.Add("name", ColumnName);
            // All options are flattened into one attrList entry of unquoted key=value pairs, each
            // padded with spaces; Render then writes that whole string, encoded, as the value of a
            // single attrList attribute.
            dic.Add("attrList", String.Join(" ", from item in GetOptionsList() select
                                                      String.Format(" {0}={1} ", item.Key, item.Value)));
            return dic;
        }

        /// <summary>
        /// 获取标签属性列表
        /// </summary>
        /// <returns></returns>
        protected virtual IDictionary<string, string> GetOptionsList()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (null != this.Width)
            {
                // Widths above 1.0 are written as the bare number, e.g. 120 gives "120"; 1.0 and
                // below get a "width:" prefix, e.g. 0.5 gives "width:0.5" in a culture using a
                // period. Both use the current culture's number format, unlike Render's invariant
                // width attribute.
                if (this.Width > 1.0)
                    dic.Add("width", this.Width.ToString().ToLower());
                else
                    dic.Add("width", "width:" + this.Width.ToString().ToLower());
            }
            else
            {
                dic.Add("width", "auto");
            }
            dic.Add("style", @" text-align:" + AlignStyleHelper.GetAlignStyleHtml(this.Align) + @"; ");
            dic.Add("IsHidden", IsHidden.ToString().ToLower());
            dic.Add("overflowLength", this.OverflowLength.ToString());
            return dic;
        }

        /// <summary>
        /// 数据网格列控件的输出流
        /// </summary>
        /// <returns></returns>
        public virtual string Render()
        {
            StringBuilder sb = new StringBuilder();

            // The options reach the output only inside attrList; the separate width attribute
            // added below is computed again from Width.
            IDictionary<string, string> propertyList = GetPropertyList();

            sb.Append("<th ");
            // Each property becomes key='value' in single quotes, the value encoded for the attribute.
            sb.Append(String.Join(" ", from item in propertyList select
                                                string.Format(" {0}='{1}' ", item.Key, System.Web.HttpUtility.HtmlAttributeEncode(item.Value))));

            // A CheckBoxFieldColumn always gets 22px, whatever its Width; for any other column
            // with no Width, no width attribute is written.
            if (this is CheckBoxFieldColumn)
            {
                sb.Append("width='22px'");
            }
            else if (null != this.Width)
            {
                // A width below 1.0 is treated as a fraction and shown as a whole percent, e.g.
                // 0.25 gives "25%", whatever the server's culture. Exactly 1.0 falls to the pixel
                // branch and gives "1px".
                if (this.Width < 1.0)
                    sb.AppendFormat(" width='{0}'", (this.Width.Value * 100).ToString("0", System.Globalization.CultureInfo.InvariantCulture) + "%");
                else
                    sb.AppendFormat(" width='{0}'", this.Width.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + "px");
            }

            sb.AppendLine("> ");
            sb.Append(" <a ");
            sb.Append(" >");
            // HeaderText is appended as given, followed by a line break, inside an anchor that has
            // no attributes.
            sb.AppendLine(this.HeaderText);
            sb.AppendLine("</a >");
            sb.AppendLine("</th>");
            return sb.ToString();
        }
    }
}
