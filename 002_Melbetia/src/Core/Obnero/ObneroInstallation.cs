/*
 * Describes one element passing through a compartment, with its reference, category, name, product
 * type and material. It is either round, with a diameter, wall thickness and insulation thickness,
 * or rectangular, with a width and height. The constructor used decides the shape, and IsCircural
 * reads it back from whether Diameter is NaN.
 */
namespace Melbetia.Core.Obnero
{
    public class ObneroInstallation
    {
        public string Reference
        {
            get;
        }

        public string Name
        {
            get;
        }

        public ObneroSystemPenetrationProductType ObneroSystemPenetrationProductType
        {
            get;
        }

        public string Category
        {
            get;
        }
        public double Diameter
        {
            get;
        }
        public double WallThickness
        {
            get;
        }
        public double InsulationThickness
        {
            get;
        }
        public double Width
        {
            get;
        }

        public double Height
        {
            get;
        }

        public ObneroSystemPenetrationMaterial ObneroSystemPenetrationMaterial
        {
            get;
        }

        public ObneroInstallation(string reference, string category, string name, ObneroSystemPenetrationProductType obneroSystemPenetrationProductType, double diameter, double insulationThickness, double wallThickness, ObneroSystemPenetrationMaterial obneroSystemPenetrationMaterial)
        {
            Reference = reference;
            Category = category;
            Name = name;
            ObneroSystemPenetrationProductType = obneroSystemPenetrationProductType;
            Diameter = diameter;
            InsulationThickness = insulationThickness;
            WallThickness = wallThickness;
            ObneroSystemPenetrationMaterial = obneroSystemPenetrationMaterial;
            // A round installation reports its diameter as both width and height, and the
            // insulation thickness is not added to either.
            Width = diameter;
            Height = diameter;
        }

        public ObneroInstallation(string reference, string category, string name, ObneroSystemPenetrationProductType obneroSystemPenetrationProductType, double width, double height, ObneroSystemPenetrationMaterial obneroSystemPenetrationMaterial)
        {
            // NaN here is the marker that IsCircural uses to tell a rectangular installation from
            // a round one.
            Diameter = double.NaN;
            InsulationThickness = double.NaN;
            WallThickness = double.NaN;

            Reference = reference;
            Category = category;
            Name = name;
            ObneroSystemPenetrationProductType = obneroSystemPenetrationProductType;
            Width = width;
            Height = height;
            ObneroSystemPenetrationMaterial = obneroSystemPenetrationMaterial;
        }

        /// <summary>
        /// Depends only on Diameter, so a round installation built with a NaN diameter also counts
        /// as not circular.
        /// </summary>
        public bool IsCircural()
        {
            return !double.IsNaN(Diameter);
        }
    }

}
