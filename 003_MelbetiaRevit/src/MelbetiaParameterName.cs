namespace Melbetia.Revit
{
    /// <summary>
    /// Names of the parameters of the Melbetia casing families.
    /// </summary>
    public static class MelbetiaParameterName
    {
        public static string Offset_1 { get; } = "Offset_1";
        public static string Offset_2 { get; } = "Offset_2";
        public static string Offset_3 { get; } = "Offset_3";
        public static string Offset_4 { get; } = "Offset_4";
        public static string Width { get; } = "Width";
        public static string Height { get; } = "Height";
        public static string BoardSurfaceArea { get; } = "BoardSurfaceArea";
    }
}
