/*
 * Plain data holder for a compartment: reference, name, category, compartmentation type, thickness
 * and fire resistance, set once by the public constructor.
 */
namespace Melbetia.Core.Obnero
{
    public class ObneroCompartment
    {
        public virtual string Reference { get; }

        public virtual string Name { get; }

        public virtual string Category { get; }

        public virtual ObneroSystemCompartmentationType ObneroSystemCompartmentationType { get; }

        public virtual double Thickness { get; }

        public virtual int FireResistance { get; }

        /// <summary>
        /// Leaves every property at its default; the properties are virtual, so a derived class can
        /// supply its own values.
        /// </summary>
        protected ObneroCompartment()
        {
        }

        public ObneroCompartment(string reference, string name, string category, ObneroSystemCompartmentationType obneroSystemCompartmentationType, double thickness, int fireResistance)
        {
            Reference = reference;
            Name = name;
            Category = category;
            ObneroSystemCompartmentationType = obneroSystemCompartmentationType;
            Thickness = thickness;
            FireResistance = fireResistance;
        }
    }
}
