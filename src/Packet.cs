/*
 * Keeps values in a Hashtable and the keys in a separate list, since the table itself keeps no
 * order.
 */
using System.Collections;
using Library;

namespace Library
{
    /// <summary>Named string values, kept in the order they were first set [Class]</summary>
    public class Packet
    {
        private ArrayList Names = new ArrayList();
        private Hashtable Values = new Hashtable();

        public void SetString(string key, string value)
        {
            // A key is listed only when first set; later sets update the value without moving it.
            if (Values.ContainsKey(key) == false) { Names.Add(key); }
            Values[key] = value;
        }
        public string GetString(string key)
        {
            // A missing key reads as empty, so TestValue is needed to tell it from a value set to
            // empty.
            if (TestValue(key) == false) { return string.Empty; }
            return (string)Values[key];
        }
        public bool TestValue(string key)
        {
            return Values.ContainsKey(key);
        }
        public string[] ListValue()
        {
            return (string[])Names.ToArray(typeof(string));
        }
    }
}
