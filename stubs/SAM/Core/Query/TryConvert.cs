// Stand-in for SAM.Core.Query.TryConvert (SAM, which no registry serves).
using System;
using System.Globalization;

namespace SAM.Core
{
    public static partial class Query
    {
        /// <summary>
        /// Converts a value to T: texts to numbers (a decimal comma or point), booleans and enums;
        /// false for null, a blank text or a text that does not read as T.
        /// </summary>
        public static bool TryConvert<T>(this object @object, out T result)
        {
            result = default;
            if (@object == null)
                return false;

            if (@object is T t)
            {
                result = t;
                return true;
            }

            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (type == typeof(string))
            {
                result = (T)(object)System.Convert.ToString(@object, CultureInfo.InvariantCulture);
                return true;
            }

            string text = (@object as string)?.Trim();
            if (text != null && text.Length == 0)
                return false;

            try
            {
                object value;
                if (type.IsEnum)
                {
                    value = text != null ? System.Enum.Parse(type, text, true) : System.Enum.ToObject(type, @object);
                }
                else if (text != null && (type == typeof(double) || type == typeof(float) || type == typeof(decimal)))
                {
                    if (!double.TryParse(text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out double @double))
                        return false;

                    value = System.Convert.ChangeType(@double, type, CultureInfo.InvariantCulture);
                }
                else if (text != null && type == typeof(bool) && (text == "1" || text == "0"))
                {
                    value = text == "1";
                }
                else
                {
                    value = System.Convert.ChangeType(@object, type, CultureInfo.InvariantCulture);
                }

                result = (T)value;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
