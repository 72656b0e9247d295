/*
 * Re-encodes a string: it gets the bytes in the source encoding, converts those bytes to the
 * destination encoding, then decodes them again.
 */
using System.Text;

namespace Melbetia.Core
{
    public static partial class Convert
    {
        public static string ToString(this string text, Encoding sourceEncoding, Encoding destinationEncoding)
        {
            // Null or empty text comes back unchanged.
            if (string.IsNullOrEmpty(text))
                return text;

            byte[] bytes = sourceEncoding.GetBytes(text);
            bytes = Encoding.Convert(sourceEncoding, destinationEncoding, bytes);
            return destinationEncoding.GetString(bytes);

        }
    }
}
