/*
 * Finds or brings family types (FamilySymbols) into a Revit document for the Obnero systems. A
 * by-name overload first looks in the document and otherwise copies the named family's first type
 * out of an external file; the fire-stopping and dilatation overloads only choose that file and
 * name. Two casing overloads read the casing element's section size, name a type after width and
 * height, reuse or duplicate a type with that name, and write its parameters. UpdateFamilySymbols
 * resolves a horizontal and a vertical duct fitting type, loading missing families through
 * temporary .rfa files. Revit changes here (CopyElements, Duplicate, Set, LoadFamily) need an
 * active transaction in the target document, and UpdateFamilySymbols opens its own.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using Melbetia.Core;
using Melbetia.Core.Obnero;
using Melbetia.Revit;
using Melbetia.Translator;
using SAM.Core;
using SAM.Geometry;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Melbetia.Revit.Obnero
{
    public static partial class Modify
    {
        /// <summary>
        /// Returns null for a null application or document, a blank name or path, or a path that
        /// does not exist. Family names must match exactly. If the family is already in the
        /// document, its type is returned as is and the file is never opened.
        /// </summary>
        public static FamilySymbol UpdateFamilySymbol(this Autodesk.Revit.UI.UIApplication uIApplication, Document document, string path, string name, Melbetia.Translator.Translator translator)
        {
            if (uIApplication == null || document == null)
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(name) || string.IsNullOrWhiteSpace(path))
            {
                return null;
            }

            if (!File.Exists(path))
            {
                return null;
            }

            Family family = null;
            FilteredElementCollector filteredElementCollector = new FilteredElementCollector(document);
            filteredElementCollector = filteredElementCollector.OfClass(typeof(Family));
            if (filteredElementCollector != null)
            {
                List<Family> families = filteredElementCollector.Cast<Family>().ToList();
                if (families != null && families.Count != 0)
                {
                    // Find takes the first family with that exact name, or null when there is
                    // none.
                    family = families.Find(x => x.Name == name);
                }
            }

            if (family != null)
            {
                filteredElementCollector = new FilteredElementCollector(document);
                filteredElementCollector = filteredElementCollector.WherePasses(new FamilySymbolFilter(family.Id));

                // Returns the first type of the existing family in collector order. Which type
                // that is depends on the document, not on any name.
                return document.GetElement(filteredElementCollector.FirstElementId()) as FamilySymbol;
            }

            Document document_ObneroDuct = null;
            try
            {
                // Opens the file as a second document in the same session. Any exception while
                // opening makes the method return null.
                document_ObneroDuct = uIApplication.Application.OpenDocumentFile(path);
            }
            catch
            {
                if (document_ObneroDuct != null)
                {
                    document_ObneroDuct.Close(false);
                }

                return null;
            }

            if (document_ObneroDuct == null)
            {
                return null;
            }

            // From here on, lookups run against the opened source document, not the target.
            filteredElementCollector = new FilteredElementCollector(document_ObneroDuct);
            filteredElementCollector = filteredElementCollector.OfClass(typeof(Family));

            if (filteredElementCollector == null)
            {
                return null;
            }

            List<Family> families_ObneroDuct = filteredElementCollector.Cast<Family>().ToList();
            if (families_ObneroDuct == null && families_ObneroDuct.Count == 0)
            {
                return null;
            }

            // The named family must also exist in the source file, otherwise the result is null.
            Family family_ObneroDuct = families_ObneroDuct.Find(x => x.Name == name);
            if (family_ObneroDuct == null)
            {
                return null;
            }

            filteredElementCollector = new FilteredElementCollector(document_ObneroDuct);
            filteredElementCollector = filteredElementCollector.WherePasses(new FamilySymbolFilter(family_ObneroDuct.Id));

            // Only the first type of the source family is copied. Copying a type brings its family
            // along into the target document.
            List<ElementId> elementIds = new List<ElementId>() { filteredElementCollector.FirstElementId() };

            CopyPasteOptions copyPasteOptions = new CopyPasteOptions();
            copyPasteOptions.SetDuplicateTypeNamesHandler(new DestinationDuplicateTypeNamesHandler_UseDestinatonTypes());

            // A null transform copies without moving. The copy goes from the source document into
            // the target document, which needs an open transaction.
            ICollection<ElementId> elementIds_copied = ElementTransformUtils.CopyElements(document_ObneroDuct, elementIds, document, null, copyPasteOptions);

            // The source is closed without saving once the copy is done. The copied ids refer to
            // the target document, so they stay valid.
            document_ObneroDuct.Close(false);

            // Returns the first copied element that is a FamilySymbol, or null if none of them is.
            foreach (ElementId elementId in elementIds_copied)
            {
                if (document.GetElement(elementId) is FamilySymbol familySymbol)
                {
                    return familySymbol;
                }
            }

            return null;
        }

        /// <summary>
        /// Uses the system's Name as the family name and the fire-stopping family path, so the
        /// system must not be null.
        /// </summary>
        public static FamilySymbol UpdateFamilySymbol(this Autodesk.Revit.UI.UIApplication uIApplication, Document document, ObneroFireStoppingSystem obneroFireStoppingSystem, Melbetia.Translator.Translator translator)
        {
            return uIApplication.UpdateFamilySymbol(document, Query.FamilyPath(ObneroSystemType.FireStopping, translator), obneroFireStoppingSystem.Name, translator);
        }

        /// <summary>
        /// Builds a sized type for a structural protection casing. It resolves the casing element
        /// from its stored stable reference and takes width and height from the element's section.
        /// The family is chosen by the casing's category and the type name from the instance and
        /// dimensions. It then reuses or creates a type with that name and writes size, board, fire
        /// and temperature parameters. Any failed step returns null.
        /// </summary>
        public static FamilySymbol UpdateFamilySymbol(this Document document, ObneroStructuralProtectionInstance obneroStructuralProtectionInstance, Melbetia.Translator.Translator translator, bool inverted = false)
        {
            if(document == null || obneroStructuralProtectionInstance == null)
            {
                return null;
            }

            ObneroCasingInstance obneroCasingInstance = obneroStructuralProtectionInstance.ObneroCasingInstance;
            if (obneroCasingInstance == null || string.IsNullOrWhiteSpace(obneroCasingInstance.Reference))
            {
                return null;
            }

            Reference reference = Reference.ParseFromStableRepresentation(document, obneroCasingInstance.Reference);
            if (reference == null)
            {
                return null;
            }

            FamilyInstance familyInstance_Casing = document.GetElement(reference) as FamilyInstance;
            if (familyInstance_Casing == null)
            {
                return null;
            }

            MelbetiaExtrusion melbetiaExtrusion_Casing = familyInstance_Casing.MelbetiaExtrusion();
            if (melbetiaExtrusion_Casing == null)
            {
                return null;
            }

            MelbetiaSection2D melbetiaSection2D = melbetiaExtrusion_Casing.MelbetiaSection2D;
            if(melbetiaSection2D == null)
            {
                return null;
            }

            double width = double.NaN;
            double height = double.NaN;

            // DisplayDimensions outputs height first, then width.
            Core.Query.DisplayDimensions(melbetiaSection2D, out double height_Section, out double width_Section, out double _);

            // The axes are swapped on purpose. Without inverted, section height becomes type
            // width. Example: height 0.3 and width 0.2 give width 300 and height 200; inverted
            // gives width 200 and height 300. The ×1000 values are later treated as millimetres.
            if (!double.IsNaN(height_Section))
            {
                if (!inverted)
                {
                    width = height_Section * 1000;
                }
                else
                {
                    height = height_Section * 1000;
                }
            }

            if (!double.IsNaN(width_Section))
            {
                if (!inverted)
                {
                    height = width_Section * 1000;
                }
                else
                {
                    width = width_Section * 1000;
                }
            }

            // The casing's category is used both to pick the family file name and to filter
            // candidate families by category.
            BuiltInCategory builtInCategory = (BuiltInCategory)familyInstance_Casing.Category.Id.Value;

            // The family name is the file name, without extension, returned by FamilyName for this
            // category.
            string fileName = Path.GetFileNameWithoutExtension(Query.FamilyName(builtInCategory, translator));

            if (string.IsNullOrWhiteSpace(fileName))
            {
                return null;
            }

            string name = Query.FamilySymbolName(obneroStructuralProtectionInstance, width, height);
            if(string.IsNullOrWhiteSpace(name))
            {
                return null;
            }

            Family family = null;

            List<Family> families = new FilteredElementCollector(document).OfClass(typeof(Family)).Cast<Family>().ToList();
            if (families != null && families.Count != 0)
            {
                // A family counts only when both its name and its category match. A same-named
                // family in another category is ignored.
                family = families.Find(x => x.Name == fileName && x.FamilyCategory != null && x.FamilyCategoryId.Value == (long)builtInCategory);
            }

            string name_ObneroCasing = Query.FamilyPath(builtInCategory, translator);

            if (family == null)
            {
                if (string.IsNullOrWhiteSpace(name_ObneroCasing) || !File.Exists(name_ObneroCasing))
                {
                    return null;
                }

                // Loads the family from its file when it is not in the document. If this gives no
                // family, the check below returns null.
                document.LoadFamily(name_ObneroCasing, out family);
            }

            if(family == null)
            {
                return null;
            }

            FamilySymbol result = null;

            // A type already carrying the computed name is reused, so calls with the same instance
            // and dimensions share one type.
            IEnumerable<ElementId> elementIds = family.GetFamilySymbolIds();
            if (elementIds != null && elementIds.Count() != 0)
            {
                foreach (ElementId elementId in elementIds)
                {
                    if (document.GetElement(elementId) is FamilySymbol familySymbol_Temp && familySymbol_Temp.Name == name)
                    {
                        result = familySymbol_Temp;
                        break;
                    }
                }

            }

            if (result == null)
            {
                // With no type of that name, a template type is chosen by the number of protected
                // sides.
                int sides = obneroStructuralProtectionInstance.GetSides();

                string name_section = Query.FamilySymbolName(sides, translator);

                // A family with no types gets just the section-named type loaded from the file.
                // That type keeps its section name and is not renamed. A load failure is reported
                // through the translator (message 22) and returns null.
                if (elementIds == null || elementIds.Count() == 0)
                {
                    if (string.IsNullOrWhiteSpace(name_ObneroCasing) || !File.Exists(name_ObneroCasing) || string.IsNullOrWhiteSpace(name_section))
                    {
                        return null;
                    }

                    try
                    {
                        document.LoadFamilySymbol(name_ObneroCasing, name_section, out result);
                    }
                    catch(Exception)
                    {
                        Melbetia.Translator.Query.Message(translator, 22, "Nie można załadować symbolu rodziny");
                        return null;
                    }
                }
                else
                {
                    // The template is picked in this order: the type named name_section; else the
                    // first type whose Variant parameter text contains the translated
                    // "TypeName.{sides}SidedVariant" value, ignoring case; else the family's first
                    // type. Example: sides 3 looks up "TypeName.3SidedVariant".
                    ElementId elementId = null;
                    if(!string.IsNullOrWhiteSpace(name_section))
                    {
                        foreach (ElementId elementId_Temp in elementIds)
                        {
                            if (document.GetElement(elementId_Temp) is FamilySymbol familySymbol_Temp && familySymbol_Temp.Name == name_section)
                            {
                                elementId = elementId_Temp;
                                break;
                            }
                        }
                    }

                    if(elementId == null)
                    {
                        string value = translator.TranslateOther($"TypeName.{sides}SidedVariant");
                        if(!string.IsNullOrWhiteSpace(value))
                        {
                            string variant = translator.TranslateOther("RevitParameter.Variant", ParameterName.Variant);
                            foreach (ElementId elementId_Temp in elementIds)
                            {
                                if (document.GetElement(elementId_Temp) is FamilySymbol familySymbol_Temp)
                                {
                                    Parameter parameter = familySymbol_Temp.LookupParameter(variant);
                                    if(parameter != null && parameter.HasValue)
                                    {
                                        string value_Temp = parameter.AsValueString();
                                        if(value_Temp != null)
                                        {
                                            if(value_Temp.ToUpper().Contains(value.ToUpper()))
                                            {
                                                elementId = elementId_Temp;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if(elementId == null)
                    {
                        elementId = elementIds.ElementAt(0);
                    }

                    result = document.GetElement(elementId) as FamilySymbol;

                    // The chosen template is duplicated under the computed name. The parameters
                    // below are written to the copy, not to the template.
                    result = result.Duplicate(name) as FamilySymbol;
                }
            }

            if (result == null)
            {
                return null;
            }

            // Width and height are written only when they were computed (not NaN) and the
            // parameter exists and is writable. Millimetres become internal feet, so 300 mm
            // becomes about 0.984.
            Parameter parameter_Temp = null;
            if (!double.IsNaN(width))
            {
                parameter_Temp = result.LookupParameter(MelbetiaParameterName.Width);
                if (parameter_Temp != null && !parameter_Temp.IsReadOnly)
                {
                    double value = width;
                    value = UnitUtils.ConvertToInternalUnits(value, UnitTypeId.Millimeters);
                    parameter_Temp.Set(value);
                }
            }

            if (!double.IsNaN(height))
            {
                parameter_Temp = result.LookupParameter(MelbetiaParameterName.Height);
                if (parameter_Temp != null && !parameter_Temp.IsReadOnly)
                {
                    double value = height;
                    value = UnitUtils.ConvertToInternalUnits(value, UnitTypeId.Millimeters);
                    parameter_Temp.Set(value);
                }
            }

            string name_Parameter = null;

            // Each parameter name goes through the translator with a ParameterName fallback. Each
            // write also checks the storage type, so a parameter of the wrong kind is skipped
            // without error.
            name_Parameter = translator.TranslateOther("RevitParameter.BoardCount", ParameterName.BoardCount);
            parameter_Temp = result.LookupParameter(name_Parameter);
            if (parameter_Temp != null && !parameter_Temp.IsReadOnly && parameter_Temp.StorageType == StorageType.Integer)
            {
                parameter_Temp.Set(obneroStructuralProtectionInstance.GetBoardCount());
            }

            name_Parameter = translator.TranslateOther("RevitParameter.FireResistance", ParameterName.FireResistance);
            parameter_Temp = result.LookupParameter(name_Parameter);
            if (parameter_Temp != null && !parameter_Temp.IsReadOnly && parameter_Temp.StorageType == StorageType.String && obneroStructuralProtectionInstance.ObneroFirePerformance != ObneroFirePerformance.Undefined)
            {
                // Writes "REI" followed by FirePreformance's text for the performance, only when
                // the performance is not Undefined.
                string value = $"REI{Core.Obnero.Query.FirePreformance(obneroStructuralProtectionInstance.ObneroFirePerformance)}";
                parameter_Temp.Set(value);
            }

            name_Parameter = translator.TranslateOther("RevitParameter.FireProtectionSidesCount", ParameterName.FireProtectionSidesCount);
            parameter_Temp = result.LookupParameter(name_Parameter);
            if (parameter_Temp != null && !parameter_Temp.IsReadOnly && parameter_Temp.StorageType == StorageType.Integer)
            {
                parameter_Temp.Set(obneroStructuralProtectionInstance.GetSides());
            }

            ObneroStructuralProtectionSystem obneroStructuralProtectionSystem = obneroStructuralProtectionInstance.ObneroStructuralProtectionSystem;
            if(obneroStructuralProtectionSystem != null)
            {
                name_Parameter = translator.TranslateOther("RevitParameter.CriticalTemperature", ParameterName.CriticalTemperature);
                parameter_Temp = result.LookupParameter(name_Parameter);
                if (parameter_Temp != null && !parameter_Temp.IsReadOnly && parameter_Temp.StorageType == StorageType.Double)
                {
                    // The critical temperature is treated as Celsius and converted to Revit's
                    // internal temperature unit before setting.
                    double value = obneroStructuralProtectionSystem.CriticalTempearature;
                    value = UnitUtils.ConvertToInternalUnits(value, UnitTypeId.Celsius);
                    parameter_Temp.Set(value);
                }

                // Up to four board thicknesses are written in list order, each in millimetres. The
                // nesting means thickness n is written only when the list has at least n entries,
                // and entries beyond the fourth are ignored.
                List<double> thicknesses = obneroStructuralProtectionSystem.Thicknesses;
                if(thicknesses != null)
                {
                    double thickness = double.NaN;
                    if(thicknesses.Count > 0)
                    {
                        thickness = thicknesses[0];
                        name_Parameter = translator.TranslateOther("RevitParameter.BoardThickness_1", ParameterName.BoardThickness_1);
                        parameter_Temp = result.LookupParameter(name_Parameter);
                        if (parameter_Temp != null && !parameter_Temp.IsReadOnly && parameter_Temp.StorageType == StorageType.Double)
                        {
                            thickness = UnitUtils.ConvertToInternalUnits(thickness, UnitTypeId.Millimeters);
                            parameter_Temp.Set(thickness);
                        }

                        if(thicknesses.Count > 1)
                        {
                            thickness = thicknesses[1];
                            name_Parameter = translator.TranslateOther("RevitParameter.BoardThickness_2", ParameterName.BoardThickness_2);
                            parameter_Temp = result.LookupParameter(name_Parameter);
                            if (parameter_Temp != null && !parameter_Temp.IsReadOnly && parameter_Temp.StorageType == StorageType.Double)
                            {
                                thickness = UnitUtils.ConvertToInternalUnits(thickness, UnitTypeId.Millimeters);
                                parameter_Temp.Set(thickness);
                            }

                            if (thicknesses.Count > 2)
                            {
                                thickness = thicknesses[2];
                                name_Parameter = translator.TranslateOther("RevitParameter.BoardThickness_3", ParameterName.BoardThickness_3);
                                parameter_Temp = result.LookupParameter(name_Parameter);
                                if (parameter_Temp != null && !parameter_Temp.IsReadOnly && parameter_Temp.StorageType == StorageType.Double)
                                {
                                    thickness = UnitUtils.ConvertToInternalUnits(thickness, UnitTypeId.Millimeters);
                                    parameter_Temp.Set(thickness);
                                }

                                if (thicknesses.Count > 3)
                                {
                                    thickness = thicknesses[3];
                                    name_Parameter = translator.TranslateOther("RevitParameter.BoardThickness_4", ParameterName.BoardThickness_4);
                                    parameter_Temp = result.LookupParameter(name_Parameter);
                                    if (parameter_Temp != null && !parameter_Temp.IsReadOnly && parameter_Temp.StorageType == StorageType.Double)
                                    {
                                        thickness = UnitUtils.ConvertToInternalUnits(thickness, UnitTypeId.Millimeters);
                                        parameter_Temp.Set(thickness);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Sizes an existing type for a casing. It uses the same section reading and axis swap as
        /// above, but names the new type from this type's own name plus dimensions. A type with
        /// that name in the same category and family is reused, otherwise familySymbol is
        /// duplicated. Only width and height are written.
        /// </summary>
        public static FamilySymbol UpdateFamilySymbol(this FamilySymbol familySymbol, ObneroCasingInstance obneroCasingInstance, bool inverted = false)
        {
            Document document = familySymbol?.Document;
            if (document == null)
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

            FamilyInstance familyInstance_Casing = document.GetElement(reference) as FamilyInstance;
            if (familyInstance_Casing == null)
            {
                return null;
            }

            MelbetiaExtrusion melbetiaExtrusion_Casing = familyInstance_Casing.MelbetiaExtrusion();
            if (melbetiaExtrusion_Casing == null)
            {
                return null;
            }

            MelbetiaSection2D melbetiaSection2D = melbetiaExtrusion_Casing.MelbetiaSection2D;
            if (melbetiaSection2D == null)
            {
                return null;
            }

            double width = double.NaN;
            double height = double.NaN;

            Core.Query.DisplayDimensions(melbetiaSection2D, out double height_Section, out double width_Section, out double _);

            if (!double.IsNaN(height_Section))
            {
                if (!inverted)
                {
                    width = height_Section * 1000;
                }
                else
                {
                    height = height_Section * 1000;
                }
            }

            if (!double.IsNaN(width_Section))
            {
                if (!inverted)
                {
                    height = width_Section * 1000;
                }
                else
                {
                    width = width_Section * 1000;
                }
            }

            string name = Query.FamilySymbolName(familySymbol.Name, width, height);
            if (string.IsNullOrWhiteSpace(name))
            {
                return null;
            }

            // The search is limited to the same category and family id with an exact name. The
            // input type itself is returned only when it already has the computed name.
            FamilySymbol result = new FilteredElementCollector(document).OfCategory((BuiltInCategory)familySymbol.Category.Id.Value).OfClass(typeof(FamilySymbol)).Cast<FamilySymbol>().ToList()?.Find(x => x.Family.Id == familySymbol.Family.Id && x.Name == name);
            if (result == null)
            {
                familySymbol = familySymbol.Duplicate(name) as FamilySymbol;
            }
            else
            {
                familySymbol = result;
            }

            if (familySymbol == null)
            {
                return null;
            }

            Parameter parameter = null;
            if (!double.IsNaN(width))
            {
                parameter = familySymbol.LookupParameter(MelbetiaParameterName.Width);
                if (parameter != null && !parameter.IsReadOnly)
                {
                    double value = width;
                    value = UnitUtils.ConvertToInternalUnits(value, UnitTypeId.Millimeters);
                    parameter.Set(value);
                }
            }

            if (!double.IsNaN(height))
            {
                parameter = familySymbol.LookupParameter(MelbetiaParameterName.Height);
                if (parameter != null && !parameter.IsReadOnly)
                {
                    double value = height;
                    value = UnitUtils.ConvertToInternalUnits(value, UnitTypeId.Millimeters);
                    parameter.Set(value);
                }
            }

            return familySymbol;
        }

        /// <summary>
        /// Returns null for a null system. Otherwise it delegates with the dilatation family path
        /// and the system's FamilyName.
        /// </summary>
        public static FamilySymbol UpdateFamilySymbol(this Autodesk.Revit.UI.UIApplication uIApplication, Document document, ObneroDilatationSystem obneroDilatationSystem, Melbetia.Translator.Translator translator)
        {
            if(obneroDilatationSystem == null)
            {
                return null;
            }

            return uIApplication.UpdateFamilySymbol(document, Query.FamilyPath_Dilatation(translator), obneroDilatationSystem.FamilyName, translator);
        }

        /// <summary>
        /// Returns a horizontal and a vertical duct fitting type, or null. Missing types are taken
        /// from a manager file under the data directory: each needed family is exported via
        /// EditFamily and SaveAs to a temporary .rfa, loaded inside a transaction, and the
        /// temporary file is deleted. The method starts its own Transaction on the active document,
        /// so it must be called with none open.
        /// </summary>
        public static Dictionary<Alignment, FamilySymbol> UpdateFamilySymbols(this Autodesk.Revit.UI.UIApplication uIApplication, ObneroDuctManager obneroDuctManager, string name, string language = null)
        {
            if (uIApplication == null || obneroDuctManager == null || string.IsNullOrWhiteSpace(name))
            {
                return null;
            }

            string name_Horizontal = obneroDuctManager.GetFamilyName(Alignment.Horizontal, name, language);
            if (string.IsNullOrWhiteSpace(name_Horizontal))
            {
                return null;
            }

            string name_Vertical = obneroDuctManager.GetFamilyName(Alignment.Vertical, name, language);
            if (string.IsNullOrWhiteSpace(name_Vertical))
            {
                return null;
            }

            Document document = uIApplication.ActiveUIDocument?.Document;
            if (document == null)
            {
                return null;
            }

            List<FamilySymbol> familySymbols = new FilteredElementCollector(document).OfCategory(BuiltInCategory.OST_DuctFitting).WhereElementIsElementType().OfClass(typeof(FamilySymbol)).Cast<FamilySymbol>().ToList();

            FamilySymbol familySymbol_Horizontal = null;
            FamilySymbol familySymbol_Vertical = null;
            foreach (FamilySymbol familySymbol in familySymbols)
            {
                // Types are matched by the "Family: Type" string. For example, family F with type
                // T gives "F: T", which must equal the manager's name exactly.
                string value =  $"{familySymbol.FamilyName}: {familySymbol.Name}";

                if (value == name_Horizontal)
                {
                    familySymbol_Horizontal = familySymbol;
                }
                if (value == name_Vertical)
                {
                    familySymbol_Vertical = familySymbol;
                }
                // The search stops once both are found. If the two names are equal, the same type
                // fills both slots.
                if (familySymbol_Horizontal != null && familySymbol_Vertical != null)
                {
                    break;
                }
            }

            // With both types already present, the method returns here without opening any file.
            Dictionary<Alignment, FamilySymbol> result = new Dictionary<Alignment, FamilySymbol>();
            if (familySymbol_Horizontal != null && familySymbol_Vertical != null)
            {
                result[Alignment.Horizontal] = familySymbol_Horizontal;
                result[Alignment.Vertical] = familySymbol_Vertical;

                return result;
            }

            string path = obneroDuctManager.GetFileName(name, language);
            if (string.IsNullOrWhiteSpace(path))
            {
                return null;
            }
            string directory = Melbetia.Revit.Query.DataDirectory(Assembly.GetExecutingAssembly());
            if (string.IsNullOrWhiteSpace(directory) || !Directory.Exists(directory))
            {
                return null;
            }
            // The manager's file name is resolved relative to the data directory of the executing
            // assembly.
            string path_ObneroDuct = System.IO.Path.Combine(directory, path);
            if (!File.Exists(path_ObneroDuct))
            {
                return null;
            }

            Document document_ObneroDuct = null;
            try
            {
                document_ObneroDuct = uIApplication.Application.OpenDocumentFile(path_ObneroDuct);
            }
            catch
            {
                if (document_ObneroDuct != null)
                {
                    document_ObneroDuct.Close(false);
                }

                return null;
            }

            if(document_ObneroDuct == null)
            {
                return null;
            }

            // The source file is searched for the same two "Family: Type" strings.
            familySymbols = new FilteredElementCollector(document_ObneroDuct).OfCategory(BuiltInCategory.OST_DuctFitting).WhereElementIsElementType().OfClass(typeof(FamilySymbol)).Cast<FamilySymbol>().ToList();
            if(familySymbols == null || familySymbols.Count == 0)
            {
                return null;
            }

            FamilySymbol familySymbol_obneroDuct_Horizontal = null;
            FamilySymbol familySymbol_obneroDuct_Vertical = null;

            foreach (FamilySymbol familySymbol in familySymbols)
            {
                string value = $"{familySymbol.FamilyName}: {familySymbol.Name}";

                if (value == name_Horizontal)
                {
                    familySymbol_obneroDuct_Horizontal = familySymbol;
                }
                if (value == name_Vertical)
                {
                    familySymbol_obneroDuct_Vertical = familySymbol;
                }
                if (familySymbol_obneroDuct_Horizontal != null && familySymbol_obneroDuct_Vertical != null)
                {
                    break;
                }
            }

            List<ElementId> elementIds_Family = new List<ElementId>();
            // Only families for slots not found in the active document are transferred. A slot
            // already filled is never replaced.
            if (familySymbol_obneroDuct_Horizontal != null && familySymbol_Horizontal == null)
            {
                elementIds_Family.Add(familySymbol_obneroDuct_Horizontal.Family.Id);
            }
            if (familySymbol_obneroDuct_Vertical != null && familySymbol_Vertical == null)
            {
                elementIds_Family.Add(familySymbol_obneroDuct_Vertical.Family.Id);
            }

            if(elementIds_Family == null || elementIds_Family.Count == 0)
            {
                return null;
            }

            List<string> paths_Family = new List<string>();
            foreach (ElementId elementId in elementIds_Family)
            {
                if (document_ObneroDuct.GetElement(elementId) is Family family)
                {
                    // EditFamily opens the family as its own document. It is saved under its
                    // family name in the temporary Families folder, replacing any file already
                    // there, and then closed.
                    Document document_Family = document_ObneroDuct.EditFamily(family);

                    string path_Family = System.IO.Path.Combine(Melbetia.Core.Query.TemporaryDirectory(true, "Families"), $"{family.Name}.rfa");

                    if (File.Exists(path_Family))
                    {
                        File.Delete(path_Family);
                    }

                    document_Family.SaveAs(path_Family);
                    document_Family.Close(true);

                    paths_Family.Add(path_Family);
                }
            }

            if (document_ObneroDuct != null)
            {
                document_ObneroDuct.Close(false);
            }

            elementIds_Family = new List<ElementId>();
            // Loading needs a transaction in the active document; all families are loaded in one
            // transaction and committed together.
            using (Transaction transaction = new Transaction(document, "Load Family"))
            {
                transaction.Start();

                foreach (string path_Family in paths_Family)
                {
                    Family family;
                    // LoadFamily returns false when nothing was loaded, and such a family is not
                    // counted. The temporary file is deleted in either case.
                    if (document.LoadFamily(path_Family, new FamilyLoadOptions(), out family))
                    {
                        if (family != null)
                        {
                            elementIds_Family.Add(family.Id);
                        }
                    }

                    if (File.Exists(path_Family))
                    {
                        File.Delete(path_Family);
                    }
                }

                transaction.Commit();
            }

            // If no family loaded, the result is null even when one slot was already filled from
            // the document.
            if (elementIds_Family == null || elementIds_Family.Count == 0)
            {
                return null;
            }

            // The search runs again and fills only the slots that are still empty.
            familySymbols = new FilteredElementCollector(document).OfCategory(BuiltInCategory.OST_DuctFitting).WhereElementIsElementType().OfClass(typeof(FamilySymbol)).Cast<FamilySymbol>().ToList();
            foreach (FamilySymbol familySymbol in familySymbols)
            {
                string value = $"{familySymbol.FamilyName}: {familySymbol.Name}";

                if (familySymbol_Horizontal == null && value == name_Horizontal)
                {
                    familySymbol_Horizontal = familySymbol;
                }
                if (familySymbol_Vertical == null && value == name_Vertical)
                {
                    familySymbol_Vertical = familySymbol;
                }
                if (familySymbol_Horizontal != null && familySymbol_Vertical != null)
                {
                    break;
                }
            }

            // Both keys are always present here, but a slot still not found holds null.
            result[Alignment.Horizontal] = familySymbol_Horizontal;
            result[Alignment.Vertical] = familySymbol_Vertical;

            return result;
        }
    }
}
