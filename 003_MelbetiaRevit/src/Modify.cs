using Autodesk.Revit.DB;
using Melbetia.Core;
using SAM.Geometry.Planar;
using SAM.Geometry.Spatial;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melbetia.Revit
{
    public static partial class Modify
    {
        /// <summary>
        /// The value is in millimetres. NaN, a blank name, or a missing or read-only parameter make this method do
        /// nothing.
        /// </summary>
        public static void SetOffset(FamilyInstance familyInstance, string name, double value)
        {
            if (familyInstance == null || string.IsNullOrWhiteSpace(name) || double.IsNaN(value))
                return;

            Parameter parameter = familyInstance.LookupParameter(name);
            if (parameter == null || parameter.IsReadOnly)
                return;

            parameter.Set(UnitUtils.ConvertToInternalUnits(value, UnitTypeId.Millimeters));
        }

        /// <summary>
        /// Copies the value when the target is writable and the source has a value of a storage the target takes
        /// (integers also go into numbers, any value into text).
        /// </summary>
        public static void CopyValue(Parameter parameter_From, Parameter parameter_To)
        {
            if (parameter_From == null || parameter_To == null || parameter_To.IsReadOnly || !parameter_From.HasValue)
                return;

            switch (parameter_To.StorageType)
            {
                case StorageType.Double:
                    if (parameter_From.StorageType == StorageType.Double)
                        parameter_To.Set(parameter_From.AsDouble());
                    else if (parameter_From.StorageType == StorageType.Integer)
                        parameter_To.Set((double)parameter_From.AsInteger());
                    break;

                case StorageType.Integer:
                    if (parameter_From.StorageType == StorageType.Integer)
                        parameter_To.Set(parameter_From.AsInteger());
                    break;

                case StorageType.String:
                    parameter_To.Set(parameter_From.StorageType == StorageType.String ? parameter_From.AsString() : parameter_From.AsValueString());
                    break;

                case StorageType.ElementId:
                    if (parameter_From.StorageType == StorageType.ElementId)
                        parameter_To.Set(parameter_From.AsElementId());
                    break;
            }
        }

        /// <summary>
        /// Turns a casing about its own axis so that its open sides face the referenced faces: its back (against the
        /// facing) turns to the first face, and it is mirrored when its hand points towards the second. A point-based
        /// casing is rotated, a line-based one gets its cross-section rotation.
        /// </summary>
        public static void RotateAndMirror(this FamilyInstance familyInstance, IEnumerable<Reference> references)
        {
            if (familyInstance == null)
                return;

            if (familyInstance.Location is LocationCurve locationCurve)
            {
                Curve curve = locationCurve.Curve;
                RotateAndMirror(familyInstance, references, (curve.GetEndPoint(1) - curve.GetEndPoint(0)).Normalize(), curve.GetEndPoint(0));
            }
            else if (familyInstance.Location is LocationPoint locationPoint)
            {
                RotateAndMirror(familyInstance, references, familyInstance.HandOrientation.CrossProduct(familyInstance.FacingOrientation), locationPoint.Point);
            }
        }

        /// <summary>
        /// As RotateAndMirror, about the line through the point along the direction.
        /// </summary>
        public static void RotateAndMirror(this FamilyInstance familyInstance, IEnumerable<Reference> references, Vector3D direction, XYZ point)
        {
            if (familyInstance == null || direction == null || point == null)
                return;

            RotateAndMirror(familyInstance, references, direction.ToRevit(false).Normalize(), point);
        }

        private static void RotateAndMirror(FamilyInstance familyInstance, IEnumerable<Reference> references, XYZ axis, XYZ point)
        {
            Document document = familyInstance.Document;
            if (references == null || document == null)
                return;

            // Face normals point out of the referenced hosts, so they are the directions the casing must face.
            List<XYZ> directions = new List<XYZ>();
            foreach (Reference reference in references)
            {
                PlanarFace planarFace = document.GetElement(reference)?.GetGeometryObjectFromReference(reference) as PlanarFace;
                if (planarFace == null)
                    continue;

                XYZ direction = planarFace.FaceNormal - axis * planarFace.FaceNormal.DotProduct(axis);
                if (!direction.IsZeroLength())
                    directions.Add(direction.Normalize());
            }

            if (directions.Count == 0)
                return;

            XYZ facing = familyInstance.FacingOrientation - axis * familyInstance.FacingOrientation.DotProduct(axis);
            double angle = Math.Atan2(axis.DotProduct(facing.CrossProduct(directions[0])), facing.DotProduct(directions[0]));

            if (familyInstance.Location is LocationCurve)
            {
                Parameter parameter = familyInstance.get_Parameter(BuiltInParameter.FRAME_ROTATION_ANGLE);
                if (parameter != null && !parameter.IsReadOnly)
                    parameter.Set(parameter.AsDouble() + angle);
            }
            else
            {
                familyInstance.Location.Rotate(Line.CreateUnbound(point, axis), angle);
            }

            document.Regenerate();

            if (directions.Count > 1 && familyInstance.CanFlipHand && familyInstance.HandOrientation.DotProduct(directions[1]) < 0)
                familyInstance.flipHand();
        }

        /// <summary>
        /// Stretches the casing to each referenced face: of the offsets moving its sides along the face normal, the
        /// one that closes the gap to the face grows by that gap.
        /// </summary>
        public static void SetOffsets(this FamilyInstance familyInstance, IEnumerable<Reference> references)
        {
            Stretch(familyInstance, OffsetParameterNames(familyInstance, references));
        }

        /// <summary>
        /// Sets the offsets along the section's width direction to offset_1 and those along its height direction to
        /// offset_2 (millimetres), then stretches the casing to the referenced faces as SetOffsets does.
        /// </summary>
        public static void SetOffsets(this FamilyInstance familyInstance, MelbetiaExtrusion melbetiaExtrusion, IEnumerable<Reference> references, double offset_1, double offset_2)
        {
            Rectangle2D rectangle2D = melbetiaExtrusion?.MelbetiaSection2D?.GetRectangle2D();
            if (familyInstance == null || rectangle2D == null)
                return;

            // Names are probed before any offset is set, because only offsets holding zero are probed.
            Dictionary<SAM.Geometry.Spatial.Plane, List<string>> dictionary = OffsetParameterNames(familyInstance, references);
            List<string> names_1 = familyInstance.OffsetParameterNames(melbetiaExtrusion.Plane.Convert(rectangle2D.WidthDirection));
            List<string> names_2 = familyInstance.OffsetParameterNames(melbetiaExtrusion.Plane.Convert(rectangle2D.HeightDirection));

            names_1?.ForEach(x => SetOffset(familyInstance, x, offset_1));
            names_2?.ForEach(x => SetOffset(familyInstance, x, offset_2));
            familyInstance.Document.Regenerate();

            Stretch(familyInstance, dictionary);
        }

        /// <summary>
        /// The plane of each referenced face with the offsets moving the casing's sides along its normal.
        /// </summary>
        private static Dictionary<SAM.Geometry.Spatial.Plane, List<string>> OffsetParameterNames(FamilyInstance familyInstance, IEnumerable<Reference> references)
        {
            Dictionary<SAM.Geometry.Spatial.Plane, List<string>> result = new Dictionary<SAM.Geometry.Spatial.Plane, List<string>>();
            Document document = familyInstance?.Document;
            if (document == null || references == null)
                return result;

            foreach (Reference reference in references)
            {
                Face3D face3D = document.Face3Ds(reference)?.FirstOrDefault();
                if (face3D == null)
                    continue;

                SAM.Geometry.Spatial.Plane plane = face3D.GetPlane();
                List<string> names = familyInstance.OffsetParameterNames(plane.Normal);
                if (names != null && names.Count != 0)
                    result[plane] = names.Distinct().ToList();
            }

            return result;
        }

        private static void Stretch(FamilyInstance familyInstance, Dictionary<SAM.Geometry.Spatial.Plane, List<string>> dictionary)
        {
            Document document = familyInstance?.Document;
            if (document == null)
                return;

            foreach (KeyValuePair<SAM.Geometry.Spatial.Plane, List<string>> keyValuePair in dictionary)
            {
                foreach (string name in keyValuePair.Value)
                {
                    double distance = keyValuePair.Key.Distance(Convert.ToSAM_Geometries<Shell>(familyInstance, false));
                    if (double.IsNaN(distance) || distance <= SAM.Core.Tolerance.Micrometre)
                        break;

                    Parameter parameter = familyInstance.LookupParameter(name);
                    if (parameter == null || parameter.IsReadOnly)
                        continue;

                    double value = parameter.AsDouble();
                    parameter.Set(value + UnitUtils.ConvertToInternalUnits(distance, UnitTypeId.Meters));
                    document.Regenerate();

                    // An offset on the far side leaves the gap as it was, so it is put back.
                    double distance_New = keyValuePair.Key.Distance(Convert.ToSAM_Geometries<Shell>(familyInstance, false));
                    if (double.IsNaN(distance_New) || distance_New >= distance - SAM.Core.Tolerance.Micrometre)
                    {
                        parameter.Set(value);
                        document.Regenerate();
                    }
                }
            }
        }
    }
}
