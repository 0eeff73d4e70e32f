/*
 * Turns integer metadata tokens into runtime type and field handles. It does this through a handle
 * to the first module of the assembly that defines this class, captured once when the class is
 * initialized.
 */
using System;
namespace MetadataSupport
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Reflection;

    internal class MetadataTokenResolver
    {
        /// <summary>
        /// GetModules()[0] is the assembly's first module, so tokens passed to either method must
        /// come from that module's metadata.
        /// </summary>
        internal static ModuleHandle moduleHandle = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle GetTypeHandle(int token) =>
                        moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle GetFieldHandle(int token) =>
                        moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MetadataTokenResolver()
        {
        }
    }
}
