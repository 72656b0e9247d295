// Stand-in for SAM.Core.Query.Enum (SAM, which no registry serves).
using System;
using System.Linq;

namespace SAM.Core
{
    public static partial class Query
    {
        /// <summary>
        /// The member whose name, else whose Description, is the text (letter case and surrounding
        /// white space aside); the default member when none is.
        /// </summary>
        public static T Enum<T>(string text) where T : Enum
        {
            if (string.IsNullOrWhiteSpace(text))
                return default;

            string text_Trimmed = text.Trim();
            T[] values = System.Enum.GetValues(typeof(T)).Cast<T>().ToArray();
            foreach (T value in values)
            {
                if (string.Equals(value.ToString(), text_Trimmed, StringComparison.OrdinalIgnoreCase))
                    return value;
            }

            foreach (T value in values)
            {
                if (string.Equals(Description(value), text_Trimmed, StringComparison.OrdinalIgnoreCase))
                    return value;
            }

            return default;
        }
    }
}
