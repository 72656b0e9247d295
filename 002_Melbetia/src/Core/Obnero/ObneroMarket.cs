/*
 * Enumerates markets as two-letter codes whose Description labels repeat the member names, with
 * Undefined first as value 0.
 */
using System.ComponentModel;

namespace Melbetia.Core.Obnero
{
    [Description("Obnero Market")]
    public enum ObneroMarket
    {
        [Description("Nieokreślony")]
        Undefined,
        /// <summary>
        /// Values follow declaration order from 1, so BE is 1 and LV is 23; adding a market
        /// anywhere but the end renumbers the ones after it, which matters wherever these values
        /// are stored as integers.
        /// </summary>
        [Description("BE")]
        BE,
        [Description("LU")]
        LU,
        [Description("NL")]
        NL,
        [Description("IT")]
        IT,
        [Description("AT")]
        AT,
        [Description("AR")]
        AR,
        [Description("PL")]
        PL,
        [Description("PE")]
        PE,
        [Description("BR")]
        BR,
        [Description("CL")]
        CL,
        [Description("CO")]
        CO,
        [Description("DK")]
        DK,
        [Description("SE")]
        SE,
        [Description("HR")]
        HR,
        [Description("HU")]
        HU,
        [Description("RO")]
        RO,
        [Description("SK")]
        SK,
        [Description("SI")]
        SI,
        [Description("RS")]
        RS,
        [Description("ES")]
        ES,
        [Description("CZ")]
        CZ,
        [Description("LT")]
        LT,
        [Description("LV")]
        LV,
    }
}
