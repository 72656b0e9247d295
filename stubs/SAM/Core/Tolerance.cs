// Stand-in for SAM.Core.Tolerance (SAM, which no registry serves).
namespace SAM.Core
{
    public static class Tolerance
    {
        public const double Micrometre = 1e-6;
    }
}
