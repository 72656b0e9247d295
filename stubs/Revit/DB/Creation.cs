// Stand-in for the Revit API creation methods (Autodesk.Revit.Creation.Document, reached as Document.Create).
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Newtonsoft.Json.Linq;
using System;

namespace Autodesk.Revit.Creation
{
    public class Document
    {
        private readonly DB.Document document;

        internal Document(DB.Document document)
        {
            this.document = document;
        }

        /// <summary>
        /// A point-placed instance without a level.
        /// </summary>
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, StructuralType structuralType)
        {
            return Add(symbol, structuralType, new JObject() { ["Point"] = Storage.ToJson(location) });
        }

        /// <summary>
        /// A point-placed instance on a level; a column gets base and top level parameters (base at the point, top
        /// one family length or 10 ft higher).
        /// </summary>
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Level level, StructuralType structuralType)
        {
            JObject json = new JObject() { ["Point"] = Storage.ToJson(location), ["LevelId"] = level?.Id.Value ?? -1 };
            FamilyInstance result = Add(symbol, structuralType, json);
            if (structuralType == StructuralType.Column && level != null)
            {
                double offset = location.Z - level.Elevation;
                double length = symbol.Family.Json["Length"] == null ? 10 : result.Evaluate(symbol.Family.Json["Length"]);
                json["Parameters"] = new JArray(
                    LevelParameter(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM, level), OffsetParameter(BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM, offset),
                    LevelParameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM, level), OffsetParameter(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM, offset + length));
            }

            return result;
        }

        /// <summary>
        /// An instance along a line (beams, slanted columns), with a cross-section rotation parameter (radians).
        /// </summary>
        public FamilyInstance NewFamilyInstance(Curve curve, FamilySymbol symbol, Level level, StructuralType structuralType)
        {
            JObject json = new JObject() { ["Curve"] = new JArray(Storage.ToJson(curve.GetEndPoint(0)), Storage.ToJson(curve.GetEndPoint(1))), ["LevelId"] = level?.Id.Value ?? -1 };
            json["Parameters"] = new JArray(OffsetParameter(BuiltInParameter.FRAME_ROTATION_ANGLE, 0));
            return Add(symbol, structuralType, json);
        }

        /// <summary>
        /// An instance on a planar face (also a face of a linked model): Z along the face normal, X along the
        /// reference direction laid onto the face.
        /// </summary>
        public FamilyInstance NewFamilyInstance(Reference reference, XYZ location, XYZ referenceDirection, FamilySymbol symbol)
        {
            Element element = document.GetElement(reference);
            Transform transform = Transform.Identity;
            if (element is RevitLinkInstance revitLinkInstance && reference.LinkedElementId != ElementId.InvalidElementId)
            {
                transform = revitLinkInstance.GetTotalTransform();
                element = revitLinkInstance.GetLinkDocument()?.GetElement(reference.LinkedElementId);
            }

            if (!(element?.GetGeometryObjectFromReference(reference) is PlanarFace planarFace))
            {
                throw new ArgumentException("The reference is not a planar face.");
            }

            XYZ normal = transform.OfVector(planarFace.FaceNormal);
            XYZ basisX = (referenceDirection - normal * referenceDirection.DotProduct(normal)).Normalize();
            return Add(symbol, StructuralType.NonStructural, new JObject() { ["Point"] = Storage.ToJson(location), ["BasisX"] = Storage.ToJson(basisX), ["BasisZ"] = Storage.ToJson(normal), ["HostElementId"] = element.Document == document ? element.Id.Value : -1 });
        }

        private FamilyInstance Add(FamilySymbol symbol, StructuralType structuralType, JObject json)
        {
            if (!symbol.IsActive)
            {
                throw new InvalidOperationException("The family symbol is not active.");
            }

            json["Class"] = nameof(FamilyInstance);
            json["TypeId"] = symbol.Id.Value;
            json["StructuralType"] = structuralType.ToString();
            return (FamilyInstance)document.Add(json);
        }

        private static JObject LevelParameter(BuiltInParameter builtInParameter, Level level) => new JObject() { ["Name"] = builtInParameter.ToString(), ["BuiltIn"] = builtInParameter.ToString(), ["StorageType"] = StorageType.ElementId.ToString(), ["Value"] = level.Id.Value };

        private static JObject OffsetParameter(BuiltInParameter builtInParameter, double value) => new JObject() { ["Name"] = builtInParameter.ToString(), ["BuiltIn"] = builtInParameter.ToString(), ["StorageType"] = StorageType.Double.ToString(), ["Value"] = value };
    }
}
