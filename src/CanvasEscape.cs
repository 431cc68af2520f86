/*
 * Backslashes are doubled before commas are prefixed, so the added escapes aren't doubled again;
 * "a,b" becomes "a\,b".
 */
using Library;

namespace Library
{
    /// <summary>Escape a value so it stands as one parameter of a canvas command [Class]</summary>
    public class CanvasEscape
    {
        public static string Out(string text)
        {
            return text.Replace("\\", "\\\\").Replace(",", "\\,");
        }
    }
}
