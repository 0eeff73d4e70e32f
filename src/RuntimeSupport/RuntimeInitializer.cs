/*
 * Holds a static flag and three initialization entry points: a static Initialize method, an
 * instance constructor and a static constructor. None of them runs any code, and NoInlining keeps
 * each one a separate call.
 */
using Branebex.Web.Controls.Mvc;
using RuntimeSupport;
using System.Web;
using System.Security.Cryptography;

namespace RuntimeSupport
{
    internal class RuntimeInitializer
    {
        static bool initialized;
       

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RuntimeInitializer()
        {

        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static RuntimeInitializer()
        {
           


        }


    }
}
