/*
 * Kinds of translation entry: Query.Category maps a CSV Type cell onto these, and Translator
 * groups its entries by them.
 */
using System.ComponentModel;

namespace Melbetia.Translator
{
    public enum Category
    {
        [Description("Undefined")] Undefined,
        [Description("Control")] Control,
        [Description("Message")] Message,
        [Description("RibbonItem")] RibbonItem,
        [Description("Excel")] Excel,
        [Description("Enumerator")] Enum,
        [Description("Text")] Text,
        [Description("Other")] Other
    }
}
