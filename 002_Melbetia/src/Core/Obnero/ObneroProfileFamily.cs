/*
 * Enumerates steel profile families by their short designations; most Description labels equal the
 * member name, but the HE variants insert a hyphen, so HEA shows as HE-A.
 */
using System.ComponentModel;

namespace Melbetia.Core.Obnero
{
    /// <summary>
    /// Rodzina profilu.
    /// </summary>
    [Description("Obnero Profile Family")]
    public enum ObneroProfileFamily
    {
        [Description("Nieokreślony")]
        Undefined,
        [Description("L")]
        L,
        [Description("LR")]
        LR,
        [Description("LN")]
        LN,
        [Description("HD")]
        HD,
        [Description("HE")]
        HE,
        /// <summary>
        /// Member names cannot hold a hyphen, which is why the label and the name differ for this
        /// member and the next four; turning display text back into a member needs the Description,
        /// not Enum.Parse.
        /// </summary>
        [Description("HE-A")]
        HEA,
        [Description("HE-AA")]
        HEAA,
        [Description("HE-B")]
        HEB,
        [Description("HE-C")]
        HEC,
        [Description("HE-M")]
        HEM,
        [Description("C")]
        C,
        [Description("CE")]
        CE,
        [Description("UAP")]
        UAP,
        [Description("PFC")]
        PFC,
        [Description("MC")]
        MC,
        [Description("SHS")]
        SHS,
        [Description("RK")]
        RK,
        [Description("RP")]
        RP,
        [Description("RHS")]
        RHS,
        /// <summary>
        /// RO also appears in the market enumeration; the two are separate types, and here RO has a
        /// different numeric value.
        /// </summary>
        [Description("RO")]
        RO,
        [Description("HKS")]
        HKS,
        [Description("HL")]
        HL,
        [Description("HLZ")]
        HLZ,
        [Description("HP")]
        HP,
        [Description("IKS")]
        IKS,
        [Description("IKSH")]
        IKSH,
        [Description("IN")]
        IN,
        [Description("IPBP")]
        IPBP,
        [Description("IPBS")]
        IPBS,
        [Description("IPE")]
        IPE,
        /// <summary>
        /// IPE750, IPEa, IPEo and IPEv are values distinct from IPE; nothing here groups them, so
        /// code that treats them as one family has to list each.
        /// </summary>
        [Description("IPE750")]
        IPE750,
        [Description("IPEa")]
        IPEa,
        [Description("IPEo")]
        IPEo,
        [Description("IPEv")]
        IPEv,
        [Description("U")]
        U,
        [Description("UPN")]
        UPN,
        [Description("UPE")]
        UPE,
    }
}
