/*
 * Places casing family instances around an existing column or beam and keeps the casing family
 * types, their shared parameters and their bindings in step with a system description.
 * InsertCasing is the entry point. It asks UpdateFamilySymbol for a matching type, places one
 * instance per segment, then aligns, offsets and re-types each instance. UpdateFamilySymbol finds,
 * loads or duplicates a type by name and fills it through UpdateParameters plus size, thickness
 * and variant values. SetOffset writes single millimetre values, and UpdateElementBindings binds
 * the shared parameter definitions those type parameters depend on.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Melbetia.Core;
using Melbetia.Core.Fentedor;
using SAM.Geometry.Spatial;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melbetia.Revit.Fentedor
{
    public static class Modify
    {
        /// <summary>
        /// Returns the new casing instances, or null when the system, the document, the host's
        /// location, its extrusion or the family type can't be had. Instances are only made when
        /// the host's location is a point (placed as columns) or a curve (placed as beams).
        /// Otherwise the list comes back empty. The references passed in are the faces treated as
        /// not clad; they change the type name, the side count and the orientation.
        /// </summary>
        public static List<FamilyInstance> InsertCasing(this FamilyInstance familyInstance, FentedorSystem fentedorSystem, IEnumerable<Reference> references, Melbetia.Translator.Translator translator)
        {
            if (fentedorSystem == null)
            {
                return null;
            }

            Document document = familyInstance?.Document;
            if(document == null)
            {
                return null;
            }

            Location location = familyInstance.Location;
            if(location == null)
            {
                return null;
            }

            // The extrusion supplies both the cross-section used to size the type and the fallback
            // axis segment when no intersection segments are found.
            MelbetiaExtrusion melbetiaExtrusion = familyInstance.MelbetiaExtrusion();
            if (melbetiaExtrusion == null)
            {
                return null;
            }

            // The host's own category is reused, so a column gets a casing type from the column
            // category and a beam one from the framing category.
            FamilySymbol familySymbol = document.UpdateFamilySymbol((BuiltInCategory)familyInstance.Category.Id.IntegerValue, fentedorSystem, translator, melbetiaExtrusion.MelbetiaSection2D, references);
            if (familySymbol == null)
            {
                return null;
            }

            // Revit needs a family type to be active before instances of it can be placed.
            if(!familySymbol.IsActive)
            {
                familySymbol.Activate();
            }

            // Segments come from the host's intersections at a tolerance of 0.1. When there are
            // none, the extrusion's single axis segment stands in, so at least one placement is
            // tried.
            List<Segment3D> segment3Ds = familyInstance.IntersectionSegment3Ds(0.1);
            if(segment3Ds == null || segment3Ds.Count == 0)
            {
                segment3Ds = new List<Segment3D>() { melbetiaExtrusion.GetSegment3D() };
            }

            List<FamilyInstance> result = new List<FamilyInstance>();

            foreach(Segment3D segment3D in segment3Ds)
            {
                FamilyInstance familyInstance_New = null;

                // The segment is converted to a Revit line in internal units. The line serves as
                // the beam curve, and its first end point serves as the column insertion point.
                Line line = segment3D.ToRevit();

                if (location is LocationPoint)
                {
                    familyInstance_New = document.Create.NewFamilyInstance(line.GetEndPoint(0), familySymbol, document.GetElement(familyInstance.LevelId) as Level, StructuralType.Column);
                }
                else if (location is LocationCurve)
                {
                    familyInstance_New = document.Create.NewFamilyInstance(line, familySymbol, document.GetElement(familyInstance.LevelId) as Level, StructuralType.Beam);
                }

                // A null here means the host's location was neither point nor curve, so this
                // segment yields no instance.
                if (familyInstance_New == null)
                {
                    continue;
                }

                // All four offset parameters are zeroed so the casing starts flush with its
                // placement geometry; parameters absent from the family are skipped inside
                // SetOffset.
                Melbetia.Revit.Modify.SetOffset(familyInstance_New, MelbetiaParameterName.Offset_1, 0);
                Melbetia.Revit.Modify.SetOffset(familyInstance_New, MelbetiaParameterName.Offset_2, 0);
                Melbetia.Revit.Modify.SetOffset(familyInstance_New, MelbetiaParameterName.Offset_3, 0);
                Melbetia.Revit.Modify.SetOffset(familyInstance_New, MelbetiaParameterName.Offset_4, 0);

                result.Add(familyInstance_New);

                // Only columns are turned to match the host. Beams take their orientation from the
                // placement line.
                if (location is LocationPoint)
                {
                    // The rotation axis passes through the insertion point along facing × hand of
                    // the host, which is its local up direction.
                    Line axis = Line.CreateUnbound(line.GetEndPoint(0), familyInstance.FacingOrientation.CrossProduct(familyInstance.HandOrientation));
                    double angle = familyInstance.FacingOrientation.AngleTo(familyInstance_New.FacingOrientation);
                    familyInstance_New.Location.Rotate(axis, angle);
                    // AngleTo gives an unsigned angle (0 to π), so the first turn may go the wrong
                    // way. If the hand direction's X and Y still differ by more than 0.001, the
                    // angle is measured again and the instance is turned about the reversed axis
                    // to bring it back.
                    if (!SAM.Core.Query.AlmostEqual(familyInstance_New.HandOrientation.X, familyInstance.HandOrientation.X, 0.001) || !SAM.Core.Query.AlmostEqual(familyInstance_New.HandOrientation.Y, familyInstance.HandOrientation.Y, 0.001))
                    {
                        angle = familyInstance.FacingOrientation.AngleTo(familyInstance_New.FacingOrientation);
                        familyInstance_New.Location.Rotate(Line.CreateUnbound(axis.Origin, -axis.Direction), angle);
                    }
                }

                Parameter parameter;

                // The base offset is the lower end of the segment minus the base level's
                // elevation. For example, a segment from Z 3 to Z 10 with the base level at 2
                // gives an offset of 1, in internal units.
                parameter = familyInstance_New.get_Parameter(BuiltInParameter.SCHEDULE_BASE_LEVEL_OFFSET_PARAM);
                if(parameter != null && !parameter.IsReadOnly)
                {
                    Level level = document.GetElement(familyInstance_New.get_Parameter(BuiltInParameter.SCHEDULE_BASE_LEVEL_PARAM).AsElementId()) as Level;
                    double value = Math.Min(line.GetEndPoint(0).Z, line.GetEndPoint(1).Z);
                    parameter.Set(value - level.Elevation);
                }

                // The top offset is taken the same way from the higher end and the top level. With
                // the segment above and a top level at 9, the result is 1.
                parameter = familyInstance_New.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM);
                if (parameter != null && !parameter.IsReadOnly)
                {
                    Level level = document.GetElement(familyInstance_New.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM).AsElementId()) as Level;
                    double value = Math.Max(line.GetEndPoint(0).Z, line.GetEndPoint(1).Z);
                    parameter.Set(value - level.Elevation);
                }

                // Regenerating before and after the rotate-and-mirror step makes sure it reads
                // current geometry and that later steps see its result.
                if (references != null && references.Count() != 0)
                {
                    document.Regenerate();
                    familyInstance_New.RotateAndMirror(references);
                    document.Regenerate();
                }

                // If the placed casing still intersects the host, the section is taken as turned a
                // quarter. The type is rebuilt with inverted set, so width and height are swapped,
                // and the instance is switched to that type.
                if (new FilteredElementCollector(document, new List<ElementId>() { familyInstance_New.Id }).WherePasses(new ElementIntersectsElementFilter(familyInstance)).ToElementIds().Count != 0)
                {
                    familySymbol = document.UpdateFamilySymbol((BuiltInCategory)familyInstance.Category.Id.IntegerValue, fentedorSystem, translator, melbetiaExtrusion.MelbetiaSection2D, references, true);
                    if (familySymbol == null)
                    {
                        return null;
                    }
                    if (!familySymbol.IsActive)
                    {
                        familySymbol.Activate();
                    }
                    familyInstance_New.ChangeTypeId(familySymbol.Id);
                }

                // Regeneration is needed here so the offsets computed next see the final type and
                // position.
                document.Regenerate();

                // The two offsets come from the system and are applied together with the extrusion
                // and references to the finished instance.
                Query.Offsets(fentedorSystem, out double offset1, out double offset2);
                familyInstance_New.SetOffsets(melbetiaExtrusion, references, offset1, offset2);
            }

            return result;
        }

        /// <summary>
        /// Writes a length given in millimetres to the named instance parameter. A null instance, a
        /// blank name, a NaN value, or a missing or read-only parameter leaves it unchanged. For
        /// example, 25 is converted to about 0.082 internal feet before it is set, and 0 stays 0.
        /// </summary>
        public static void SetOffset(FamilyInstance familyInstance, string name, double value)
        {
            if(familyInstance == null || string.IsNullOrWhiteSpace(name) ||  double.IsNaN(value))
            {
                return;
            }

            Parameter parameter = familyInstance.LookupParameter(name);
            if(parameter == null || parameter.IsReadOnly)
            {
                return;
            }

            double value_Temp = value;
            value_Temp = UnitUtils.ConvertToInternalUnits(value_Temp, UnitTypeId.Millimeters);

            parameter.Set(value_Temp);
        }

        /// <summary>
        /// Copies the system's descriptive and performance data onto the type's parameters. Each
        /// parameter name comes from the translator, with the constant as fallback. A value is
        /// written only when the parameter exists, is writable and has the expected storage type,
        /// so families lacking a parameter are left untouched.
        /// </summary>
        public static void UpdateParameters(this ElementType elementType, FentedorSystem fentedorSystem, Melbetia.Translator.Translator translator)
        {
            if(elementType == null || fentedorSystem == null)
            {
                return;
            }

            Parameter parameter = elementType.get_Parameter(BuiltInParameter.ALL_MODEL_URL);
            if(parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.String)
            {
                // The two built-in URL and manufacturer fields are set directly. The manufacturer
                // receives a fixed text and not a value from the system.
                parameter.Set(fentedorSystem.URL);
            }

            parameter = elementType.get_Parameter(BuiltInParameter.ALL_MODEL_MANUFACTURER);
            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.String)
            {
                parameter.Set("Fentedor sp. z o.o.");
            }

            parameter = elementType.LookupParameter(Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.SystemName", FentedorParameterName.SystemName));
            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.String)
            {
                parameter.Set(fentedorSystem.Name);
            }

            parameter = elementType.LookupParameter(Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.SystemType", FentedorParameterName.SystemType));
            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.String)
            {
                parameter.Set(fentedorSystem.FentedorSystemType.ToString());
            }

            parameter = elementType.LookupParameter(Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.DatasheetPath", FentedorParameterName.DatasheetPath));
            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.String)
            {
                parameter.Set(fentedorSystem.DatasheetPath);
            }

            parameter = elementType.LookupParameter(Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.DatasheetPath_FirePerformance", FentedorParameterName.DatasheetPath_FirePerformance));
            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.String)
            {
                parameter.Set(fentedorSystem.DatasheetPath_FirePerformance);
            }

            parameter = elementType.LookupParameter(Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.DatasheetPath_TechnicalAssessment", FentedorParameterName.DatasheetPath_TechnicalAssessment));
            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.String)
            {
                parameter.Set(fentedorSystem.DatasheetPath_TechnicalAssessment);
            }

            parameter = elementType.LookupParameter(Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.Density_Acoustic", FentedorParameterName.Density_Acoustic));
            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.Double)
            {
                // Values looked up in the specification count only when found and not NaN. Each is
                // converted from its stated unit, here kilograms per cubic metre, into Revit
                // internal units.
                if(fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.Density_Acoustic, out double value, true))
                {
                    if(!double.IsNaN(value))
                    {
                        value = UnitUtils.ConvertToInternalUnits(value, UnitTypeId.KilogramsPerCubicMeter);
                        parameter.Set(value);
                    }
                }
            }

            parameter = elementType.LookupParameter(Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.Density_FirePerformance", FentedorParameterName.Density_FirePerformance));
            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.Double)
            {
                if (fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.Density_FirePerformance, out double value, true))
                {
                    if (!double.IsNaN(value))
                    {
                        value = UnitUtils.ConvertToInternalUnits(value, UnitTypeId.KilogramsPerCubicMeter);
                        parameter.Set(value);
                    }
                }
            }

            parameter = elementType.LookupParameter(Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.FirePerformance", FentedorParameterName.FirePerformance));
            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.String)
            {
                // Null-conditional ToString means a missing fire rating writes null to the
                // parameter and does not skip it.
                parameter.Set(fentedorSystem.FirePerformance?.ToString());
            }

            // String-valued specification entries are written as found, without unit conversion,
            // but only when the lookup succeeds.
            parameter = elementType.LookupParameter(Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.InsulationThickness_Acustic", FentedorParameterName.InsulationThickness_Acustic));
            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.String)
            {
                if(fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.InsulationThickness_Acustic, out string value, true))
                {
                    parameter.Set(value);
                }
            }

            parameter = elementType.LookupParameter(Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.InsulationThickness_FirePerformance", FentedorParameterName.InsulationThickness_FirePerformance));
            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.String)
            {
                if (fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.InsulationThickness_FirePerformance, out string value, true))
                {
                    parameter.Set(value);
                }
            }

            // MaxHeight is a nullable number in millimetres and is converted to internal length
            // before being set.
            parameter = elementType.LookupParameter(Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.MaxHeight", FentedorParameterName.MaxHeight));
            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.Double)
            {
                if(fentedorSystem.MaxHeight != null && fentedorSystem.MaxHeight != null && !double.IsNaN((double)fentedorSystem.MaxHeight))
                {
                    double value = (double)fentedorSystem.MaxHeight;
                    value = UnitUtils.ConvertToInternalUnits(value, UnitTypeId.Millimeters);
                    parameter.Set(value);
                }
            }

            parameter = elementType.LookupParameter(Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.SoundInsulation", FentedorParameterName.SoundInsulation));
            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.String)
            {
                parameter.Set(fentedorSystem.SoundInsulation?.ToString());
            }

            // Weight is taken as kilograms per square metre and converted to internal units.
            parameter = elementType.LookupParameter(Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.Weight", FentedorParameterName.Weight));
            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.Double)
            {
                if (fentedorSystem.Weight != null && fentedorSystem.Weight != null && !double.IsNaN((double)fentedorSystem.Weight))
                {
                    double value = (double)fentedorSystem.Weight;
                    value = UnitUtils.ConvertToInternalUnits(value, UnitTypeId.KilogramsPerSquareMeter);
                    parameter.Set(value);
                }
            }

            parameter = elementType.LookupParameter(Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.MinSuspension", FentedorParameterName.MinSuspension));
            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.Double)
            {
                if (fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.MinSuspension, out double value, true))
                {
                    if (!double.IsNaN(value))
                    {
                        value = UnitUtils.ConvertToInternalUnits(value, UnitTypeId.Millimeters);
                        parameter.Set(value);
                    }
                }
            }

            parameter = elementType.LookupParameter(Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.SupportType", FentedorParameterName.SupportType));
            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.String)
            {
                if (fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.SupportType, out string value, true))
                {
                    parameter.Set(value);
                }
            }

            parameter = elementType.LookupParameter(Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.FireProtectionSide", FentedorParameterName.FireProtectionSide));
            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.String)
            {
                if (fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.FireProtectionSide, out string value, true))
                {
                    parameter.Set(value);
                }
            }

            parameter = elementType.LookupParameter(Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.SoundAbsorption", FentedorParameterName.SoundAbsorption));
            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.String)
            {
                if (fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.SoundAbsorption, out string value, true))
                {
                    parameter.Set(value);
                }
            }

            // The maximum load is treated as a mass in kilograms.
            parameter = elementType.LookupParameter(Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.MaxLoad", FentedorParameterName.MaxLoad));
            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.Double)
            {
                if (fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.MaxLoad, out double value, true))
                {
                    if (!double.IsNaN(value))
                    {
                        value = UnitUtils.ConvertToInternalUnits(value, UnitTypeId.Kilograms);
                        parameter.Set(value);
                    }
                }
            }

            // Both smoke protection values are flow rates in cubic metres per hour.
            parameter = elementType.LookupParameter(Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.SmokeProtection_20", FentedorParameterName.SmokeProtection_20));
            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.Double)
            {
                if (fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.SmokeProtection_20, out double value, true))
                {
                    if (!double.IsNaN(value))
                    {
                        value = UnitUtils.ConvertToInternalUnits(value, UnitTypeId.CubicMetersPerHour);
                        parameter.Set(value);
                    }
                }
            }

            parameter = elementType.LookupParameter(Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.SmokeProtection_200", FentedorParameterName.SmokeProtection_200));
            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.Double)
            {
                if (fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.SmokeProtection_200, out double value, true))
                {
                    if (!double.IsNaN(value))
                    {
                        value = UnitUtils.ConvertToInternalUnits(value, UnitTypeId.CubicMetersPerHour);
                        parameter.Set(value);
                    }
                }
            }

            parameter = elementType.LookupParameter(Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.SoundInsulationGain", FentedorParameterName.SoundInsulationGain));
            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.String)
            {
                if (fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.SoundInsulationGain, out string value, true))
                {
                    parameter.Set(value);
                }
            }

            parameter = elementType.LookupParameter(Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.MountingMethod", FentedorParameterName.MountingMethod));
            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.String)
            {
                if (fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.MountingMethod, out string value, true))
                {
                    parameter.Set(value);
                }
            }

            parameter = elementType.LookupParameter(Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.AntiburglaryCertificatePath", FentedorParameterName.AntiburglaryCertificatePath));
            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.String)
            {
                if (fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.AntiburglaryCertificatePath, out string value, true))
                {
                    parameter.Set(value);
                }
            }

            parameter = elementType.LookupParameter(Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.AntiburglaryResistanceClass", FentedorParameterName.AntiburglaryResistanceClass));
            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.String)
            {
                if (fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.AntiburglaryResistanceClass, out string value, true))
                {
                    parameter.Set(value);
                }
            }

            // The heat transfer coefficient is stored in watts per square metre kelvin before
            // conversion.
            parameter = elementType.LookupParameter(Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.HeatTransferCoefficient", FentedorParameterName.HeatTransferCoefficient));
            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.Double)
            {
                if (fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.HeatTransferCoefficient, out double value, true))
                {
                    if (!double.IsNaN(value))
                    {
                        value = UnitUtils.ConvertToInternalUnits(value, UnitTypeId.WattsPerSquareMeterKelvin);
                        parameter.Set(value);
                    }
                }
            }

            parameter = elementType.LookupParameter(Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.MaxConstructionSpan", FentedorParameterName.MaxConstructionSpan));
            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.Double)
            {
                if (fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.MaxConstructionSpan, out double value, true))
                {
                    if (!double.IsNaN(value))
                    {
                        value = UnitUtils.ConvertToInternalUnits(value, UnitTypeId.Millimeters);
                        parameter.Set(value);
                    }
                }
            }

            // Material usages are fetched through the running application's manager. If that
            // manager, or its system manager, is absent, the list is null and nothing is written.
            parameter = elementType.LookupParameter(Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.MaterialUsages", FentedorParameterName.MaterialUsages));
            if(parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.String)
            {
                List<FentedorMaterialUsage> fentedorMaterialUsages = ExternalApplication.FentedorRevitManager?.FentedorSystemManager?.GetFentedorMaterialUsages(fentedorSystem);
                if(fentedorMaterialUsages != null)
                {
                    List<string> values = new List<string>();
                    // Numbering advances only for written entries, so a skipped null or unnamed
                    // usage doesn't leave a gap. For example, usages A, (blank), B become "1.A -
                    // …" and "2.B - …".
                    int index = 1;
                    foreach(FentedorMaterialUsage fentedorMaterialUsage in fentedorMaterialUsages)
                    {
                        if(fentedorMaterialUsage == null || string.IsNullOrWhiteSpace(fentedorMaterialUsage.Name))
                        {
                            continue;
                        }
                        // Each line reads index, name, quantity per square metre and unit; Trim
                        // removes the trailing space when the unit is empty.
                        string value = $"{index}.{fentedorMaterialUsage.Name} - {fentedorMaterialUsage.QuantityPerSquereMeter} {fentedorMaterialUsage.Unit}".Trim();
                        values.Add(value);
                        index++;
                    }

                    // Lines are joined with newline characters; an empty result leaves the
                    // parameter's current text in place.
                    if(values != null && values.Count != 0)
                    {
                        parameter.Set(string.Join("\n", values));
                    }
                }
            }
        }

        /// <summary>
        /// Returns the family type that matches the system, category, section size and excluded
        /// faces, creating it if needed, or null on failure. Existing types are matched by family
        /// name and type name, so calling it again with the same inputs reuses the type and
        /// refreshes its parameters. Passing inverted swaps width and height.
        /// </summary>
        public static FamilySymbol UpdateFamilySymbol(this Document document, BuiltInCategory builtInCategory, FentedorSystem fentedorSystem, Melbetia.Translator.Translator translator, MelbetiaSection2D melbetiaSection2D = null, IEnumerable<Reference> references = null, bool inverted = false)
        {
            if(document == null || fentedorSystem == null)
            {
                return null;
            }

            // The family name joins the system type's description and the category's display name
            // with " - ". Every loaded or reused casing family in this category must carry this
            // exact name.
            string familyName = (SAM.Core.Query.Description(fentedorSystem.FentedorSystemType) + " - " + document.Settings.Categories[builtInCategory].Name);
            List<FamilySymbol> familySymbols = new FilteredElementCollector(document).OfCategory(builtInCategory).WhereElementIsElementType().Cast<FamilySymbol>().ToList();
            familySymbols.RemoveAll(x => x.FamilyName != familyName);

            double? width = null;
            double? height = null;

            if (melbetiaSection2D != null)
            {
                // Section dimensions are scaled by 1000 into millimetres, so 0.3 becomes 300; they
                // are converted back to internal units when written. With inverted, the section's
                // width fills height and its height fills width.
                Melbetia.Core.Query.DisplayDimensions(melbetiaSection2D, out double directionalWidth, out double directionalHeight, out double directionalThickness);
                if (!double.IsNaN(directionalWidth))
                {
                    if(inverted)
                    {
                        height = directionalWidth * 1000;
                    }
                    else
                    {
                        width = directionalWidth * 1000;
                    }
                }

                if (!double.IsNaN(directionalHeight))
                {
                    if (inverted)
                    {
                        width = directionalHeight * 1000;
                    }
                    else
                    {
                        height = directionalHeight * 1000;
                    }
                }
            }

            // The type name encodes the system, the size and the references. Any change to these
            // produces a different type name and therefore a separate type.
            string name = Query.FamilySymbolName(fentedorSystem, width, height, references);

            FamilySymbol result = familySymbols.Find(x => x.Name == name);
            if(result == null)
            {
                // When no family of the expected name is in the document, the family file for the
                // category and system type is loaded and renamed to the expected family name.
                if(familySymbols == null || familySymbols.Count == 0)
                {
                    string path = Query.FamilyPath(builtInCategory, fentedorSystem.FentedorSystemType);
                    if (string.IsNullOrWhiteSpace(path))
                    {
                        return null;
                    }

                    Family family;

                    if (!document.LoadFamily(path, out family))
                    {
                        return null;
                    }

                    family.Name = familyName;

                    // Only the family's first type is kept and renamed; the others are deleted.
                    // This relies on the loaded family holding at least one type.
                    familySymbols = family.GetFamilySymbolIds().Cast<ElementId>().ToList().ConvertAll(x => document.GetElement(x) as FamilySymbol);
                    for (int i = 1; i < familySymbols.Count; i++)
                    {
                        document.Delete(familySymbols[i].Id);
                    }

                    result = familySymbols[0];
                    result.Name = name;
                }
                else
                {
                    // When the family is present but lacks this name, its first type is duplicated
                    // under the new name and then overwritten by the steps below.
                    result = (familySymbols[0].Duplicate(name) as FamilySymbol);
                }
            }

            if(result == null)
            {
                return null;
            }

            result.UpdateParameters(fentedorSystem, translator);

            Parameter parameter = null;

            parameter = result.LookupParameter(Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.PlateConfiguration", FentedorParameterName.PlateConfiguration));
            if (parameter != null && !parameter.IsReadOnly)
            {
                // The plate configuration is an integer, and the critical temperature is converted
                // from degrees Celsius.
                if (fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.PlateConfiguration, out int value, true))
                {
                    parameter.Set(value);
                }
            }

            parameter = result.LookupParameter(Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.CriticalTemperature", FentedorParameterName.CriticalTemperature));
            if (parameter != null && !parameter.IsReadOnly)
            {
                if (fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.CriticalTemperature, out double value, true))
                {
                    value = UnitUtils.ConvertToInternalUnits(value, UnitTypeId.Celsius);
                    parameter.Set(value);
                }
            }

            parameter = result.LookupParameter(Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.ProtectionMountingMethod", FentedorParameterName.ProtectionMountingMethod));
            if (parameter != null && !parameter.IsReadOnly)
            {
                // An index of -1 means the system gives no mounting method, and the parameter
                // keeps its value.
                int index = Query.ProtectionMountingMethodIndex(fentedorSystem);
                if (index != -1)
                {
                    parameter.Set(index);
                }
            }

            // The same board thickness, in millimetres, goes to up to four thickness parameters
            // named Thickness1 to Thickness4 by the translator, with a built-in fallback name for
            // each.
            double board_Thickness = Melbetia.Core.Fentedor.Query.CalculatedBoardThickness(fentedorSystem);
            if(!double.IsNaN(board_Thickness))
            {
                board_Thickness = UnitUtils.ConvertToInternalUnits(board_Thickness, UnitTypeId.Millimeters);
                for (int i = 1; i <= 4; i++)
                {
                    string parameterName = Melbetia.Translator.Query.TranslateOther(translator, $"Thickness{i}", $"Grubość_{i} (Płyta)");
                    parameter = result.LookupParameter(parameterName);
                    if (parameter != null && !parameter.IsReadOnly)
                    {
                        parameter.Set(board_Thickness);
                    }
                }
            }

            if (width != null && width != null && !double.IsNaN((double)width))
            {
                parameter = result.LookupParameter(MelbetiaParameterName.Width);
                if (parameter != null && !parameter.IsReadOnly)
                {
                    double value = (double)width;
                    value = UnitUtils.ConvertToInternalUnits(value, UnitTypeId.Millimeters);
                    parameter.Set(value);
                }
            }

            if (height != null && height != null && !double.IsNaN((double)height))
            {
                parameter = result.LookupParameter(MelbetiaParameterName.Height);
                if (parameter != null && !parameter.IsReadOnly)
                {
                    double value = (double)height;
                    value = UnitUtils.ConvertToInternalUnits(value, UnitTypeId.Millimeters);
                    parameter.Set(value);
                }
            }

            // Each reference is one side that needs no protection. With none, 4 sides are
            // protected; with one reference, 3.
            int sidesNumberCalculated = references == null ? 4 : 4 - references.Count();

            parameter = result.LookupParameter(Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.FireSidesNumber", FentedorParameterName.FireSidesNumber));
            if (parameter != null && !parameter.IsReadOnly)
            {
                parameter.Set(sidesNumberCalculated);
            }

            // The variant is chosen from the nested types the family allows for this parameter.
            // The first whose name contains the side count as text wins; with no match, the
            // variant is not set.
            parameter = result.LookupParameter(Melbetia.Translator.Query.TranslateOther(translator, "RevitParameter.Wariant", FentedorParameterName.Wariant));
            if (parameter != null && !parameter.IsReadOnly)
            {
                ElementId elementId_Wariant = null;
                foreach(ElementId elementId in result.Family.GetFamilyTypeParameterValues(parameter.Id))
                {
                    if(!(document.GetElement(elementId) is NestedFamilyTypeReference nestedFamilyTypeReference))
                    {
                        continue;
                    }

                    if(!nestedFamilyTypeReference.TypeName.Contains(sidesNumberCalculated.ToString()))
                    {
                        continue;
                    }

                    elementId_Wariant = elementId;
                    break;
                }

                if (elementId_Wariant != null)
                {
                    parameter.Set(elementId_Wariant);
                }
            }

            return result;
        }

        /// <summary>
        /// Binds the manager's shared parameters to their categories in the document, so that
        /// the types made from systems can take their values. Parameters already bound are kept.
        /// </summary>
        public static void UpdateElementBindings(this Document document, MelbetiaParameterManager melbetiaParameterManager)
        {
            if (document == null || melbetiaParameterManager == null)
            {
                return;
            }

            // Revit reads shared parameter definitions only from the application's current shared
            // parameter file, so the manager's file is switched in just long enough to open it.
            Autodesk.Revit.ApplicationServices.Application application = document.Application;

            // The application's own shared parameter file is put back once the file is read.
            string sharedParametersFilename = application.SharedParametersFilename;
            application.SharedParametersFilename = melbetiaParameterManager.SharedParametersFilePath;
            DefinitionFile definitionFile = application.OpenSharedParameterFile();
            application.SharedParametersFilename = sharedParametersFilename;
            if (definitionFile == null)
            {
                return;
            }

            foreach (ElementBindingData elementBindingData in melbetiaParameterManager.ElementBindingDatas)
            {
                // Groups are searched in order, and the first one holding a definition with the
                // binding's name is used. A name found in no group is skipped.
                Definition definition = definitionFile.Groups.Select(x => x.Definitions[elementBindingData.Name]).FirstOrDefault(x => x != null);
                if (definition == null || document.ParameterBindings.Contains(definition))
                {
                    continue;
                }

                CategorySet categorySet = application.Create.NewCategorySet();
                // Every category listed for the parameter joins one set, so a single binding
                // covers them all.
                elementBindingData.BuiltInCategories.ForEach(x => categorySet.Insert(document.Settings.Categories[x]));

                // Depending on the binding data, the parameter is bound per instance or per type
                // and placed under its given parameter group.
                Binding binding = elementBindingData.Instance ? (Binding)application.Create.NewInstanceBinding(categorySet) : application.Create.NewTypeBinding(categorySet);
                document.ParameterBindings.Insert(definition, binding, elementBindingData.BuiltInParameterGroup);
            }
        }

    }
}
