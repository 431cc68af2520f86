/*
 * Stores template tokens in a Packet, so tokens keep their first-set order, a missing token reads
 * as empty, and setting one again replaces its value.
 */
using Library;

namespace Library
{
    /// <summary>The token values of a template [Class]</summary>
    public class Template
    {
        private Packet Tokens = new Packet();

        public bool HasToken(string key)
        {
            return Tokens.TestValue(key);
        }
        public void SubToken(string key, string value)
        {
            Tokens.SetString(key, value);
        }
        public string GetToken(string key)
        {
            return Tokens.GetString(key);
        }
    }
}
