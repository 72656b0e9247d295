using Autodesk.Revit.DB;
using SAM.Geometry.Spatial;
using System.Collections.Generic;
using System.Linq;

namespace Melbetia.Revit
{
    /// <summary>
    /// Between Revit geometry (internal feet) and SAM geometry (metres).
    /// </summary>
    public static partial class Convert
    {
        /// <summary>
        /// With convertUnits false the coordinates are kept as they are, which is how directions are converted.
        /// </summary>
        public static Point3D ToSAM(this XYZ xYZ, bool convertUnits = true)
        {
            if (xYZ == null)
                return null;

            double factor = convertUnits ? Query.Factor_FromFeetToMeter : 1;

            return new Point3D(xYZ.X * factor, xYZ.Y * factor, xYZ.Z * factor);
        }

        /// <summary>
        /// Lines become segments; other curves are not converted.
        /// </summary>
        public static ICurve3D ToSAM(this Curve curve)
        {
            if (!(curve is Line))
                return null;

            return new Segment3D(curve.GetEndPoint(0).ToSAM(), curve.GetEndPoint(1).ToSAM());
        }

        /// <summary>
        /// A planar face becomes one face: its first edge loop is the outline, the others holes. Other faces give null.
        /// </summary>
        public static List<Face3D> ToSAM(this Face face)
        {
            if (!(face is PlanarFace))
                return null;

            List<Polygon3D> polygon3Ds = face.GetEdgesAsCurveLoops().Select(x => new Polygon3D(x.Select(y => y.GetEndPoint(0).ToSAM()))).ToList();
            if (polygon3Ds.Count == 0)
                return null;

            return new List<Face3D>() { new Face3D(polygon3Ds[0], polygon3Ds.Skip(1)) };
        }

        public static Shell ToSAM(this Solid solid)
        {
            if (solid == null)
                return null;

            List<Face3D> face3Ds = new List<Face3D>();
            foreach (Face face in solid.Faces)
            {
                List<Face3D> face3Ds_Face = face.ToSAM();
                if (face3Ds_Face != null)
                    face3Ds.AddRange(face3Ds_Face);
            }

            return new Shell(face3Ds);
        }

        /// <summary>
        /// The element's solids in model coordinates, as shells, keeping those that are a T.
        /// </summary>
        public static List<T> ToSAM_Geometries<T>(this Element element, bool includeNonVisibleObjects) where T : ISAMGeometry3D
        {
            GeometryElement geometryElement = element?.get_Geometry(new Options() { DetailLevel = ViewDetailLevel.Fine, IncludeNonVisibleObjects = includeNonVisibleObjects });
            if (geometryElement == null)
                return null;

            return geometryElement.Solids().ConvertAll(x => x.ToSAM()).OfType<T>().ToList();
        }

        public static XYZ ToRevit(this Point3D point3D, bool convertUnits)
        {
            if (point3D == null)
                return null;

            double factor = convertUnits ? Query.Factor_FromMeterToFeet : 1;

            return new XYZ(point3D.X * factor, point3D.Y * factor, point3D.Z * factor);
        }

        public static XYZ ToRevit(this Vector3D vector3D, bool convertUnits)
        {
            if (vector3D == null)
                return null;

            double factor = convertUnits ? Query.Factor_FromMeterToFeet : 1;

            return new XYZ(vector3D.X * factor, vector3D.Y * factor, vector3D.Z * factor);
        }

        public static Line ToRevit(this Segment3D segment3D)
        {
            if (segment3D == null)
                return null;

            return Line.CreateBound(segment3D[0].ToRevit(true), segment3D[1].ToRevit(true));
        }
    }
}
