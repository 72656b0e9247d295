/*
 * Holds a named quantity with a unit and a running total. Add increases the total and the setter
 * overwrites it.
 */
namespace Melbetia.Core
{
    public class MelbetiaQuantity
    {
        private string name;
        private string unit;
        private double quantity;

        public MelbetiaQuantity(string name, string unit, double quantity)
        {
            this.name = name;
            this.unit = unit;
            this.quantity = quantity;
        }

        /// <summary>
        /// Copying a null leaves name and unit null and quantity 0.
        /// </summary>
        public MelbetiaQuantity(MelbetiaQuantity melbetiaQuantity)
        {
            if (melbetiaQuantity != null)
            {
                name = melbetiaQuantity.name;
                unit = melbetiaQuantity.unit;
                quantity = melbetiaQuantity.quantity;
            }
        }

        public bool Add(double quantity)
        {
            // Zero and NaN are rejected with false, so they neither count as a change nor spoil
            // the total.
            if (quantity == 0 || double.IsNaN(quantity))
                return false;

            // A NaN total restarts from zero: a NaN total plus 3 gives 3.
            if (double.IsNaN(this.quantity))
                this.quantity = 0;

            this.quantity += quantity;
            return true;
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        public string Unit
        {
            get
            {
                return unit;
            }
        }

        public double Quantity
        {
            get
            {
                return quantity;
            }

            set
            {
                quantity = value;
            }
        }
    }
}
