/*
 * Holds the materials used by one named system of a given system type, keyed by material name. It
 * guards its list by copying: constructors copy incoming usages, Add stores its own instance and
 * returns a copy, and the getter hands out fresh copies. Callers therefore never hold the stored
 * objects.
 */
using System.Collections.Generic;

namespace Melbetia.Core.Fentedor
{
    public class FentedorSystemMaterialUsage
    {
        private FentedorSystemType fentedorSystemType;
        private string name;
        /// <summary>
        /// Stays null until a non-null sequence is passed in or the first Add; null entries are
        /// never stored.
        /// </summary>
        private List<FentedorMaterialUsage> fentedorMaterialUsages;

        public FentedorSystemMaterialUsage(FentedorSystemType fentedorSystemType, string name, IEnumerable<FentedorMaterialUsage> fentedorMaterialUsages)
        {
            this.fentedorSystemType = fentedorSystemType;
            this.name = name;

            if (fentedorMaterialUsages != null)
            {
                this.fentedorMaterialUsages = new List<FentedorMaterialUsage>();
                foreach (FentedorMaterialUsage fentedorMaterialUsage in fentedorMaterialUsages)
                {
                    if (fentedorMaterialUsage != null)
                    {
                        this.fentedorMaterialUsages.Add(new FentedorMaterialUsage(fentedorMaterialUsage));
                    }
                }
            }
        }

        /// <summary>
        /// Leaves the material list null; Add creates it on first use.
        /// </summary>
        public FentedorSystemMaterialUsage(FentedorSystemType fentedorSystemType, string name)
        {
            this.fentedorSystemType = fentedorSystemType;
            this.name = name;
        }

        /// <summary>
        /// Takes a deep copy of the materials through the copying FentedorMaterialUsages getter. A
        /// null source leaves every field unset.
        /// </summary>
        public FentedorSystemMaterialUsage(FentedorSystemMaterialUsage fentedorSystemMaterialUsage)
        {
            if (fentedorSystemMaterialUsage != null)
            {
                fentedorSystemType = fentedorSystemMaterialUsage.fentedorSystemType;
                name = fentedorSystemMaterialUsage.name;
                fentedorMaterialUsages = fentedorSystemMaterialUsage.FentedorMaterialUsages;
            }
        }

        /// <summary>
        /// Returns a copy of the new entry. It returns null, changing nothing, when the name is
        /// blank or a material with exactly the same name already exists; that match is
        /// case-sensitive and untrimmed. Unit and numbers are not validated.
        /// </summary>
        public FentedorMaterialUsage Add(string name, string unit, double price, double quantity, double pricePerSquareMeter, double quantityPerSquareMeter)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return null;
            }

            if (fentedorMaterialUsages == null)
            {
                fentedorMaterialUsages = new List<FentedorMaterialUsage>();
            }

            FentedorMaterialUsage fentedorMaterialUsage = fentedorMaterialUsages.Find(x => x.Name == name);
            if (fentedorMaterialUsage != null)
            {
                return null;
            }

            fentedorMaterialUsage = new FentedorMaterialUsage(name, unit, price, quantity, pricePerSquareMeter, quantityPerSquareMeter);
            fentedorMaterialUsages.Add(fentedorMaterialUsage);

            return new FentedorMaterialUsage(fentedorMaterialUsage);
        }

        public FentedorSystemType FentedorSystemTypes
        {
            get
            {
                return fentedorSystemType;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        /// <summary>
        /// Returns null when no list exists yet. Otherwise it returns a new list of copies, so
        /// changes to it do not reach this object.
        /// </summary>
        public List<FentedorMaterialUsage> FentedorMaterialUsages
        {
            get
            {
                return fentedorMaterialUsages?.ConvertAll(x => x == null ? null : new FentedorMaterialUsage(x));
            }
        }
    }
}
