// Stand-in for ArabicSupport's ArabicFixer: text shaping is left to the display, so the text comes back unchanged.
namespace ArabicSupport
{
    public static class ArabicFixer
    {
        public static string Fix(string str)
        {
            return str;
        }
    }
}
