/*
 * Converts between Fentedor systems and Revit elements in both directions. One direction finds or
 * builds a Revit element type for a system. ProfiliMetalici systems go to
 * Modify.UpdateFamilySymbol. Ceiling, roof and wall systems reuse a host type with the system's
 * name, or duplicate the first candidate type, update its parameters and rebuild its compound
 * structure from the system's material layers, creating missing materials. The other direction
 * reads a placed element back into a FentedorSystemInstance with its area in square metres. The
 * type-building path changes the document, so it needs an open transaction from the caller.
 */
using Autodesk.Revit.DB;

using Melbetia.Core.Fentedor;
using Melbetia.Translator;

using SAM.Architectural;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Melbetia.Revit.Fentedor
{
    public static class Convert
    {
        public static ElementType ToRevit_ElementType(this FentedorSystem fentedorSystem, Document document, Translator.Translator translator)
        {
            if(fentedorSystem == null || document == null)
                return null;

            // ProfiliMetalici systems are built as family symbols in the structural stiffener
            // category, not as layered host types.
            if (fentedorSystem.FentedorSystemType == FentedorSystemType.ProfiliMetalici)
                return Modify.UpdateFamilySymbol(document, BuiltInCategory.OST_StructuralStiffener, fentedorSystem, translator);

            List<HostObjAttributes> hostObjAttributes = null;
            if(fentedorSystem.FentedorSystemType == FentedorSystemType.SelfsupportingCeiling || fentedorSystem.FentedorSystemType == FentedorSystemType.SuspendedCeiling)
            {
                hostObjAttributes = new FilteredElementCollector(document).OfClass(typeof(CeilingType)).OfCategory(BuiltInCategory.OST_Ceilings).Cast<HostObjAttributes>().ToList();
                // Types without a compound structure are dropped because the layer rebuild below
                // reads and writes that structure on the duplicate.
                hostObjAttributes.RemoveAll(x => x.GetCompoundStructure() == null);
            }
            else if (fentedorSystem.FentedorSystemType == FentedorSystemType.PitchedRoofCasing || fentedorSystem.FentedorSystemType == FentedorSystemType.Attic)
            {
                hostObjAttributes = new FilteredElementCollector(document).OfClass(typeof(RoofType)).OfCategory(BuiltInCategory.OST_Roofs).Cast<HostObjAttributes>().ToList();
                hostObjAttributes.RemoveAll(x => x.GetCompoundStructure() == null);
            }
            else
            {
                // Every other system type maps to walls, and only Basic walls are kept, so curtain
                // and stacked wall types are never duplicated.
                hostObjAttributes = new FilteredElementCollector(document)
                    .OfClass(typeof(WallType))
                    .Cast<WallType>().ToList()?.FindAll(x => x.Kind == WallKind.Basic).Cast<HostObjAttributes>().ToList();
            }

            // With no candidate type nothing is created and null is returned.
            if (hostObjAttributes == null || hostObjAttributes.Count == 0)
                return null;
            
            // Document materials are fetched once and extended as layers create new ones, so two
            // layers with the same new name share one material.
            List<Material> materials = new FilteredElementCollector(document).OfClass(typeof(Material)).Cast<Material>().ToList();

            string name = fentedorSystem.Name;
            if (string.IsNullOrWhiteSpace(name))
                name = fentedorSystem.UniqueName;

            // An existing type with the same name is returned as it is, without updating its
            // parameters or layers.
            HostObjAttributes hostObjAttributes_Temp = hostObjAttributes.Find(x => x.Name == name);
            if (hostObjAttributes_Temp != null)
                return hostObjAttributes_Temp;

            // The first candidate in collector order serves as the template for the new type.
            hostObjAttributes_Temp = hostObjAttributes[0].Duplicate(name) as HostObjAttributes;

            if (hostObjAttributes_Temp is WallType)
                ((WallType)hostObjAttributes_Temp).Function = WallFunction.Interior;


            Modify.UpdateParameters(hostObjAttributes_Temp, fentedorSystem, translator);

            List<Melbetia.Core.MelbetiaMaterialLayer> materialLayers = fentedorSystem.MaterialLayers;
            if (materialLayers != null && materialLayers.Count > 0)
            {
                List<CompoundStructureLayer> compoundStructureLayers = new List<CompoundStructureLayer>();

                foreach (Melbetia.Core.MelbetiaMaterialLayer materialLayer in materialLayers)
                {
                    if (string.IsNullOrWhiteSpace(materialLayer?.Name))
                        continue;

                    double thickness = materialLayer.Thickness;

                    // Thickness is in millimetres, and layers under 1 mm or NaN are skipped; for
                    // example 12.5 mm becomes 12.5 / 304.8 ≈ 0.041 ft in internal units.
                    if (double.IsNaN(thickness) || thickness < 1)
                        continue;

                    thickness = UnitUtils.ConvertToInternalUnits(thickness, UnitTypeId.Millimeters);

                    Material material = materials.Find(x => x.Name == materialLayer.Name);
                    if (material == null)
                    {
                        ElementId elementId_Temp = Material.Create(document, materialLayer.Name);
                        if (elementId_Temp == null || elementId_Temp == ElementId.InvalidElementId)
                            continue;

                        material = document.GetElement(elementId_Temp) as Material;
                        if (material == null)
                            continue;

                        materials.Add(material);
                    }

                    if (material == null)
                        continue;

                    // Only finish layers become Finish1. Every other function stays Structure.
                    MaterialFunctionAssignment materialFunctionAssignment = MaterialFunctionAssignment.Structure;
                    switch (materialLayer.Function)
                    {
                        case Melbetia.Core.Func.Structure:
                            materialFunctionAssignment = MaterialFunctionAssignment.Structure;
                            break;

                        case Melbetia.Core.Func.Finish:
                            materialFunctionAssignment = MaterialFunctionAssignment.Finish1;
                            break;
                    }

                    CompoundStructureLayer compoundStructureLayer = new CompoundStructureLayer(thickness, materialFunctionAssignment, material.Id);
                    compoundStructureLayer.LayerCapFlag = false;
                    compoundStructureLayers.Add(compoundStructureLayer);
                }

                if (compoundStructureLayers != null && compoundStructureLayers.Count > 0)
                {
                    CompoundStructure compoundStructure = hostObjAttributes_Temp.GetCompoundStructure();
                    // SetLayers replaces the template's whole layer list with the layers collected
                    // above.
                    compoundStructure.SetLayers(compoundStructureLayers);

                    // The exterior shell count is the index of the first Structure layer; for
                    // layers [Finish, Finish, Structure, Finish] it is 2.
                    int layerShell_Top = compoundStructureLayers.FindIndex(x => x.Function == MaterialFunctionAssignment.Structure);
                    if (layerShell_Top == -1)
                        layerShell_Top = 0;
                    
                    if(fentedorSystem.FentedorSystemType == FentedorSystemType.SuspendedCeiling)
                    {
                        // For suspended ceilings, the first layer whose material is named "PD"
                        // sets the exterior shell boundary instead.
                        int layerShell_temp = compoundStructureLayers.FindIndex(x => document.GetElement(x.MaterialId).Name == "PD");
                        if (layerShell_temp != -1)
                            layerShell_Top = layerShell_temp;
                    }

                    // The interior shell count is the number of layers after the last Structure
                    // layer; in the example above it is 4 - 2 - 1 = 1. With no Structure layer
                    // this equals Count, and the call below is skipped.
                    int layerShell_Bototm = compoundStructureLayers.Count - compoundStructureLayers.FindLastIndex(x => x.Function == MaterialFunctionAssignment.Structure) - 1;
                    if (layerShell_Bototm == -1)
                        layerShell_Bototm = 0;

                    if(layerShell_Top != -1 && layerShell_Bototm != -1)
                    {
                        // A count of zero leaves the exterior shell unset.
                        if (layerShell_Top != 0)
                            compoundStructure.SetNumberOfShellLayers(ShellLayerType.Exterior, layerShell_Top);

                        if (layerShell_Bototm != compoundStructureLayers.Count)
                            compoundStructure.SetNumberOfShellLayers(ShellLayerType.Interior, layerShell_Bototm);
                    }

                    // The edited structure takes effect on the type only once it is set back here.
                    hostObjAttributes_Temp.SetCompoundStructure(compoundStructure);

                }
            }

            return hostObjAttributes_Temp;
        }

        /// <summary>
        /// Returns null unless the element's type carries a non-empty system name, a recognised
        /// system type and a computed area.
        /// </summary>
        public static FentedorSystemInstance ToFentedor(this Element element, Translator.Translator translator)
        {
            if (element == null)
                return null;

            Document document = element.Document;
            if (document == null)
                return null;

            ElementType elementType = document.GetElement(element.GetTypeId()) as ElementType;

            string text = null;
            // The parameter name comes from the translator under the key
            // RevitParameter.SystemName, with the Polish name from FentedorParameterName passed
            // alongside.
            text = translator.TranslateOther("RevitParameter.SystemName", FentedorParameterName.SystemName);
            string name = elementType.LookupParameter(text)?.AsString();
            if (string.IsNullOrWhiteSpace(name))
                return null;

            Reference reference = new Reference(element);

            FentedorSystemType fentedorSystemType = FentedorSystemType.Undefined;

            Parameter parameter = null;
            
            // Stiffener elements are always ProfiliMetalici, and their area comes from the
            // BoardSurfaceArea instance parameter. Other elements take their system type from a
            // type parameter and their area from the host's computed area.
            if (elementType.Category.Id.IntegerValue == (int)BuiltInCategory.OST_StructuralStiffener)
            {
                fentedorSystemType = FentedorSystemType.ProfiliMetalici;
                parameter = element.LookupParameter(MelbetiaParameterName.BoardSurfaceArea);
            }
            else
            {
                text = translator.TranslateOther("RevitParameter.SystemType", FentedorParameterName.SystemType);
                fentedorSystemType = SAM.Core.Query.Enum<FentedorSystemType>(elementType.LookupParameter(text)?.AsString());
                parameter = element.get_Parameter(BuiltInParameter.HOST_AREA_COMPUTED);
            }
            
            if (fentedorSystemType == FentedorSystemType.Undefined || parameter == null || !parameter.HasValue)
                return null;

            double area = double.NaN;
            // Revit stores area in square feet, so for example 10.7639 ft² becomes 1 m².
            area = UnitUtils.ConvertFromInternalUnits(parameter.AsDouble(), UnitTypeId.SquareMeters);
            
            if (double.IsNaN(area))
                return null;

            // The stable reference string identifies the element within this document.
            return new FentedorSystemInstance(reference.ConvertToStableRepresentation(document), name, fentedorSystemType, area);
        }
    }
}
