// Stand-in for SAM.Core.Query.Description (SAM, which no registry serves).
using System;
using System.ComponentModel;
using System.Reflection;

namespace SAM.Core
{
    public static partial class Query
    {
        /// <summary>
        /// The text of the member's [Description], else the member's name.
        /// </summary>
        public static string Description(this Enum @enum)
        {
            if (@enum == null)
                return null;

            FieldInfo fieldInfo = @enum.GetType().GetField(@enum.ToString());
            DescriptionAttribute descriptionAttribute = fieldInfo?.GetCustomAttribute<DescriptionAttribute>();
            return descriptionAttribute?.Description ?? @enum.ToString();
        }
    }
}
