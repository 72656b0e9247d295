// Stand-in for SAM.Core.Query.FullTypeName (SAM, which no registry serves).
namespace SAM.Core
{
    public static partial class Query
    {
        /// <summary>
        /// The type's full name with its assembly, as JSON "_type" entries record it.
        /// </summary>
        public static string FullTypeName(object @object)
        {
            System.Type type = @object?.GetType();
            return type == null ? null : string.Format("{0},{1}", type.FullName, type.Assembly.GetName().Name);
        }
    }
}
