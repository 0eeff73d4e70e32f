/*
 * Maps each button icon value to the CSS class used for its glyph. The table is filled once in the
 * static constructor, and any value without an entry falls back to a shared default class.
 */
using System.Collections.Generic;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 关于 "操作"按钮 图标的详细信息
    /// </summary>
    public class ButtonIconHelper
    {
        protected static Dictionary<ButtonIcon, string> DictButtonIcon;

        protected static string DefaultButtonIconClass;

        /// <summary>
        /// Runs once before first use. Each key is added exactly once, because Add throws on a
        /// duplicate key.
        /// </summary>
        static ButtonIconHelper()
        {
            DictButtonIcon = new Dictionary<ButtonIcon, string>();
            DefaultButtonIconClass = "glyphicon glyphicon-_cogs";
            DictButtonIcon.Add(ButtonIcon.Add, "glyphicon glyphicon-_plus");
            DictButtonIcon.Add(ButtonIcon.Edit, "glyphicon glyphicon-_edit");
            DictButtonIcon.Add(ButtonIcon.Delete, "glyphicon glyphicon-_remove");
            DictButtonIcon.Add(ButtonIcon.App, "glyphicon glyphicon-_play");
            DictButtonIcon.Add(ButtonIcon.Search, "glyphicon glyphicon-_search");
            DictButtonIcon.Add(ButtonIcon.Print, "glyphicon glyphicon-_print");
            DictButtonIcon.Add(ButtonIcon.Save, "glyphicon glyphicon-_star");
        }

        /// <summary>获取按钮图标的样式类</summary>
        public static string GetButtonIconClass(ButtonIcon buttonIcon)
        {
            // The lookup is checked first, so an icon missing from the table returns the default
            // cogs class instead of throwing.
            if (DictButtonIcon.ContainsKey(buttonIcon))
            {
                return DictButtonIcon[buttonIcon];
            }
            else
            {
                return DefaultButtonIconClass;
            }
        }
    }
}
