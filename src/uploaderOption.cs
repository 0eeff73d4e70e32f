/*
 * Extends BaseControlOptions with two settable properties: an untyped key for the related table
 * row and a FileType restriction.
 */
using Branebex.Common;

namespace Branebex.Web.Controls.Mvc
{
    public class uploaderOption : BaseControlOptions
    {
        /// <summary>
        /// 更新对应场景表数据使用的主键ID值[可使用it={0}]
        /// </summary>
        public object MainTableID { get; set; }

        /// <summary>
        /// 允许上传的文件类型
        /// </summary>
        public FileType FileType { get; set; }
    }
}
