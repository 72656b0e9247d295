/*
 * Reads a system's WoodCasingType parameter as text and turns it into FentedorWoodCasingType. It
 * tries SAM.Core.Query.Enum first and, if that yields Undefined, falls back to a prefix check on
 * the text. A missing parameter or unmatched text gives Undefined.
 */
namespace Melbetia.Core.Fentedor
{
    public static partial class Query
    {
        /// <summary>
        /// fentedorSystem is not checked for null before it is used here.
        /// </summary>
        public static FentedorWoodCasingType FentedorWoodCasingType(this FentedorSystem fentedorSystem)
        {
            if (!fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.WoodCasingType, out string text))
            {
                return Fentedor.FentedorWoodCasingType.Undefined;
            }

            FentedorWoodCasingType result = SAM.Core.Query.Enum<FentedorWoodCasingType>(text);
            if (result == Fentedor.FentedorWoodCasingType.Undefined)
            {
                // The text is upper-cased and trimmed before the prefix checks, so "belka" and "
                // Belki" both match BEL.
                text = text?.ToUpper().Trim();
                if (string.IsNullOrWhiteSpace(text))
                {
                    return Fentedor.FentedorWoodCasingType.Undefined;
                }

                if (text.StartsWith("BEL"))
                {
                    return Fentedor.FentedorWoodCasingType.Frame;
                }

                if (text.StartsWith("SŁ"))
                {
                    return Fentedor.FentedorWoodCasingType.Column;
                }
            }

            return result;
        }
    }
}
