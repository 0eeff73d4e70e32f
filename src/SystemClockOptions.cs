/*
 * Options for a system clock control. When the base leaves ID empty, the constructor assigns a
 * 32-character Guid with the dashes removed.
 */
using System;

namespace Branebex.Web.Controls.Mvc {
    /// <summary>
    /// 系统时钟
    /// </summary>
    public class SystemClockOptions : BaseControlOptions {
        public SystemClockOptions() {
            if (string.IsNullOrEmpty(ID))
                ID = Guid.NewGuid().ToString().Replace("-", "");
        }
        /// <summary>
        /// 是否滚动
        /// </summary>
        public bool? IsJump { get; set; }
    }
}
