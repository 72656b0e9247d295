// Stand-in for the Revit API units (Autodesk.Revit.DB.ForgeTypeId, UnitTypeId, GroupTypeId, UnitUtils, ParameterUtils,
// LabelUtils). Internal units are Revit's: feet, square and cubic feet, kilograms, seconds, kelvins.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Autodesk.Revit.DB
{
    public enum UnitSystem
    {
        Imperial,
        Metric
    }

    public class ForgeTypeId
    {
        public ForgeTypeId(string typeId)
        {
            TypeId = typeId;
        }

        internal ForgeTypeId(string typeId, double factor, double offset = 0) : this(typeId)
        {
            Factor = factor;
            Offset = offset;
        }

        public string TypeId { get; }

        /// <summary>
        /// A value in this unit is the internal value times Factor plus Offset.
        /// </summary>
        internal double Factor { get; } = 1;

        internal double Offset { get; }

        public override bool Equals(object obj) => obj is ForgeTypeId forgeTypeId && forgeTypeId.TypeId == TypeId;

        public override int GetHashCode() => (TypeId ?? string.Empty).GetHashCode();

        public static bool operator ==(ForgeTypeId a, ForgeTypeId b) => a is null ? b is null : a.Equals(b);

        public static bool operator !=(ForgeTypeId a, ForgeTypeId b) => !(a == b);

        public override string ToString() => TypeId;
    }

    public static class UnitTypeId
    {
        private const double Foot = 0.3048;

        public static ForgeTypeId Meters { get; } = new ForgeTypeId("unit:meters", Foot);

        public static ForgeTypeId Millimeters { get; } = new ForgeTypeId("unit:millimeters", Foot * 1000);

        public static ForgeTypeId SquareMeters { get; } = new ForgeTypeId("unit:squareMeters", Foot * Foot);

        public static ForgeTypeId Liters { get; } = new ForgeTypeId("unit:liters", Foot * Foot * Foot * 1000);

        public static ForgeTypeId Kilograms { get; } = new ForgeTypeId("unit:kilograms", 1);

        public static ForgeTypeId KilogramsPerCubicMeter { get; } = new ForgeTypeId("unit:kilogramsPerCubicMeter", 1 / (Foot * Foot * Foot));

        public static ForgeTypeId KilogramsPerSquareMeter { get; } = new ForgeTypeId("unit:kilogramsPerSquareMeter", 1 / (Foot * Foot));

        public static ForgeTypeId CubicMetersPerHour { get; } = new ForgeTypeId("unit:cubicMetersPerHour", Foot * Foot * Foot * 3600);

        public static ForgeTypeId WattsPerSquareMeterKelvin { get; } = new ForgeTypeId("unit:wattsPerSquareMeterKelvin", 1 / (Foot * Foot));

        public static ForgeTypeId Celsius { get; } = new ForgeTypeId("unit:celsius", 1, -273.15);
    }

    /// <summary>
    /// Parameter groups; their labels are the names split into words.
    /// </summary>
    public static class GroupTypeId
    {
        public static ForgeTypeId AnalysisResults { get; } = new ForgeTypeId("group:AnalysisResults");

        public static ForgeTypeId Data { get; } = new ForgeTypeId("group:Data");

        public static ForgeTypeId IdentityData { get; } = new ForgeTypeId("group:IdentityData");

        public static ForgeTypeId Construction { get; } = new ForgeTypeId("group:Construction");

        public static ForgeTypeId Geometry { get; } = new ForgeTypeId("group:Geometry");

        public static ForgeTypeId Materials { get; } = new ForgeTypeId("group:Materials");

        public static ForgeTypeId Text { get; } = new ForgeTypeId("group:Text");

        public static ForgeTypeId FireProtection { get; } = new ForgeTypeId("group:FireProtection");

        internal static IList<ForgeTypeId> All => new List<ForgeTypeId>() { AnalysisResults, Data, IdentityData, Construction, Geometry, Materials, Text, FireProtection };
    }

    public static class UnitUtils
    {
        /// <summary>
        /// A unit made with the public constructor has factor 1 and offset 0, so its value passes
        /// through unchanged here, unlike Revit, which converts by the unit the id names.
        /// </summary>
        public static double ConvertToInternalUnits(double value, ForgeTypeId unitTypeId) => (value - unitTypeId.Offset) / unitTypeId.Factor;

        public static double ConvertFromInternalUnits(double value, ForgeTypeId unitTypeId) => value * unitTypeId.Factor + unitTypeId.Offset;
    }

    public static class ParameterUtils
    {
        /// <summary>
        /// Only eight groups are listed here, whereas Revit returns all of its built-in parameter
        /// groups.
        /// </summary>
        public static IList<ForgeTypeId> GetAllBuiltInGroups() => GroupTypeId.All;
    }

    public static class LabelUtils
    {
        public static string GetLabelForGroup(ForgeTypeId groupTypeId) => Regex.Replace(groupTypeId.TypeId.Split(':').Last(), "(?<=[a-z])(?=[A-Z])", " ");
    }
}
