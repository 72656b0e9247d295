// Stand-in for SAM.Math.Query.Max (SAM, which no registry serves).
namespace SAM.Math
{
    public static partial class Query
    {
        public static int Max(int[] values)
        {
            return System.Linq.Enumerable.Max(values);
        }
    }
}
