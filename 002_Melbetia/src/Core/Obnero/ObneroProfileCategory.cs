/*
 * Splits profiles into open and closed, labelled in Polish, with Undefined as the zero default for
 * a profile not yet classified.
 */
using System.ComponentModel;

namespace Melbetia.Core.Obnero
{
    /// <summary>
    /// Typ profilu.
    /// </summary>
    [Description("Obnero Profile Category")]
    public enum ObneroProfileCategory
    {
        [Description("Nieokreślony")]
        Undefined,
        [Description("Profil otwarty")]
        Opened,
        [Description("Profil zamknięty")]
        Closed,
    }
}
