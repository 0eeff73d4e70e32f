using System.Linq.Expressions;

using Branebex.Common;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>菜单元素数据，用于生成 easyui accordion 和 tree </summary>
    public class AccordionTreeDataItem
    {
        /// <summary>菜单Id</summary>
        public string MnuId { get; set; }

        /// <summary>父菜单Id</summary>
        public string ParentMnuId { get; set; }

        /// <summary>菜单序号</summary>
        public int MnuOrder { get; set; }

        /// <summary>菜单名字</summary>
        public string MnuName { get; set; }

        /// <summary>菜单执行程序</summary>
        public string MnuProgram { get; set; }

        /// <summary>菜单小图片</summary>
        public string MnuPic { get; set; }

        /// <summary>默认状态</summary>
        public string state { get; set; }
    }
}
