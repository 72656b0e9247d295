// Stand-in for the SAM.Geometry enums Alignment and EdgeOrientationMethod (SAM, which no registry serves).
namespace SAM.Geometry
{
    public enum Alignment
    {
        Undefined,
        Vertical,
        Horizontal,
    }

    /// <summary>
    /// How the internal edges of a face are oriented against its external edge.
    /// </summary>
    public enum EdgeOrientationMethod
    {
        Undefined,
        Opposite,
    }
}
