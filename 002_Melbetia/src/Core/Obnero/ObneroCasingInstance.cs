/*
 * Describes one casing placement: a reference, usage, extrusion geometry, naming data and flange
 * and web thicknesses, all fixed at construction, plus a growing set of surface instances.
 * Surfaces are added one at a time and keyed by their Reference, and the getter hands out a copy
 * of the set.
 */
using SAM.Geometry.Spatial;
using System.Collections.Generic;

namespace Melbetia.Core.Obnero
{
    public class ObneroCasingInstance
    {
        /// <summary>
        /// Stays null until the first accepted surface, so ObneroSurfaceInstances returns null
        /// rather than an empty list before that.
        /// </summary>
        private List<ObneroSurfaceInstance> obneroSurfaceInstances = null;

        public string Reference { get; }

        public string Name { get; }

        public string FamilyName { get; }

        public string SectionShapeName { get; }

        public string SectionName { get; }

        public double FlangeThickness { get; }

        public double WebThickness { get; }

        public ObneroStructuralProtectionUsage ObneroStructuralProtectionUsage { get; }

        public MelbetiaExtrusion MelbetiaExtrusion { get; }

        public ObneroCasingInstance(string reference, ObneroStructuralProtectionUsage obneroStructuralProtectionUsage, MelbetiaExtrusion melbetiaExtrusion, string name, string familyName, string secionShapeName, string sectionName, double flangeThickness, double webThickness)
        {
            Reference = reference;
            ObneroStructuralProtectionUsage = obneroStructuralProtectionUsage;
            MelbetiaExtrusion = melbetiaExtrusion;
            Name = name;
            FamilyName = familyName;
            SectionShapeName = secionShapeName;
            SectionName = sectionName;
            FlangeThickness = flangeThickness;
            WebThickness = webThickness;
        }

        public bool AddObneroSurfaceInstance(ObneroSurfaceInstance obneroSurfaceInstance)
        {
            // A surface without a usable Reference is refused with false; one whose Reference is
            // already present returns true without replacing the stored one, so the first added
            // wins.
            if(obneroSurfaceInstance == null || string.IsNullOrWhiteSpace(obneroSurfaceInstance.Reference))
            {
                return false;
            }

            if(obneroSurfaceInstances == null)
            {
                obneroSurfaceInstances = new List<ObneroSurfaceInstance>();
            }

            if(obneroSurfaceInstances.Find(x => x.Reference == obneroSurfaceInstance.Reference) != null)
            {
                return true;
            }

            obneroSurfaceInstances.Add(obneroSurfaceInstance);
            return true;
        }

        public List<ObneroSurfaceInstance> ObneroSurfaceInstances
        {
            get
            {
                // Returns a new list on each call, so callers can change it without affecting this
                // instance.
                return obneroSurfaceInstances == null ? null : new List<ObneroSurfaceInstance>(obneroSurfaceInstances);
            }
        }
    }
}
