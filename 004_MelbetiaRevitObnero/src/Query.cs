/*
 * Connects the fire-protection model objects of the Core.Obnero namespace to a Revit document. It
 * maps enum values to Revit categories and classes, finds types, materials and family symbols by
 * name, and resolves stored stable reference strings, following references into linked models. It
 * also classifies walls, floors and pipes by keywords in their names, measures gaps between the
 * faces of host elements, and builds file paths and type names for the bundled family and template
 * files. The BuiltInCategory and Type overloads are used as pairs by ElementIds to filter one
 * collector. ReferenceDictionary maps SAM faces to Revit references, and FaceReference and
 * Thickness build on it by casting a line along a face normal and intersecting it with parallel
 * planes. The methods share no state; the geometry helpers retry with sleeps when Revit returns no
 * geometry.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using SAM.Geometry.Planar;
using SAM.Geometry.Spatial;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Melbetia.Revit.Obnero
{
    public static partial class Query
    {
        /// <summary>
        /// Maps a compartmentation category to the Revit category searched in the document. It is
        /// kept in step with Type for the same enum, because ElementIds applies both results to one
        /// collector. Roof gives the ceilings category and ComplexCeiling the roofs category,
        /// matching CeilingType and RoofType in Type. Undefined and any value without a case give
        /// INVALID.
        /// </summary>
        public static BuiltInCategory BuiltInCategory(this Core.Obnero.ObneroCompartmentationCategory obneroCompartmentationCategory)
        {
            if (obneroCompartmentationCategory == Core.Obnero.ObneroCompartmentationCategory.Undefined)
            {
                return global::Autodesk.Revit.DB.BuiltInCategory.INVALID;
            }

            switch (obneroCompartmentationCategory)
            {
                case global::Melbetia.Core.Obnero.ObneroCompartmentationCategory.Floor:
                    return global::Autodesk.Revit.DB.BuiltInCategory.OST_Floors;

                case global::Melbetia.Core.Obnero.ObneroCompartmentationCategory.Wall:
                    return global::Autodesk.Revit.DB.BuiltInCategory.OST_Walls;

                case global::Melbetia.Core.Obnero.ObneroCompartmentationCategory.Ceiling:
                    return global::Autodesk.Revit.DB.BuiltInCategory.OST_Ceilings;

                case global::Melbetia.Core.Obnero.ObneroCompartmentationCategory.Material:
                    return global::Autodesk.Revit.DB.BuiltInCategory.OST_Materials;

                case global::Melbetia.Core.Obnero.ObneroCompartmentationCategory.Roof:
                    return global::Autodesk.Revit.DB.BuiltInCategory.OST_Ceilings;

                case global::Melbetia.Core.Obnero.ObneroCompartmentationCategory.ComplexCeiling:
                    return global::Autodesk.Revit.DB.BuiltInCategory.OST_Roofs;

                default:
                    return global::Autodesk.Revit.DB.BuiltInCategory.INVALID;
            }
        }

        /// <summary>
        /// Maps a reinforced component to its Revit category. For beams and columns, Type gives
        /// Family, and ElementIds does not narrow a Family collector by category. This value is
        /// instead compared with each family's FamilyCategoryId. Any other value, including
        /// Undefined, gives INVALID.
        /// </summary>
        public static BuiltInCategory BuiltInCategory(this Core.Obnero.ObneroReinforcedComponent obneroReinforcedComponent)
        {
            if (obneroReinforcedComponent == Core.Obnero.ObneroReinforcedComponent.Undefined)
            {
                return global::Autodesk.Revit.DB.BuiltInCategory.INVALID;
            }

            switch (obneroReinforcedComponent)
            {
                case global::Melbetia.Core.Obnero.ObneroReinforcedComponent.ReinforcedBeam:
                    return global::Autodesk.Revit.DB.BuiltInCategory.OST_StructuralFraming;

                case global::Melbetia.Core.Obnero.ObneroReinforcedComponent.ReinforcedCeiling:
                    return global::Autodesk.Revit.DB.BuiltInCategory.OST_Ceilings;

                case global::Melbetia.Core.Obnero.ObneroReinforcedComponent.ReinforcedColumn:
                    return global::Autodesk.Revit.DB.BuiltInCategory.OST_StructuralColumns;

                default:
                    return global::Autodesk.Revit.DB.BuiltInCategory.INVALID;
            }
        }

        /// <summary>
        /// Finds the column of the first cell whose value is a string exactly equal to value. It
        /// scans row by row, with the outer index as the row and the inner index as the column. The
        /// column index comes back in the array's own base; Excel hands back 1-based arrays, so a
        /// match in the range's first column returns 1. A null range, an empty array or no match
        /// gives -1.
        /// </summary>
        public static int ColumnIndex(this NetOffice.ExcelApi.Range range, string value)
        {
            if (range == null)
            {
                return -1;
            }

            // A single-cell range returns a scalar rather than object[,], so the cast gives null
            // and the method returns -1 for it.
            object[,] values = range.Value as object[,];
            if (values == null || values.GetLength(0) == 0 || values.GetLength(1) == 0)
            {
                return -1;
            }

            for (int x = values.GetLowerBound(0); x <= values.GetUpperBound(0); x++)
            {
                for (int y = values.GetLowerBound(1); y <= values.GetUpperBound(1); y++)
                {
                    object value_Temp = values[x, y];
                    // The comparison is ordinal and case-sensitive. Numeric, date and empty cells
                    // are not strings and are skipped, so searching for "10" does not find a cell
                    // holding the number 10.
                    if (value_Temp is string && (string)value_Temp == value)
                    {
                        return y;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Resolves a reference without reporting the link transform. The caller gets the element
        /// in whichever document holds it, so the geometry of a linked element is in that link's
        /// own coordinates.
        /// </summary>
        public static T Element<T>(this global::Autodesk.Revit.DB.Document document, global::Autodesk.Revit.DB.Reference reference) where T : global::Autodesk.Revit.DB.Element
        {
            return document.Element<T>(reference, out _);
        }

        /// <summary>
        /// When the reference selects a RevitLinkInstance and carries a valid LinkedElementId, the
        /// element is looked up in the linked document and transform receives the link's total
        /// transform. Otherwise transform stays null and the element from this document is
        /// returned. An element of another type comes back as null through the as cast.
        /// </summary>
        public static T Element<T>(this global::Autodesk.Revit.DB.Document document, global::Autodesk.Revit.DB.Reference reference, out Transform transform) where T : global::Autodesk.Revit.DB.Element
        {
            transform = null;

            if (document == null || reference == null)
            {
                return default(T);
            }

            global::Autodesk.Revit.DB.Element element = document.GetElement(reference);
            if (element is global::Autodesk.Revit.DB.RevitLinkInstance && reference.LinkedElementId != null && reference.LinkedElementId != global::Autodesk.Revit.DB.ElementId.InvalidElementId)
            {
                global::Autodesk.Revit.DB.RevitLinkInstance revitLinkInstance = (global::Autodesk.Revit.DB.RevitLinkInstance)(object)element;
                // transform is assigned before the linked document is checked, so an unloaded link
                // returns null while transform is already set.
                transform = revitLinkInstance.GetTotalTransform();

                global::Autodesk.Revit.DB.Document documentLinked = revitLinkInstance.GetLinkDocument();
                if (documentLinked == null)
                {
                    return default(T);
                }

                element = documentLinked.GetElement(reference.LinkedElementId);
                return element as T;
            }

            return element as T;
        }

        /// <summary>
        /// Turns the installation's stored stable reference string back into a Reference for this
        /// document and resolves it through Element&lt;T&gt;, so references into linked models are
        /// followed. A null or blank string gives null, and the link transform is dropped.
        /// </summary>
        public static T Element<T>(this Core.Obnero.ObneroInstallation obneroInstallation, global::Autodesk.Revit.DB.Document document) where T : global::Autodesk.Revit.DB.Element
        {
            if (obneroInstallation == null || document == null)
            {
                return default;
            }

            if (string.IsNullOrWhiteSpace(obneroInstallation.Reference))
            {
                return default;
            }

            global::Autodesk.Revit.DB.Reference reference = global::Autodesk.Revit.DB.Reference.ParseFromStableRepresentation(document, obneroInstallation.Reference);
            if (reference == null)
            {
                return default;
            }

            return document.Element<T>(reference);
        }

        /// <summary>
        /// Same resolution as for installations, driven by the casing instance's stored Reference
        /// string.
        /// </summary>
        public static T Element<T>(this Core.Obnero.ObneroCasingInstance obneroCasingInstance, global::Autodesk.Revit.DB.Document document) where T : global::Autodesk.Revit.DB.Element
        {
            if (obneroCasingInstance == null || document == null)
            {
                return default;
            }

            if (string.IsNullOrWhiteSpace(obneroCasingInstance.Reference))
            {
                return default;
            }

            global::Autodesk.Revit.DB.Reference reference = global::Autodesk.Revit.DB.Reference.ParseFromStableRepresentation(document, obneroCasingInstance.Reference);
            if (reference == null)
            {
                return default;
            }

            return document.Element<T>(reference);
        }

        /// <summary>
        /// Gives the id of the element the installation's reference resolves to, or null when
        /// nothing resolves. For a linked reference this is the id inside the linked document, not
        /// the id of the link instance.
        /// </summary>
        public static ElementId ElementId(this Core.Obnero.ObneroInstallation obneroInstallation, global::Autodesk.Revit.DB.Document document)
        {
            if (document == null || obneroInstallation == null)
            {
                return null;
            }

            return obneroInstallation.Element<global::Autodesk.Revit.DB.Element>(document)?.Id;
        }

        /// <summary>
        /// Collects ids of window-category element types whose family name equals the equipment
        /// name exactly. With includeFirePerformance set, the type name must also end with the
        /// equipment's fire performance text; for example, a type named "Door 60" passes only if
        /// that text is "60" or another ending of the name. The result is an empty list, not null,
        /// when nothing matches.
        /// </summary>
        public static List<ElementId> ElementIds(this global::Autodesk.Revit.DB.Document document, Core.Obnero.ObneroCompartmentationEquipment obneroCompartmentationEquipment, bool includeFirePerformance)
        {
            if (document == null || obneroCompartmentationEquipment == null)
            {
                return null;
            }

            // Only element types of the windows category are considered; placed instances are not.
            FilteredElementCollector filteredElementCollector = new FilteredElementCollector(document).OfCategory(global::Autodesk.Revit.DB.BuiltInCategory.OST_Windows).OfClass(typeof(ElementType));
            string firePerformanceText = obneroCompartmentationEquipment.GetFirePerformanceText();

            List<ElementId> result = new List<ElementId>();
            foreach (ElementType elementType in filteredElementCollector)
            {
                if (string.IsNullOrWhiteSpace(elementType?.FamilyName) || elementType.FamilyName != obneroCompartmentationEquipment.Name)
                {
                    continue;
                }

                if (includeFirePerformance && !elementType.Name.EndsWith(firePerformanceText))
                {
                    continue;
                }

                result.Add(elementType.Id);
            }

            return result;
        }

        /// <summary>
        /// Resolves every compartmentation instance of the system through the single-instance
        /// overload and joins the ids in instance order. Instances that resolve to nothing are
        /// skipped, and repeated ids are kept. The result is null when the system has no instances
        /// and an empty list when none resolve.
        /// </summary>
        public static List<ElementId> ElementIds(this global::Autodesk.Revit.DB.Document document, Core.Obnero.ObneroCompartmentationSystem obneroCompartmentationSystem)
        {
            if (document == null || obneroCompartmentationSystem == null)
            {
                return null;
            }

            List<Core.Obnero.ObneroCompartmentationInstance> obneroCompartmentationInstances = obneroCompartmentationSystem.GetObneroCompartmentationInstances();
            if (obneroCompartmentationInstances == null || obneroCompartmentationInstances.Count == 0)
            {
                return null;
            }

            List<ElementId> result = new List<ElementId>();
            foreach (Core.Obnero.ObneroCompartmentationInstance obneroCompartmentationInstance in obneroCompartmentationInstances)
            {
                List<ElementId> elementIds = document.ElementIds(obneroCompartmentationInstance);
                if (elementIds == null || elementIds.Count == 0)
                {
                    continue;
                }

                result.AddRange(elementIds);
            }

            return result;
        }

        /// <summary>
        /// Finds the one type, material or family symbol matching a compartmentation instance. The
        /// category and class come from ObneroCompartmentationCategory, or from
        /// ObneroReinforcedComponent when the category is Undefined. Both Undefined, or no class
        /// for the value, gives null. A first pass matches element names against Name and a second
        /// against GetBaseName, so an exact name always wins over a base name. The result is a
        /// one-item list or null.
        /// </summary>
        public static List<ElementId> ElementIds(this global::Autodesk.Revit.DB.Document document, Core.Obnero.ObneroCompartmentationInstance obneroCompartmentationInstance)
        {
            if (document == null || obneroCompartmentationInstance == null)
            {
                return null;
            }

            Type type = null;
            BuiltInCategory builtInCategory = global::Autodesk.Revit.DB.BuiltInCategory.INVALID;

            Core.Obnero.ObneroCompartmentationCategory obneroCompartmentationCategory = obneroCompartmentationInstance.ObneroCompartmentationCategory;
            if (obneroCompartmentationCategory == Core.Obnero.ObneroCompartmentationCategory.Undefined)
            {
                Core.Obnero.ObneroReinforcedComponent obneroReinforcedComponent = obneroCompartmentationInstance.ObneroReinforcedComponent;
                if (obneroReinforcedComponent == Core.Obnero.ObneroReinforcedComponent.Undefined)
                {
                    return null;
                }

                builtInCategory = obneroReinforcedComponent.BuiltInCategory();
                type = obneroReinforcedComponent.Type();
            }
            else
            {
                builtInCategory = obneroCompartmentationCategory.BuiltInCategory();
                type = obneroCompartmentationCategory.Type();
            }

            if (type == null)
            {
                return null;
            }

            FilteredElementCollector filteredElementCollector = new FilteredElementCollector(document)
                .OfClass(type);

            // Family elements are not filtered by category in the collector; their category is
            // checked through FamilyCategoryId inside both loops instead.
            if (type != typeof(Family))
            {
                filteredElementCollector = filteredElementCollector.OfCategory(builtInCategory);
            }

            foreach (Element element in filteredElementCollector)
            {
                string name = element?.Name;
                if (string.IsNullOrWhiteSpace(name))
                {
                    continue;
                }

                // Skips families of another category, so a beam family and a column family with
                // the same name are not confused. The enum is cast to long because a built-in
                // category's id carries the enum's value.
                if (element is Family && ((Family)element).FamilyCategoryId.Value != (long)builtInCategory)
                {
                    continue;
                }

                // The name comparison is exact and case-sensitive. A family match is accepted only
                // when one of its symbols has the instance's DisplayName, both trimmed. If no
                // symbol does, the search goes on with later elements rather than returning.
                if (name.Equals(obneroCompartmentationInstance.Name))
                {
                    if (element is Family)
                    {
                        IEnumerable<ElementId> elementIds = ((Family)element).GetFamilySymbolIds();
                        if (elementIds != null && elementIds.Count() != 0)
                        {
                            foreach (ElementId familySymbolId in elementIds)
                            {
                                if (document.GetElement(familySymbolId) is FamilySymbol familySymbol)
                                {
                                    if (familySymbol?.Name?.Trim() == obneroCompartmentationInstance.DisplayName?.Trim())
                                    {
                                        return new List<ElementId>() { familySymbolId };
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // For type and material classes, the first element with the matching name
                        // is returned without looking at DisplayName.
                        return new List<ElementId>() { element.Id };
                    }
                }
            }

            // The second pass uses the same rules against the base name and runs only when the
            // exact name found nothing. For example, if no element carries Name but an existing
            // wall type is named like GetBaseName's result, that type's id is returned.
            string baseName = obneroCompartmentationInstance.GetBaseName();
            foreach (Element element in filteredElementCollector)
            {
                string name = element?.Name;
                if (string.IsNullOrWhiteSpace(name))
                {
                    continue;
                }

                if (element is Family && ((Family)element).FamilyCategoryId.Value != (long)builtInCategory)
                {
                    continue;
                }

                if (name.Equals(baseName))
                {
                    if (element is Family)
                    {
                        IEnumerable<ElementId> elementIds = ((Family)element).GetFamilySymbolIds();
                        if (elementIds != null && elementIds.Count() != 0)
                        {
                            foreach (ElementId familySymbolId in elementIds)
                            {
                                if (document.GetElement(familySymbolId) is FamilySymbol familySymbol)
                                {
                                    if (familySymbol?.Name?.Trim() == obneroCompartmentationInstance.DisplayName?.Trim())
                                    {
                                        return new List<ElementId>() { familySymbolId };
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        return new List<ElementId>() { element.Id };
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the largest top or exterior-side face reference with its SAM face, discarding
        /// the Revit face.
        /// </summary>
        public static Reference FaceReference(this HostObject hostObject, out Face3D face3D)
        {
            return hostObject.FaceReference(out face3D, out _);
        }

        /// <summary>
        /// Picks the planar face of largest area among the top faces of roofs and floors, or the
        /// exterior side faces of other hosts. It returns that face's reference together with its
        /// SAM and Revit faces. Non-planar faces, null conversions and NaN areas are ignored. If no
        /// face qualifies, all outputs stay null.
        /// </summary>
        public static Reference FaceReference(this HostObject hostObject, out Face3D face3D, out Autodesk.Revit.DB.Face face)
        {
            face3D = null;
            face = null;

            // Starting at double.MinValue lets the first valid face win. A later face must be
            // strictly larger to replace it, so a tie keeps the earlier face; for example, areas
            // 4, 6, 6 select the first face of area 6.
            double area = double.MinValue;
            Reference result = null;

            IEnumerable<Reference> references = null;

            try
            {
                if (hostObject is RoofBase || hostObject is Floor)
                {
                    references = HostObjectUtils.GetTopFaces(hostObject);
                }
                else
                {
                    references = HostObjectUtils.GetSideFaces(hostObject, ShellLayerType.Exterior);
                }
            }
            catch (Exception)
            {
                references = null;
            }

            if (references == null)
            {
                return null;
            }

            foreach (Reference reference_Temp in references)
            {
                GeometryObject geometryObject = hostObject.GetGeometryObjectFromReference(reference_Temp);

                if (geometryObject is Autodesk.Revit.DB.PlanarFace)
                {
                    PlanarFace planarFace = (PlanarFace)geometryObject;

                    // One Revit face can convert to several SAM faces. Each is compared
                    // separately, but all of them share the same reference and Revit face.
                    List<Face3D> face3Ds = Convert.ToSAM((Autodesk.Revit.DB.Face)planarFace);
                    if (face3Ds != null)
                    {
                        foreach (Face3D face3D_Temp in face3Ds)
                        {
                            if (face3D_Temp == null)
                            {
                                continue;
                            }

                            double area_Temp = face3D_Temp.GetArea();
                            if (double.IsNaN(area_Temp))
                            {
                                continue;
                            }

                            if (area_Temp <= area)
                            {
                                continue;
                            }

                            face3D = face3D_Temp;
                            area = area_Temp;
                            result = reference_Temp;
                            face = planarFace;
                        }
                    }

                }
            }

            return result;
        }

        /// <summary>
        /// Returns the reference of an outer face across a group of hosts. The first host that
        /// yields a face through the single-host overload seeds a line from that face's plane
        /// origin along its normal. The line is intersected with every face plane of every host
        /// whose normal AlmostSimilar judges alike. Of the two points ExtremePoints reports, the
        /// face at the first is returned if it traces back to a reference, otherwise the face at
        /// the second.
        /// </summary>
        public static Reference FaceReference(this IEnumerable<HostObject> hostObjects, out Face3D face3D)
        {
            face3D = null;

            if (hostObjects == null || hostObjects.Count() == 0)
            {
                return null;
            }

            foreach (HostObject hostObject_Temp in hostObjects)
            {
                // The loop stops at the first host that gives a face. face3D is used as the seed
                // here and is later overwritten with the chosen face.
                hostObject_Temp.FaceReference(out face3D, out Autodesk.Revit.DB.Face face);
                if (face3D != null)
                {
                    break;
                }
            }

            if (face3D == null)
            {
                return null;
            }

            SAM.Geometry.Spatial.Plane plane = face3D.GetPlane();
            Vector3D normal = plane?.Normal;
            if (normal == null)
            {
                return null;
            }

            Line3D line = new Line3D(plane.Origin, normal);

            // Intersection points map to faces and faces map to references. When two faces produce
            // the same key, the later write replaces the earlier one.
            Dictionary<Point3D, Face3D> dictionary = new Dictionary<Point3D, Face3D>();
            Dictionary<Face3D, Reference> dictionary_Reference = new Dictionary<Face3D, Reference>();
            foreach (HostObject hostObject_Temp in hostObjects)
            {
                Dictionary<Face3D, Reference> dictionary_Faces = hostObject_Temp.ReferenceDictionary();
                foreach (KeyValuePair<Face3D, Reference> keyValuePair in dictionary_Faces)
                {
                    Face3D face3D_Temp = keyValuePair.Key;
                    Vector3D normal_Temp = face3D_Temp?.GetPlane()?.Normal;
                    if (normal_Temp == null)
                    {
                        continue;
                    }

                    if (!normal.AlmostSimilar(normal_Temp))
                    {
                        continue;
                    }

                    // Faces are treated as infinite planes here, so a hit point outside the face's
                    // boundary still counts.
                    PlanarIntersectionResult planarIntersectionResult = SAM.Geometry.Spatial.Create.PlanarIntersectionResult(face3D_Temp.GetPlane(), line);
                    if (planarIntersectionResult == null || !planarIntersectionResult.Intersecting)
                    {
                        continue;
                    }

                    Point3D point3d = planarIntersectionResult.Geometry3D as Point3D;
                    if (point3d == null)
                    {
                        continue;
                    }

                    dictionary[point3d] = face3D_Temp;
                    dictionary_Reference[face3D_Temp] = keyValuePair.Value;
                }
            }

            List<Point3D> points = new List<Point3D>(dictionary.Keys);

            // Both extreme points are tried in order, so when the first cannot be traced back to a
            // reference, the other end of the stack is used.
            points.ExtremePoints(out Point3D point3D_Temp_1, out Point3D point3D_Temp_2);

            if (point3D_Temp_1 != null)
            {
                if (dictionary.TryGetValue(point3D_Temp_1, out face3D) && face3D != null)
                {
                    if (dictionary_Reference.TryGetValue(face3D, out Reference reference) && reference != null)
                    {
                        return reference;
                    }
                }
            }

            if (point3D_Temp_2 != null)
            {
                if (dictionary.TryGetValue(point3D_Temp_2, out face3D) && face3D != null)
                {
                    if (dictionary_Reference.TryGetValue(face3D, out Reference reference) && reference != null)
                    {
                        return reference;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Finds the face of the first host that looks onto the second. For each face of
        /// hostObject_1 paired with a parallel face of hostObject_2, it measures the distance along
        /// the first face's normal from its plane origin to the second plane. Coplanar pairs and
        /// zero distances are dropped, and the smallest distance wins. Example: faces of host 1 at
        /// x = 0 and 0.2 against host 2 faces at x = 0.3 and 0.5 give 0.3, 0.5, 0.1 and 0.3, so the
        /// face at 0.2 is returned.
        /// </summary>
        public static Reference FaceReference(this HostObject hostObject_1, HostObject hostObject_2, out Face3D face3D)
        {
            face3D = null;

            Dictionary<Face3D, Reference> dictionary_Reference_1 = hostObject_1.ReferenceDictionary();
            if (dictionary_Reference_1 == null || dictionary_Reference_1.Count == 0)
            {
                return null;
            }

            Dictionary<Face3D, Reference> dictionary_Reference_2 = hostObject_2.ReferenceDictionary();
            if (dictionary_Reference_2 == null || dictionary_Reference_2.Count == 0)
            {
                return null;
            }

            List<Face3D> face3Ds_1 = dictionary_Reference_1.Keys.ToList();
            List<Face3D> face3Ds_2 = dictionary_Reference_2.Keys.ToList();

            List<Tuple<Face3D, Face3D, double>> tuples = new List<Tuple<Face3D, Face3D, double>>();
            foreach (Face3D face3D_1 in face3Ds_1)
            {
                SAM.Geometry.Spatial.Plane plane1 = face3D_1.GetPlane();
                Vector3D normal1 = face3D_1.GetPlane().Normal;
                Point3D origin1 = plane1.Origin;

                Line3D line1 = new Line3D(origin1, normal1);
                foreach (Face3D face3D_2 in face3Ds_2)
                {
                    SAM.Geometry.Spatial.Plane plane2 = face3D_2.GetPlane();
                    if (!normal1.AlmostSimilar(plane2.Normal))
                    {
                        continue;
                    }

                    Point3D point3D_2 = plane2.Project(origin1);
                    // Skips a face of host 2 lying in the same plane as the face of host 1, within
                    // 1e-6, so touching faces do not give a zero gap.
                    if (plane1.Origin.Distance(point3D_2) <= 1e-06)
                    {
                        continue;
                    }

                    PlanarIntersectionResult planarIntersectionResult = SAM.Geometry.Spatial.Create.PlanarIntersectionResult(plane2, line1);
                    if (planarIntersectionResult == null || !planarIntersectionResult.Intersecting)
                    {
                        continue;
                    }

                    Point3D point3D = planarIntersectionResult.Geometry3D as Point3D;
                    if (point3D == null)
                    {
                        continue;
                    }

                    // The distance is measured from the plane origin of host 1's face, not from
                    // the nearest point of either face's boundary.
                    double distance = origin1.Distance(point3D);
                    if (distance < 1e-06)
                    {
                        continue;
                    }

                    tuples.Add(new Tuple<Face3D, Face3D, double>(face3D_1, face3D_2, distance));
                }
            }

            if (tuples == null || tuples.Count == 0)
            {
                return null;
            }

            // Sorting ascending puts the nearest pair first. List.Sort is not stable, so with
            // equal distances either pair may be taken.
            tuples.Sort((x, y) => x.Item3.CompareTo(y.Item3));
            face3D = tuples[0].Item1;

            return dictionary_Reference_1[face3D];
        }

        /// <summary>
        /// Returns the protection family file name for structural columns or framing, plus ".rfa".
        /// The name is looked up through TranslateOther by key, with a default name also passed.
        /// Other categories give null.
        /// </summary>
        public static string FamilyName(BuiltInCategory builtInCategory, Translator.Translator translator)
        {
            string result = null;

            switch (builtInCategory)
            {
                case global::Autodesk.Revit.DB.BuiltInCategory.OST_StructuralColumns:
                    result = Translator.Query.TranslateOther(translator, "FileName.ColumnStructuralProtectionFamily", "Obnero_Slup_Obudowa konst stal");
                    break;

                case global::Autodesk.Revit.DB.BuiltInCategory.OST_StructuralFraming:
                    result = Translator.Query.TranslateOther(translator, "FileName.BeamStructuralProtectionFamily", "Obnero_Belka_Obudowa konst stal");
                    break;
            }

            if (result != null)
            {
                result += ".rfa";
            }

            return result;
        }

        /// <summary>
        /// Lists each element type of the category as "FamilyName: TypeName", with duplicates
        /// removed by the set. The list follows set enumeration order, so it is not sorted. The
        /// result is null only for a null document.
        /// </summary>
        public static List<string> FamilyNames(this global::Autodesk.Revit.DB.Document document, BuiltInCategory builtInCategory)
        {
            if (document == null)
            {
                return null;
            }

            FilteredElementCollector filteredElementCollectorFamilies = new FilteredElementCollector(document)
                .OfCategory(builtInCategory)
                .WhereElementIsElementType();

            HashSet<string> result = new HashSet<string>();
            foreach (ElementType elementType_Temp in filteredElementCollectorFamilies)
            {
                if (elementType_Temp is null)
                {
                    continue;
                }

                string familyName = string.Format("{0}: {1}", elementType_Temp.FamilyName, elementType_Temp.Name);

                result.Add(familyName);
            }

            return new List<string>(result);
        }

        /// <summary>
        /// Builds the path of the bundled project file for a system type in the assembly's data
        /// directory, using a translated file name plus ".rvt". Only FireStopping and
        /// Compartmentation have files; other values give null. The file's existence is not
        /// checked.
        /// </summary>
        public static string FamilyPath(Core.Obnero.ObneroSystemType obneroSystemType, Translator.Translator translator)
        {
            string directory = Revit.Query.DataDirectory(Assembly.GetExecutingAssembly());

            if (obneroSystemType == Core.Obnero.ObneroSystemType.Undefined)
            {
                return null;
            }

            switch (obneroSystemType)
            {
                case Core.Obnero.ObneroSystemType.FireStopping:
                    return Path.Combine(directory, Translator.Query.TranslateOther(translator, "FileName.Obnero", "OBNERO") + ".rvt");
                case Core.Obnero.ObneroSystemType.Compartmentation:
                    return Path.Combine(directory, Translator.Query.TranslateOther(translator, "FileName.Compartmentation", "Zabezpieczenie przegród budowlanych") + ".rvt");
            }

            return null;
        }

        /// <summary>
        /// Gives the path of the structural protection family for a category: the data directory
        /// plus the file name from FamilyName. INVALID, a blank data directory, or a category
        /// FamilyName does not handle gives null.
        /// </summary>
        public static string FamilyPath(BuiltInCategory builtInCategory, Translator.Translator translator)
        {
            if (builtInCategory == global::Autodesk.Revit.DB.BuiltInCategory.INVALID)
            {
                return null;
            }

            string directory = Revit.Query.DataDirectory(Assembly.GetExecutingAssembly());
            if (string.IsNullOrWhiteSpace(directory))
            {
                return null;
            }

            string fileName = FamilyName(builtInCategory, translator);
            if (string.IsNullOrWhiteSpace(fileName))
            {
                return null;
            }

            return Path.Combine(directory, fileName);
        }

        /// <summary>
        /// Chooses a duct system template (.rte) for a pair of category and product. A product with
        /// no case under the chosen category leaves fileName null and returns null; this includes
        /// products listed only under the other category. Unlike the other path helpers, it also
        /// returns null when the data directory does not exist. The file itself is not checked.
        /// </summary>
        public static string FamilyPath(Core.Obnero.ObneroSmokeExtractionAndVentilationCategory obneroSmokeExtractionAndVentilationCategory, Core.Obnero.ObneroSmokeExtractionAndVentilationProduct obneroSmokeExtractionAndVentilationProduct, Translator.Translator translator)
        {
            if (obneroSmokeExtractionAndVentilationCategory == Core.Obnero.ObneroSmokeExtractionAndVentilationCategory.Undefined || obneroSmokeExtractionAndVentilationProduct == Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.Undefined)
            {
                return null;
            }

            string fileName = null;
            switch (obneroSmokeExtractionAndVentilationCategory)
            {
                case Core.Obnero.ObneroSmokeExtractionAndVentilationCategory.SmokeExtraction:

                    switch (obneroSmokeExtractionAndVentilationProduct)
                    {
                        case Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromaductE600S:
                            fileName = Translator.Query.TranslateOther(translator, "FileName.SmokeExtraction.PromaductE600S", "OBNERO PROMADUCT®E600S przewody oddymiajace") + ".rte";
                            break;

                        case Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.Promaduct500:
                            // For this product the file name depends only on the translator's
                            // language. English gets the English name and any other language gets
                            // the other name, with no translation lookup.
                            if (translator.GetLanguage() == Translator.Language.English)
                            {
                                fileName = "OBNERO PROMADUCT®500 smoke extraction.rte";
                            }
                            else
                            {
                                fileName = "OBNERO PROMADUCT®500 przewody oddymiajace.rte";
                            }
                            break;

                        case Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectAD_477_40:
                            fileName = "Obnero_477_PROMATECT®-AD_Entrauchungsleitungen.rte";
                            break;
                    }

                    break;

                case Core.Obnero.ObneroSmokeExtractionAndVentilationCategory.Ventilation:

                    switch (obneroSmokeExtractionAndVentilationProduct)
                    {
                        case Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromaductE600S:
                            fileName = null;
                            break;

                        case Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.Promaduct500:
                            if (translator.GetLanguage() == Translator.Language.English)
                            {
                                fileName = "OBNERO PROMADUCT®500 ventilation.rte";
                            }
                            else
                            {
                                fileName = "OBNERO PROMADUCT®500 przewody wentylacyjne.rte";
                            }
                            break;

                        // These four ventilation product values share one template file.
                        case Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectL500_472_50:
                        case Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectAD_472_25:
                        case Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectAD_472_40:
                        case Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectAD_472_90:
                            fileName = "Obnero_472_PROMATECT®-AD_L500_Lüftungsleitung.rte";
                            break;

                        case Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectAD_471_40:
                            fileName = "Obnero_471_PROMATECT®-AD_Bekleidung_von_Stahlblechlüftungsleitungen.rte";
                            break;
                    }

                    break;
            }

            if (string.IsNullOrWhiteSpace(fileName))
            {
                return null;
            }

            string directory = Revit.Query.DataDirectory(Assembly.GetExecutingAssembly());
            if (string.IsNullOrWhiteSpace(directory) || !Directory.Exists(directory))
            {
                return null;
            }

            return Path.Combine(directory, fileName);
        }

        /// <summary>
        /// Returns the same project file path as the FireStopping case of FamilyPath, without its
        /// Undefined check.
        /// </summary>
        public static string FamilyPath_Dilatation(Translator.Translator translator)
        {
            return Path.Combine(Revit.Query.DataDirectory(Assembly.GetExecutingAssembly()), Translator.Query.TranslateOther(translator, "FileName.Obnero", "OBNERO") + ".rvt");
        }

        /// <summary>
        /// Builds a type name from the instance name followed by underscore-joined parts, each
        /// added only when present. The parts are sides as "{n}str" (left out when GetSides returns
        /// -1), the casing system name, W width, H height, T critical temperature, the fire
        /// performance enum name, and GR with thicknesses joined by "+". Example: name "S", 3
        /// sides, width 200, height 300 and thicknesses 10 and 20 give "S_3str_W200_H300_GR10+20".
        /// Numbers use the current culture, so 12.5 may print as "12,5".
        /// </summary>
        public static string FamilySymbolName(this Core.Obnero.ObneroStructuralProtectionInstance obneroStructuralProtectionInstance, double? width = null, double? height = null)
        {
            if (obneroStructuralProtectionInstance == null)
            {
                return null;
            }

            string result = obneroStructuralProtectionInstance.GetName();
            if (string.IsNullOrWhiteSpace(result))
            {
                return null;
            }

            List<string> values = new List<string>();

            int sides = obneroStructuralProtectionInstance.GetSides();
            if (sides != -1)
            {
                values.Add(string.Format("{0}str", sides));
            }

            if (obneroStructuralProtectionInstance.ObneroCasingSystem != null)
            {
                string name_CasingSystem = obneroStructuralProtectionInstance.ObneroCasingSystem.Name;
                if (!string.IsNullOrWhiteSpace(name_CasingSystem))
                {
                    values.Add(name_CasingSystem);
                }
            }


            if (width != null && width != null && !double.IsNaN(width.Value))
            {
                values.Add(string.Format("W{0}", width.Value));
            }

            if (height != null && height != null && !double.IsNaN(height.Value))
            {
                values.Add(string.Format("H{0}", height.Value));
            }

            Core.Obnero.ObneroStructuralProtectionSystem obneroStructuralProtectionSystem = obneroStructuralProtectionInstance.ObneroStructuralProtectionSystem;
            if (obneroStructuralProtectionSystem != null)
            {
                // NaN means no critical temperature, so no T part is added.
                double criticalTemperature = obneroStructuralProtectionSystem.CriticalTempearature;
                if (!double.IsNaN(criticalTemperature))
                {
                    values.Add(string.Format("T{0}", criticalTemperature));
                }
            }

            Core.Obnero.ObneroFirePerformance promastFirePerformance = obneroStructuralProtectionInstance.ObneroFirePerformance;
            if (promastFirePerformance != Core.Obnero.ObneroFirePerformance.Undefined)
            {
                values.Add(promastFirePerformance.ToString());
            }

            List<double> thicknesses = obneroStructuralProtectionInstance.GetThicknesses();
            if (thicknesses != null && thicknesses.Count != 0)
            {
                values.Add(string.Format("GR{0}", string.Join("+", thicknesses.ConvertAll(x => x.ToString()))));
            }

            if (values != null && values.Count != 0)
            {
                result += string.Format("_{0}", string.Join("_", values));
            }

            return result;
        }

        /// <summary>
        /// Appends "_W{width}" and "_H{height}" to a non-blank name for values that are given and
        /// not NaN. For example, "Box" with width 100 and no height gives "Box_W100". A blank name
        /// gives null.
        /// </summary>
        public static string FamilySymbolName(this string name, double? width = null, double? height = null)
        {
            string result = name;
            if (string.IsNullOrWhiteSpace(result))
            {
                return null;
            }

            List<string> values = new List<string>();
            if (width != null && width != null && !double.IsNaN(width.Value))
            {
                values.Add(string.Format("W{0}", width.Value));
            }

            if (height != null && height != null && !double.IsNaN(height.Value))
            {
                values.Add(string.Format("H{0}", height.Value));
            }

            if (values != null && values.Count != 0)
            {
                result += string.Format("_{0}", string.Join("_", values));
            }

            return result;
        }

        /// <summary>
        /// Gives the translated type name for a side count of 2 to 4, using the key
        /// "TypeName.{n}Sided" ("TypeName.3Sided" for 3). Other counts give null.
        /// </summary>
        public static string FamilySymbolName(int sides, Translator.Translator translator)
        {
            if (sides < 2 || sides > 4)
            {
                return null;
            }

            return Translator.Query.TranslateOther(translator, string.Format("TypeName.{0}Sided", sides), string.Format("{0} strony", sides));
        }

        /// <summary>
        /// Resolves the compartment's single host and drops the link transform.
        /// </summary>
        public static HostObject HostObject(this Core.Obnero.ObneroCompartment obneroCompartment, global::Autodesk.Revit.DB.Document document)
        {
            return obneroCompartment.HostObject(document, out _);
        }

        /// <summary>
        /// Parses the compartment's stored Reference and resolves it through
        /// Element&lt;HostObject&gt;. A reference into a linked model returns the linked host and
        /// its link transform; for hosts in this document transform stays null. Nothing resolving,
        /// or an element that is not a HostObject, gives null.
        /// </summary>
        public static HostObject HostObject(this Core.Obnero.ObneroCompartment obneroCompartment, global::Autodesk.Revit.DB.Document document, out Transform transform)
        {
            transform = null;

            if (obneroCompartment == null || document == null)
            {
                return null;
            }

            string reference = obneroCompartment.Reference;
            if (string.IsNullOrWhiteSpace(reference))
            {
                return null;
            }

            Autodesk.Revit.DB.Reference reference_Temp = global::Autodesk.Revit.DB.Reference.ParseFromStableRepresentation(document, reference);
            if (reference_Temp == null)
            {
                return null;
            }

            return document.Element<HostObject>(reference_Temp, out transform);
        }

        /// <summary>
        /// Resolves every host of a compartment: a complex compartment contributes all its
        /// References, any other compartment only its Reference. Blank strings, strings that do not
        /// parse and references that do not resolve to a HostObject are skipped. Each host maps to
        /// its link transform, which is null for hosts in this document. When nothing resolves, the
        /// result is an empty dictionary, not null.
        /// </summary>
        public static Dictionary<HostObject, Transform> HostObjects(this Core.Obnero.ObneroCompartment obneroCompartment, global::Autodesk.Revit.DB.Document document)
        {
            if (obneroCompartment == null || document == null)
            {
                return null;
            }

            List<string> references = new List<string>();
            if (obneroCompartment is Core.Obnero.ObneroComplexCompartment)
            {
                List<string> references_Temp = ((Core.Obnero.ObneroComplexCompartment)obneroCompartment).References;
                if (references_Temp != null)
                {
                    references.AddRange(references_Temp);
                }
            }
            else
            {
                references.Add(obneroCompartment.Reference);
            }

            Dictionary<HostObject, Transform> result = new Dictionary<HostObject, Transform>();
            foreach (string reference_Temp in references)
            {
                if (string.IsNullOrWhiteSpace(reference_Temp))
                {
                    continue;
                }

                Autodesk.Revit.DB.Reference reference = global::Autodesk.Revit.DB.Reference.ParseFromStableRepresentation(document, reference_Temp);
                if (reference == null)
                {
                    continue;
                }

                HostObject hostObject = document.Element<HostObject>(reference, out Transform transform);

                if (hostObject != null)
                {
                    result[hostObject] = transform;
                }
            }

            return result;
        }

        /// <summary>
        /// Keyword test used by the wall and floor classifiers. It gathers the host's non-paint
        /// material names, its type name and its own name, each trimmed and upper-cased. It returns
        /// true as soon as any of them contains any non-blank value, also upper-cased. Matching is
        /// by substring, so "beton" also matches a material named "Bloczki betonowe".
        /// </summary>
        public static bool Is(this HostObject hostObject, params string[] values)
        {
            if (hostObject == null)
            {
                return false;
            }

            // Ceilings are excluded before any name is read, so no keyword test can classify them.
            if (hostObject is Ceiling)
            {
                return false;
            }
                

            var materialIds = hostObject.GetMaterialIds(false);
            // A host with no materials returns false here, so its type and element names are never
            // checked either.
            if (materialIds == null || materialIds.Count() == 0)
            {
                return false;
            }

            Document document = hostObject.Document;
            List<string> values_HostObject = new List<string>();
            foreach (var materialId in materialIds)
            {
                Material material = document.GetElement(materialId) as Material;
                if (material != null && !string.IsNullOrWhiteSpace(material.Name))
                {
                    string value_Temp = material?.Name?.Trim().ToUpper();
                    if(!string.IsNullOrWhiteSpace(value_Temp))
                    {
                        values_HostObject.Add(value_Temp);
                    }
                }
            }

            HostObjAttributes hostObjAttributes = document.GetElement(hostObject.GetTypeId()) as HostObjAttributes;
            if (hostObjAttributes != null)
            {
                values_HostObject.Add(hostObjAttributes.Name.Trim().ToUpper());
            }

            // The element's own name is added last, so a host whose materials carry no keyword can
            // still match through its type or instance name.
            values_HostObject.Add(hostObject.Name.Trim().ToUpper());


            foreach (string value_HostObject in values_HostObject)
            {
                foreach (string value in values)
                {
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        continue;
                    }

                    if (value_HostObject.Contains(value.Trim().ToUpper()))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// True when a material, type or element name contains any of the wood-related keywords.
        /// Because matching is by substring, "CLT" also matches inside longer names.
        /// </summary>
        public static bool IsCLT(this HostObject hostObject)
        {
            return hostObject.Is("wood", "drewno", "CLT", "timber", "rafter joist");
        }

        /// <summary>
        /// True when any gathered name contains "obnero" in any letter case.
        /// </summary>
        public static bool IsObnero(this HostObject hostObject)
        {
            return hostObject.Is("obnero");
        }

        /// <summary>
        /// Checked before CLT, sandwich panel and Obnero in ObneroSystemCompartmentationType,
        /// so a wall with both concrete and wood materials is classed as rigid.
        /// </summary>
        public static bool IsRigid(this HostObject hostObject)
        {
            // Because Is excludes ceilings, this is false for every ceiling. For floors it is the
            // only test, so it alone decides between the rigid and CLT floor classes.
            return hostObject.Is("żelbet", "zelbet", "beton", "bloczki betonowe", "concrete", "sciana masywna", "masywna");
        }

        /// <summary>
        /// Reads the layers of the host type's compound structure and returns true once both flags
        /// are set. A layer whose material name contains "wool" or "wełn" sets foundWool. Any layer
        /// whose name contains none of the concrete or wood keywords sets foundNonWool. A layer
        /// named "mineral wool" contains none of those keywords, so it sets both flags and alone
        /// gives true. Types without a compound structure give false.
        /// </summary>
        public static bool IsSandwichPanel(this HostObject hostObject)
        {
            Document document = hostObject?.Document;
            if (document == null)
            {
                return false;
            }

            HostObjAttributes hostObjAttributes = document.GetElement(hostObject.GetTypeId()) as HostObjAttributes;
            if (hostObjAttributes == null)
            {
                return false;
            }

            IEnumerable<CompoundStructureLayer> compoundStructureLayers = hostObjAttributes.GetCompoundStructure()?.GetLayers();
            if (compoundStructureLayers == null)
            {
                return false;
            }


            bool foundWool = false;
            bool foundNonWool = false;
            foreach (CompoundStructureLayer compoundStructureLayer in compoundStructureLayers)
            {
                // Names are lower-cased here, unlike Is, which upper-cases. The keywords below are
                // written in lower case to match, and layers without a material name are skipped.
                string name = (document.GetElement(compoundStructureLayer.MaterialId) as Material)?.Name?.Trim().ToLower();
                if (string.IsNullOrWhiteSpace(name))
                {
                    continue;
                }

                if (name.Contains("wool") || name.Contains("wełn"))
                {
                    foundWool = true;
                }

                if (!name.Contains("żelbet") && !name.Contains("zelbet") && !name.Contains("beton") && !name.Contains("bloczki betonowe") && !name.Contains("concrete") && !name.Contains("drewno") && !name.Contains("clt") && !name.Contains("wood"))
                {
                    foundNonWool = true;
                }

                if (foundWool && foundNonWool)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the cross-section of a straight duct. A plane through the midpoint of its
        /// location line, normal to the line, cuts the duct's largest-volume shell, and the largest
        /// section face is returned. Ducts whose location curve is not a line, or that give no
        /// shells or no section faces, return null.
        /// </summary>
        public static Face3D Profile(this Duct duct)
        {
            if (duct == null)
            {
                return null;
            }

            Autodesk.Revit.DB.Line line = (duct.Location as LocationCurve).Curve as Autodesk.Revit.DB.Line;
            if (line == null)
            {
                return null;
            }

            SAM.Geometry.Spatial.Segment3D segment3D = new Segment3D(line.GetEndPoint(0).ToSAM(true), line.GetEndPoint(1).ToSAM(true));

            SAM.Geometry.Spatial.Plane plane = new SAM.Geometry.Spatial.Plane(segment3D.Mid(), segment3D.Direction);

            List<Shell> shells = ((Autodesk.Revit.DB.Element)duct).ToSAM_Geometries<Shell>(false);
            if(shells == null || shells.Count == 0)
            {
                return null;
            }

            // Sorting descending by volume, and by area below, puts the largest piece first when
            // the geometry splits into several.
            if (shells.Count != 1)
            {
                shells.Sort((x, y) => y.Volume(0.001, 1e-06).CompareTo(x.Volume(0.001, 1e-06)));
            }

            List<Face3D> face3Ds = shells[0].Section(plane, true, 0.0349066, 1e-06, 0.001);
            if(face3Ds == null || face3Ds.Count == 0)
            {
                return null;
            }

            if(face3Ds.Count != 1)
            {
                face3Ds.Sort((x, y) => y.GetArea().CompareTo(x.GetArea()));
            }

            return face3Ds[0];
        }

        /// <summary>
        /// Sections every shell of the family instance's geometry with the given plane and returns
        /// all faces found. Null input or no shells gives null, and no shell crossing the plane
        /// gives an empty list.
        /// </summary>
        public static List<Face3D> Profiles(this FamilyInstance familyInstance, SAM.Geometry.Spatial.Plane plane)
        {
            if (familyInstance == null || plane == null)
            {
                return null;
            }

            List<Shell> shells = ((Autodesk.Revit.DB.Element)familyInstance).ToSAM_Geometries<Shell>(false);
            if(shells == null || shells.Count == 0)
            {
                return null;
            }

            List<Face3D> result = new List<Face3D>();
            foreach (Shell shell in shells)
            {
                List<Face3D> face3Ds = shell.Section(plane, true, 0.0349066, 1e-06, 0.001);
                if(face3Ds == null || face3Ds.Count == 0)
                {
                    continue;
                }    

                result.AddRange(face3Ds);
            }

            return result;
        }

        public static Core.Obnero.ObneroStructuralProtectionUsage ObneroStructuralProtectionUsage(this Autodesk.Revit.DB.Element element)
        {
            Category category = element?.Category;
            if(category == null)
            {
                return Core.Obnero.ObneroStructuralProtectionUsage.Undefined;
            }

            // A category that is not built-in has an id matching no enum case, so it falls through
            // to Undefined.
            return ((global::Autodesk.Revit.DB.BuiltInCategory)category.Id.Value).ObneroStructuralProtectionUsage();
        }

        /// <summary>
        /// Structural columns map to Column and structural framing to Beam; every other category
        /// gives Undefined.
        /// </summary>
        public static Core.Obnero.ObneroStructuralProtectionUsage ObneroStructuralProtectionUsage(this global::Autodesk.Revit.DB.BuiltInCategory builtInCategory)
        {
            switch (builtInCategory)
            {
                case global::Autodesk.Revit.DB.BuiltInCategory.OST_StructuralColumns:
                    return Core.Obnero.ObneroStructuralProtectionUsage.Column;
                case global::Autodesk.Revit.DB.BuiltInCategory.OST_StructuralFraming:
                    return Core.Obnero.ObneroStructuralProtectionUsage.Beam;
            }

            return global::Melbetia.Core.Obnero.ObneroStructuralProtectionUsage.Undefined;
        }

        /// <summary>
        /// The order of the wall checks decides the class when several keywords match: rigid, CLT,
        /// sandwich panel, Obnero, then other.
        /// </summary>
        public static Core.Obnero.ObneroSystemCompartmentationType ObneroSystemCompartmentationType(this Autodesk.Revit.DB.HostObject hostObject)
        {
            if (hostObject == null)
            {
                return Core.Obnero.ObneroSystemCompartmentationType.Undefined;
            }

            // Floors have only two outcomes: rigid when a concrete keyword matches, CLT otherwise,
            // even when no wood keyword is present.
            if (hostObject is Floor)
            {
                if (hostObject.IsRigid())
                {
                    return Core.Obnero.ObneroSystemCompartmentationType.RigidFloor;
                }
                else
                {
                    return global::Melbetia.Core.Obnero.ObneroSystemCompartmentationType.CLTFloor;
                }
            }
            else if (hostObject is Ceiling)
            {
                // Ceilings are classed by their type alone; Is returns false for them, so no
                // keyword test would apply.
                return Core.Obnero.ObneroSystemCompartmentationType.SuspendedCeilingObnero;
            }
            else if (hostObject is Wall)
            {
                if (hostObject.IsRigid())
                {
                    return Core.Obnero.ObneroSystemCompartmentationType.RigidWall;
                }

                if (hostObject.IsCLT())
                {
                    return Core.Obnero.ObneroSystemCompartmentationType.CLTWall;
                }

                if (hostObject.IsSandwichPanel())
                {
                    return Core.Obnero.ObneroSystemCompartmentationType.SandwichPanelWall;
                }

                if (hostObject.IsObnero())
                {
                    return Core.Obnero.ObneroSystemCompartmentationType.ShaftWallObnero;
                }

                // A wall matching none of the keyword tests is classed as flexible.
                return Core.Obnero.ObneroSystemCompartmentationType.FlexibleWall;
            }

            // Hosts that are not floors, ceilings or walls, such as roofs, give Undefined.
            return Core.Obnero.ObneroSystemCompartmentationType.Undefined;
        }

        public static Core.Obnero.ObneroSystemPenetrationMaterial ObneroSystemPenetrationMaterial(this Autodesk.Revit.DB.Element element)
        {
            if(element == null)
            {
                return Core.Obnero.ObneroSystemPenetrationMaterial.Undefined;
            }

            if (element is Autodesk.Revit.DB.Plumbing.Pipe)
            {
                PipeSegment pipeSegment = ((Autodesk.Revit.DB.Plumbing.Pipe)element).PipeSegment;
            }
            

            return Core.Obnero.ObneroSystemPenetrationMaterial.Undefined;
        }

        /// <summary>
        /// Classifies a penetrating element. By category alone, conduits and cable trays give
        /// Electric and duct runs give Metal. For pipes, the pipe segment name and then the pipe's
        /// own name are tested, lower-cased, against keyword groups in a fixed order. Other
        /// elements, and pipes matching no keyword, give Undefined.
        /// </summary>
        public static Core.Obnero.ObneroSystemPenetrationProductType ObneroSystemPenetrationProductType(this Autodesk.Revit.DB.Element element)
        {
            if (element == null)
            {
                return Core.Obnero.ObneroSystemPenetrationProductType.Undefined;
            }

            if (element.Category != null)
            {
                global::Autodesk.Revit.DB.BuiltInCategory builtInCategory = (global::Autodesk.Revit.DB.BuiltInCategory)element.Category.Id.Value;
                switch (builtInCategory)
                {
                    case global::Autodesk.Revit.DB.BuiltInCategory.OST_Conduit:
                        return Core.Obnero.ObneroSystemPenetrationProductType.Electric;

                    case global::Autodesk.Revit.DB.BuiltInCategory.OST_CableTray:
                        return Core.Obnero.ObneroSystemPenetrationProductType.Electric;

                    case global::Autodesk.Revit.DB.BuiltInCategory.OST_DuctCurves:
                        return Core.Obnero.ObneroSystemPenetrationProductType.Metal;
                }
            }

            

            if (element is Autodesk.Revit.DB.Plumbing.Pipe)
            {
                PipeSegment pipeSegment = ((Autodesk.Revit.DB.Plumbing.Pipe)element).PipeSegment;

                List<string> names = new List<string>();
                names.Add(pipeSegment.Name?.Trim().ToLower());
                names.Add(element.Name?.Trim().ToLower());

                Core.Obnero.ObneroSystemPenetrationProductType obneroSystemPenetrationProductType = Core.Obnero.ObneroSystemPenetrationProductType.Undefined;
                // A specific keyword in either name returns at once, while the generic plastic
                // keywords only record Plastic, which is returned after both names are checked.
                // Example: segment "pp-r 20" with pipe "steel line" first records Plastic from
                // "pp", then the pipe name hits "steel" and Metal is returned.
                foreach (string name in names)
                {
                    if (string.IsNullOrWhiteSpace(name))
                    {
                        continue;
                    }

                    // Order matters because matching is by substring. The longer keywords are
                    // tested before short generic ones such as "pp" and "pe", so "copper", which
                    // contains "pe", is classed as Metal rather than Plastic.
                    if (name.Contains("safepp") || name.Contains("ubifit"))
                    {
                        return Core.Obnero.ObneroSystemPenetrationProductType.FlueGasPipe;
                    }

                    if (name.Contains("rolux") || name.Contains("rga") || name.Contains("ppvl"))
                    {
                        return Core.Obnero.ObneroSystemPenetrationProductType.FlueGasPipeConcentric;
                    }

                    if (name.Contains("mepla") || name.Contains("henco"))
                    {
                        return Core.Obnero.ObneroSystemPenetrationProductType.Multilayer;
                    }

                    if (name.Contains("geberit") || name.Contains("poloplast") || name.Contains("nicoll") || name.Contains("girpi") || name.Contains("pipelife") || name.Contains("wavin") || name.Contains("kekelit") || name.Contains("marley"))
                    {
                        return Core.Obnero.ObneroSystemPenetrationProductType.Plastic;
                    }

                    if (name.Contains("stal") || name.Contains("steel") || name.Contains("metal") || name.Contains("copper") || name.Contains("miedź") || name.Contains("miedzi"))
                    {
                        return Core.Obnero.ObneroSystemPenetrationProductType.Metal;
                    }

                    if (name.Contains("pp") || name.Contains("pvc") || name.Contains("pcw") || name.Contains("pe") || name.Contains("px") || name.Contains("abs") || name.Contains("polypropylen") || name.Contains("polipropylen") || name.Contains("ppr") || name.Contains("plastic") || name.Contains("plastik"))
                    {
                        obneroSystemPenetrationProductType = Core.Obnero.ObneroSystemPenetrationProductType.Plastic;
                    }
                }

                if (obneroSystemPenetrationProductType != Core.Obnero.ObneroSystemPenetrationProductType.Undefined)
                {
                    return obneroSystemPenetrationProductType;
                }
            }

            return Core.Obnero.ObneroSystemPenetrationProductType.Undefined;
        }

        /// <summary>
        /// Fits one rectangle on the plane around the section of a family instance. Each section
        /// face from Profiles becomes a Rectangle3D, and its corners are projected onto the plane
        /// and converted to plane coordinates. A single Rectangle2D is built from all those points
        /// and converted back into 3D on the same plane. Faces that give no rectangle are skipped,
        /// and having no rectangle at the end gives null.
        /// </summary>
        public static SAM.Geometry.Spatial.Rectangle3D Rectangle3D(this FamilyInstance familyInstance, SAM.Geometry.Spatial.Plane plane)
        {
            if (familyInstance == null || plane == null)
            {
                return null;
            }

            List<Face3D> face3Ds = familyInstance.Profiles(plane);
            if (face3Ds == null || face3Ds.Count == 0)
            {
                // Retries when the first sectioning finds nothing, with five more attempts
                // sleeping 0, 500, 1000, 1500 and 2000 ms. That is up to 5 seconds in all,
                // blocking the calling thread throughout.
                int millisecondsTimeout = 500;

                for (int i = 0; i < 5; i++)
                {
                    Thread.Sleep(millisecondsTimeout * i);
                    face3Ds = familyInstance.Profiles(plane);
                    if (face3Ds != null && face3Ds.Count != 0)
                    {
                        break;
                    }
                }

                if (face3Ds == null || face3Ds.Count == 0)
                {
                    return null;
                }
            }

            List<Point2D> point2Ds = new List<Point2D>();
            foreach (Face3D face3D in face3Ds)
            {
                Rectangle3D face3D_Rectangle3D = SAM.Geometry.Spatial.Create.Rectangle3D(face3D);
                if (face3D_Rectangle3D == null)
                {
                    continue;
                }    

                // Projecting before converting keeps every corner in the plane's own 2D
                // coordinates, so rectangles from different faces share one frame.
                point2Ds.AddRange(face3D_Rectangle3D.GetPoints().ConvertAll(x => plane.Convert(plane.Project(x))));
            }

            SAM.Geometry.Planar.Rectangle2D rectangle2D = SAM.Geometry.Planar.Create.Rectangle2D(point2Ds);
            if (rectangle2D == null)
            {
                return null;
            }


            return plane.Convert(rectangle2D);
        }

        /// <summary>
        /// Parses the surface instance's stored Reference string for this document without
        /// resolving it to an element. A null or blank string gives null.
        /// </summary>
        public static Reference Reference(this Core.Obnero.ObneroSurfaceInstance obneroSurfaceInstance, global::Autodesk.Revit.DB.Document document)
        {
            if (obneroSurfaceInstance == null || document == null)
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(obneroSurfaceInstance.Reference))
            {
                return null;
            }

            return global::Autodesk.Revit.DB.Reference.ParseFromStableRepresentation(document, obneroSurfaceInstance.Reference);
        }

        /// <summary>
        /// Maps each SAM face of the element's geometry to the reference of the Revit face it came
        /// from. Geometry is computed with references, at fine detail and without invisible
        /// objects. Deleted or otherwise invalid elements give null.
        /// </summary>
        public static Dictionary<Face3D, Reference> ReferenceDictionary(this global::Autodesk.Revit.DB.Element element)
        {
            if (element == null)
            {
                return null;
            }

            if (!element.IsValidObject)
            {
                return null;
            }

            Transform transform = null;
            if (element is FamilyInstance)
            {
                transform = ((FamilyInstance)element).GetTotalTransform();
            }
            
            GeometryElement geometryElement = element.get_Geometry(new Options()
            {
                ComputeReferences = true,
                DetailLevel = ViewDetailLevel.Fine,
                IncludeNonVisibleObjects = false
            });

            // If Revit returns no geometry, the document is regenerated and geometry is requested
            // again up to five times, sleeping 0, 500, 1000, 1500 and 2000 ms before the attempts.
            // One last request follows if all five fail.
            if (geometryElement == null)
            {
                int millisecondsTimeout = 500;

                for (int i = 0; i <= 4; i++)
                {
                    System.Threading.Thread.Sleep(millisecondsTimeout * i);
                    element.Document.Regenerate();
                    geometryElement = element.get_Geometry(new Options()
                    {
                        ComputeReferences = true,
                        DetailLevel = ViewDetailLevel.Fine,
                        IncludeNonVisibleObjects = false
                    });

                    if(geometryElement != null)
                    {
                        break;
                    }
                    
                }
            }

            if (geometryElement == null)
            {
                geometryElement = element.get_Geometry(new Options()
                {
                    ComputeReferences = true,
                    DetailLevel = ViewDetailLevel.Fine,
                    IncludeNonVisibleObjects = false
                });
            }

            if (geometryElement == null)
            {
                return null;
            }

            // A transform is passed only for family instances; for other elements it is null, and
            // nested instances are expanded with their own transform alone.
            return geometryElement.ReferenceDictionary(transform);
        }

        /// <summary>
        /// Walks a geometry element. Each face of a solid is converted to SAM and every piece is
        /// mapped to that face's reference. Geometry instances are expanded and walked recursively,
        /// with their results merged in. Other geometry, such as curves and meshes, is ignored, and
        /// a later entry with the same key replaces an earlier one.
        /// </summary>
        private static Dictionary<Face3D, Reference> ReferenceDictionary(this GeometryElement geometryElement, Transform transform = null)
        {
            if (geometryElement == null)
            {
                return null;
            }

            Dictionary<Face3D, Reference> result = new Dictionary<Face3D, Reference>();
            foreach (GeometryObject geometryObject in geometryElement)
            {
                if (geometryObject is GeometryInstance)
                {
                    GeometryInstance geometryInstance = (GeometryInstance)geometryObject;
                    Transform transform_Temp = geometryInstance.Transform;
                    if (transform != null)
                    {
                        // The instance's own transform is multiplied by the inverse of the passed
                        // family instance transform before GetInstanceGeometry applies it. Nested
                        // instances below this level recurse without a transform.
                        transform_Temp = transform_Temp.Multiply(transform.Inverse);
                    }
                    GeometryElement geometryElement_Temp = geometryInstance.GetInstanceGeometry(transform_Temp);

                    if (geometryElement_Temp == null)
                    {
                        continue;
                    }

                    Dictionary<Face3D, Reference> dictionary = geometryElement_Temp.ReferenceDictionary();
                    if (dictionary == null || dictionary.Count <= 0)
                    {
                        continue;
                    }

                    foreach (KeyValuePair<Face3D, Reference> keyValuePair in dictionary)
                    {
                        result[keyValuePair.Key] = keyValuePair.Value;
                    }
                }
                else if (geometryObject is Solid)
                {
                    FaceArray faceArray = ((Solid)geometryObject).Faces;
                    if (faceArray == null)
                    {
                        continue;
                    }

                    foreach (Autodesk.Revit.DB.Face face in faceArray)
                    {
                        List<Face3D> face3Ds = Convert.ToSAM(face);
                        if (face3Ds == null)
                        {
                            continue;
                        }    

                        foreach(Face3D face3D in face3Ds)
                        {
                            // All SAM pieces of one Revit face share that face's reference, so
                            // several keys may map to the same reference.
                            result[face3D] = face.Reference;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the link instance only when the reference selects a RevitLinkInstance and points
        /// at an element inside the linked model. A reference to the link itself, or to an element
        /// in this document, gives null.
        /// </summary>
        public static RevitLinkInstance RevitLinkInstance(this global::Autodesk.Revit.DB.Document document, global::Autodesk.Revit.DB.Reference reference)
        {
            if (document == null || reference == null)
            {
                return null;
            }

            global::Autodesk.Revit.DB.Element element = document.GetElement(reference);
            if (element is global::Autodesk.Revit.DB.RevitLinkInstance && reference.LinkedElementId != null && reference.LinkedElementId != global::Autodesk.Revit.DB.ElementId.InvalidElementId)
            {
                return (global::Autodesk.Revit.DB.RevitLinkInstance)(object)element;
            }

            return null;
        }

        /// <summary>
        /// Parses the compartment's stored Reference and returns the link instance it goes through.
        /// The result is null when the host is in this document or the string does not parse.
        /// </summary>
        public static RevitLinkInstance RevitLinkInstance(this Core.Obnero.ObneroCompartment obneroCompartment, global::Autodesk.Revit.DB.Document document)
        {
            if (obneroCompartment == null || document == null)
            {
                return null;
            }

            Autodesk.Revit.DB.Reference reference = global::Autodesk.Revit.DB.Reference.ParseFromStableRepresentation(document, obneroCompartment.Reference);
            if (reference == null)
            {
                return null;
            }

            return document.RevitLinkInstance(reference);
        }

        /// <summary>
        /// Gives the path of the shared parameters text file in the assembly's parameters
        /// directory, or null when that directory is blank. The file's existence is not checked.
        /// </summary>
        public static string SharedParametersFilePath()
        {
            string directory = Revit.Query.ParametersDirectory(Assembly.GetExecutingAssembly());
            if(string.IsNullOrWhiteSpace(directory))
            {
                return null;
            }

            return Path.Combine(directory, "OBNERO_Shared_Parameters.txt");
        }

        /// <summary>
        /// Gives the translated names of the seven suspension parameters, each looked up by key
        /// with the matching ParameterName constant also passed. Blank results are removed, so the
        /// list can hold fewer than seven. A null translator gives null.
        /// </summary>
        public static List<string> SuspensionParameterNames(this Translator.Translator translator)
        {
            if(translator == null)
            {
                return null;
            }

            List<string> result = new List<string>
            {
                 Translator.Query.TranslateOther(translator, "RevitParameter.DuctEndSuspension", ParameterName.DuctEndSuspension),
                 Translator.Query.TranslateOther(translator, "RevitParameter.DuctStartSuspension", ParameterName.DuctStartSuspension),
                 Translator.Query.TranslateOther(translator, "RevitParameter.Suspension", ParameterName.Suspension),
                 Translator.Query.TranslateOther(translator, "RevitParameter.DuctSuspension", ParameterName.DuctSuspension),
                 Translator.Query.TranslateOther(translator, "RevitParameter.DuctBranchSuspension", ParameterName.DuctBranchSuspension),
                 Translator.Query.TranslateOther(translator, "RevitParameter.DuctLeftBranchSuspension", ParameterName.DuctLeftBranchSuspension),
                 Translator.Query.TranslateOther(translator, "RevitParameter.DuctRightBranchSuspension", ParameterName.DuctRightBranchSuspension)
            };

            result.RemoveAll(x => string.IsNullOrWhiteSpace(x));

            return result;
        }

        /// <summary>
        /// Gives the gap between two compartments, discarding the face and reference that the full
        /// overload reports.
        /// </summary>
        public static double Thickness(this Core.Obnero.ObneroCompartment obneroCompartment_1, Core.Obnero.ObneroCompartment obneroCompartment_2, Document document)
        {
            return obneroCompartment_1.Thickness(obneroCompartment_2, document, out _ , out _);
        }

        /// <summary>
        /// Measures the gap between two compartments along a face normal. It finds the face of one
        /// host looking onto a host of the other through FaceReference, casts a line along that
        /// face's normal, and intersects it with every parallel planar face of every host in both
        /// compartments. Points are sorted from one extreme, and the first neighbouring pair from
        /// two different elements gives the result, rounded to 0.0001. reference and face3D name
        /// that pair's wall face, or its later face. NaN means no such pair.
        /// </summary>
        public static double Thickness(this Core.Obnero.ObneroCompartment obneroCompartment_1, Core.Obnero.ObneroCompartment obneroCompartment_2, global::Autodesk.Revit.DB.Document document, out global::Autodesk.Revit.DB.Reference reference, out Face3D face3D)
        {
            face3D = null;
            reference = null;

            Dictionary<HostObject, Transform> dictionary_1 = obneroCompartment_1.HostObjects(document);
            if (dictionary_1 == null || dictionary_1.Count == 0)
            {
                return double.NaN;
            }

            Dictionary<HostObject, Transform> dictionary_2 = obneroCompartment_2.HostObjects(document);
            if (dictionary_2 == null || dictionary_2.Count == 0)
            {
                return double.NaN;
            }

            HostObject hostObject_First = null;
            HostObject hostObject_Last = null;

            // A wall of the first compartment leads. The loop does not break, so the last wall
            // found is used, paired with the first host of the second compartment. Failing that, a
            // wall of the second compartment leads, and otherwise the first host of each.
            foreach (HostObject hostObject in dictionary_1.Keys)
            {
                if (hostObject is Wall)
                {
                    hostObject_First = hostObject;
                    hostObject_Last = dictionary_2.Keys.FirstOrDefault();
                }
            }

            if (hostObject_First == null)
            {
                foreach (HostObject hostObject in dictionary_2.Keys)
                {
                    if (hostObject is Wall)
                    {
                        hostObject_First = hostObject;
                        hostObject_Last = dictionary_1.Keys.FirstOrDefault();
                    }
                }
            }

            if (hostObject_First == null)
            {
                hostObject_First = dictionary_1.Keys.FirstOrDefault();
                hostObject_Last = dictionary_2.Keys.FirstOrDefault();
            }

            if (hostObject_First == null || hostObject_Last == null)
            {
                return double.NaN;
            }

            // Only the out face is used here; the returned reference is discarded and the result
            // reference is set by the gap search below.
            hostObject_First.FaceReference(hostObject_Last, out face3D);
            if (face3D == null)
            {
                return double.NaN;
            }

            SAM.Geometry.Spatial.Plane plane = face3D.GetPlane();
            Vector3D normal = plane?.Normal;
            if (normal == null)
            {
                return double.NaN;
            }


            List<HostObject> hostObjects = new List<HostObject>();
            hostObjects.AddRange(dictionary_1.Keys);
            hostObjects.AddRange(dictionary_2.Keys);

            Line3D line = new Line3D(plane.Origin, normal);

            Dictionary<Point3D, Face3D> dictionary = new Dictionary<Point3D, Face3D>();
            Dictionary<Face3D, Reference> dictionary_Reference = new Dictionary<Face3D, Reference>();

            // Faces come from ReferenceDictionary, but only those whose reference resolves on the
            // host to a PlanarFace are kept, and those are converted again from that face.
            foreach (HostObject hostObject_Temp in hostObjects)
            {
                List<Reference> references = new List<Reference>();
                Dictionary<Face3D, Reference> dictionary_Faces = hostObject_Temp.ReferenceDictionary();
                if (dictionary_Faces != null && dictionary_Faces.Count != 0)
                {
                    references.AddRange(dictionary_Faces.Values);
                }

                foreach (Reference reference_Temp in references)
                {
                    GeometryObject geometryObject = hostObject_Temp.GetGeometryObjectFromReference(reference_Temp);

                    if (geometryObject is Autodesk.Revit.DB.PlanarFace)
                    {
                        List<Face3D> face3Ds = Convert.ToSAM((Autodesk.Revit.DB.Face)((Autodesk.Revit.DB.PlanarFace)geometryObject));
                        if (face3Ds != null)
                        {
                            foreach (Face3D face3D_Temp in face3Ds)
                            {
                                Vector3D normal_Temp = face3D_Temp?.GetPlane()?.Normal;
                                if (normal_Temp == null)
                                {
                                    continue;
                                }

                                if (!normal.AlmostSimilar(normal_Temp))
                                {
                                    continue;
                                }

                                PlanarIntersectionResult planarIntersectionResult = SAM.Geometry.Spatial.Create.PlanarIntersectionResult(face3D_Temp.GetPlane(), line);
                                if (planarIntersectionResult == null || !planarIntersectionResult.Intersecting)
                                {
                                    continue;
                                }

                                Point3D point3d = planarIntersectionResult.Geometry3D as Point3D;
                                if (point3d == null)
                                {
                                    continue;
                                }

                                dictionary[point3d] = face3D_Temp;
                                dictionary_Reference[face3D_Temp] = reference_Temp;
                            }
                        }
                    }
                }
            }

            List<Point3D> point3Ds = new List<Point3D>(dictionary.Keys);
            point3Ds.ExtremePoints(out Point3D point3D_Temp_1, out Point3D point3D_Temp_2);

            // Because every point lies on the line, sorting by distance from one extreme orders
            // them along it. Example: faces at 0 and 0.2 on one wall and at 0.25 and 0.45 on
            // another give points 0, 0.2, 0.25 and 0.45. The pair 0 to 0.2 shares an element and
            // is skipped, and 0.2 to 0.25 returns 0.05.
            point3Ds.SortByDistance(point3D_Temp_1);

            for (int i = 0; i < point3Ds.Count - 1; i++)
            {
                ElementId elementId_1 = dictionary_Reference[dictionary[point3Ds[i]]].ElementId;
                ElementId elementId_2 = dictionary_Reference[dictionary[point3Ds[i + 1]]].ElementId;

                // The element ids of the references are compared, so faces of one element are
                // never measured against each other.
                if (elementId_1 == elementId_2)
                {
                    continue;
                }

                if (document.GetElement(elementId_1) is Wall)
                {
                    face3D = dictionary[point3Ds[i]];
                }
                else
                {
                    face3D = dictionary[point3Ds[i + 1]];
                }

                reference = dictionary_Reference[face3D];

                return SAM.Core.Query.Round(point3Ds[i].Distance(point3Ds[i + 1]), 0.0001);
            }

            return double.NaN;
        }

        /// <summary>
        /// Gives the Revit class searched for each compartmentation category, paired with
        /// BuiltInCategory for the same value in ElementIds. Material searches Material elements
        /// rather than types. Undefined or an unlisted value gives null, which makes ElementIds
        /// return null.
        /// </summary>
        public static Type Type(this Core.Obnero.ObneroCompartmentationCategory obneroCompartmentationCategory)
        {
            if (obneroCompartmentationCategory == Core.Obnero.ObneroCompartmentationCategory.Undefined)
            {
                return null;
            }

            switch (obneroCompartmentationCategory)
            {
                case global::Melbetia.Core.Obnero.ObneroCompartmentationCategory.Floor:
                    return typeof(global::Autodesk.Revit.DB.FloorType);

                case global::Melbetia.Core.Obnero.ObneroCompartmentationCategory.Wall:
                    return typeof(global::Autodesk.Revit.DB.WallType);

                case global::Melbetia.Core.Obnero.ObneroCompartmentationCategory.Ceiling:
                    return typeof(global::Autodesk.Revit.DB.CeilingType);

                case global::Melbetia.Core.Obnero.ObneroCompartmentationCategory.Material:
                    return typeof(global::Autodesk.Revit.DB.Material);

                case global::Melbetia.Core.Obnero.ObneroCompartmentationCategory.Roof:
                    return typeof(global::Autodesk.Revit.DB.CeilingType);

                case global::Melbetia.Core.Obnero.ObneroCompartmentationCategory.ComplexCeiling:
                    return typeof(global::Autodesk.Revit.DB.RoofType);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Beams and columns are searched as Family elements, which sends ElementIds down its
        /// family path that picks a symbol by DisplayName. Reinforced ceilings are searched as
        /// ceiling types. Undefined or any other value gives null.
        /// </summary>
        public static Type Type(this Core.Obnero.ObneroReinforcedComponent obneroReinforcedComponent)
        {
            if (obneroReinforcedComponent == Core.Obnero.ObneroReinforcedComponent.Undefined)
            {
                return null;
            }

            switch (obneroReinforcedComponent)
            {
                case global::Melbetia.Core.Obnero.ObneroReinforcedComponent.ReinforcedBeam:
                    return typeof(global::Autodesk.Revit.DB.Family);

                case global::Melbetia.Core.Obnero.ObneroReinforcedComponent.ReinforcedCeiling:
                    return typeof(global::Autodesk.Revit.DB.CeilingType);

                case global::Melbetia.Core.Obnero.ObneroReinforcedComponent.ReinforcedColumn:
                    return typeof(global::Autodesk.Revit.DB.Family);

                default:
                    return null;
            }
        }
    }
}
