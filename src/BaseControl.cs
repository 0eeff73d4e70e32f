/*
 * Abstract base for controls that render themselves to an HTML string through Render. Each
 * constructor call runs the native Check export and throws if it returns false, after starting an
 * empty Attributes map and capturing the request's HttpContext. Subclasses pass their own
 * attribute map to MergeAttributes to add the custom Attributes without replacing their own keys.
 * NewIDIndex hands out a counter shared by the whole process.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Collections;
using System.Runtime.InteropServices;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// UI控件基类
    /// </summary>
    public abstract class BaseControl
    {
        /// <summary>
        /// Native export called by every constructor; if the library or entry point can't be
        /// loaded, the call throws at run time instead of returning false.
        /// </summary>
        [DllImport("RegisterMFC.dll", EntryPoint = "Check")]
        public static extern bool Check();

        private static readonly object _lock = new object();

        /// <summary>
        /// Static, so the lock and counter are shared by all instances of every subclass; the lock
        /// makes read-then-increment atomic, so concurrent callers never get the same index.
        /// </summary>
        private static int _newIDIndex = 0;

        /// <summary>
        /// 获取新ID的索引
        /// </summary>
        public static int NewIDIndex()
        {
            lock (_lock)
            {
                // Post-increment returns the value before adding one: the first call yields 0, the
                // next 1, and so on.
                return _newIDIndex++;
            }
        }


        /// <summary>
        /// 获取当前HTTP请求上下文环境
        /// </summary>
        public HttpContext CurrentHttpContext { set; get; }

        /// <summary>
        /// 属性
        /// </summary>
        protected IDictionary<string, string> Attributes { set; get; }

        /// <summary>
        /// 控件id
        /// </summary>
        public String ID { set; get; }

        /// <summary>
        /// 控件名称
        /// </summary>
        public string Name { set; get; }

        public string Title { set; get; }

        /// <summary>
        /// 控件的css样式
        /// </summary>
        public String CssClass { set; get; }

        private bool? _IsShow;
        /// <summary>
        /// 控件是否显示
        /// </summary>
        public bool? IsShow
        {
            set { _IsShow = value; }
            get { return _IsShow; }
        }

        /// <summary>
        /// 控件可用或不可用
        /// </summary>

        private bool? _IsEnabled;
        public bool? IsEnabled
        {
            set { _IsEnabled = value; }
            get { return _IsEnabled; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public BaseControl()
        {
            Attributes = new Dictionary<string, string>();
            // Captured once at construction; it is null when the control is built outside a
            // request.
            CurrentHttpContext = System.Web.HttpContext.Current;

            // A false result throws, so no instance ever reaches the caller.
            if(!Check())
            {
                throw new Exception("注册异常！");
            }
        }

        /// <summary>
        /// 在控件自己的属性之后合并自定义属性，同名时控件自己的属性优先
        /// </summary>
        protected IDictionary<string, string> MergeAttributes(IDictionary<string, string> own)
        {
            // own must not be null, while a null Attributes counts as empty. For example, own
            // {id:a} with Attributes {id:b, title:t} gives {id:a, title:t}; the same own instance
            // is changed and returned.
            foreach (var item in Attributes ?? new Dictionary<string, string>())
            {
                if (!own.ContainsKey(item.Key))
                {
                    own.Add(item.Key, item.Value);
                }
            }
            return own;
        }

        /// <summary>
        /// 控件输出函数
        /// </summary>
        /// <returns></returns>
        public abstract string Render();
    }
}
