/*
 * Plain data holder for one draggable entry, with display text, value, icon and height as get/set
 * properties over private fields and no logic of its own.
 */
namespace Branebex.Web.Controls.Mvc
{
    public class DraggableItem
    {
        #region 属性
        /// <summary>
        /// None of the string fields has a default; each starts as null until assigned.
        /// </summary>
        private string _Title;
        private string _Value;
        private string _Icon;
        /// <summary>
        /// Height is a non-nullable int, so an item that never sets it reports 0.
        /// </summary>
        private int _Height;
        /// <summary>
        /// 拖动项显示文本
        /// </summary>
        public string Title
        {
            get
            {
                return _Title;
            }
            set
            {
                _Title = value;
            }
        }
        /// <summary>
        /// 拖动项的值
        /// </summary>
        public string Value
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }
        /// <summary>
        /// 拖动项的图标
        /// </summary>
        public string Icon
        {
            get
            {
                return _Icon;
            }
            set
            {
                _Icon = value;
            }
        }
        /// <summary>
        /// 拖动项的高度
        /// </summary>
        public int Height
        {
            get
            {
                return _Height;
            }
            set
            {
                _Height = value;
            }
        }
        #endregion
    }
}
