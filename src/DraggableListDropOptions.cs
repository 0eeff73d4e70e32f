using System.Collections.Generic;
using System.Web.Mvc;
using Branebex.Common;
using Branebex.Common.JSON;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 可拖动列表拖拽配置类
    /// 可拖动列表通过该类生成配置JSON
    /// </summary>
    public class DraggableListDropOptions
    {
        /// <summary>
        /// 实际存储已物理经纬度的列表
        /// </summary>
        public List<DraggableItemPosition> ItemList { get; set; }

        /// <summary>
        /// 所有可拖动条项数据源URL
        /// </summary>
        public string ItemSourceUrl { get; set; }

        /// <summary>
        /// 可拖动条项呈现高度
        /// </summary>
        public int ItemHeight { get; set; }

        /// <summary>
        /// 可拖动条项名称映射
        /// </summary>
        public string TitleField { get; set; }

        /// <summary>
        /// 可拖动条项值映射
        /// </summary>
        public string ValueField { get; set; }

        /// <summary>
        /// 可拖动条项图标映射
        /// 适用于图标项
        /// </summary>
        public string IconField { get; set; }

        /// <summary>
        /// 可拖动条项的经度映射
        /// </summary>
        public string LeftField { get; set; }

        /// <summary>
        /// 可拖动条项的纬度映射
        /// </summary>
        public string TopField { get; set; }
    }
}
