// Stand-in for the Revit API (Autodesk.Revit.DB.Transform): origin and three basis vectors.
namespace Autodesk.Revit.DB
{
    public class Transform
    {
        public Transform(XYZ origin, XYZ basisX, XYZ basisY, XYZ basisZ)
        {
            Origin = origin;
            BasisX = basisX;
            BasisY = basisY;
            BasisZ = basisZ;
        }

        public static Transform Identity => new Transform(XYZ.Zero, XYZ.BasisX, XYZ.BasisY, XYZ.BasisZ);

        public static Transform CreateTranslation(XYZ vector) => new Transform(vector, XYZ.BasisX, XYZ.BasisY, XYZ.BasisZ);

        /// <summary>
        /// Origin and the basis vectors are read-only here, unlike Revit, where each of them has a
        /// setter.
        /// </summary>
        public XYZ Origin { get; }

        public XYZ BasisX { get; }

        public XYZ BasisY { get; }

        public XYZ BasisZ { get; }

        public XYZ OfVector(XYZ vector) => BasisX * vector.X + BasisY * vector.Y + BasisZ * vector.Z;

        public XYZ OfPoint(XYZ point) => Origin + OfVector(point);

        /// <summary>
        /// This transform applied after the given one.
        /// </summary>
        public Transform Multiply(Transform transform)
        {
            return new Transform(OfPoint(transform.Origin), OfVector(transform.BasisX), OfVector(transform.BasisY), OfVector(transform.BasisZ));
        }

        public Transform Inverse
        {
            get
            {
                // Inverse of the 3x3 basis matrix by cofactors (rows of the inverse are the cross products over the determinant).
                XYZ row0 = BasisY.CrossProduct(BasisZ);
                XYZ row1 = BasisZ.CrossProduct(BasisX);
                XYZ row2 = BasisX.CrossProduct(BasisY);
                double determinant = BasisX.DotProduct(row0);
                row0 = row0 / determinant;
                row1 = row1 / determinant;
                row2 = row2 / determinant;

                XYZ basisX = new XYZ(row0.X, row1.X, row2.X);
                XYZ basisY = new XYZ(row0.Y, row1.Y, row2.Y);
                XYZ basisZ = new XYZ(row0.Z, row1.Z, row2.Z);
                XYZ origin = -new XYZ(row0.DotProduct(Origin), row1.DotProduct(Origin), row2.DotProduct(Origin));
                return new Transform(origin, basisX, basisY, basisZ);
            }
        }
    }
}
