using System.Runtime.CompilerServices;

namespace Bootstrap
{
    internal class Startup
    {
        private static bool prepared;

        /// <summary>
        /// NoInlining keeps this empty method a separate call rather than merged into callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Prepare()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Startup()
        {
        }
    }
}
