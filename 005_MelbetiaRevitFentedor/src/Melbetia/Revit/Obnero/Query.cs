/*
 * Classifies Revit host objects by the names of their materials and types. IsSandwichPanel walks
 * the type's compound layers and needs a wool layer plus a layer not named as concrete or wood.
 * The other checks pass keyword lists to Is, which does case-insensitive substring matching
 * against material, type and instance names and rejects ceilings.
 */
using Autodesk.Revit.DB;

using System.Collections.Generic;
using System.Linq;

namespace Melbetia.Revit.Obnero
{
    public static class Query
    {
        /// <summary>
        /// Returns true as soon as both flags are set. A single layer named "Wełna" sets both,
        /// since that name contains no excluded word.
        /// </summary>
        public static bool IsSandwichPanel(this HostObject hostObject)
        {
            Document document = hostObject?.Document;
            if (document == null)
                return false;

            HostObjAttributes hostObjAttributes = document.GetElement(hostObject.GetTypeId()) as HostObjAttributes;
            if (hostObjAttributes == null)
                return false;

            IEnumerable<CompoundStructureLayer> compoundStructureLayers = hostObjAttributes.GetCompoundStructure()?.GetLayers();
            if (compoundStructureLayers == null)
                return false;

            bool wool = false;
            bool structure = false;

            foreach (CompoundStructureLayer compoundStructureLayer in compoundStructureLayers)
            {
                // Names are trimmed and lower-cased, so "wełn" matches Polish forms such as
                // "Wełna" and "wełny" whatever their case.
                string name = (document.GetElement(compoundStructureLayer.MaterialId) as Material)?.Name?.Trim().ToLower();
                if (string.IsNullOrWhiteSpace(name))
                    continue;

                if (name.Contains("wool") || name.Contains("wełn"))
                    wool = true;

                // A layer counts as structure when its name contains none of the listed concrete
                // or wood terms.
                if (!name.Contains("żelbet") && !name.Contains("zelbet") && !name.Contains("beton") && !name.Contains("bloczki betonowe") && !name.Contains("concrete") && !name.Contains("drewno") && !name.Contains("clt") && !name.Contains("wood"))
                    structure = true;

                if (wool && structure)
                    return true;
            }

            return false;
        }
    
        public static bool IsObnero(this HostObject hostObject)
        {
            return Is(hostObject, "obnero");
        }

        public static bool IsCLT(this HostObject hostObject)
        {
            return Is(hostObject, "wood", "drewno", "CLT", "timber", "rafter joist");
        }

        /// <summary>
        /// Returns true when any collected name contains any non-blank value. For example, IsCLT
        /// with material "Drewno klejone" gives "DREWNO KLEJONE", which contains "DREWNO".
        /// </summary>
        public static bool Is(this HostObject hostObject, params string[] values)
        {
            if (hostObject == null)
                return false;

            if (hostObject is Ceiling)
                return false;

            // Paint materials are excluded by the false argument.
            IEnumerable<ElementId> elementIds = hostObject.GetMaterialIds(false);
            // An object with no non-paint materials returns false without its type or instance
            // name being checked.
            if (elementIds == null || elementIds.Count() == 0)
                return false;

            Document document = hostObject.Document;
            List<string> names = new List<string>();

            foreach (ElementId elementId in elementIds)
            {
                Material material = document.GetElement(elementId) as Material;
                if (material == null || string.IsNullOrWhiteSpace(material.Name))
                    continue;

                string name = material?.Name.Trim().ToUpper();
                if(!string.IsNullOrWhiteSpace(name))
                    names.Add(name);
            }

            HostObjAttributes hostObjAttributes = document.GetElement(hostObject.GetTypeId()) as HostObjAttributes;
            if(hostObjAttributes != null)
                names.Add(hostObjAttributes.Name.Trim().ToUpper());
            
            names.Add(hostObject.Name.Trim().ToUpper());

            foreach (string name in names)
            {
                foreach (string value in values)
                {
                    if (string.IsNullOrWhiteSpace(value))
                        continue;

                    // Both sides are upper-cased, so the match ignores case and blank values never
                    // match.
                    if (name.Contains(value.Trim().ToUpper()))
                        return true;
                }
            }

            return false;
        }

        public static bool IsRigid(this HostObject hostObject)
        {
            return Is(hostObject, "żelbet", "zelbet", "beton", "bloczki betonowe", "concrete", "sciana masywna", "masywna");
        }
    }


}
