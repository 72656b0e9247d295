/*
 * Stores a material's name, unit, price, quantity and per-square-meter price and quantity exactly
 * as given, and exposes them through read-only properties. Nothing is computed: the
 * per-square-meter values are not derived from the totals, and nothing checks that they agree.
 */
namespace Melbetia.Core.Fentedor
{
    public class FentedorMaterialUsage
    {
        private string name;
        private string unit;
        private double price;
        private double quantity;

        /// <summary>
        /// Set only by the constructors; no member changes any field afterwards, so an instance is
        /// fixed once built.
        /// </summary>
        private double pricePerSquereMeter;
        private double quantityPerSquereMeter;

        /// <summary>
        /// Values are stored without validation; zero or negative numbers are kept as passed.
        /// </summary>
        public FentedorMaterialUsage(string name, string unit, double price, double quantity, double pricePerSquereMeter, double quantityPerSquereMeter)
        {
            this.name = name;
            this.unit = unit;
            this.price = price;
            this.quantity = quantity;
            this.pricePerSquereMeter = pricePerSquereMeter;
            this.quantityPerSquereMeter = quantityPerSquereMeter;
        }

        public FentedorMaterialUsage(FentedorMaterialUsage fentedorMaterialUsage)
        {
            // A null source leaves both strings null and all four numbers at 0.
            if(fentedorMaterialUsage != null)
            {
                name = fentedorMaterialUsage.name;
                unit = fentedorMaterialUsage.unit;
                price = fentedorMaterialUsage.price;
                quantity = fentedorMaterialUsage.quantity;
                pricePerSquereMeter = fentedorMaterialUsage.pricePerSquereMeter;
                quantityPerSquereMeter = fentedorMaterialUsage.quantityPerSquereMeter;
            }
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

        public double Price
        {
            get
            {
                return price;
            }
        }

        public double PricePerSquereMeter
        {
            get
            {
                return pricePerSquereMeter;
            }
        }

        public double QuantityPerSquereMeter
        {
            get
            {
                return quantityPerSquereMeter;
            }
        }

        public double Quantity
        {
            get
            {
                return quantity;
            }
        }
    }
}
