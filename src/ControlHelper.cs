using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Web;

namespace Branebex.Web.Controls.Mvc
{
    public static class ControlHelper
    {
        /// <summary>
        /// Keyed by the HttpContext instance itself, so each request gets its own list of emitted
        /// script keys. The keys are held weakly, so an entry goes with its request.
        /// </summary>
        private static readonly ConditionalWeakTable<HttpContext, IList<string>> HttpContextsToScriptKeyListMaps;

        static ControlHelper()
        {
            HttpContextsToScriptKeyListMaps = new ConditionalWeakTable<HttpContext, IList<string>>();

            // Runs once per AppDomain; HttpContext.Current is null outside a request, and then
            // there is no request to add.
            if (HttpContext.Current != null)
                HttpContextsToScriptKeyListMaps.Add(HttpContext.Current, new List<string>());
        }

        /// <summary>
        /// 判断是否请求（注册）过指定键名的脚本。
        /// </summary>
        /// <param name="httpContext"></param>
        /// <param name="scriptKey"></param>
        /// <returns></returns>
        public static bool IsRegisterScript(this HttpContext httpContext, string scriptKey)
        {
            return httpContext.GetRegisterKeyList().Contains(scriptKey);
        }

        /// <summary>
        /// 注册指定键名的脚本。
        /// </summary>
        /// <param name="httpContext"></param>
        /// <param name="scriptKey"></param>
        public static void RegisterScript(this HttpContext httpContext, string scriptKey)
        {
            // A key may be registered only once per context; callers should check IsRegisterScript
            // first, because a second call throws.
            if (httpContext.IsRegisterScript(scriptKey))
            {
                throw new Exception(string.Format("已经注册过找个脚本：‘{0}’", scriptKey));
            }
            httpContext.GetRegisterKeyList().Add(scriptKey);
        }



        /// <summary>
        /// 获取标记本脚本是否已经请求过的键值列表。
        /// </summary>
        /// <param name="httpContext"></param>
        /// <returns></returns>
        public static IList<string> GetRegisterKeyList(this HttpContext httpContext)
        {
            // GetValue returns the stored list, or stores a new one; if two threads race for the
            // same context, only the first list is stored and both get it.
            return HttpContextsToScriptKeyListMaps.GetValue(httpContext, context => new List<string>());
        }
    }
}
