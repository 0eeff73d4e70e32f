using System.Drawing;
using Newtonsoft.Json;

namespace Branebex.Common
{
    /// <summary>
    /// 字符串扩展
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// string.Format 的扩展写法
        /// </summary>
        public static string FormatEx(this string format, params object[] args)
        {
            return string.Format(format, args);
        }
    }

    /// <summary>
    /// 公共参数
    /// </summary>
    public static class CommPar
    {
        /// <summary>
        /// 操作句柄中的参数开始标记
        /// </summary>
        public const string HandleBeginFlag = "{#";

        /// <summary>
        /// 操作句柄中的参数结束标记
        /// </summary>
        public const string HandleEndFlag = "#}";
    }
}

namespace Branebex.Common.JsonSearial
{
}

namespace Branebex.Common.JSON
{
    /// <summary>
    /// 对象转换为JSON
    /// </summary>
    public static class ConvertToJson
    {
        /// <summary>
        /// 对象转换为JSON文本（双引号）
        /// </summary>
        public static string ToJson<T>(this T obj)
        {
            return JsonConvert.SerializeObject(obj);
        }
    }

    /// <summary>
    /// JSON与对象的互相转换
    /// </summary>
    public static class ConvertJsonToObject
    {
        /// <summary>
        /// 对象转换为JSON文本
        /// </summary>
        public static string ToJson(object obj)
        {
            return ConvertToJson.ToJson(obj);
        }

        /// <summary>
        /// JSON文本转换为对象
        /// </summary>
        public static T JsonToObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}

namespace Branebex.Common.Utility
{
    /// <summary>
    /// 颜色辅助类
    /// </summary>
    public static class ColorHelper
    {
        /// <summary>
        /// 颜色转换为CSS的rgb(r,g,b)，未设置的颜色为空串
        /// </summary>
        public static string ToRGBString(Color color)
        {
            return color.IsEmpty ? "" : string.Format("rgb({0},{1},{2})", color.R, color.G, color.B);
        }
    }
}
