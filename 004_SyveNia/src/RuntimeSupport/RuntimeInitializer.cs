/*
 * Declares RuntimeInitializer with an Initialize method and instance and static constructors, all
 * with empty bodies; NoInlining keeps each one a separate call that the JIT never folds into its
 * caller.
 */
using System.Runtime.CompilerServices;

namespace RuntimeSupport
{
    class RuntimeInitializer
    {
        private static bool initialized;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RuntimeInitializer()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static RuntimeInitializer()
        {
        }
    }
}
