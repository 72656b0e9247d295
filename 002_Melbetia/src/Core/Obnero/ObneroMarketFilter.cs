/*
 * Filters fire-stopping systems by sales market, comparing the filter text with each market name
 * the system lists.
 */
using SAM.Core;
using System.Collections.Generic;
using System.Linq;

namespace Melbetia.Core.Obnero
{
    public class ObneroMarketFilter : MelbetiaTextFilter<ObneroSystem>, IObneroFilter
    {
        public override TextComparisonType TextComparisonType => TextComparisonType.Equals;

        public ObneroMarketFilter(ObneroMarket obneroMarket) : base(obneroMarket.ToString())
        {
        }

        public ObneroMarketFilter() : base()
        {
        }

        public override bool IsValid(ObneroSystem obneroSystem, bool exactMatch)
        {
            // Systems that are not fire-stopping, or that list no markets, pass the filter.
            if (!(obneroSystem is ObneroFireStoppingSystem obneroFireStoppingSystem))
            {
                return true;
            }

            List<ObneroMarket> obneroMarkets = obneroFireStoppingSystem.ObneroMarkets;
            if(obneroMarkets == null)
            {
                return true;
            }

            string value = Value;
            // Without exactMatch both sides are trimmed and upper-cased, so lower-case filter text
            // matches an upper-case market name; with exactMatch the strings must be identical.
            if(!exactMatch)
            {
                value = value.Trim().ToUpper();
            }

            List<string> values = obneroMarkets.ConvertAll(x => x.ToString());
            if(!exactMatch)
            {
                values = values.ConvertAll(x => x.Trim().ToUpper());
            }

            return values.Contains(value);
        }


        public override string GetValue(ObneroSystem obneroSystem)
        {
            if (!(obneroSystem is ObneroFireStoppingSystem obneroFireStoppingSystem))
            {
                return null;
            }

            List<ObneroMarket> obneroMarkets = obneroFireStoppingSystem.ObneroMarkets;
            if(obneroMarkets == null)
            {
                return null;
            }

            // Markets are joined with semicolons, e.g. two markets give A;B; this text is separate
            // from the IsValid check above.
            return string.Join(";", obneroMarkets.ConvertAll(x => x.ToString()));
        }
    }
}
