/*
 * Reads a delimited table of building systems and turns each row into a FentedorSystem with fixed
 * fields, extra parameters and an ordered list of material layers. The constructor converts the
 * numeric columns to doubles. GetFentedorSystems then finds the fixed columns by the current
 * HeaderName strings, reads each row, and passes every other column to SetParameter. Layers come
 * from two text cells: the structure cell is parsed by TryGetMaterialLayers_Structure and the
 * finish cell by TryGetMaterialLayers_Finish, which relies on a private thickness parser;
 * GetMaterialLayers stacks the results. Header and parameter names are shared static state, so
 * Translate has to run before GetFentedorSystems for translated headers to be matched.
 */
using SAM.Architectural;
using SAM.Core;
using System;
using System.Collections.Generic;
using System.Text;

namespace Melbetia.Core.Fentedor
{
    public class FentedorSpecification : MelbetiaSpecification
    {
        #region Properties

        /// <summary>
        /// Put in front of every render and section image name read from the table, after a leading
        /// underscore is ensured, so a cell "render" becomes "600x600_render".
        /// </summary>
        public static string ImagePrefix { get; } = "600x600";
        /// <summary>
        /// Column headers that GetFentedorSystems looks up by exact string. They are static and
        /// settable so that Translate can replace them for every instance at once; any change
        /// affects all later lookups.
        /// </summary>
        public static class HeaderName
        {
            /// <summary>
            /// Id, UniqueName and Name share one default header, so unless Translate gives them
            /// different values they resolve to the same column and a row's id, name and long
            /// description come from one cell.
            /// </summary>
            public static string Id { get; set; } = "Nazwa systemu";
            public static string UniqueName { get; set; } = "Nazwa systemu";
            public static string Name { get; set; } = "Nazwa systemu";
            public static string Description { get; set; } = "Opis";
            public static string Weight { get; set; } = "Masa zabudowy [kg/m2]";
            public static string Thickness { get; set; } = "Grubość zabudowy [mm]";
            public static string MaxHeight { get; set; } = "Wysokość zabudowy [mm]";
            public static string Type { get; set; } = "Typ opłytowania";
            public static string FirePerformance { get; set; } = "Klasa odporności ogniowej (R)EI [min]";
            public static string SoundInsulation { get; set; } = "Izolacyjność akustyczna Rw [dB]";
            public static string DatasheetPath { get; set; } = "Karta systemu";
            public static string DatasheetPath_FirePerformance { get; set; } = "Klasyfikacja ogniowa [URL]";
            public static string DatasheetPath_TechnicalAssessment { get; set; } = "Opinia techniczna [URL]";
            public static string ImageName_Render { get; set; } = "Render";
            public static string ImageName_Section { get; set; } = "Przekrój";
            public static string MaterialLayers_Structure { get; set; } = "Warstwy konstrukcji";
            public static string MaterialLayers_Finish { get; set; } = "Warstwy wykończenia";
            public static string URL { get; set; } = "URL";
        }
        /// <summary>
        /// Names of parameters that Translate can replace. In this file they are only read and
        /// rewritten by Translate; the lookups in GetFentedorSystems use HeaderName and the raw
        /// column names instead.
        /// </summary>
        public static class ParameterName
        {
            public static string InsulationThickness_Acustic { get; set; } = "Grubość materiału izolacyjnego pod względem akustycznym [mm]";
            public static string InsulationThickness_FirePerformance { get; set; } = "Grubość materiału izolacyjnego pod względem ogniowym [mm]";
            public static string Density_FirePerformance { get; set; } = "Gęstość materiału izolacyjnego pod względem ogniowym [kg/m3]";
            public static string Density_Acoustic { get; set; } = "Gęstość materiału izolacyjnego pod względem akustycznym [kg/m3]";
            public static string MinSuspension { get; set; } = "Minimalna wysokość podwieszenia [mm]";
            public static string FireProtectionSide { get; set; } = "Strona zabezpieczenia ogniowego sufitu podwieszanego";
            public static string SoundAbsorption { get; set; } = "Współczynnik pochłaniania dźwięku [dB]";
            public static string InsulationMaterial { get; set; } = "Materiał izolacyjny";
            public static string SupportType { get; set; } = "Typ konstrukcji nośnej";
            public static string MaxLoad { get; set; } = "Maksymalne obciążenie bez odporności ogniowej [kg]";
            public static string MaxFireCurtainHeight { get; set; } = "Maksymalna wysokość kurtyny";
            public static string MountingMethod { get; set; } = "Sposób montażu";
            public static string SoundInsulationGain { get; set; } = "Przyrost izolacyjności akustycznej Rw max [dB]";
            public static string AntiburglaryResistanceClass { get; set; } = "Klasa odporności antywłamaniowej";
            public static string AntiburglaryCertificatePath { get; set; } = "Certyfikat antywłamaniowy [URL]";
            public static string SmokeProtection_20 { get; set; } = "Dymoszczelność kurtyny w temperaturze otoczenia Qspec(20)";
            public static string SmokeProtection_200 { get; set; } = "Dymoszczelność kurtyny w temperaturze podwyższonej Qspec(200)";
            public static string HeatTransferCoefficient { get; set; } = "Współczynnik przenikania ciepła";
            public static string FireSidesNumber { get; set; } = "Liczba stron działania ognia";
            public static string SteelSupportType { get; set; } = "Typ stalowej konstrukcji nośnej";
            public static string CriticalTemperature { get; set; } = "Temperatura krytyczna";
            public static string Height { get; set; } = "Wysokość";
            public static string Width { get; set; } = "Szerokość";
            public static string SectionArea { get; set; } = "Pole Przekroju / Średnica";
            public static string WallThickness { get; set; } = "Grubość ścianki";
            public static string Symbol { get; set; } = "Symbol";
            public static string MaxConstructionSpan { get; set; } = "Maksymalna rozpiętość zabudowy [mm]";
            public static string ProtectionMountingMethod { get; set; } = "Sposób mocowania zabezpieczenia";
            public static string PlateConfiguration { get; set; } = "Konfiguracja opłytowania";
            public static string FacingThickness { get; set; } = "Grubość okładziny";
            public static string WoodCasingType { get; set; } = "Element budowlany";
        }

        /// <summary>
        /// Lists the headers that GetFentedorSystems removes from the column list, so that what is
        /// left becomes parameters. The array is filled once when the class is initialized and
        /// holds the header strings as they were then; later assignments to HeaderName by Translate
        /// do not change its entries.
        /// </summary>
        public static string[] HeaderNames { get; } = new string[]
        {
            HeaderName.Id,
            HeaderName.UniqueName,
            HeaderName.Name,
            HeaderName.Description,
            HeaderName.Weight,
            HeaderName.Thickness,
            HeaderName.MaxHeight,
            HeaderName.Type,
            HeaderName.FirePerformance,
            HeaderName.SoundInsulation,
            HeaderName.DatasheetPath,
            HeaderName.DatasheetPath_FirePerformance,
            HeaderName.DatasheetPath_TechnicalAssessment,
            HeaderName.ImageName_Render,
            HeaderName.ImageName_Section,
            HeaderName.URL,
            HeaderName.MaterialLayers_Structure,
            HeaderName.MaterialLayers_Finish
        };

        #endregion

        /// <summary>
        /// The system kind given to the constructor. It is stamped on every FentedorSystem built
        /// from this table and chooses how finish layers are split and whether structure layers are
        /// reversed.
        /// </summary>
        private FentedorSystemType fentedorSystemType;

        /// <summary>
        /// Replaces each static header and parameter name with the string that
        /// Melbetia.Translator.Query.TranslateOther returns for its key, passing the current value
        /// along. A null translator leaves every name unchanged.
        /// </summary>
        public static void Translate(Melbetia.Translator.Translator translator)
        {
            if (translator is null)
                return;

            HeaderName.Id = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ColumnName.Id", HeaderName.Id);
            HeaderName.UniqueName = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ColumnName.UniqueName", HeaderName.UniqueName);
            HeaderName.Name = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ColumnName.Name", HeaderName.Name);
            HeaderName.Description = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ColumnName.Description", HeaderName.Description);
            HeaderName.Weight = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ColumnName.Weight", HeaderName.Weight);
            HeaderName.Thickness = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ColumnName.Thickness", HeaderName.Thickness);
            HeaderName.MaxHeight = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ColumnName.MaxHeight", HeaderName.MaxHeight);
            HeaderName.Type = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ColumnName.Type", HeaderName.Type);
            HeaderName.FirePerformance = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ColumnName.FirePerformance", HeaderName.FirePerformance);
            HeaderName.SoundInsulation = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ColumnName.SoundInsulation", HeaderName.SoundInsulation);
            HeaderName.DatasheetPath = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ColumnName.DatasheetPath", HeaderName.DatasheetPath);
            HeaderName.DatasheetPath_FirePerformance = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ColumnName.DatasheetPath_FirePerformance", HeaderName.DatasheetPath_FirePerformance);
            HeaderName.DatasheetPath_TechnicalAssessment = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ColumnName.DatasheetPath_TechnicalAssessment", HeaderName.DatasheetPath_TechnicalAssessment);
            HeaderName.ImageName_Render = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ColumnName.ImageName_Render", HeaderName.ImageName_Render);
            HeaderName.ImageName_Section = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ColumnName.ImageName_Section", HeaderName.ImageName_Section);
            HeaderName.MaterialLayers_Structure = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ColumnName.MaterialLayers_Structure", HeaderName.MaterialLayers_Structure);
            HeaderName.MaterialLayers_Finish = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ColumnName.MaterialLayers_Finish", HeaderName.MaterialLayers_Finish);
            HeaderName.URL = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ColumnName.URL", HeaderName.URL);

            ParameterName.InsulationThickness_Acustic = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ParameterName.Id", ParameterName.InsulationThickness_Acustic);
            ParameterName.InsulationThickness_FirePerformance = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ParameterName.InsulationThickness_FirePerformance", ParameterName.InsulationThickness_FirePerformance);
            ParameterName.Density_FirePerformance = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ParameterName.Density_FirePerformance", ParameterName.Density_FirePerformance);
            ParameterName.Density_Acoustic = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ParameterName.Density_Acoustic", ParameterName.Density_Acoustic);
            ParameterName.MinSuspension = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ParameterName.MinSuspension", ParameterName.MinSuspension);
            ParameterName.FireProtectionSide = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ParameterName.FireProtectionSide", ParameterName.FireProtectionSide);
            ParameterName.SoundAbsorption = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ParameterName.SoundAbsorption", ParameterName.SoundAbsorption);
            ParameterName.InsulationMaterial = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ParameterName.InsulationMaterial", ParameterName.InsulationMaterial);
            ParameterName.SupportType = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ParameterName.SupportType", ParameterName.SupportType);
            ParameterName.MaxLoad = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ParameterName.MaxLoad", ParameterName.MaxLoad);
            ParameterName.MaxFireCurtainHeight = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ParameterName.MaxFireCurtainHeight", ParameterName.MaxFireCurtainHeight);
            ParameterName.MountingMethod = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ParameterName.MountingMethod", ParameterName.MountingMethod);
            ParameterName.SoundInsulationGain = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ParameterName.SoundInsulationGain", ParameterName.SoundInsulationGain);
            ParameterName.AntiburglaryResistanceClass = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ParameterName.AntiburglaryResistanceClass", ParameterName.AntiburglaryResistanceClass);
            ParameterName.AntiburglaryCertificatePath = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ParameterName.AntiburglaryCertificatePath", ParameterName.AntiburglaryCertificatePath);
            ParameterName.SmokeProtection_20 = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ParameterName.SmokeProtection_20", ParameterName.SmokeProtection_20);
            ParameterName.SmokeProtection_200 = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ParameterName.SmokeProtection_200", ParameterName.SmokeProtection_200);
            ParameterName.HeatTransferCoefficient = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ParameterName.HeatTransferCoefficient", ParameterName.HeatTransferCoefficient);
            ParameterName.FireSidesNumber = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ParameterName.FireSidesNumber", ParameterName.FireSidesNumber);
            ParameterName.SteelSupportType = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ParameterName.SteelSupportType", ParameterName.SteelSupportType);
            ParameterName.CriticalTemperature = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ParameterName.CriticalTemperature", ParameterName.CriticalTemperature);
            ParameterName.Height = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ParameterName.Height", ParameterName.Height);
            ParameterName.Width = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ParameterName.Width", ParameterName.Width);
            ParameterName.SectionArea = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ParameterName.SectionArea", ParameterName.SectionArea);
            ParameterName.WallThickness = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ParameterName.WallThickness", ParameterName.WallThickness);
            ParameterName.Symbol = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ParameterName.Symbol", ParameterName.Symbol);
            ParameterName.MaxConstructionSpan = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ParameterName.MaxConstructionSpan", ParameterName.MaxConstructionSpan);
            ParameterName.ProtectionMountingMethod = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ParameterName.ProtectionMountingMethod", ParameterName.ProtectionMountingMethod);
            ParameterName.PlateConfiguration = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ParameterName.PlateConfiguration", ParameterName.PlateConfiguration);
            ParameterName.FacingThickness = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ParameterName.FacingThickness", ParameterName.FacingThickness);
            ParameterName.WoodCasingType = Melbetia.Translator.Query.TranslateOther(translator, "Specification.ParameterName.WoodCasingType", ParameterName.WoodCasingType);
        }

        /// <summary>
        /// Lets the base class load the file, then walks every column name and, for each that
        /// Query.Type maps to double, calls ConvertValues on that column with an empty double? so
        /// later reads can ask for double? values. Names with no column index (-1) are skipped, and
        /// nothing is converted when the table or its column list is null or empty.
        /// </summary>
        public FentedorSpecification(string path, Encoding encoding, FentedorSystemType fentedorSystemType) : base(path, encoding, 1)
        {
            // Stored before the table is touched, so FentedorSystemType is set even when the file
            // fails to load and delimitedFileTable stays null.
            this.fentedorSystemType = fentedorSystemType;

            if(delimitedFileTable != null)
            {
                List<string> columnNames_Types = delimitedFileTable.GetColumnNames();
                if(columnNames_Types != null && columnNames_Types.Count != 0)
                {
                    foreach (string columnName in columnNames_Types)
                    {
                        if (Query.Type(columnName) != typeof(double))
                            continue;

                        int columnIndex = delimitedFileTable.GetColumnIndex(columnName);
                        if (columnIndex != -1)
                            delimitedFileTable.ConvertValues(columnIndex, new double?());
                    }
                }
            }

        }

        /// <summary>
        /// Builds one FentedorSystem per usable row. It returns null when there is no table, no
        /// non-blank column name, or no Id or UniqueName column. A row is skipped when its id or
        /// unique name cannot be read, or when the name is blank after trimming. Each other fixed
        /// column is optional: a missing column gives -1 and the matching value stays null. Columns
        /// that are not among HeaderNames become parameters, so adding a new data column to the
        /// file needs no code change here.
        /// </summary>
        public List<FentedorSystem> GetFentedorSystems()
        {
            if (delimitedFileTable == null)
                return null;

            List<string> columnNames_Types = delimitedFileTable.GetColumnNames();
            // Blank headers are dropped first, so columns without a name never become parameters.
            columnNames_Types?.RemoveAll(x => string.IsNullOrWhiteSpace(x));
            if (columnNames_Types == null || columnNames_Types.Count == 0)
                return null;
 
            // Only Id and UniqueName are required; their absence rejects the whole table instead
            // of single rows.
            int columnIndex_Id = delimitedFileTable.GetColumnIndex(HeaderName.Id);
            if (columnIndex_Id == -1)
                return null;

            int columnIndex_UniqueName = delimitedFileTable.GetColumnIndex(HeaderName.UniqueName);
            if (columnIndex_UniqueName == -1)
                return null;

            int columnIndex_Name = delimitedFileTable.GetColumnIndex(HeaderName.Name);
            int columnIndex_Description = delimitedFileTable.GetColumnIndex(HeaderName.Description);
            int columnIndex_Weight = delimitedFileTable.GetColumnIndex(HeaderName.Weight);
            int columnIndex_Thickness = delimitedFileTable.GetColumnIndex(HeaderName.Thickness);
            int columnIndex_MaxHeight = delimitedFileTable.GetColumnIndex(HeaderName.MaxHeight);
            int columnIndex_Type = delimitedFileTable.GetColumnIndex(HeaderName.Type);
            int columnIndex_FirePerformance = delimitedFileTable.GetColumnIndex(HeaderName.FirePerformance);
            int columnIndex_SoundInsulation = delimitedFileTable.GetColumnIndex(HeaderName.SoundInsulation);
            int columnIndex_DatasheetPath = delimitedFileTable.GetColumnIndex(HeaderName.DatasheetPath);
            int columnIndex_DatasheetPath_FirePerformance = delimitedFileTable.GetColumnIndex(HeaderName.DatasheetPath_FirePerformance);
            int columnIndex_DatasheetPath_TechnicalAssessment = delimitedFileTable.GetColumnIndex(HeaderName.DatasheetPath_TechnicalAssessment);
            int columnIndex_ImageName_Render = delimitedFileTable.GetColumnIndex(HeaderName.ImageName_Render);
            int columnIndex_ImageName_Section = delimitedFileTable.GetColumnIndex(HeaderName.ImageName_Section);
            int columnIndex_URL = delimitedFileTable.GetColumnIndex(HeaderName.URL);
            int columnIndex_MaterialLayers_Structure = delimitedFileTable.GetColumnIndex(HeaderName.MaterialLayers_Structure);
            int columnIndex_MaterialLayers_Finish = delimitedFileTable.GetColumnIndex(HeaderName.MaterialLayers_Finish);

            // List.Remove drops only the first match of each header, so when Id, UniqueName and
            // Name share one string, one column with that name is removed per call.
            foreach (string headerName in HeaderNames)
                columnNames_Types.Remove(headerName);

            // Keyed by column index, so if two columns resolve to the same index the later name
            // wins and the value is set only once per row.
            Dictionary<int, string> dictionary_Columns = new Dictionary<int, string>();
            foreach (string columnName in columnNames_Types)
            {
                int columnIndex = delimitedFileTable.GetColumnIndex(columnName);
                if (columnIndex != -1)
                    dictionary_Columns[columnIndex] = columnName;
            }

            List<FentedorSystem> result = new List<FentedorSystem>();
            for (int i = 0; i < delimitedFileTable.RowCount; i ++)
            {
                // Both reads must succeed; a row with only one of them filled is left out of the
                // result.
                if (!delimitedFileTable.TryGetValue(i, columnIndex_Id, out string id) || !delimitedFileTable.TryGetValue(i, columnIndex_UniqueName, out string name))
                    continue;

                // The trimmed name is what FentedorSystem receives, so leading or trailing spaces
                // in the cell never reach the system name.
                name = name.Trim();
                if (string.IsNullOrWhiteSpace(name))
                    continue;

                string description = null;
                string longDescription = null;
                // The Name column feeds longDescription and the Description column feeds
                // description; the constructor call below takes them in that order.
                if (columnIndex_Name != -1)
                    delimitedFileTable.TryGetValue<string>(i, columnIndex_Name, out longDescription);

                if (columnIndex_Description != -1)
                    delimitedFileTable.TryGetValue<string>(i, columnIndex_Description, out description);

                // These reads ask for double?, which relies on the constructor having converted
                // the numeric columns; a cell that could not be read leaves the value as
                // TryGetValue set it.
                double? weight = null;
                if (columnIndex_Weight != -1)
                    delimitedFileTable.TryGetValue<double?>(i, columnIndex_Weight, out weight);

                double? thickness = null;
                if (columnIndex_Thickness != -1)
                    delimitedFileTable.TryGetValue<double?>(i, columnIndex_Thickness, out thickness);

                double? maxHeight = null;
                if (columnIndex_MaxHeight != -1)
                    delimitedFileTable.TryGetValue<double?>(i, columnIndex_MaxHeight, out maxHeight);

                string type = null;
                if (columnIndex_Type != -1)
                    delimitedFileTable.TryGetValue<string>(i, columnIndex_Type, out type);

                double? firePerformance = null;
                // A fire rating of 0 is stored as null, so a system with 0 in that column counts
                // as having no fire rating at all rather than a rating of zero minutes.
                if (columnIndex_FirePerformance != -1 && delimitedFileTable.TryGetValue<double?>(i, columnIndex_FirePerformance, out firePerformance) && firePerformance.HasValue && firePerformance == 0)
                    firePerformance = null;

                double? soundInsulation = null;
                if (columnIndex_SoundInsulation != -1)
                    delimitedFileTable.TryGetValue<double?>(i, columnIndex_SoundInsulation, out soundInsulation);

                string datasheetPath = null;
                if (columnIndex_DatasheetPath != -1)
                    delimitedFileTable.TryGetValue<string>(i, columnIndex_DatasheetPath, out datasheetPath);

                string datasheetPath_FirePerformance = null;
                if (columnIndex_DatasheetPath_FirePerformance != -1)
                    delimitedFileTable.TryGetValue<string>(i, columnIndex_DatasheetPath_FirePerformance, out datasheetPath_FirePerformance);

                string datasheetPath_TechnicalAssessment = null;
                if (columnIndex_DatasheetPath_TechnicalAssessment != -1)
                    delimitedFileTable.TryGetValue<string>(i, columnIndex_DatasheetPath_TechnicalAssessment, out datasheetPath_TechnicalAssessment);

                string imageName_Render = null;
                // For example a cell "_render" stays "_render" and then gets the prefix, giving
                // "600x600_render"; a cell "render" gets the underscore first and ends the same
                // way.
                if (columnIndex_ImageName_Render != -1 && delimitedFileTable.TryGetValue<string>(i, columnIndex_ImageName_Render, out imageName_Render))
                { 
                    if(!imageName_Render.StartsWith("_"))
                        imageName_Render = "_" + imageName_Render;
                    imageName_Render = ImagePrefix + imageName_Render;
                }

                string imageName_Section = null;
                // Same rule as the render image: ensure one leading underscore, then add
                // ImagePrefix.
                if (columnIndex_ImageName_Section != -1 && delimitedFileTable.TryGetValue<string>(i, columnIndex_ImageName_Section, out imageName_Section))
                {
                    if (!imageName_Section.StartsWith("_"))
                        imageName_Section = "_" + imageName_Section;
                    imageName_Section = ImagePrefix + imageName_Section;
                }

                string uRL = null;
                if (columnIndex_URL != -1)
                    delimitedFileTable.TryGetValue<string>(i, columnIndex_URL, out uRL);

                string materialLayers_Structure = null;
                if (columnIndex_MaterialLayers_Structure != -1)
                    delimitedFileTable.TryGetValue<string>(i, columnIndex_MaterialLayers_Structure, out materialLayers_Structure);

                string materialLayers_Finish = null;
                if (columnIndex_MaterialLayers_Finish != -1)
                    delimitedFileTable.TryGetValue<string>(i, columnIndex_MaterialLayers_Finish, out materialLayers_Finish);

                // Both layer cells are parsed together with the system type; the result is null
                // when both cells are blank.
                List<MelbetiaMaterialLayer> materialLayers = GetMaterialLayers(fentedorSystemType, materialLayers_Structure, materialLayers_Finish);

                FentedorSystem fentedorSystem = new FentedorSystem(fentedorSystemType, id, name, longDescription, description, weight, thickness, maxHeight, type, firePerformance, soundInsulation, datasheetPath, datasheetPath_FirePerformance, datasheetPath_TechnicalAssessment, imageName_Render, imageName_Section, uRL, materialLayers);
                // Every leftover column is read as object for this row and set under its header
                // name, whatever its type after the constructor's conversion; cells that cannot be
                // read are left unset.
                foreach(KeyValuePair<int, string> keyValuePair in dictionary_Columns)
                {
                    if (delimitedFileTable.TryGetValue<object>(i, keyValuePair.Key, out dynamic value))
                        fentedorSystem.SetParameter(keyValuePair.Value, value);
                }

                result.Add(fentedorSystem);
            }

            return result;
        }

        /// <summary>
        /// Read-only; set once in the constructor and never changed afterwards.
        /// </summary>
        public FentedorSystemType FentedorSystemType
        {
            get
            {
                return fentedorSystemType;
            }
        }

        public static List<MelbetiaMaterialLayer> GetMaterialLayers(FentedorSystemType fentedorSystemType, string structureMaterialLayers, string finishMaterialLayers)
        {
            if (string.IsNullOrWhiteSpace(structureMaterialLayers) && string.IsNullOrWhiteSpace(finishMaterialLayers))
                return null;

            List<MelbetiaMaterialLayer> materialLayers = null;

            if(TryGetMaterialLayers_Finish(finishMaterialLayers, fentedorSystemType, out List<MelbetiaMaterialLayer> materialLayers_Internal_Finish, out List<MelbetiaMaterialLayer> materialLayers_External_Finish))
            {
                if (materialLayers_Internal_Finish != null)
                    materialLayers = new List<MelbetiaMaterialLayer>(materialLayers_Internal_Finish);
            }

            if(TryGetMaterialLayers_Structure(structureMaterialLayers, out List<MelbetiaMaterialLayer> materialLayers_Internal_Structure) && materialLayers_Internal_Structure != null)
            {
                if (materialLayers == null)
                    materialLayers = new List<MelbetiaMaterialLayer>();

                // For self-supporting ceilings the structure layers are added in the reverse of
                // their order in the cell.
                if (fentedorSystemType == FentedorSystemType.SelfsupportingCeiling)
                    materialLayers_Internal_Structure.Reverse();

                materialLayers.AddRange(materialLayers_Internal_Structure);
            }

            if(materialLayers_External_Finish != null)
            {
                if (materialLayers == null)
                    materialLayers = new List<MelbetiaMaterialLayer>();

                materialLayers.AddRange(materialLayers_External_Finish);
            }

            return materialLayers;
        }

        /// <summary>
        /// Parses the first line of the finish cell into internal and external finish layers. The
        /// simple form is "names@thicknesses"; a form with several "name@thickness" parts joined by
        /// '+' is first rewritten into that shape. For double-sided types, as reported by
        /// Query.DoubleSided, both sides are filled; for any other type only the external list is
        /// filled and the internal list stays null. On false, a list that failed to parse is reset
        /// to null.
        /// </summary>
        public static bool TryGetMaterialLayers_Finish(string finishMaterialLayers, FentedorSystemType fentedorSystemType, out List<MelbetiaMaterialLayer> materialLayers_Internal, out List<MelbetiaMaterialLayer> materialLayers_External)
        {
            materialLayers_Internal = null;
            materialLayers_External = null;

            if (string.IsNullOrWhiteSpace(finishMaterialLayers))
                return false;

            // Only the text before the first newline is parsed; later lines in the cell are
            // ignored.
            if (finishMaterialLayers.Contains("\n"))
                finishMaterialLayers = finishMaterialLayers.Split('\n')[0];

            if (!finishMaterialLayers.Contains("@"))
                return false;

            string[] values = finishMaterialLayers.Trim().Split('@');
            if(values.Length != 2)
            {
                if (!finishMaterialLayers.Contains("+"))
                    return false;

                values = finishMaterialLayers.Trim().Split('+');
                if (values == null || values.Length < 2)
                    return false;

                List<string> list_Textinternal = new List<string>();
                List<string> list_TextExternal= new List<string>();
                foreach(string value in values)
                {
                    string[] values_Temp = value?.Trim().Split('@');
                    // Parts without exactly one '@', or with a blank side, are dropped instead of
                    // failing the whole cell.
                    if (values_Temp == null || values_Temp.Length != 2)
                        continue;

                    if (string.IsNullOrWhiteSpace(values_Temp[0]) || string.IsNullOrWhiteSpace(values_Temp[1]))
                        continue;

                    list_Textinternal.Add(values_Temp[0]?.Trim());
                    list_TextExternal.Add(values_Temp[1]?.Trim());
                }

                if (list_Textinternal == null || list_Textinternal.Count == 0 || list_TextExternal == null || list_TextExternal.Count == 0)
                    return false;

                values = new string[2];
                values[0] = string.Join("+", list_Textinternal);
                values[1] = string.Join("+", list_TextExternal);
            }

            if (Query.DoubleSided(fentedorSystemType))
            {
                if (values[0].Contains("/"))
                {
                    string[] textInternal = values[0].Split('/');
                    string[] textExternal = values[1].Split('/');

                    if (textInternal.Length != textExternal.Length || textInternal.Length != 2)
                        return false;

                    if (!TryGetMaterialLayers(textInternal[0]?.Trim(), textExternal[0]?.Trim(), out materialLayers_Internal) || materialLayers_Internal == null)
                    {
                        materialLayers_Internal = null;
                        return false;
                    }

                    if (!TryGetMaterialLayers(textInternal[1]?.Trim(), textExternal[1]?.Trim(), out materialLayers_External) || materialLayers_External == null)
                    {
                        materialLayers_External = null;
                        return false;
                    }

                }
                else if(values[0].Contains("+"))
                {
                    string[] values_Temp_0 = values[0].Split('+');
                    string[] values_Temp_1 = values[1].Split('+');

                    // The name list and the thickness list must have the same length; unmatched
                    // pairs would shift names onto wrong thicknesses.
                    if (values_Temp_0.Length != values_Temp_1.Length)
                        return false;

                    materialLayers_Internal = new List<MelbetiaMaterialLayer>();
                    materialLayers_External = new List<MelbetiaMaterialLayer>();

                    for (int i = 0; i < values_Temp_0.Length; i++)
                    {
                        // A pair that does not parse is skipped, so the two lists may come back
                        // empty while the method still returns true.
                        if (!TryGetMaterialLayers(values_Temp_0[i]?.Trim(), values_Temp_1[i]?.Trim(), out List<MelbetiaMaterialLayer> materialLayers) || materialLayers == null)
                            continue;

                        foreach (MelbetiaMaterialLayer materialLayer in materialLayers)
                        {
                            // Separate copies go to each side, so changing a layer on one side
                            // does not change the other.
                            materialLayers_Internal.Add(new MelbetiaMaterialLayer(materialLayer));
                            materialLayers_External.Add(new MelbetiaMaterialLayer(materialLayer));
                        }
                    }

                    materialLayers_Internal.Reverse();
                }
                else
                {
                    string value_Internal = values[0];
                    string value_External1 = values[1];

                    string value_External2 = values[1];
                    if (value_External2.Contains("/"))
                    {
                        values = value_External2.Split('/');
                        value_External2 = values[0];
                        value_External1 = values[1];
                    }

                    if(!TryGetMaterialLayers(value_Internal, value_External2, out materialLayers_Internal))
                    {
                        materialLayers_Internal = null;
                        return false;
                    }

                    // Without a '/' both strings are the same, so the external side is a copy of
                    // the internal one instead of a second parse.
                    if (value_External1 == value_External2)
                    {
                        materialLayers_External = materialLayers_Internal.ConvertAll(x => new MelbetiaMaterialLayer(x));
                        return true;
                    }

                    // The result of this parse is not checked, so the method returns true even if
                    // only the internal side was built.
                    TryGetMaterialLayers(value_Internal, value_External1, out materialLayers_External);
                }
            }
            else
            {
                // Single-sided types put the whole finish on the external side; GetMaterialLayers
                // then adds it after the structure.
                string textInternal = values[0];
                string textExternal = values[1];

                if (!TryGetMaterialLayers(textInternal, textExternal, out materialLayers_External))
                {
                    materialLayers_External = null;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Parses a structure cell such as "Stud@75+Wool@50" into one Structure layer per
        /// "name@thickness" part, in the order written. Parts that are blank, lack exactly one '@',
        /// have a blank name or a thickness that does not convert are skipped. Returns true only
        /// when at least one layer was made; on false an empty list may be left in the out
        /// argument, which GetMaterialLayers does not use.
        /// </summary>
        public static bool TryGetMaterialLayers_Structure(string structureMaterialLayer, out List<MelbetiaMaterialLayer> materialLayers)
        {
            materialLayers = null;

            if (string.IsNullOrWhiteSpace(structureMaterialLayer))
                return false;

            // A cell with no '@' at all cannot hold any part, so it is rejected before the list is
            // made.
            if (!structureMaterialLayer.Contains("@"))
                return false;

            materialLayers = new List<MelbetiaMaterialLayer>();

            string[] values = structureMaterialLayer.Trim().Split('+');
            foreach (string value in values)
            {
                if (string.IsNullOrWhiteSpace(value) || !value.Contains("@"))
                    continue;

                string[] values_Temp = value.Trim().Split('@');
                if (values_Temp.Length != 2)
                    continue;

                string text = values_Temp[0]?.Trim();
                if (string.IsNullOrWhiteSpace(text))
                    continue;

                if (!SAM.Core.Query.TryConvert(values_Temp[1], out double thickness))
                    continue;

                materialLayers.Add(new MelbetiaMaterialLayer(text, thickness, Func.Structure));
            }

            return materialLayers != null && materialLayers.Count != 0;
        }

        /// <summary>
        /// Turns a thickness text into Finish layers that all carry the trimmed name. An optional
        /// "count x" prefix repeats the whole set, so "2x12.5" gives two layers of 12.5. A text in
        /// brackets is summed into one layer, so "(12.5+12.5)" gives one layer of 25. Otherwise
        /// each '+' part becomes its own layer, except that values under 5 are merged into a
        /// neighbour. Returns false when the name or text is blank or no layer results.
        /// </summary>
        private static bool TryGetMaterialLayers(string name, string text, out List<MelbetiaMaterialLayer> materialLayers)
        {
            materialLayers = null;

            if (string.IsNullOrWhiteSpace(name) || string.IsNullOrWhiteSpace(text))
                return false;

            materialLayers = new List<MelbetiaMaterialLayer>();

            int count_Main = 1;
            // Only the text after the first 'x' is kept as the thickness text; when the count does
            // not convert, count_Main holds whatever TryConvert set.
            if (text.Contains("x"))
            {
                string[] values_Text = text.Split('x');
                SAM.Core.Query.TryConvert(values_Text[0], out count_Main);
                text = values_Text[1];
            }

            List<double> thicknesses = new List<double>();
            text = text.Trim();
            if (text.StartsWith("(") && text.EndsWith(")"))
            {
                // Strips the brackets; parts that do not convert are left out of the sum, and a
                // sum of 0 or less adds no layer.
                text = text.Substring(1, text.Length - 2);

                string[] values = text.Split('+');
                double thickness = 0;
                foreach (string value in values)
                {
                    if (SAM.Core.Query.TryConvert(value, out double thickness_Temp))
                        thickness += thickness_Temp;
                }

                if (thickness > 0)
                    thicknesses.Add(thickness);
            }
            else
            {
                string[] values = text.Split('+');

                foreach (string value in values)
                {
                    if (!SAM.Core.Query.TryConvert(value, out double thickenss_Temp))
                        continue;

                    // A value under 5 is added to the previous layer, and a layer already under 5
                    // absorbs the next value. "12.5+3+15" gives 15.5 then 15; "3+12.5" gives a
                    // single 15.5. The first value is always added as its own entry.
                    if ((thicknesses.Count != 0 && thickenss_Temp < 5) || (thicknesses.Count != 0 && thicknesses[thicknesses.Count - 1] < 5))
                        thicknesses[thicknesses.Count - 1] = thicknesses[thicknesses.Count - 1] + thickenss_Temp;
                    else
                        thicknesses.Add(thickenss_Temp);
                }
            }

            // The count repeats the full list in order, so "2x(12.5+3)" gives two layers of 15.5.
            if (count_Main > 1)
            {
                List<double> thicknesses_Temp = new List<double>();
                for (int i = 0; i < count_Main; i++)
                    thicknesses_Temp.AddRange(thicknesses);

                thicknesses = thicknesses_Temp;
            }

            // Every layer shares the one name, so a multi-layer text for one board gives several
            // layers of the same material.
            foreach (double thickness in thicknesses)
                materialLayers.Add(new MelbetiaMaterialLayer(name.Trim(), thickness, Func.Finish));

            return materialLayers != null && materialLayers.Count != 0;
        }
    }
}
