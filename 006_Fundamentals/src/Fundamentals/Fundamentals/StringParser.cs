/*
 * Reverses a string by building the result character by character.
 */
using System.Text;

namespace Fundamentals
{
    public class StringParser
    {
        public string Reverse(string input)
        {
            var sb = new StringBuilder(input.Length);
            foreach(char c in input)
            {
                // Inserting each character at the front reverses the order, so "abc" becomes
                // "cba"; empty input gives an empty string.
                sb.Insert(0, c);
            }            
            return sb.ToString();
        }
    }
}
