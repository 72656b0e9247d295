// Stand-in for the Revit API (Autodesk.Revit.DB.XYZ): a point or vector in internal units (feet).
using System;

namespace Autodesk.Revit.DB
{
    public class XYZ
    {
        public XYZ(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }

        public static XYZ Zero { get; } = new XYZ(0, 0, 0);

        public static XYZ BasisX { get; } = new XYZ(1, 0, 0);

        public static XYZ BasisY { get; } = new XYZ(0, 1, 0);

        public static XYZ BasisZ { get; } = new XYZ(0, 0, 1);

        public static XYZ operator +(XYZ a, XYZ b) => new XYZ(a.X + b.X, a.Y + b.Y, a.Z + b.Z);

        public static XYZ operator -(XYZ a, XYZ b) => new XYZ(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public static XYZ operator -(XYZ a) => new XYZ(-a.X, -a.Y, -a.Z);

        public static XYZ operator *(XYZ a, double value) => new XYZ(a.X * value, a.Y * value, a.Z * value);

        public static XYZ operator *(double value, XYZ a) => a * value;

        public static XYZ operator /(XYZ a, double value) => new XYZ(a.X / value, a.Y / value, a.Z / value);

        public XYZ Add(XYZ xYZ) => this + xYZ;

        public XYZ Multiply(double value) => this * value;

        public double DotProduct(XYZ xYZ) => X * xYZ.X + Y * xYZ.Y + Z * xYZ.Z;

        public XYZ CrossProduct(XYZ xYZ) => new XYZ(Y * xYZ.Z - Z * xYZ.Y, Z * xYZ.X - X * xYZ.Z, X * xYZ.Y - Y * xYZ.X);

        public double GetLength() => Math.Sqrt(DotProduct(this));

        public double DistanceTo(XYZ xYZ) => (this - xYZ).GetLength();

        public XYZ Normalize()
        {
            double length = GetLength();
            return length == 0 ? this : this / length;
        }

        public bool IsZeroLength() => GetLength() < 1e-9;

        public bool IsAlmostEqualTo(XYZ xYZ) => IsAlmostEqualTo(xYZ, 1e-9);

        public bool IsAlmostEqualTo(XYZ xYZ, double tolerance) => DistanceTo(xYZ) <= tolerance;

        /// <summary>
        /// Unsigned angle between the vectors, 0 to pi.
        /// </summary>
        public double AngleTo(XYZ xYZ)
        {
            double value = Normalize().DotProduct(xYZ.Normalize());
            return Math.Acos(Math.Max(-1, Math.Min(1, value)));
        }

        public override string ToString() => string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0}, {1}, {2})", X, Y, Z);
    }
}
