/*
 * Gives the parameter names that describe a profile of a given steel support type, in three
 * groups. The five I-beam types need Symbol, Height, Width and SectionArea. The rectangular and
 * square closed profiles need Height, Width, WallThickness and SectionArea. Circle needs only
 * SectionArea. The returned set has no guaranteed order.
 */
using System.Collections.Generic;

namespace Melbetia.Core.Fentedor
{
    public static partial class Query
    {
        public static HashSet<string> ParameterNames(this FentedorSteelSupportType fentedorSteelSupportType)
        {
            // Undefined gives null, not an empty set, so callers have to check for null. A value
            // outside the enum falls through the switch and gives an empty set.
            if (fentedorSteelSupportType == Fentedor.FentedorSteelSupportType.Undefined)
            {
                return null;
            }

            HashSet<string> result = new HashSet<string>();

            // Every member other than Undefined has its own case. A member added to the enum
            // without a case here would get an empty set.
            switch (fentedorSteelSupportType)
            {
                // Circle adds only the section area; no dimension names are added for it.
                case Fentedor.FentedorSteelSupportType.Circle:
                    result.Add(FentedorSpecification.ParameterName.SectionArea);
                    break;
                // The I-beam cases add Symbol, so the profile designation is part of their set;
                // the closed profiles further down do not add it.
                case Fentedor.FentedorSteelSupportType.HEA:
                    result.Add(FentedorSpecification.ParameterName.Symbol);
                    result.Add(FentedorSpecification.ParameterName.Height);
                    result.Add(FentedorSpecification.ParameterName.Width);
                    result.Add(FentedorSpecification.ParameterName.SectionArea);
                    break;
                case Fentedor.FentedorSteelSupportType.HEB:
                    result.Add(FentedorSpecification.ParameterName.Symbol);
                    result.Add(FentedorSpecification.ParameterName.Height);
                    result.Add(FentedorSpecification.ParameterName.Width);
                    result.Add(FentedorSpecification.ParameterName.SectionArea);
                    break;
                case Fentedor.FentedorSteelSupportType.HEM:
                    result.Add(FentedorSpecification.ParameterName.Symbol);
                    result.Add(FentedorSpecification.ParameterName.Height);
                    result.Add(FentedorSpecification.ParameterName.Width);
                    result.Add(FentedorSpecification.ParameterName.SectionArea);
                    break;
                case Fentedor.FentedorSteelSupportType.IPE:
                    result.Add(FentedorSpecification.ParameterName.Symbol);
                    result.Add(FentedorSpecification.ParameterName.Height);
                    result.Add(FentedorSpecification.ParameterName.Width);
                    result.Add(FentedorSpecification.ParameterName.SectionArea);
                    break;
                case Fentedor.FentedorSteelSupportType.IPN:
                    result.Add(FentedorSpecification.ParameterName.Symbol);
                    result.Add(FentedorSpecification.ParameterName.Height);
                    result.Add(FentedorSpecification.ParameterName.Width);
                    result.Add(FentedorSpecification.ParameterName.SectionArea);
                    break;
                // The rectangular and square closed cases add WallThickness in place of Symbol.
                case Fentedor.FentedorSteelSupportType.Rectangle_Horizontal:
                    result.Add(FentedorSpecification.ParameterName.Height);
                    result.Add(FentedorSpecification.ParameterName.Width);
                    result.Add(FentedorSpecification.ParameterName.WallThickness);
                    result.Add(FentedorSpecification.ParameterName.SectionArea);
                    break;
                case Fentedor.FentedorSteelSupportType.Rectangle_Vertical:
                    result.Add(FentedorSpecification.ParameterName.Height);
                    result.Add(FentedorSpecification.ParameterName.Width);
                    result.Add(FentedorSpecification.ParameterName.WallThickness);
                    result.Add(FentedorSpecification.ParameterName.SectionArea);
                    break;
                case Fentedor.FentedorSteelSupportType.Square:
                    result.Add(FentedorSpecification.ParameterName.Height);
                    result.Add(FentedorSpecification.ParameterName.Width);
                    result.Add(FentedorSpecification.ParameterName.WallThickness);
                    result.Add(FentedorSpecification.ParameterName.SectionArea);
                    break;
            }

            return result;
        }
    }
}
