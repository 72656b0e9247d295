/*
 * Builds display data for the Fentedor systems in this project. It gives a display name for a
 * steel profile, and it picks an icon from the assembly Resources for a system type, a steel
 * profile, a filter control or a specification field name. It also flattens a FentedorSystem into
 * ordered name/value pairs. Each lookup returns null when its input is null or unmatched rather
 * than throwing, so callers must check the result before using it. The pairs from Tuples are keyed
 * by FentedorSpecification header and parameter names, the same constants that Image(string)
 * compares against.
 */
using Melbetia.Core.Fentedor;
using Melbetia.Translator;
using Melbetia.Windows;
using Melbetia.Windows.Fentedor.Properties;
using SAM.Core;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Melbetia.Windows.Fentedor
{
    /// <summary>
    /// Holds only stateless static methods, mostly extension methods, so calls can happen in any
    /// order and share nothing between them.
    /// </summary>
    public static class Query
    {
        /// <summary>
        /// Gives a steel profile's display name for the chosen language, with Polish as the
        /// default. English always yields null, so callers must handle a null name.
        /// </summary>
        public static string Description(this FentedorSteelSupportType fentedorSteelSupportType, Language language = Language.Polish)
        {
            switch(language)
            {
                case Language.English:
                    return null;
                case Language.Polish:
                    // The cast to Enum selects the general enum overload in SAM.Core.Query. The
                    // Language argument isn't passed on, so the text returned here is the same for
                    // every language that reaches this call.
                    return SAM.Core.Query.Description((Enum)fentedorSteelSupportType);
                case Language.German:
                    // For German only the IPN profile gets its own name. Every other profile
                    // falls back to the Polish description.
                    if (fentedorSteelSupportType == FentedorSteelSupportType.IPN)
                        return "Dwuteownik";
                    else
                        return SAM.Core.Query.Description((Enum)fentedorSteelSupportType);
                // Any language value not listed above is treated like Polish.
                default:
                    return SAM.Core.Query.Description((Enum)fentedorSteelSupportType);
            }
        }

        /// <summary>
        /// Maps each listed system type to its own icon; for example, ShaftwallCasing and
        /// ConstructionShaftwallCasing get different pictures. Any value without a case, including
        /// one added to the enum later, returns null.
        /// </summary>
        public static Image Image(this FentedorSystemType fentedorSystemType)
        {
            switch(fentedorSystemType)
            {
                case FentedorSystemType.AnchoredWallCovering:
                    return Resources.ikonka_okladziny_scienne_kotwione;
                case FentedorSystemType.AntiburglaryWall:
                    return Resources.ikonka_scian_antywlamaniowe;
                case FentedorSystemType.DetachedWallCovering:
                    return Resources.ikonka_okladziny_scienne_wolnostojace;
                case FentedorSystemType.FireCurtain:
                    return Resources.ikonka_kurtyny_domowe;
                case FentedorSystemType.PartitionWall:
                    return Resources.ikonka_sciany_dzialowe;
                case FentedorSystemType.PitchedRoofCasing:
                    return Resources.ikonka_zabudowa_dachow_skosnych;
                case FentedorSystemType.SuspendedCeiling:
                    return Resources.ikonka_sufity_podwieszane;
                case FentedorSystemType.SteelConstructionCasing:
                    return Resources.ikonka_obudowa_konstrukcji_stalowej;
                case FentedorSystemType.ShaftwallCasing:
                    return Resources.ikonka_obudowy_pionow;
                case FentedorSystemType.Attic:
                    return Resources.ikonka_zabudowa_poddaszy;
                case FentedorSystemType.WoodCasing:
                    return Resources.ikonka_obudowa_konstrukcji_drewnianej;
                case FentedorSystemType.SelfsupportingCeiling:
                    return Resources.ikonka_sufity_samonosne;
                case FentedorSystemType.ConstructionShaftwallCasing:
                    return Resources.ikonka_obudowy_pionow_z_konstrukcja;
                // Reached by any enum value not listed above, so a new system type shows no icon
                // until a case is added here.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Maps the nine listed steel profile values to one icon each. Unlike Description, this has
        /// no language handling, and unlisted values give null.
        /// </summary>
        public static Image Image(this FentedorSteelSupportType fentedorSteelSupportType)
        {
            switch(fentedorSteelSupportType)
            {
                case FentedorSteelSupportType.Rectangle_Vertical:
                    return Resources.profil_zamkniety_pion;
                case FentedorSteelSupportType.Rectangle_Horizontal:
                    return Resources.profil_zamkniety_poziom;
                case FentedorSteelSupportType.Square:
                    return Resources.profil_zamkniety_kwadratowy;
                case FentedorSteelSupportType.Circle:
                    return Resources.profil_zamkniety_okragly;
                case FentedorSteelSupportType.IPN:
                    return Resources.dwuteownik_normalny_IPN;
                case FentedorSteelSupportType.IPE:
                    return Resources.dwuteownik_rownolegloscienny_IPE;
                case FentedorSteelSupportType.HEA:
                    return Resources.dwuteownik_szerokostopowy_HEA;
                case FentedorSteelSupportType.HEB:
                    return Resources.dwuteownik_szerokostopowy_HEB;
                case FentedorSteelSupportType.HEM:
                    return Resources.dwuteownik_szerokostopowy_HEM;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only ComboBoxFilterControl and NumberFilterControl expose an Image, which is read as it
        /// stands. Every other IFilterControl implementation, and null, yields null.
        /// </summary>
        public static Image Image(this IFilterControl filterControl)
        {
            if (filterControl is null)
                return null;

            // A pattern match both tests the type and binds the cast variable, so the Image
            // property is read without a second cast.
            if (filterControl is ComboBoxFilterControl comboBoxFilterControl)
                return comboBoxFilterControl.Image;

            if (filterControl is NumberFilterControl numberFilterControl)
                return numberFilterControl.Image;

            return null;
        }

        /// <summary>
        /// Compares the name with ordinal, case-sensitive string equality, so "weight" won't match
        /// a constant spelled "Weight". The first equal constant wins, which matters only if two
        /// constants share the same text.
        /// </summary>
        public static Image Image(string name)
        {
            // Null, empty or whitespace-only names return before any comparison is made.
            if (string.IsNullOrWhiteSpace(name))
                return null;

            // Header names are checked before parameter names. If a parameter name ever had the
            // same text as a header name, it would get the header's icon.
            if (name == FentedorSpecification.HeaderName.Name)
                return Resources.ikonka_nazwa_systemu;
            if (name == FentedorSpecification.HeaderName.Type)
                return Resources.ikonka_typ_oplytowania;
            if (name == FentedorSpecification.HeaderName.MaxHeight)
                return Resources.ikonka_wysokosc_zabudowy;
            if (name == FentedorSpecification.HeaderName.Weight)
                return Resources.ikonka_waga;
            if (name == FentedorSpecification.HeaderName.FirePerformance)
                return Resources.ikonka_klasa_odpornosci_ogniowej;
            if (name == FentedorSpecification.HeaderName.SoundInsulation)
                return Resources.ikonka_izolacyjnosc_akustyczna;
            if (name == FentedorSpecification.HeaderName.Thickness)
                return Resources.ikonka_grubosc_zabudowy;

            // Several names share one icon. MaxHeight, MaxFireCurtainHeight, MinSuspension and
            // FireSidesNumber all return ikonka_wysokosc_zabudowy, so the icon alone does not
            // identify the field.
            if (name == FentedorSpecification.ParameterName.MaxFireCurtainHeight)
                return Resources.ikonka_wysokosc_zabudowy;
            if (name == FentedorSpecification.ParameterName.MinSuspension)
                return Resources.ikonka_wysokosc_zabudowy; //zawieszenie przy zabudowie kurtyny domowej
            if (name == FentedorSpecification.ParameterName.InsulationMaterial)
                return Resources.ikonka_material_izolacyjny; //wełna mineralna
            if (name == FentedorSpecification.ParameterName.FireProtectionSide)
                return Resources.ikonka_strona_zabezpieczenia_ogniowego;//Jednostronne zabezpieczenie ogniowe / Dwustronne zabezpieczenie ogniowe
            // MountingMethod and ProtectionMountingMethod both return
            // ikonka_wytrzymalosc_na_uderzenia.
            if (name == FentedorSpecification.ParameterName.MountingMethod)
                return Resources.ikonka_wytrzymalosc_na_uderzenia;  //metoda montażu Kotwienie / Wolnostojąca
            if (name == FentedorSpecification.ParameterName.SoundInsulationGain)
                return Resources.ikonka_izolacyjnosc_akustyczna; //Zwiększenie właściwości izolacyjności akustycznej ściany
            if (name == FentedorSpecification.ParameterName.AntiburglaryResistanceClass)
                return Resources.ikonka_scian_antywlamaniowe; //klasa odporności na włamanie
            if (name == FentedorSpecification.ParameterName.SteelSupportType)
                return Resources.ikonka_wytrzymalosc_na_obciazenia; //typ profilu
            if (name == FentedorSpecification.ParameterName.MaxConstructionSpan)
                return Resources.ikonka_szerokosc_zabudowy;//rozpiętość
            if (name == FentedorSpecification.ParameterName.ProtectionMountingMethod)
                return Resources.ikonka_wytrzymalosc_na_uderzenia; // Montaż Płyt od strony pomieszczenia ... / Obustronne zabezpieczanie ogniowe / .... montaż płyt
            if (name == FentedorSpecification.ParameterName.FireSidesNumber)
                return Resources.ikonka_wysokosc_zabudowy;
            if (name == FentedorSpecification.ParameterName.PlateConfiguration)
                return Resources.ikonka_grubosc_zabudowy; // konfiguracja płyt
            if (name == FentedorSpecification.ParameterName.CriticalTemperature)
                return Resources.ikonka_temperatura;
            if (name == FentedorSpecification.ParameterName.HeatTransferCoefficient)
                return Resources.wspolczynnik_przenikania_ciepla;
            if (name == FentedorSpecification.ParameterName.SoundAbsorption)
                return Resources.ikonka_absorpcja_dzwieku;
            if (name == FentedorSpecification.ParameterName.WoodCasingType)
                return Resources.ikonka_obudowy_konstrukcji_drewnianych;
            if (name == FentedorSpecification.ParameterName.SmokeProtection_20)
                return Resources.Q_spec_20;
            if (name == FentedorSpecification.ParameterName.SmokeProtection_200)
                return Resources.Q_spec_200;

            // Names that Tuples produces without a branch here, such as the DatasheetPath, URL or
            // MaxLoad constants, end here with null unless their text equals a name checked above.
            return null;
        }

        /// <summary>
        /// Returns null for a null system. Otherwise the list starts with thirteen header pairs in
        /// a fixed order, each added even when its value is null. After them come the parameters
        /// the system actually holds, in the order of the names list below.
        /// </summary>
        public static List<Tuple<string, object>> Tuples(this FentedorSystem fentedorSystem)
        {
            if (fentedorSystem == null)
                return null;
            List<Tuple<string, object>> result = new List<Tuple<string, object>>();

            // The cast makes the call bind to the Name member declared on
            // Melbetia.Core.MelbetiaSystem, not to any member of the same name declared only on
            // FentedorSystem.
            result.Add(new Tuple<string, object>(FentedorSpecification.HeaderName.Name, ((Melbetia.Core.MelbetiaSystem)fentedorSystem).Name));
            result.Add(new Tuple<string, object>(FentedorSpecification.HeaderName.Thickness, fentedorSystem.Thickness));
            result.Add(new Tuple<string, object>(FentedorSpecification.HeaderName.Type, fentedorSystem.Type));
            result.Add(new Tuple<string, object>(FentedorSpecification.HeaderName.Weight, fentedorSystem.Weight));
            result.Add(new Tuple<string, object>(FentedorSpecification.HeaderName.FirePerformance, fentedorSystem.FirePerformance));
            result.Add(new Tuple<string, object>(FentedorSpecification.HeaderName.MaxHeight, fentedorSystem.MaxHeight));
            result.Add(new Tuple<string, object>(FentedorSpecification.HeaderName.SoundInsulation, fentedorSystem.SoundInsulation));
            result.Add(new Tuple<string, object>(FentedorSpecification.HeaderName.DatasheetPath, fentedorSystem.DatasheetPath));
            result.Add(new Tuple<string, object>(FentedorSpecification.HeaderName.DatasheetPath_FirePerformance, fentedorSystem.DatasheetPath_FirePerformance));
            result.Add(new Tuple<string, object>(FentedorSpecification.HeaderName.DatasheetPath_TechnicalAssessment, fentedorSystem.DatasheetPath_TechnicalAssessment));
            result.Add(new Tuple<string, object>(FentedorSpecification.HeaderName.ImageName_Render, fentedorSystem.ImageName_Render));
            result.Add(new Tuple<string, object>(FentedorSpecification.HeaderName.ImageName_Section, fentedorSystem.ImageName_Section));
            result.Add(new Tuple<string, object>(FentedorSpecification.HeaderName.URL, fentedorSystem.URL));

            // The order of this list sets the order of the parameter pairs after the headers.
            // Names the system doesn't hold are skipped, so the result length varies between
            // systems, from 13 up to 13 plus the 24 names listed.
            IEnumerable<string> names = new List<string>() {    
                FentedorSpecification.ParameterName.InsulationThickness_FirePerformance,
                FentedorSpecification.ParameterName.Density_FirePerformance,
                FentedorSpecification.ParameterName.InsulationThickness_Acustic,
                FentedorSpecification.ParameterName.Density_Acoustic,
                FentedorSpecification.ParameterName.AntiburglaryCertificatePath,
                FentedorSpecification.ParameterName.AntiburglaryResistanceClass,
                FentedorSpecification.ParameterName.FireProtectionSide,
                FentedorSpecification.ParameterName.HeatTransferCoefficient,
                FentedorSpecification.ParameterName.InsulationMaterial,
                FentedorSpecification.ParameterName.MaxFireCurtainHeight,
                FentedorSpecification.ParameterName.MaxLoad,
                FentedorSpecification.ParameterName.MinSuspension,
                FentedorSpecification.ParameterName.MountingMethod,
                FentedorSpecification.ParameterName.SmokeProtection_20,
                FentedorSpecification.ParameterName.SmokeProtection_200,
                FentedorSpecification.ParameterName.SoundAbsorption,
                FentedorSpecification.ParameterName.SoundInsulationGain,
                FentedorSpecification.ParameterName.SteelSupportType,
                FentedorSpecification.ParameterName.SupportType,
                FentedorSpecification.ParameterName.ProtectionMountingMethod,
                FentedorSpecification.ParameterName.FireSidesNumber,
                FentedorSpecification.ParameterName.PlateConfiguration,
                FentedorSpecification.ParameterName.CriticalTemperature,
                FentedorSpecification.ParameterName.MaxConstructionSpan,
             };

            if (names != null && names.Count() != 0)
            {
                foreach (string name in names)
                {
                    object obj;
                    // A pair is added only when the lookup succeeds. The value obtained may still
                    // be null, and the dash pass below then replaces it with "-" if the name is
                    // typed as double.
                    if (((Melbetia.Core.MelbetiaSystem)fentedorSystem).TryGetParameterValue(name, out obj, true))
                        result.Add(new Tuple<string, object>(name, obj));
                }
            }
            // This runs after headers and parameters are both added, so the dash rule covers both.
            // Only names that Melbetia.Core.Fentedor.Query.Type maps to double are touched. A null
            // value, or one converting to exactly 0, becomes "-": a double field holding 0 shows
            // "-", while 12.5 stays 12.5. Values of other types, and doubles that fail to convert,
            // are kept as they are. Tuples are immutable, so a new pair replaces the old one at
            // the same index, and the count never changes during the loop.
            for (int i = 0; i < result.Count; i++)
            {
                // The declared type comes from the name alone, not from the stored value. A
                // double-typed name holding a string is still tested, and a string that converts
                // to 0 also becomes "-".
                if (Melbetia.Core.Fentedor.Query.Type(result[i].Item1) == typeof(double))
                    if (result[i].Item2 == null || (result[i].Item2.TryConvert(out double value) && value == 0))
                        result[i] = new Tuple<string, object>(result[i].Item1, "-");
            }
            // The caller gets a new list each call, so changing it does not affect the system or
            // later calls.
            return result;
        }
    }
}
