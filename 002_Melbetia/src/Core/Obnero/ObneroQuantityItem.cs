/*
 * Accumulates a quantity for one kind of item, keyed by type, category, name and unit, together
 * with the set of references that contributed to it. Add records the references and adds the
 * quantity only when every given reference is new, so the same element is not counted twice. Id
 * turns the four keys into a string that the collection uses to find the item to add to.
 * GetQuantity rounds the total up for counted items and to a tolerance for other units, and
 * ObneroSystemType maps the type string to a system.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melbetia.Core.Obnero
{
    public class ObneroQuantityItem
    {
        /// <summary>
        /// Null until the first successful Add, so an item that has never been added to has no set.
        /// </summary>
        public HashSet<string> References
        {
            get;
            private set;
        }

        public string Type
        {
            get;
        }

        public string Category
        {
            get;
        }

        public string Name
        {
            get;
        }

        /// <summary>
        /// Starts at 0 and changes only through Add. Each call adds its quantity once, however many
        /// references it carries.
        /// </summary>
        public double Quantity
        {
            get;
            private set;
        }

        public ObneroQuantityUnit ObneroQuantityUnit
        {
            get;
        }

        public ObneroQuantityItem(string type, string category, string name, ObneroQuantityUnit obneroQuantityUnit)
        {
            Category = category;
            Name = name;
            Type = type;
            ObneroQuantityUnit = obneroQuantityUnit;
        }

        public bool IsValid()
        {
            return IsValid(Type, Category, Name, ObneroQuantityUnit);
        }

        public ObneroSystemType ObneroSystemType
        {
            get
            {
                return GetObneroSystemType(Type);
            }
        }

        public static bool IsValid(string type, string category, string name, ObneroQuantityUnit obneroQuantityUnit)
        {
            if(string.IsNullOrWhiteSpace(type) || string.IsNullOrWhiteSpace(category) || string.IsNullOrWhiteSpace(name) || obneroQuantityUnit == ObneroQuantityUnit.Undefined)
            {
                return false;
            }

            return true;
        }

        public static string GetId(string type, string category, string name, ObneroQuantityUnit obneroQuantityUnit)
        {
            if(!IsValid(type, category, name, obneroQuantityUnit))
            {
                return null;
            }

            // Example: type "Ducts", category "Ducts", name "D1" and unit Quantity give "Ducts
            // Ducts D1 [Quantity]". Null is returned for input that fails IsValid.
            return $"{type} {category} {name} [{obneroQuantityUnit}]";
        }
        /// <summary>
        /// Type names of the Obnero classes map to their system. The literal category names
        /// "Ducts", "Duct Fittings" and "Duct Accessories" map to smoke extraction and ventilation.
        /// Anything else is Undefined.
        /// </summary>
        public static ObneroSystemType GetObneroSystemType(string type)
        {
            if(string.IsNullOrWhiteSpace(type))
            {
                return ObneroSystemType.Undefined;
            }

            // Type.ToString gives the namespace-qualified name, so a bare class name such as
            // "ObneroCompartmentationInstance" does not match. The comparison is case-sensitive.
            if(type == typeof(ObneroCompartmentationEquipment).ToString())
            {
                return ObneroSystemType.Compartmentation;
            }

            if (type == typeof(ObneroCompartmentationInstance).ToString())
            {
                return ObneroSystemType.Compartmentation;
            }

            if (type == typeof(ObneroFireStoppingSystemInstance).ToString())
            {
                return ObneroSystemType.FireStopping;
            }

            if (type == typeof(ObneroFireStoppingSystemInstance).ToString())
            {
                return ObneroSystemType.FireStopping;
            }

            if (type == typeof(ObneroStructuralProtectionInstance).ToString())
            {
                return ObneroSystemType.StructuralProtection;
            }

            if (type == "Ducts")
            {
                return ObneroSystemType.SmokeExtractionAndVentilation;
            }

            if (type == "Duct Fittings")
            {
                return ObneroSystemType.SmokeExtractionAndVentilation;
            }

            if (type == "Duct Accessories")
            {
                return ObneroSystemType.SmokeExtractionAndVentilation;
            }

            return ObneroSystemType.Undefined;
        }

        public bool Add(string reference, double quantity)
        {
            if(reference == null)
            {
                return false;
            }

            return Add(new string[] { reference }, quantity);
        }

        public bool Add(string reference)
        {
            return Add(reference, 1);
        }

        public bool Add(IEnumerable<string> references, double quantity)
        {
            // NaN, zero and negative quantities are rejected before anything changes.
            if(references == null || double.IsNaN(quantity) || quantity <= 0)
            {
                return false;
            }

            if(References == null)
            {
                References = new HashSet<string>();
            }

            bool result = false;
            foreach (string reference in references)
            {
                if (reference == null)
                {
                    continue;
                }

                // A reference that is already present stops the call at once. References added
                // earlier in the same call stay in the set, but the quantity is not added.
                // Example: starting from {"A"}, Add(["B","A"], 2) returns false, the set becomes
                // {"A","B"} and Quantity is unchanged.
                if(References.Contains(reference))
                {
                    return false;
                }

                References.Add(reference);
                result = true;
            }

            // False when every reference was null, so no quantity is added without at least one
            // new reference.
            if(!result)
            {
                return false;
            }

            // Added once per call, not once per reference, so Add(["A","B"], 3) raises Quantity by
            // 3.
            Quantity += quantity;
            return true;
        }

        public string Id
        {
            get
            {
                return GetId(Type, Category, Name, ObneroQuantityUnit);
            }
        }

        /// <summary>
        /// Counted items are rounded up, so 2.3 becomes 3. Other units go through
        /// SAM.Core.Query.Round with the given tolerance, which is 0.01 by default.
        /// </summary>
        public double GetQuantity(double tolerance = 0.01)
        {
            if (double.IsNaN(Quantity))
            {
                return double.NaN;
            }

            if (ObneroQuantityUnit == ObneroQuantityUnit.Quantity)
            {
                return Math.Ceiling(Quantity);
            }

            return SAM.Core.Query.Round(Quantity, tolerance);
        }
    }
}
