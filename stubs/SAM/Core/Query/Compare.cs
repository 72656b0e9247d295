// Stand-in for SAM.Core.Query.Compare (SAM, which no registry serves).
using System;

namespace SAM.Core
{
    public static partial class Query
    {
        /// <summary>
        /// Whether value_2 stands in the given relation to value_1 (GreaterOrEquals: value_2 >= value_1).
        /// </summary>
        public static bool Compare(double value_1, double value_2, NumberComparisonType numberComparisonType)
        {
            switch (numberComparisonType)
            {
                case NumberComparisonType.Equals:
                    return value_2 == value_1;
                case NumberComparisonType.NotEquals:
                    return value_2 != value_1;
                case NumberComparisonType.Greater:
                    return value_2 > value_1;
                case NumberComparisonType.GreaterOrEquals:
                    return value_2 >= value_1;
                case NumberComparisonType.Less:
                    return value_2 < value_1;
                case NumberComparisonType.LessOrEquals:
                    return value_2 <= value_1;
            }

            return false;
        }

        /// <summary>
        /// Whether text_1 stands in the given relation to text_2 (StartsWith: text_1 starts with text_2).
        /// </summary>
        public static bool Compare(string text_1, string text_2, TextComparisonType textComparisonType, bool caseSensitive = true)
        {
            if (text_1 == null || text_2 == null)
                return textComparisonType == TextComparisonType.Equals ? text_1 == text_2 : textComparisonType == TextComparisonType.NotEquals && text_1 != text_2;

            StringComparison stringComparison = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            switch (textComparisonType)
            {
                case TextComparisonType.Equals:
                    return string.Equals(text_1, text_2, stringComparison);
                case TextComparisonType.NotEquals:
                    return !string.Equals(text_1, text_2, stringComparison);
                case TextComparisonType.StartsWith:
                    return text_1.StartsWith(text_2, stringComparison);
                case TextComparisonType.EndsWith:
                    return text_1.EndsWith(text_2, stringComparison);
                case TextComparisonType.Contains:
                    return text_1.IndexOf(text_2, stringComparison) >= 0;
                case TextComparisonType.NotContains:
                    return text_1.IndexOf(text_2, stringComparison) < 0;
                case TextComparisonType.Other:
                    return string.Equals(string.Concat(text_1.Split()), string.Concat(text_2.Split()), StringComparison.OrdinalIgnoreCase);
            }

            return false;
        }
    }
}
