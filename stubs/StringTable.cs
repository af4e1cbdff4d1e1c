// Stand-in for the hidden string table that SerialConfig names its settings file with. It decodes
// nothing: each id gives a placeholder made from the id alone, so the path names one file beside
// the exe.
namespace xKnfsKBanY0xHBftZf
{
    internal static class StringTable
    {
        public static string nfybblUOO7(int id)
        {
            return @"\" + id + ".ini";
        }
    }
}
