/*
 * Plain data holder for a draggable entry together with its position: the same Title, Value and
 * Icon as DraggableItem, plus Left and Top in place of Height. It has no logic; every property
 * just reads or writes its private field.
 */
namespace Branebex.Web.Controls.Mvc
{
    public class DraggableItemPosition
    {
        #region 属性
        /// <summary>
        /// The string fields start as null until assigned.
        /// </summary>
        private string _Title;
        private string _Value;
        private string _Icon;
        /// <summary>
        /// Left and Top are ints that default to 0, so an unset position reads as 0,0, and negative
        /// values are stored without checks.
        /// </summary>
        private int _Left;
        private int _Top;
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
        /// 拖动项的位置，左
        /// </summary>
        public int Left
        {
            get
            {
                return _Left;
            }
            set
            {
                _Left = value;
            }
        }
        /// <summary>
        /// 拖动项的位置，上
        /// </summary>
        public int Top
        {
            get
            {
                return _Top;
            }
            set
            {
                _Top = value;
            }
        }
        #endregion
    }
}
