/*
 * Holds the fixed description of one dilatation system: its family name, the fire performances,
 * protection sides and compartment types it supports, its joint type and its thickness range.
 */
using System.Collections.Generic;

namespace Melbetia.Core.Obnero
{
    public class ObneroDilatationSystem
    {
        public string FamilyName { get; }
        public List<ObneroFirePerformance> ObneroFirePerformances { get; }
        public ObneroDilatationType ObneroDilatationType { get; }
        public double MinThickness { get; }
        public double MaxThickness { get; }
        public List<ObneroProtectionSide> ObneroProtectionSides { get; }
        public List<ObneroDilatationCompartmentType> ObneroDilatationCompartmentTypes { get; }

        public ObneroDilatationSystem(string familyName, IEnumerable<ObneroFirePerformance> obneroFirePerformances, ObneroDilatationType obneroDilatationType, double minThickness, double maxThickness, IEnumerable<ObneroProtectionSide> obneroProtectionSides, IEnumerable<ObneroDilatationCompartmentType> obneroDilatationCompartmentTypes)
        {
            FamilyName = familyName;
            // Each input sequence is copied into a new list, so later changes to the caller's
            // collection do not show here, and a null input stays null rather than becoming empty.
            // The properties return these stored lists themselves.
            ObneroFirePerformances = obneroFirePerformances == null ? null : new List<ObneroFirePerformance>(obneroFirePerformances);
            ObneroDilatationType = obneroDilatationType;
            // Both bounds are stored as given, with no check that min is below max.
            MinThickness = minThickness;
            MaxThickness = maxThickness;
            ObneroProtectionSides = obneroProtectionSides == null ? null : new List<ObneroProtectionSide>(obneroProtectionSides);
            ObneroDilatationCompartmentTypes = obneroDilatationCompartmentTypes == null ? null : new List<ObneroDilatationCompartmentType>(obneroDilatationCompartmentTypes);
        }
    }
}
