/*
 * Renders a fixed-size div that accepts dragged items, with its look written as inline CSS and its
 * drag settings packed into a jpostoptions attribute, then reads the dropped items back from the
 * posted form. GetPropertyList builds the div's attributes. Render merges them with any extra
 * Attributes, optionally puts a background img inside, and appends an inline script that calls
 * jpost() on the element by ID. CreateControl copies a DroppableContainerOptions onto a new
 * instance. GetContainerItems later parses the form value whose name starts with the same ID +
 * "_jpost" prefix that Render gives its script element, so the ID must be the same when rendering
 * and when reading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Branebex.Common.JSON;
using Branebex.Common.Utility;
using System.Web;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 放置拖拽对象的容器
    /// </summary>
    public class DroppableContainer : BaseControl
    {
        /// <summary>
        /// 容器宽度
        /// </summary>
        public int? Width { get; set; }
        /// <summary>
        /// 容器高度
        /// </summary>
        public int? Height { get; set; }
        /// <summary>
        /// 容器边框宽度
        /// </summary>
        public int? BorderWidth { get; set; }
        /// <summary>
        /// 容器边框颜色
        /// </summary>
        public System.Drawing.Color BorderColor { get; set; }
        /// <summary>
        /// 容器背景颜色
        /// </summary>
        public System.Drawing.Color BackgroundColor { get; set; }
        /// <summary>
        /// 容器背景图片URL
        /// </summary>
        public string BackgroundUrl { get; set; }
        /// <summary>
        /// 容器前景颜色
        /// </summary>
        public System.Drawing.Color ForeColor { get; set; }
        /// <summary>
        /// 拖拽对象设置
        /// </summary>
        public DraggableListDropOptions DraggableInfo { get; set; }
        
        /// <summary>
        /// 取控件属性列表
        /// </summary>
        /// <returns></returns>
        protected IDictionary<string, string> GetPropertyList()
        {
            // Attributes are collected by key. id and name are skipped when empty, while class,
            // style and jpostoptions are always added, so the returned dictionary holds three to
            // five entries.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(this.ID))
            {
                dic.Add("id", this.ID);
            }
            if (!string.IsNullOrEmpty(this.Name))
            {
                dic.Add("name", this.Name);
            }
            dic.Add("class", "jDroppableBox");

            //定义样式
            string style = "";
            // Width and Height fall back to 300 and 200 pixels when unset, so the style always
            // starts with both sizes; for example Width 400 with no Height gives
            // width:400px;height:200px;.
            if (Width.HasValue)
            {
                style = style + "width:" + Width.Value.ToString() + "px;";
            }
            else
            {
                style += "width:300px;";
            }
            if (Height.HasValue)
            {
                style = style + "height:" + Height.Value.ToString() + "px;";
            }
            else
            {
                style += "height:200px;";
            }
            // A background colour is written only when one is set and no BackgroundUrl is set;
            // with a picture the img element fills the box instead.
            if (string.IsNullOrEmpty(BackgroundUrl))
            {
                if (!BackgroundColor.IsEmpty)
                {
                    style = style + "background-color:" + ColorHelper.ToRGBString(BackgroundColor) + ";";
                }
            }
            // A border is written only when BorderWidth has a value, so BorderColor alone has no
            // effect; with a width but an empty BorderColor, no border-color is emitted.
            if (BorderWidth.HasValue)
            {
                style += "border-style:solid;";
                style = style + "border-width:" + BorderWidth.Value.ToString() + "px;";
                if (!BorderColor.IsEmpty)
                {
                    style = style + "border-color:" + ColorHelper.ToRGBString(BorderColor) + ";";
                }
            }
            dic.Add("style", style);

            //拖拽参数预处理
            Dictionary<string, string> jpostoptionsPara = new Dictionary<string, string>();
            // validateonsubmit is added unconditionally, so the options are never empty even
            // without DraggableInfo.
            jpostoptionsPara.Add("validateonsubmit", "true");
            if (this.DraggableInfo != null)
            {
                // Loading from ItemSourceUrl requires the title, value, left and top field names.
                // Each missing one throws a plain Exception, so rendering fails instead of
                // producing partial options. IconField stays optional.
                if (!string.IsNullOrEmpty(this.DraggableInfo.ItemSourceUrl))
                {
                    jpostoptionsPara.Add("onsubmiturl", "'" + this.DraggableInfo.ItemSourceUrl + "'");
                    if (string.IsNullOrEmpty(this.DraggableInfo.TitleField))
                    {
                        throw new Exception("使用拖拽到容器内的数据时，容器的DraggableInfo.TitleField属性项不能为空！");
                    }
                    if (string.IsNullOrEmpty(this.DraggableInfo.ValueField))
                    {
                        throw new Exception("使用拖拽到容器内的数据时，容器的DraggableInfo.ValueField属性项不能为空！");
                    }
                    if (string.IsNullOrEmpty(this.DraggableInfo.LeftField))
                    {
                        throw new Exception("使用拖拽到容器内的数据时，容器的DraggableInfo.LeftField属性项不能为空！");
                    }
                    if (string.IsNullOrEmpty(this.DraggableInfo.TopField))
                    {
                        throw new Exception("使用拖拽到容器内的数据时，容器的DraggableInfo.TopField属性项不能为空！");
                    }
                }
                if (!string.IsNullOrEmpty(this.DraggableInfo.TitleField))
                {
                    jpostoptionsPara.Add("titlefield", "'" + this.DraggableInfo.TitleField + "'");
                }
                if (!string.IsNullOrEmpty(this.DraggableInfo.ValueField))
                {
                    jpostoptionsPara.Add("valuefield", "'" + this.DraggableInfo.ValueField + "'");
                }
                if (!string.IsNullOrEmpty(this.DraggableInfo.IconField))
                {
                    jpostoptionsPara.Add("iconfield", "'" + this.DraggableInfo.IconField + "'");
                }
                if (!string.IsNullOrEmpty(this.DraggableInfo.LeftField))
                {
                    jpostoptionsPara.Add("leftfield", "'" + this.DraggableInfo.LeftField + "'");
                }
                if (!string.IsNullOrEmpty(this.DraggableInfo.TopField))
                {
                    jpostoptionsPara.Add("topfield", "'" + this.DraggableInfo.TopField + "'");
                }
                // itemdata is added only for a non-null, non-empty ItemList; an empty list
                // produces no key rather than an empty array.
                if (this.DraggableInfo.ItemList != null)
                {
                    if (this.DraggableInfo.ItemList.Count > 0)
                    {
                        string itemString = "";
                        // Each item becomes a five-element array of title, value, icon, left, top;
                        // for example ["A","1","i.png",10,20]. The three strings are escaped and
                        // put in double quotes.
                        this.DraggableInfo.ItemList.ForEach(delegate(DraggableItemPosition x)
                        {
                            if (itemString != "")
                            {
                                itemString = itemString + ",";
                            }
                            itemString = itemString + "[" + string.Format("\"{0}\",\"{1}\",\"{2}\",{3},{4}", HttpUtility.JavaScriptStringEncode(x.Title), HttpUtility.JavaScriptStringEncode(x.Value), HttpUtility.JavaScriptStringEncode(x.Icon), x.Left, x.Top) + "]";
                        });
                        jpostoptionsPara.Add("itemdata", "[" + itemString + "]");
                    }
                }
                // itemheight is written whenever DraggableInfo exists, as the plain ToString of
                // ItemHeight, so it is never quoted.
                jpostoptionsPara.Add("itemheight", this.DraggableInfo.ItemHeight.ToString());
            }

            // The foreground colour does not depend on DraggableInfo and becomes a quoted color
            // option even when no drag settings are given.
            if (!this.ForeColor.IsEmpty)
            {
                jpostoptionsPara.Add("color", "'" + ColorHelper.ToRGBString(this.ForeColor) + "'");
            }

            // For example, a TitleField of T and an ItemHeight of 30 give the pairs
            // validateonsubmit:true, titlefield:'T' and itemheight:30 joined by commas into one
            // attribute value.
            dic.Add("jpostoptions", string.Join(",", (from x in jpostoptionsPara select string.Format("{0}:{1}", x.Key, x.Value)).ToArray()));
            return dic;
        }

        /// <summary>
        /// 将对象转换成输出HTML文本串
        /// </summary>
        /// <returns></returns>        
        public override string Render()
        {
            // The div carries the properties, the img is used only when BackgroundUrl is set, and
            // scripttb stays an empty script element written after the div.
            TagBuilder tb = new TagBuilder("div");
            TagBuilder bgimgtb = new TagBuilder("img");  //当设定背景图模式时，使用绝对定位的背景图
            TagBuilder scripttb = new TagBuilder("script");  //最后一步初始化元素的JS脚本
            if (!string.IsNullOrEmpty(this.BackgroundUrl))
            {
                // The img gets the same jDroppableBox class as the div and no border, and its src
                // is BackgroundUrl as given.
                bgimgtb.MergeAttribute("class", "jDroppableBox");
                bgimgtb.MergeAttribute("src", this.BackgroundUrl);
                bgimgtb.MergeAttribute("style", "border-style:none;");
            }
            // Properties are merged first. MergeAttributes without the replace flag keeps existing
            // keys, so extra Attributes can add new attributes but cannot override id, class,
            // style or jpostoptions.
            tb.MergeAttributes(this.GetPropertyList());
            //补充关于控件中设定的其他参数
            if (this.Attributes != null)
            {
                tb.MergeAttributes(this.Attributes);
            }
            scripttb.MergeAttribute("type", "text/javascript");
            // The script element's id is ID plus _jpost, the same prefix GetContainerItems uses to
            // find the posted dataset field.
            scripttb.MergeAttribute("id", this.ID + "_jpost");
            if (!string.IsNullOrEmpty(this.BackgroundUrl))
            {
                // InnerHtml is assigned here and then appended to, so the img, when present, comes
                // before the inline init script.
                tb.InnerHtml = bgimgtb.ToString(TagRenderMode.SelfClosing);
            }
            // The inline script calls jpost() on the div through its ID selector. It sits inside
            // the div, so it follows the element it selects in the markup.
            tb.InnerHtml = tb.InnerHtml +
                                  @"<script type='text/javascript'>jQuery('#" +
                                  this.ID +
                                  "').jpost();</script>";

            // The result is one string: the div with its content, followed by the empty script
            // element.
            return tb.ToString(TagRenderMode.Normal) +
                                  scripttb.ToString(TagRenderMode.Normal);
        }

        /// <summary>
        /// 根据设置生成控件
        /// </summary>
        /// <param name="droppableContainerOptions"></param>
        /// <param name="attributes"></param>
        /// <returns></returns>
        public static DroppableContainer CreateControl(DroppableContainerOptions droppableContainerOptions, IDictionary<string, string> attributes = null)
        {
            // Every setting is read from droppableContainerOptions, so it must not be null;
            // attributes may be null, which Render skips.
            return new DroppableContainer()
            {
                ID = droppableContainerOptions.ID,
                Name = droppableContainerOptions.Name,
                Width = droppableContainerOptions.Width,
                Height = droppableContainerOptions.Height,
                BorderWidth = droppableContainerOptions.BorderWidth,
                BorderColor = droppableContainerOptions.BorderColor,
                BackgroundColor = droppableContainerOptions.BackgroundColor,
                BackgroundUrl = droppableContainerOptions.BackgroundUrl,
                DraggableInfo = droppableContainerOptions.DraggableInfo,
                ForeColor = droppableContainerOptions.ForeColor,
                Attributes = attributes
            };
        }

        /// <summary>
        /// 根据ID取得拖拽容器内的数据列
        /// </summary>
        /// <param name="containerID"></param>
        /// <returns></returns>
        public static IList<DraggableItemPosition> GetContainerItems(string containerID)
        {
            IList<DraggableItemPosition> result = new List<DraggableItemPosition>();
            string hiddenfieldID = containerID + "_jpost";  //根据拖拽容器的名称规则取得相关的值（隐藏域的ID）
            // Reads the posted field named containerID + "_jpost_dataset" from the current
            // request, so it needs an active HttpContext; a missing or empty value returns an
            // empty list.
            string dataset = HttpContext.Current.Request.Form[hiddenfieldID + "_dataset"];
            if (string.IsNullOrEmpty(dataset))
            {
                return result;
            }
            // The dataset is a comma-separated list of entries, each split on '|' into value,
            // title, left and top. For example "1|A|10|20,2|B|30|40" yields two items at 10,20 and
            // 30,40. Value comes before title here, the reverse of the itemdata arrays, and Icon
            // is never filled.
            string[] datalist = dataset.Split(',');

            datalist.ToList().ForEach(delegate(string x)
            {
                string[] iteminfo = x.Split('|');
                DraggableItemPosition item = new DraggableItemPosition();
                item.Value = iteminfo[0];
                item.Title = iteminfo[1];
                // Convert.ToInt32 throws FormatException on non-numeric text, and an entry with
                // fewer than four parts throws IndexOutOfRangeException, so one bad entry fails
                // the whole call.
                item.Left = Convert.ToInt32(iteminfo[2]);
                item.Top = Convert.ToInt32(iteminfo[3]);

                result.Add(item);
            });


            return result;
        }
    }
}
