/*
 * Returns the fixed display label for each steel support type. Undefined, and any value outside
 * the switch, gives null.
 */
using System.ComponentModel;
using System.Linq.Expressions;

namespace Melbetia.Core.Fentedor
{
    public static partial class Query
    {
        public static string Description(this FentedorSteelSupportType fentedorSteelSupportType)
        {
            // FentedorSteelSupportType(string) compares text against these labels, so changing one
            // here changes which text maps to that type. The labels are kept in this switch and
            // are not read from the enum's [Description] attributes.
            switch (fentedorSteelSupportType)
            {
                case Fentedor.FentedorSteelSupportType.IPN:
                    return "Dwuteownik normalny IPN";
                case Fentedor.FentedorSteelSupportType.IPE:
                    return "Dwuteownik równoległościenny IPE";
                case Fentedor.FentedorSteelSupportType.HEA:
                    return "Dwuteownik szerokostopowy HEA";
                case Fentedor.FentedorSteelSupportType.HEB:
                    return "Dwuteownik szerokostopowy HEB";
                case Fentedor.FentedorSteelSupportType.HEM:
                    return "Dwuteownik szerokostopowy HEM";
                case Fentedor.FentedorSteelSupportType.Square:
                    return "Profil zamknięty kwadratowy (b = h)";
                case Fentedor.FentedorSteelSupportType.Rectangle_Horizontal:
                    return "Profil zamknięty prostokątny (b < h)";
                case Fentedor.FentedorSteelSupportType.Rectangle_Vertical:
                    return "Profil zamknięty prostokątny (b > h)";
                case Fentedor.FentedorSteelSupportType.Circle:
                    return "Profil zamknięty okrągły";
            }

            // Because null is returned here, Undefined can never be matched by the text lookup.
            return null;
        }
    }
}
