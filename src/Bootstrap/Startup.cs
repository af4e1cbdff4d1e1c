/*
 * Declares an internal Startup class with a static prepared flag; Prepare and the constructor are
 * empty.
 */
namespace Bootstrap
{
    internal class Startup
    {
        private static bool prepared;

        internal static void Prepare()
        {
        }

        public Startup()
        {
        }
    }
}
