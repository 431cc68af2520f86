/*
 * Shortens a string, adding a trailing ellipsis, until its rendered width fits within a fraction
 * of the available width. The width is measured through GDI+ on a throwaway one-pixel bitmap. The
 * overloads convert widths and fill in defaults, and all of them end up calling the last one.
 */
using System.Drawing;
using Library;

namespace Library
{
    /// <summary>Format text values, such as making them fit on the virtual page [Class]</summary>
    public class TemplateText
    {
        /// <summary>
        /// Integer widths are taken in units of 1440 per inch and converted to inches, so 7200
        /// becomes 5.
        /// </summary>
        public static string SizeToFit(string text, string f_name, float f_size, int width)
        {
            return TemplateText.SizeToFit(text, f_name, FontStyle.Regular, f_size, (width / 1440f));
        }
        public static string SizeToFit(string text, string f_name, float f_size, int width, float usable)
        {
            return TemplateText.SizeToFit(text, f_name, FontStyle.Regular, f_size, (width / 1440f), usable);
        }
        public static string SizeToFit(string text, string f_name, FontStyle f_style, float f_size, int width)
        {
            return TemplateText.SizeToFit(text, f_name, f_style, f_size, (width / 1440f));
        }
        public static string SizeToFit(string text, string f_name, FontStyle f_style, float f_size, int width, float usable)
        {
            return TemplateText.SizeToFit(text, f_name, f_style, f_size, (width / 1440f), usable);
        }
        public static string SizeToFit(string text, string f_name, float f_size, float width)
        {
            return TemplateText.SizeToFit(text, f_name, FontStyle.Regular, f_size, width);
        }
        /// <summary>
        /// The usable fraction defaults to 0.9, which leaves a tenth of the width as margin.
        /// </summary>
        public static string SizeToFit(string text, string f_name, FontStyle f_style, float f_size, float width)
        {
            return TemplateText.SizeToFit(text, f_name, f_style, f_size, width, 0.9f);
        }
        public static string SizeToFit(string text, string f_name, FontStyle f_style, float f_size, float width, float usable)
        {
            string res;
            Bitmap b;
            Graphics g;
            int pixels;
            Font f;
            float size;

            res = text;
            if ((text.Length > 0) && (width > 0))
            {
                b = new Bitmap(1, 1);
                g = Graphics.FromImage(b);

                // Points become pixels at 96 per inch, truncated: 10 points gives 13.33, which
                // becomes 13 pixels.
                pixels = (int)(f_size * 96f / 72f);
                f = new Font(f_name, pixels, f_style, GraphicsUnit.Pixel, 0);
                // Text that already fits is returned unchanged, because the first pass measures
                // the original. Otherwise each pass drops one character and appends "...". Once
                // every character is gone, the result is just "..." with no final measurement.
                while (text.Length > 0)
                {
                    size = (g.MeasureString(res, f).Width / 96f);
                    // With a width of 5 inches and 0.9 usable, the measured width must come in
                    // under 4.5 inches.
                    if (size < (width * usable)) { break; }
                    text = text.Substring(0, text.Length - 1);
                    res = (text + "...");
                }

                f.Dispose();
                g.Dispose();
                b.Dispose();
            }
            return res;
            
        }
    }
}
