/*
 * Maps an AlignStyle value to the lowercase text that HTML alignment attributes expect, using a
 * lookup table built once in the static constructor.
 */
using System.Collections.Generic;

namespace Branebex.Web.Controls.Mvc
{
    public class AlignStyleHelper
    {
        protected static Dictionary<AlignStyle, string> DictAlignStyle;
        protected static string DefaultAlignStyle;
        /// <summary>
        /// Runs once before first use, so GetAlignStyleHtml can rely on the table and the default
        /// being filled.
        /// </summary>
        static AlignStyleHelper()
        {
            DictAlignStyle = new Dictionary<AlignStyle, string>();
            DefaultAlignStyle = "left";
            DictAlignStyle.Add(AlignStyle.Left, "left");
            DictAlignStyle.Add(AlignStyle.Right, "right");
            DictAlignStyle.Add(AlignStyle.Center, "center");
        }
        /// <summary>
        /// 根据对齐方式返回Html对齐方式
        /// </summary>
        public static string GetAlignStyleHtml(AlignStyle alignStyle)
        {
            // Any enum value not in the table, such as a cast integer, falls back to "left".
            if (DictAlignStyle.ContainsKey(alignStyle))
            {
                return DictAlignStyle[alignStyle];
            }
            else
            {
                return DefaultAlignStyle;
            }
        }
    }
}
