/*
 * Creates casing family instances for an Obnero structural protection instance around its host
 * element. For coating products it creates nothing and instead writes three shared parameters on
 * the host, reporting that through isPaint. Otherwise it gets a sized type and places one instance
 * per intersection segment of the host, or along the host's extrusion axis. Each instance is
 * oriented, its level offsets are set, it is turned and mirrored against surface references, and
 * it switches to the width/height-swapped type when it intersects the host. The public overload
 * taking a FamilySymbol follows the same steps using the type-based UpdateFamilySymbol. Every call
 * changes the document and needs an open transaction.
 */
using Autodesk.Revit.DB;
using Melbetia.Core;
using Melbetia.Core.Obnero;
using Melbetia.Translator;
using SAM.Geometry.Spatial;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melbetia.Revit.Obnero
{
    public static partial class Modify
    {
        /// <summary>
        /// isPaint becomes true once the coating branch reaches its private call, even if that call
        /// returns null. In that branch the returned list holds the existing host element, not a
        /// new instance.
        /// </summary>
        public static List<FamilyInstance> InsertCasing(this Autodesk.Revit.UI.UIApplication uIApplication, ObneroStructuralProtectionInstance obneroStructuralProtectionInstance, out bool isPaint, Melbetia.Translator.Translator translator)
        {
            isPaint = false;

            Document document = uIApplication?.ActiveUIDocument?.Document;
            if (document == null || obneroStructuralProtectionInstance == null)
            {
                return null;
            }

            ObneroCasingInstance obneroCasingInstance = obneroStructuralProtectionInstance.ObneroCasingInstance;
            if(obneroCasingInstance == null || string.IsNullOrWhiteSpace(obneroCasingInstance.Reference))
            {
                return null;
            }

            Reference reference = Reference.ParseFromStableRepresentation(document, obneroCasingInstance.Reference);
            if (reference == null)
            {
                return null;
            }

            FamilyInstance familyInstance_Casing = document.GetElement(reference) as FamilyInstance;
            if(familyInstance_Casing == null)
            {
                return null;
            }

            ObneroStructuralProtectionSystem obneroStructuralProtectionSystem_Instance = obneroStructuralProtectionInstance.ObneroStructuralProtectionSystem;
            if (obneroStructuralProtectionSystem_Instance == null)
            {
                return null;
            }

            // Undefined ends with null, and the four listed products take the coating branch.
            // Every other product falls through to placing casing instances.
            switch (obneroStructuralProtectionSystem_Instance.ObneroStructuralProtectionProduct)
            {
                case ObneroStructuralProtectionProduct.Undefined:
                    return null;

                case ObneroStructuralProtectionProduct.Promapaint_SC4:
                case ObneroStructuralProtectionProduct.Promapaint_SC3:
                case ObneroStructuralProtectionProduct.Promaspray_P300:
                case ObneroStructuralProtectionProduct.Promaspray_C450:
                    List<double> thicknesses = obneroStructuralProtectionInstance.GetThicknesses();
                    if (thicknesses == null || thicknesses.Count == 0)
                    {
                        return null;
                    }

                    // Only the first thickness is passed to the coating branch.
                    FamilyInstance familyInstance_Paint = InsertCasing(uIApplication, familyInstance_Casing, obneroStructuralProtectionInstance.GetName(), thicknesses[0], obneroStructuralProtectionInstance.GetSectionFactor(), translator);
                    isPaint = true;
                    if(familyInstance_Paint != null)
                    {
                        return new List<FamilyInstance>() { familyInstance_Paint };

                    }
                    return null;
            }

            Location location = familyInstance_Casing.Location;
            if(location == null)
            {
                return null;
            }

            FamilySymbol familySymbol = UpdateFamilySymbol(document, obneroStructuralProtectionInstance, translator);
            if(familySymbol == null)
            {
                return null;
            }

            // A type must be active before NewFamilyInstance can place it.
            if(!familySymbol.IsActive)
            {
                familySymbol.Activate();
            }

            MelbetiaExtrusion melbetiaExtrusion_Casing = familyInstance_Casing.MelbetiaExtrusion();
            if(melbetiaExtrusion_Casing == null)
            {
                return null;
            }

            // When IntersectionSegment3Ds gives nothing, the extrusion's single segment is used,
            // so at least one placement is attempted.
            List<Segment3D> segment3Ds = familyInstance_Casing.IntersectionSegment3Ds();
            if(segment3Ds == null || segment3Ds.Count == 0)
            {
                segment3Ds = new List<Segment3D>() { melbetiaExtrusion_Casing.GetSegment3D() };
            }

            // The reference point is the centroid of the section rectangle, mapped onto the
            // extrusion's plane in 3D.
            Point3D point3D_Reference = melbetiaExtrusion_Casing.Plane.Convert(melbetiaExtrusion_Casing.MelbetiaSection2D.GetRectangle2D()?.GetCentroid());

            // references stays null when there are no surface instances. Surfaces whose reference
            // cannot be resolved are skipped.
            List<Reference> references = null;
            List<ObneroSurfaceInstance> obneroSurfaceInstances = obneroCasingInstance.ObneroSurfaceInstances;
            if (obneroSurfaceInstances != null && obneroSurfaceInstances.Count != 0)
            {
                references = new List<Reference>();
                foreach (ObneroSurfaceInstance obneroSurfaceInstance in obneroSurfaceInstances)
                {
                    Reference reference_ObneroSurfaceInstance = Query.Reference(obneroSurfaceInstance, document);
                    if (reference_ObneroSurfaceInstance == null)
                    {
                        continue;
                    }

                    references.Add(reference_ObneroSurfaceInstance);
                }
            }

            List<FamilyInstance> result = new List<FamilyInstance>();
            foreach (Segment3D segment3D in segment3Ds)
            {
                FamilyInstance familyInstance = null;

                // Each segment is moved by the vector from its projection of the reference point
                // to that point, so the instance runs along the section centroid. Example: a
                // segment on the Z axis with centroid (0.1, 0, z) moves by (0.1, 0, 0).
                Vector3D vector3D = new Vector3D(segment3D.Project(point3D_Reference), point3D_Reference);
                Line line = Convert.ToRevit(segment3D.GetMoved(vector3D) as Segment3D);

                if (location is LocationPoint)
                {
                    // A point-located host gets a column at the line's start. A curve-located host
                    // gets an instance along the line, placed as a beam unless the type is a
                    // structural column.
                    familyInstance = document.Create.NewFamilyInstance(line.GetEndPoint(0), familySymbol, document.GetElement(familyInstance_Casing.LevelId) as Level, Autodesk.Revit.DB.Structure.StructuralType.Column);
                }
                else if (location is LocationCurve)
                {
                    Autodesk.Revit.DB.Structure.StructuralType structuralType = Autodesk.Revit.DB.Structure.StructuralType.Beam;
                    if(familySymbol.Category != null && familySymbol.Category.Id.Value == (long)BuiltInCategory.OST_StructuralColumns)
                    {
                        structuralType = Autodesk.Revit.DB.Structure.StructuralType.Column;
                    }

                    familyInstance = document.Create.NewFamilyInstance(line, familySymbol, document.GetElement(familyInstance_Casing.LevelId) as Level, structuralType);
                }

                // A segment where placement gave nothing is skipped, and the loop moves on to the
                // next.
                if (familyInstance == null)
                {
                    continue;
                }

                // The four offsets are zeroed first; SetOffsets at the end of the loop sets them
                // again from the references.
                Melbetia.Revit.Modify.SetOffset(familyInstance, MelbetiaParameterName.Offset_1, 0);
                Melbetia.Revit.Modify.SetOffset(familyInstance, MelbetiaParameterName.Offset_2, 0);
                Melbetia.Revit.Modify.SetOffset(familyInstance, MelbetiaParameterName.Offset_3, 0);
                Melbetia.Revit.Modify.SetOffset(familyInstance, MelbetiaParameterName.Offset_4, 0);

                result.Add(familyInstance);

                if (location is LocationPoint)
                {
                    // For a point host, the new instance is turned about the host's facing×hand
                    // axis through its base point. AngleTo is unsigned, so the turn can go the
                    // wrong way. angle_2 is then measured after that turn and applied about the
                    // reversed axis. Example: a wrong 90° turn leaves the facings 180° apart, and
                    // 180° about the reversed axis brings them together.
                    Line line_axis = Line.CreateUnbound(line.GetEndPoint(0), familyInstance_Casing.FacingOrientation.CrossProduct(familyInstance_Casing.HandOrientation));

                    double angle = familyInstance_Casing.FacingOrientation.AngleTo(familyInstance.FacingOrientation);
                    familyInstance.Location.Rotate(line_axis, angle);

                    if (!SAM.Core.Query.AlmostEqual(familyInstance.HandOrientation.X, familyInstance_Casing.HandOrientation.X, 0.001) || !SAM.Core.Query.AlmostEqual(familyInstance.HandOrientation.Y, familyInstance_Casing.HandOrientation.Y, 0.001))
                    {
                        double angle_2 = familyInstance_Casing.FacingOrientation.AngleTo(familyInstance.FacingOrientation);
                        familyInstance.Location.Rotate(Line.CreateUnbound(line_axis.Origin, -line_axis.Direction), angle_2);
                    }
                }

                // Base and top offsets come from the lower and upper Z of the line relative to
                // each level's elevation. Example: Z values of 3 and 13 with a level at 0 give
                // base 3 and top 13.
                Parameter parameter = familyInstance.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM);
                if (parameter != null && !parameter.IsReadOnly)
                {
                    Level level = document.GetElement(familyInstance.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM).AsElementId()) as Level;
                    double value = Math.Min(line.GetEndPoint(0).Z, line.GetEndPoint(1).Z);
                    parameter.Set(value - level.Elevation);
                }

                parameter = familyInstance.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM);
                if (parameter != null && !parameter.IsReadOnly)
                {
                    Level level = document.GetElement(familyInstance.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM).AsElementId()) as Level;
                    double value = Math.Max(line.GetEndPoint(0).Z, line.GetEndPoint(1).Z);
                    parameter.Set(value - level.Elevation);
                }

                parameter = familyInstance.get_Parameter(BuiltInParameter.FRAME_ROTATION_ANGLE);
                if (parameter != null && !parameter.IsReadOnly)
                {
                    parameter.Set(1);
                }

                if (references != null && references.Count() != 0)
                {
                    // The document is regenerated before RotateAndMirror so it sees current
                    // geometry, and again after so the next checks see its result.
                    document.Regenerate();
                    Melbetia.Revit.Modify.RotateAndMirror(familyInstance, references);
                    document.Regenerate();
                }

                // If the new instance intersects the host, its type becomes the inverted,
                // width/height-swapped type. familySymbol is reassigned, so later segments are
                // placed with that type.
                if (Enumerable.Count(new FilteredElementCollector(document, new List<ElementId>() { familyInstance.Id }).WherePasses(new ElementIntersectsElementFilter(familyInstance_Casing)).ToElementIds()) != 0)
                {
                    familySymbol = UpdateFamilySymbol(document, obneroStructuralProtectionInstance, translator, true);
                    if (familySymbol == null)
                    {
                        return null;
                    }

                    if (!familySymbol.IsActive)
                    {
                        familySymbol.Activate();
                    }

                    familyInstance.ChangeTypeId(familySymbol.Id);
                }

                Melbetia.Revit.Modify.SetOffsets(familyInstance, references);
            }

            return result;
        }

        /// <summary>
        /// Places casing instances from a given type. Point hosts get the centroid shift. Curve
        /// hosts are placed as beams on the segment moved by 0.04 along world Z, with no centroid
        /// shift. The inverted type is derived from each new instance's current type.
        /// </summary>
        public static List<FamilyInstance> InsertCasing(this ObneroCasingInstance obneroCasingInstance, FamilySymbol familySymbol)
        {
            Document document = familySymbol?.Document;
            if(document == null)
            {
                return null;
            }

            if (obneroCasingInstance == null || string.IsNullOrWhiteSpace(obneroCasingInstance.Reference))
            {
                return null;
            }

            Reference reference = Reference.ParseFromStableRepresentation(document, obneroCasingInstance.Reference);
            if (reference == null)
            {
                return null;
            }

            FamilyInstance familyInstance = document.GetElement(reference) as FamilyInstance;
            if (familyInstance == null)
            {
                return null;
            }

            familySymbol = UpdateFamilySymbol(familySymbol, obneroCasingInstance);
            if (familySymbol == null)
            {
                return null;
            }

            if (!familySymbol.IsActive)
            {
                familySymbol.Activate();
            }

            Location location = familyInstance.Location;
            if (location == null)
            {
                return null;
            }

            MelbetiaExtrusion melbetiaExtrusion_Casing = familyInstance.MelbetiaExtrusion();
            if (melbetiaExtrusion_Casing == null)
            {
                return null;
            }

            List<Segment3D> segment3Ds = familyInstance.IntersectionSegment3Ds();
            if (segment3Ds == null || segment3Ds.Count == 0)
            {
                segment3Ds = new List<Segment3D>() { melbetiaExtrusion_Casing.GetSegment3D() };
            }

            Point3D point3D_Reference = melbetiaExtrusion_Casing.Plane.Convert(melbetiaExtrusion_Casing.MelbetiaSection2D.GetRectangle2D()?.GetCentroid());

            List<Reference> references = null;
            List<ObneroSurfaceInstance> obneroSurfaceInstances = obneroCasingInstance.ObneroSurfaceInstances;
            if (obneroSurfaceInstances != null && obneroSurfaceInstances.Count != 0)
            {
                references = new List<Reference>();
                foreach (ObneroSurfaceInstance obneroSurfaceInstance in obneroSurfaceInstances)
                {
                    Reference reference_ObneroSurfaceInstance = Query.Reference(obneroSurfaceInstance, document);
                    if (reference_ObneroSurfaceInstance == null)
                    {
                        continue;
                    }

                    references.Add(reference_ObneroSurfaceInstance);
                }
            }

            List<FamilyInstance> result = new List<FamilyInstance>();
            foreach (Segment3D segment3D in segment3Ds)
            {
                FamilyInstance familyInstance_Section = null;

                Line line_Section = null;
                if (location is LocationPoint)
                {
                    Vector3D vector3D = new Vector3D(segment3D.Project(point3D_Reference), point3D_Reference);
                    line_Section = Convert.ToRevit(segment3D.GetMoved(vector3D) as Segment3D);

                    familyInstance_Section = document.Create.NewFamilyInstance(line_Section.GetEndPoint(0), familySymbol, document.GetElement(familyInstance.LevelId) as Level, Autodesk.Revit.DB.Structure.StructuralType.Column);
                }
                else if (location is LocationCurve)
                {
                    Vector3D vector3D = Vector3D.WorldZ * 0.04;

                    line_Section = Convert.ToRevit(segment3D.GetMoved(vector3D) as Segment3D);

                    familyInstance_Section = document.Create.NewFamilyInstance(line_Section, familySymbol, document.GetElement(familyInstance.LevelId) as Level, Autodesk.Revit.DB.Structure.StructuralType.Beam);
                }

                if (familyInstance_Section == null)
                {
                    continue;
                }

                Melbetia.Revit.Modify.SetOffset(familyInstance_Section, MelbetiaParameterName.Offset_1, 0);
                Melbetia.Revit.Modify.SetOffset(familyInstance_Section, MelbetiaParameterName.Offset_2, 0);
                Melbetia.Revit.Modify.SetOffset(familyInstance_Section, MelbetiaParameterName.Offset_3, 0);
                Melbetia.Revit.Modify.SetOffset(familyInstance_Section, MelbetiaParameterName.Offset_4, 0);

                result.Add(familyInstance_Section);

                if (location is LocationPoint)
                {
                    Line line_axis = Line.CreateUnbound(line_Section.GetEndPoint(0), familyInstance.FacingOrientation.CrossProduct(familyInstance.HandOrientation));

                    double angle = familyInstance.FacingOrientation.AngleTo(familyInstance_Section.FacingOrientation);
                    familyInstance_Section.Location.Rotate(line_axis, angle);

                    if (!SAM.Core.Query.AlmostEqual(familyInstance_Section.HandOrientation.X, familyInstance.HandOrientation.X, 0.001) || !SAM.Core.Query.AlmostEqual(familyInstance_Section.HandOrientation.Y, familyInstance.HandOrientation.Y, 0.001))
                    {
                        double angle_2 = familyInstance.FacingOrientation.AngleTo(familyInstance_Section.FacingOrientation);
                        familyInstance_Section.Location.Rotate(Line.CreateUnbound(line_axis.Origin, -line_axis.Direction), angle_2);
                    }
                }

                Parameter parameter = familyInstance_Section.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM);
                if (parameter != null && !parameter.IsReadOnly)
                {
                    Level level = document.GetElement(familyInstance_Section.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM).AsElementId()) as Level;
                    double value = Math.Min(line_Section.GetEndPoint(0).Z, line_Section.GetEndPoint(1).Z);
                    parameter.Set(value - level.Elevation);
                }

                parameter = familyInstance_Section.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM);
                if (parameter != null && !parameter.IsReadOnly)
                {
                    Level level = document.GetElement(familyInstance_Section.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM).AsElementId()) as Level;
                    double value = Math.Max(line_Section.GetEndPoint(0).Z, line_Section.GetEndPoint(1).Z);
                    parameter.Set(value - level.Elevation);
                }

                if (references != null && references.Count() != 0)
                {
                    document.Regenerate();
                    Melbetia.Revit.Modify.RotateAndMirror(familyInstance_Section, references);
                    document.Regenerate();
                }

                if (Enumerable.Count(new FilteredElementCollector(document, new List<ElementId>() { familyInstance_Section.Id }).WherePasses(new ElementIntersectsElementFilter(familyInstance)).ToElementIds()) != 0)
                {
                    // The inverted type is built from the section's current type name. That type
                    // is itself the sized one from UpdateFamilySymbol at the start.
                    familySymbol = UpdateFamilySymbol(familyInstance_Section.Symbol, obneroCasingInstance, true);
                    if (familySymbol == null)
                    {
                        return null;
                    }

                    if (!familySymbol.IsActive)
                    {
                        familySymbol.Activate();
                    }

                    familyInstance_Section.ChangeTypeId(familySymbol.Id);
                }


                Melbetia.Revit.Modify.SetOffsets(familyInstance_Section, references);
            }

            return result;
        }

        /// <summary>
        /// Coating path: no instance is created. It makes sure the type, thickness and
        /// section-factor shared parameters are bound to the element's category, adding any it did
        /// not find. It then writes name, thickness (mm) and section factor onto the element and
        /// returns that same element.
        /// </summary>
        private static FamilyInstance InsertCasing(Autodesk.Revit.UI.UIApplication uIApplication, FamilyInstance familyInstance, string name, double thickness, double sectionFactor, Melbetia.Translator.Translator translator)
        {
            if(string.IsNullOrWhiteSpace(name) || double.IsNaN(thickness) || double.IsNaN(sectionFactor))
            {
                return null;
            }


            Document document = familyInstance?.Document;
            if (document == null)
            {
                return null;
            }

            BuiltInCategory builtInCategory = (BuiltInCategory)familyInstance.Category.Id.Value;
            // A category id of -1, the invalid id, ends the method.
            if ((long)builtInCategory == -1)
            {
                return null;
            }

            var iterator = document.ParameterBindings?.ForwardIterator();
            if (iterator == null)
            {
                return null;
            }

            iterator.Reset();

            ElementBinding elementBinding_factor = null;
            Definition definition_factor = null;

            ElementBinding elementBinding_thickness = null;
            Definition definition_thickness = null;

            ElementBinding elementBinding_type = null;
            Definition definition_type = null;

            string name_type = translator.TranslateOther("RevitParameter.StructuralProtectionType", ParameterName.StructuralProtectionType);
            string name_thickness = translator.TranslateOther("RevitParameter.StructuralProtectionThickness", ParameterName.StructuralProtectionThickness);
            string name_factor = translator.TranslateOther("RevitParameter.StructuralProtectionSectionFactor", ParameterName.StructuralProtectionSectionFactor);

            // The loop breaks at the first definition matching any of the three names. At most one
            // binding is captured, and the other two are treated as missing below.
            while (iterator.MoveNext())
            {
                Definition definition = iterator.Key;
                if (definition == null)
                {
                    continue;
                }

                if (definition.Name.Equals(name_type))
                {
                    elementBinding_type = (ElementBinding)iterator.Current;
                    definition_type = definition;
                    break;
                }
                else if (definition.Name.Equals(name_thickness))
                {
                    elementBinding_thickness = (ElementBinding)iterator.Current;
                    definition_thickness = definition;
                    break;
                }
                else if (definition.Name.Equals(name_factor))
                {
                    elementBinding_factor = (ElementBinding)iterator.Current;
                    definition_factor = definition;
                    break;
                }

                if (elementBinding_factor != null && elementBinding_thickness != null && elementBinding_type != null)
                {
                    break;
                }
            }

            // A found binding that lacks the element's category gets it inserted, and the binding
            // is reinserted so the change takes effect.
            if (elementBinding_type != null)
            {
                CategorySet categorySet = elementBinding_type.Categories;
                if (!categorySet.Contains(familyInstance.Category))
                {
                    categorySet.Insert(familyInstance.Category);
                    elementBinding_type.Categories = categorySet;

                    document.ParameterBindings.ReInsert(definition_type, elementBinding_type);
                }
            }

            if (elementBinding_factor != null)
            {
                CategorySet categorySet = elementBinding_factor.Categories;
                if (!categorySet.Contains(familyInstance.Category))
                {
                    categorySet.Insert(familyInstance.Category);
                    elementBinding_factor.Categories = categorySet;

                    document.ParameterBindings.ReInsert(definition_factor, elementBinding_factor);
                }
            }

            if (elementBinding_thickness != null)
            {
                CategorySet categorySet = elementBinding_thickness.Categories;
                if (!categorySet.Contains(familyInstance.Category))
                {
                    categorySet.Insert(familyInstance.Category);
                    elementBinding_thickness.Categories = categorySet;

                    document.ParameterBindings.ReInsert(definition_thickness, elementBinding_thickness);
                }
            }

            // Missing parameters are added from the file at SharedParametersFilePath, in the
            // AnalysisResults group, bound to this element's category only.
            if (elementBinding_type == null || elementBinding_factor == null || elementBinding_thickness == null)
            {
                using (SharedParameterFileWrapper sharedParameterFileWrapper = new SharedParameterFileWrapper(uIApplication.Application))
                {
                    ForgeTypeId groupTypeId = Autodesk.Revit.DB.GroupTypeId.AnalysisResults;
                    BuiltInCategory[] builtInCategories = new BuiltInCategory[] { builtInCategory };


                    sharedParameterFileWrapper.Open(Query.SharedParametersFilePath());

                    if(elementBinding_type == null)
                    {
                        sharedParameterFileWrapper.Add(document, name_type, builtInCategories, groupTypeId, true);
                    }

                    if (elementBinding_thickness == null)
                    {
                        sharedParameterFileWrapper.Add(document, name_thickness, builtInCategories, groupTypeId, true);
                    }

                    if (elementBinding_factor == null)
                    {
                        sharedParameterFileWrapper.Add(document, name_factor, builtInCategories, groupTypeId, true);
                    }

                    sharedParameterFileWrapper.Close();
                }
            }

            Parameter parameter;

            // Each value is written only when the lookup finds a writable parameter of the
            // expected storage type. Thickness is converted from millimetres, while the section
            // factor is set unchanged.
            parameter = familyInstance.LookupParameter(name_thickness);
            if(parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.Double)
            {
                double value = thickness;
                value = UnitUtils.ConvertToInternalUnits(value, UnitTypeId.Millimeters);

                parameter.Set(value);
            }

            parameter = familyInstance.LookupParameter(name_type);
            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.String)
            {
                parameter.Set(name);
            }

            parameter = familyInstance.LookupParameter(name_factor);
            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.Double)
            {
                parameter.Set(sectionFactor);
            }

            return familyInstance;
        }
    }
}
