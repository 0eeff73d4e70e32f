using System;
using System.Drawing;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// droppable控件（只要需要移动到的目标位置）
    /// </summary>
    public class DroppableContainerOptions
    {
        /// <summary>
        /// 控件ID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
       
        /// <summary>
        /// 宽度
        /// </summary>
        public int? Width { get; set; }

        /// <summary>
        /// 高度
        /// </summary>
        public int? Height { get; set; }

        /// <summary>
        /// 边框宽度
        /// </summary>
        public int? BorderWidth { get; set; }

        /// <summary>
        /// 边框颜色
        /// </summary>
        public Color BorderColor { get; set; }

        /// <summary>
        /// 背景颜色
        /// </summary>
        public Color BackgroundColor { get; set; }

        /// <summary>
        /// 背景照片
        /// </summary>
        public String BackgroundUrl { get; set; }

        /// <summary>
        /// 前景色
        /// </summary>
        public Color ForeColor { get; set; }

        /// <summary>
        /// DraggableList 本容器支持什么样的拖动【只有启用话才可以编辑】
        /// </summary>
        public DraggableListDropOptions DraggableInfo { set; get; }

    }
}
