/*
 * Parses integers with the invariant culture so values read the same under any machine culture;
 * input such as "x" throws FormatException.
 */
using System;
using System.Globalization;
using Library;

namespace Library
{
    /// <summary>Read values written in templates, whatever the culture [Class]</summary>
    public class MyConvert
    {
        public static int ToInt32(string value)
        {
            return Int32.Parse(value, CultureInfo.InvariantCulture);
        }
    }
}
