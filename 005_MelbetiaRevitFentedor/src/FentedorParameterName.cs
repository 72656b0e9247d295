/*
 * Polish names of the Revit parameters that carry Fentedor system data, such as name and type,
 * fire class, acoustic values, weight, dimensions and document paths.
 */
namespace Melbetia.Revit.Fentedor
{
    public static class FentedorParameterName
    {
        /// <summary>
        /// Each value is a full parameter name, including any bracketed unit such as [mm], [dB] or
        /// [min].
        /// </summary>
        public static string Weight { get; } = "Masa zabudowy";
        public static string DatasheetPath { get; } = "Karta systemu";
        public static string DatasheetPath_FirePerformance { get; } = "Klasyfikacja ogniowa";
        public static string DatasheetPath_TechnicalAssessment { get; } = "Opinia techniczna";
        public static string FirePerformance { get; } = "Klasa odporności ogniowej (R)EI [min]";
        /// <summary>
        /// ToFentedor passes this value with the key RevitParameter.SystemName to the translator
        /// and reads the resulting type parameter; an empty value makes it return null.
        /// </summary>
        public static string SystemName { get; } = "Nazwa systemu";
        /// <summary>
        /// Acoustic and fire insulation thickness are separate parameters, each in millimetres as
        /// its name states.
        /// </summary>
        public static string InsulationThickness_Acustic { get; } = "Grubość materiału izolacyjnego pod względem akustycznym [mm]";
        public static string InsulationThickness_FirePerformance { get;} = "Grubość materiału izolacyjnego pod względem ogniowym [mm]";
        public static string Density_FirePerformance { get;} = "Gęstość materiału izolacyjnego pod względem ogniowym";
        public static string Density_Acoustic { get;} = "Gęstość materiału izolacyjnego pod względem akustycznym";
        public static string SoundInsulation { get;} = "Izolacyjność akustyczna Rw [dB]";
        public static string MaxHeight { get;} = "Wysokość zabudowy";
        public static string MinSuspension { get;} = "Minimalna wysokość podwieszenia";
        public static string SupportType { get;} = "Typ konstrukcji nośnej";
        public static string FireProtectionSide { get;} = "Strona zabezpieczenia ogniowego sufitu podwieszanego";
        public static string SoundAbsorption { get;} = "Współczynnik pochłaniania dźwięku αw [dB]";
        public static string MaxLoad { get;} = "Maksymalne obciążenie bez odporności ogniowej";
        public static string SoundInsulationGain { get;} = "Przyrost izolacyjności akustycznej Δ Rw max. [dB]";
        public static string MountingMethod { get;} = "Sposób montażu";
        public static string SmokeProtection_20 { get;} = "Dymoszczelność kurtyny w temperaturze otoczenia Qspec(20)";
        public static string SmokeProtection_200 { get;} = "Dymoszczelność kurtyny w temperaturze podwyższonej Qspec(200)";
        public static string AntiburglaryCertificatePath { get;} = "Certyfikat antywłamaniowy";
        public static string AntiburglaryResistanceClass { get;} = "Klasa odporności antywłamaniowej";
        public static string HeatTransferCoefficient { get;} = "Współczynnik przenikania ciepła";
        public static string MaterialUsages { get;} = "Zużycie materiałów na 1m2";
        public static string MaxConstructionSpan { get;} = "Maksymalna rozpiętość zabudowy [mm]";
        /// <summary>
        /// ToFentedor reads this type parameter as text and converts it with SAM.Core.Query.Enum
        /// into FentedorSystemType; an Undefined result makes it return null.
        /// </summary>
        public static string SystemType { get;} = "Typ Systemu";
        public static string PlateConfiguration { get;} = "Konfiguracja opłytowania";
        public static string CriticalTemperature { get;} = "Temperatura krytyczna";
        public static string ProtectionMountingMethod { get;} = "Sposób mocowania zabezpieczenia";
        public static string Wariant { get;} = "Wariant";
        public static string FireSidesNumber { get; } = "Liczba stron działania ognia";
    }
}
