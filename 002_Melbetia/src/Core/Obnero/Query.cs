/*
 * Static extension helpers that turn the Obnero enumerations into short codes, display names,
 * broader categories and each other. They also build resource and specification folder paths from
 * the executing assembly and pick catalogue entries for a casing instance. The casing path runs in
 * a fixed order: ObneroProfileShape classifies the extrusion's section geometry,
 * ObneroProfileFamily searches the instance's names among only that shape's families, the manager
 * returns that family's casing systems, and ObneroCasingSystem matches their ids against the
 * instance's names. SectionFactor then combines the chosen system with the side count from Sides.
 * The class keeps no state, and every list it returns is built fresh on each call, so callers may
 * change it.
 */
using SAM.Core;
using SAM.Geometry.Planar;
using SAM.Geometry.Spatial;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Melbetia.Core.Obnero
{
    /// <summary>
    /// Has no fields, so each result depends only on the arguments, the enum definitions and the
    /// assembly's resource folders.
    /// </summary>
    public static class Query
    {
        /// <summary>
        /// Joins the resources folder of the assembly that contains this class with the Accessories
        /// subfolder; the path is built on each call and nothing checks that the folder exists.
        /// </summary>
        public static string AccessoriesPath()
        {
            // GetExecutingAssembly returns the assembly holding this class, not the calling
            // program, so the path follows wherever this assembly is deployed.
            return System.IO.Path.Combine(Core.Query.ResourcesDirectory(System.Reflection.Assembly.GetExecutingAssembly()), "Accessories");
        }

        /// <summary>
        /// Same pattern as AccessoriesPath, but rooted at the specification folder rather than the
        /// resources folder and ending in Casing.
        /// </summary>
        public static string CasingDirectory()
        {
            return System.IO.Path.Combine(Core.Query.SpecyficationDirectory(System.Reflection.Assembly.GetExecutingAssembly()), "Casing");
        }

        /// <summary>
        /// Maps a compartmentation type to its short code through a switch. Undefined and any
        /// member without a case, such as CLTWall, fall through to null, so callers must handle a
        /// null code.
        /// </summary>
        public static string Code(this ObneroSystemCompartmentationType obneroSystemCompartmentationType)
        {
            if (obneroSystemCompartmentationType == ObneroSystemCompartmentationType.Undefined)
                return null;

            switch (obneroSystemCompartmentationType)
            {
                case ObneroSystemCompartmentationType.RigidFloor:
                    return "RF";
                case ObneroSystemCompartmentationType.RigidWall:
                    return "RW";
                case ObneroSystemCompartmentationType.FlexibleWall:
                    return "FW";
                case ObneroSystemCompartmentationType.ShaftWallObnero:
                    return "SWP";
                case ObneroSystemCompartmentationType.SandwichPanelWall:
                    return "SawP";
                case ObneroSystemCompartmentationType.SuspendedCeilingObnero:
                    return "SuCe";
                case ObneroSystemCompartmentationType.CLTFloor:
                    return "CLTF";
            }

            return null;
        }

        /// <summary>
        /// Same null-on-Undefined pattern for penetration product types. Every type that has its
        /// own list in ObneroSystemPenetrationMaterials has a code here; a member without a case
        /// returns null.
        /// </summary>
        public static string Code(this ObneroSystemPenetrationProductType obneroSystemPenetrationProductType)
        {
            if (obneroSystemPenetrationProductType == ObneroSystemPenetrationProductType.Undefined)
                return null;

            switch (obneroSystemPenetrationProductType)
            {
                case ObneroSystemPenetrationProductType.Plastic:
                    return "P";
                case ObneroSystemPenetrationProductType.Metal:
                    return "M";
                case ObneroSystemPenetrationProductType.Electric:
                    return "E";
                case ObneroSystemPenetrationProductType.Multilayer:
                    return "ML";
                case ObneroSystemPenetrationProductType.AluminiumComposite:
                    return "AC";
                case ObneroSystemPenetrationProductType.FlueGasPipe:
                    return "FGP";
                case ObneroSystemPenetrationProductType.FlueGasPipeConcentric:
                    return "FGPC";
                case ObneroSystemPenetrationProductType.HydraulicPressureLine:
                    return "HPL";
            }

            return null;
        }

        /// <summary>
        /// Maps each penetration material to its code string. The strings differ in length and
        /// letter case and are returned exactly as written, so a reverse lookup by code has to
        /// match case. A member without a case returns null.
        /// </summary>
        public static string Code(this ObneroSystemPenetrationMaterial obneroSystemPenetrationMaterial)
        {
            if (obneroSystemPenetrationMaterial == ObneroSystemPenetrationMaterial.Undefined)
                return null;

            switch (obneroSystemPenetrationMaterial)
            {

                case ObneroSystemPenetrationMaterial.BundleHencoRIXc:
                    return "BHR";

                case ObneroSystemPenetrationMaterial.BundleHencoStandard:
                    return "BHS";

                case ObneroSystemPenetrationMaterial.BundleOfFlexibleConduitsWithWithoutCables:
                    return "BU";

                case ObneroSystemPenetrationMaterial.CableBundle:
                    return "CB";

                case ObneroSystemPenetrationMaterial.CableLadder:
                    return "CL";

                case ObneroSystemPenetrationMaterial.CableTray:
                    return "CT";

                case ObneroSystemPenetrationMaterial.ConduitWithWithoutCables:
                    return "CO";

                case ObneroSystemPenetrationMaterial.Copper:
                    return "CU";

                case ObneroSystemPenetrationMaterial.Dykasono:
                    return "DY";

                case ObneroSystemPenetrationMaterial.ElectricCable:
                    return "EC";

                case ObneroSystemPenetrationMaterial.ElectricCableUnsheathed:
                    return "ECU";

                case ObneroSystemPenetrationMaterial.FriatecdBlue:
                    return "FrBl";

                case ObneroSystemPenetrationMaterial.FriatecFriaphon:
                    return "FrFr";

                case ObneroSystemPenetrationMaterial.GeberitMePla:
                    return "GMePla";

                case ObneroSystemPenetrationMaterial.GeberitSilentdB20:
                    return "GbSi20";

                case ObneroSystemPenetrationMaterial.GeberitSilentPP:
                    return "GbPP";

                case ObneroSystemPenetrationMaterial.GirpiFriaphon:
                    return "GPI";

                case ObneroSystemPenetrationMaterial.GirpiHTAE:
                    return "GPIHtA";

                case ObneroSystemPenetrationMaterial.HencoRixc:
                    return "HR";

                case ObneroSystemPenetrationMaterial.HencoStandard:
                    return "HS";

                case ObneroSystemPenetrationMaterial.KeKelitPhonexAS:
                    return "KePAS";

                case ObneroSystemPenetrationMaterial.KelitHITK06:
                    return "KETH";

                case ObneroSystemPenetrationMaterial.KelitKelox:
                    return "KETK";

                case ObneroSystemPenetrationMaterial.KelitKetrixTri01:
                    return "TKT";

                case ObneroSystemPenetrationMaterial.MarleySilent:
                    return "MaSi";

                case ObneroSystemPenetrationMaterial.NicolldBlue:
                    return "NiBl";

                // NONE is an ordinary member with its own code, unlike Undefined, which is
                // rejected before the switch; the two therefore stay distinguishable as X and
                // null.
                case ObneroSystemPenetrationMaterial.NONE:
                    return "X";

                case ObneroSystemPenetrationMaterial.PE:
                    return "PE";

                case ObneroSystemPenetrationMaterial.PeHdAbsSanPvc:
                    return "PeHdAbsSanPvc";

                case ObneroSystemPenetrationMaterial.PipelifeMaster3:
                    return "PipelifeMaster3";

                case ObneroSystemPenetrationMaterial.PoloplastPoloecoPlusPremium:
                    return "PoloplastPoloecoPlusPremium";

                case ObneroSystemPenetrationMaterial.PoloplastPoloecoPlusPremium10:
                    return "PoloplastPoloecoPlusPremium10";

                case ObneroSystemPenetrationMaterial.PoloplastPolokal3s:
                    return "PoloplastPolokal3s";

                case ObneroSystemPenetrationMaterial.PoloplastPolokalNG:
                    return "PoloplastPolokalNG";

                case ObneroSystemPenetrationMaterial.PoloplastPolokalXS:
                    return "PoloplastPolokalXS";

                case ObneroSystemPenetrationMaterial.PP:
                    return "PP";

                case ObneroSystemPenetrationMaterial.PPHPPR:
                    return "PPHPPR";

                case ObneroSystemPenetrationMaterial.PVCU_PVCC:
                    return "PVC";

                case ObneroSystemPenetrationMaterial.RehauRaupianoplus:
                    return "RehPl";

                case ObneroSystemPenetrationMaterial.RehauRautitanstabil:
                    return "RehPS";

                case ObneroSystemPenetrationMaterial.Steel:
                    return "ST";

                case ObneroSystemPenetrationMaterial.SteelTypeViegaSanpressXL_Inox_InoxG_InoxXL:
                    return "SI";

                case ObneroSystemPenetrationMaterial.UponorMLC:
                    return "UpMLC";

                case ObneroSystemPenetrationMaterial.UponorUNI:
                    return "UpUNI";

                case ObneroSystemPenetrationMaterial.ViegaRaxofixSanfixFosta:
                    return "VR";

                case ObneroSystemPenetrationMaterial.WavinAS:
                    return "WaAs";

                case ObneroSystemPenetrationMaterial.WavinSiTech:
                    return "WaSiT";

                case ObneroSystemPenetrationMaterial.DykaStil:
                    return "DYS";

                case ObneroSystemPenetrationMaterial.Uponor:
                    return "UP";

                case ObneroSystemPenetrationMaterial.rehaurautitanflex:
                    return "RehFx";

                case ObneroSystemPenetrationMaterial.ViegaSanfix:
                    return "VS";

                case ObneroSystemPenetrationMaterial.UponorAquaPipenatural:
                    return "UpAq";

                case ObneroSystemPenetrationMaterial.rehaurauthermfw:
                    return "RehtFW";

                case ObneroSystemPenetrationMaterial.KelitKetrix:
                    return "KE";

                case ObneroSystemPenetrationMaterial.uponorradi:
                    return "UpR";

                case ObneroSystemPenetrationMaterial.PipelifeRadopress:
                    return "PiLra";

                case ObneroSystemPenetrationMaterial.GeberitPushFit:
                    return "GbPf";

                case ObneroSystemPenetrationMaterial.RothAluLaserplus:
                    return "RoA";

                case ObneroSystemPenetrationMaterial.UponorMLCWhite:
                    return "UpMLCw";

                case ObneroSystemPenetrationMaterial.ViegaRaxinox:
                    return "Vra";

                case ObneroSystemPenetrationMaterial.UponorMLCRed:
                    return "UpMLCr";

                case ObneroSystemPenetrationMaterial.GeberitSilentPro:
                    return "GbPro";

                case ObneroSystemPenetrationMaterial.Bundle_PVC_U:
                    return "BPVC";

                case ObneroSystemPenetrationMaterial.Bundle_PP_H:
                    return "BPP";

                case ObneroSystemPenetrationMaterial.Bundle_PE:
                    return "BPE";

                case ObneroSystemPenetrationMaterial.Bundle_PE_PP_H_And_PVC_U:
                    return "BPPP";

                case ObneroSystemPenetrationMaterial.PehdLdpeAbsAsaPexAndPb:
                    return "PLAAPP";

                case ObneroSystemPenetrationMaterial.PoloplastPolokalNGVakuum:
                    return "PPNGVAK";

                case ObneroSystemPenetrationMaterial.RehauRaupianoLight:
                    return "RRLI";

                case ObneroSystemPenetrationMaterial.PvcuPvc:
                    return "PUP";

                case ObneroSystemPenetrationMaterial.StainlessSteel:
                    return "STST";

                case ObneroSystemPenetrationMaterial.FusiothermStabiCompositePipe:
                    return "FSCBIF";

                case ObneroSystemPenetrationMaterial.SkolandB:
                    return "SLANDB";

                case ObneroSystemPenetrationMaterial.BeveragehosePythonline:
                    return "BVHPYT";

                case ObneroSystemPenetrationMaterial.Coaxialcable:
                    return "COAXC";

                case ObneroSystemPenetrationMaterial.Opticalfibreline:
                    return "OPTIO";

                case ObneroSystemPenetrationMaterial.AeroquipGH793UpTo381mm:
                    return "AEGH";

                case ObneroSystemPenetrationMaterial.BundlePLTTracpipe:
                    return "BDLEPLTT";

                case ObneroSystemPenetrationMaterial.PLTTracpipe:
                    return "PLTTPLTT";

                case ObneroSystemPenetrationMaterial.TrayPLTTracpipe:
                    return "TYPLTT";

                case ObneroSystemPenetrationMaterial.RoluxPPRGAAndPP_VLT:
                    return "RPPV";

                case ObneroSystemPenetrationMaterial.UbifitconcentricPPtl_KS80_125withclamp:
                    return "UCP";

                case ObneroSystemPenetrationMaterial.PPtlRGAAndPP_VLT:
                    return "PRPV";
            }
            return null;
        }

        /// <summary>
        /// Maps to the shared Core.CompartmentType. This switch is separate from
        /// ObneroCompartmentationType below, so a member moved between wall, floor and ceiling has
        /// to be changed in both. A member with no case returns Undefined.
        /// </summary>
        public static CompartmentType CompartmentType(this ObneroSystemCompartmentationType obneroSystemCompartmentationType)
        {
            if (obneroSystemCompartmentationType == ObneroSystemCompartmentationType.Undefined)
                return Core.CompartmentType.Undefined;

            switch (obneroSystemCompartmentationType)
            {
                case ObneroSystemCompartmentationType.RigidFloor:
                    return Core.CompartmentType.Floor;
                case ObneroSystemCompartmentationType.RigidWall:
                    return Core.CompartmentType.Wall;
                case ObneroSystemCompartmentationType.FlexibleWall:
                    return Core.CompartmentType.Wall;
                case ObneroSystemCompartmentationType.ShaftWallObnero:
                    return Core.CompartmentType.Wall;
                case ObneroSystemCompartmentationType.SandwichPanelWall:
                    return Core.CompartmentType.Wall;
                case ObneroSystemCompartmentationType.SuspendedCeilingObnero:
                    return Core.CompartmentType.Ceiling;
                case ObneroSystemCompartmentationType.CLTFloor:
                    return Core.CompartmentType.Floor;
            }

            return Core.CompartmentType.Undefined;
        }

        /// <summary>
        /// Returns a new list of nine values from 350 to 750 in steps of 50, ascending, so callers
        /// may sort or trim it without affecting later calls.
        /// </summary>
        public static List<double> CriticalTemperatures()
        {
            return new List<double>() { 350, 400, 450, 500, 550, 600, 650, 700, 750 };
        }

        /// <summary>
        /// Specification folder plus Dilatation, built like CasingDirectory.
        /// </summary>
        public static string DilatationDirectory()
        {
            return System.IO.Path.Combine(Core.Query.SpecyficationDirectory(System.Reflection.Assembly.GetExecutingAssembly()), "Dilatation");
        }

        /// <summary>
        /// Resources folder plus Ducts, built like AccessoriesPath.
        /// </summary>
        public static string DuctsPath()
        {
            return System.IO.Path.Combine(Core.Query.ResourcesDirectory(System.Reflection.Assembly.GetExecutingAssembly()), "Ducts");
        }

        /// <summary>
        /// Applies the filters one after another, each pass working only on what the previous pass
        /// kept, so a system survives only if every non-null filter accepts it. Null entries are
        /// skipped, and an empty filter sequence returns a copy of all systems. A null system
        /// sequence or a null filter sequence returns null.
        /// </summary>
        public static List<T> Filter<T>(this IEnumerable<T> obneroSystems, IEnumerable<IObneroFilter> obneroFilters, bool exactMatch) where T : ObneroSystem
        {
            if (obneroSystems == null || obneroFilters == null)
                return null;

            // Copies the input so the caller's sequence is never modified and the result is a new
            // List even when no filter runs.
            List<T> result = new List<T>(obneroSystems);
            foreach(IObneroFilter obneroFilter in obneroFilters)
            {
                if (obneroFilter == null)
                    continue;

                result = Filter(result, obneroFilter, exactMatch);
            }

            return result;
        }

        /// <summary>
        /// Single-filter pass that keeps, in input order, the systems for which IsValid returns
        /// true with the given exactMatch flag. A null filter keeps everything as a new list; only
        /// a null system sequence gives null. Null elements are passed to IsValid as they are.
        /// </summary>
        public static List<T> Filter<T>(this IEnumerable<T> obneroSystems, IObneroFilter obneroFilter, bool exactMatch) where T : ObneroSystem
        {
            if (obneroSystems == null)
                return null;

            if(obneroFilter == null)
                return new List<T>(obneroSystems);

            List<T> result = new List<T>();
            foreach (T obneroSystem in obneroSystems)
            {
                if(obneroFilter.IsValid(obneroSystem, exactMatch))
                {
                    result.Add(obneroSystem);
                }
            }

            return result;
        }

        /// <summary>
        /// Reads the number out of the enum member's name: the name is upper-cased, every R is
        /// removed and the rest is converted with SAM's TryConvert. A member named R90 would give
        /// 90. If TryConvert rejects what is left, the result is NaN, as it is for Undefined.
        /// </summary>
        public static double FirePreformance(this ObneroFirePerformance obneroFirePerformance)
        {
            if(obneroFirePerformance == Core.Obnero.ObneroFirePerformance.Undefined)
                return double.NaN;

            // Upper-casing first means a lower-case r is stripped as well, and an R anywhere in
            // the name is removed, not only a leading one.
            string text = obneroFirePerformance.ToString().ToUpper().Replace("R", string.Empty);
            return !SAM.Core.Query.TryConvert(text, out double result) ? double.NaN : result;
        }

        /// <summary>
        /// Lists the fire resistance ratings offered for a compartmentation type and thickness.
        /// Every defined type gets 30, 45, 60, 90 and 120, and only a rigid wall at least 150 thick
        /// also gets 180 and 240. RigidWall at 150 yields seven values, while RigidWall at 149 or
        /// FlexibleWall at 200 yields five. Undefined or a NaN thickness gives null.
        /// </summary>
        public static List<int> FireResistances(this ObneroSystemCompartmentationType obneroSystemCompartmentationType, double thickness)
        {
            if (obneroSystemCompartmentationType == ObneroSystemCompartmentationType.Undefined || double.IsNaN(thickness))
                return null;

            List<int> result = new List<int>() { 30, 45, 60, 90, 120 };
            if (obneroSystemCompartmentationType == ObneroSystemCompartmentationType.RigidWall && thickness >= 150)
            {
                result.Add(180);
                result.Add(240);
            }

            return result;
        }

        /// <summary>
        /// Reads the type and thickness off the compartment and delegates to the overload above, so
        /// the same rules and null cases apply; a null compartment gives null.
        /// </summary>
        public static List<int> FireResistances(this ObneroCompartment obneroCompartment)
        {
            if (obneroCompartment == null)
                return null;

            return FireResistances(obneroCompartment.ObneroSystemCompartmentationType, obneroCompartment.Thickness);
        }

        /// <summary>
        /// Returns the fixed value 0.05 on every call; it takes no input.
        /// </summary>
        public static double FireStoppingSystemInstanceOffset()
        {
            return 0.05;
        }

        /// <summary>
        /// Tells whether a dilatation type can be used on a compartmentation type. FloorToFloor
        /// needs a floor, WallToWall needs a wall, and WallToFloor accepts either. Ceiling and
        /// Undefined never pass. The result agrees with the lists returned by
        /// ObneroCompartmentationTypes.
        /// </summary>
        public static bool IsValid(this ObneroDilatationType obneroDilatationType, ObneroCompartmentationType obneroCompartmentationType)
        {
            if (obneroDilatationType == Core.Obnero.ObneroDilatationType.Undefined || obneroCompartmentationType == Core.Obnero.ObneroCompartmentationType.Undefined)
                return false;

            switch(obneroDilatationType)
            {
                case Core.Obnero.ObneroDilatationType.FloorToFloor:
                    return obneroCompartmentationType == Core.Obnero.ObneroCompartmentationType.Floor;

                case Core.Obnero.ObneroDilatationType.WallToWall:
                    return obneroCompartmentationType == Core.Obnero.ObneroCompartmentationType.Wall;

                case Core.Obnero.ObneroDilatationType.WallToFloor:
                    return obneroCompartmentationType == Core.Obnero.ObneroCompartmentationType.Wall || obneroCompartmentationType == Core.Obnero.ObneroCompartmentationType.Floor;
            }

            return false;
        }

        /// <summary>
        /// Parses a range text such as 20-40 into its smallest and largest number, here 20 and 40;
        /// a single number like 30 gives 30 for both. Blank parts and parts that double.TryParse
        /// rejects are ignored; TryParse follows the current culture. So 20-abc gives 20 and 20.
        /// Returns false, with both outputs NaN, when nothing parses.
        /// </summary>
        public static bool TryGetLaggingThickness(string laggingThickness, out double laggingThickness_Min, out double laggingThickness_Max)
        {
            // The out parameters are set first, so they already hold NaN on every early false
            // return.
            laggingThickness_Min = double.NaN;
            laggingThickness_Max = double.NaN;

            if (string.IsNullOrWhiteSpace(laggingThickness))
                return false;

            string[] values = laggingThickness.Split('-');
            if (values == null || values.Length == 0)
                return false;

            List<double> laggingThicknesses = new List<double>();
            foreach (string value in values)
            {
                if (string.IsNullOrWhiteSpace(value))
                    continue;

                if (double.TryParse(value?.Trim(), out double laggingThickness_Temp))
                {
                    laggingThicknesses.Add(laggingThickness_Temp);
                }
            }

            if (laggingThicknesses == null || laggingThicknesses.Count == 0)
                return false;

            // Uses the minimum and maximum rather than the first and last parts, so 40-20 also
            // gives 20 and 40, and 10-20-30 gives 10 and 30.
            laggingThickness_Min = laggingThicknesses.Min();
            laggingThickness_Max = laggingThicknesses.Max();

            return true;
        }

        /// <summary>
        /// Unlike the other path helpers, this checks the resources directory and returns null when
        /// it is null or blank instead of passing it to Path.Combine.
        /// </summary>
        public static string MaterialsUsageTemplatePath()
        {
            string directory = Core.Query.ResourcesDirectory(System.Reflection.Assembly.GetExecutingAssembly());
            if (string.IsNullOrWhiteSpace(directory))
                return null;

            return System.IO.Path.Combine(directory, "MaterialsUsage.xlsx");
        }

        /// <summary>
        /// Returns the display name for a category and product pair. Only three of the four listed
        /// pairs return text. The ventilation pair with the second product returns null explicitly,
        /// which is the same result as an Undefined argument or an unmatched pair.
        /// </summary>
        public static string Name(this ObneroSmokeExtractionAndVentilationCategory obneroSmokeExtractionAndVentilationCategory, ObneroSmokeExtractionAndVentilationProduct obneroSmokeExtractionAndVentilationProduct)
        {
            if (obneroSmokeExtractionAndVentilationCategory == ObneroSmokeExtractionAndVentilationCategory.Undefined || obneroSmokeExtractionAndVentilationProduct == ObneroSmokeExtractionAndVentilationProduct.Undefined)
                return null;

            switch(obneroSmokeExtractionAndVentilationCategory)
            {
                case ObneroSmokeExtractionAndVentilationCategory.SmokeExtraction:
                    switch(obneroSmokeExtractionAndVentilationProduct)
                    {
                        case ObneroSmokeExtractionAndVentilationProduct.Promaduct500:
                            return "PROMADUCT® 500 - ODDYMIANIE";
                        case ObneroSmokeExtractionAndVentilationProduct.PromaductE600S:
                            return "PROMADUCT® E600S - ODDYMIANIE";
                    }
                    // An unlisted product leaves the inner switch and reaches this break, so it
                    // ends at the final return null rather than running into the next category.
                    break;
                case ObneroSmokeExtractionAndVentilationCategory.Ventilation:
                    switch (obneroSmokeExtractionAndVentilationProduct)
                    {
                        case ObneroSmokeExtractionAndVentilationProduct.Promaduct500:
                            return "PROMADUCT® 500 - WENTYLACJA";
                        case ObneroSmokeExtractionAndVentilationProduct.PromaductE600S:
                            return null;
                    }
                    break;
            }

            return null;
        }

        /// <summary>
        /// Finds the casing system catalogue entry that fits a casing instance. The shape comes
        /// from the section geometry, the family is then looked up among that shape's families
        /// only, and the manager supplies that family's candidates. Each step fails to null: an
        /// Undefined shape, an Undefined family, or no candidates. The candidates are then matched
        /// by id against the instance's names.
        /// </summary>
        public static ObneroCasingSystem ObneroCasingSystem(this ObneroCasingInstance obneroCasingInstance, ObneroCasingManager obneroCasingManager)
        {
            if (obneroCasingInstance == null || obneroCasingManager == null)
                return null;

            // The shape is taken from geometry first to narrow the family search, so a name that
            // mentions families of several shapes only matches those of the detected shape.
            ObneroProfileShape obneroProfileShape = Query.ObneroProfileShape(obneroCasingInstance.MelbetiaExtrusion);
            if (obneroProfileShape == Core.Obnero.ObneroProfileShape.Undefined)
                return null;

            ObneroProfileFamily obneroProfileFamily = Query.ObneroProfileFamily(obneroCasingInstance, obneroProfileShape);
            if (obneroProfileFamily == Core.Obnero.ObneroProfileFamily.Undefined)
                return null;

            List<ObneroCasingSystem> obneroCasingSystems = obneroCasingManager.GetObneroCasingSystems(obneroProfileFamily);
            if (obneroCasingSystems == null || obneroCasingSystems.Count == 0)
                return null;

            // The name, section name and section shape name are normalised the same way as the ids
            // below: trimmed, lower-cased, spaces removed and commas turned into dots. So HEB
            // 200,5 and heb200.5 compare equal.
            string name = obneroCasingInstance.Name;
            if (!string.IsNullOrWhiteSpace(name))
            {
                name = name.Trim().ToLower();
                name = name.Replace(" ", string.Empty);
                name = name.Replace(",", ".");
            }

            string sectionName = obneroCasingInstance.SectionName;
            if (!string.IsNullOrWhiteSpace(sectionName))
            {
                sectionName = sectionName.Trim().ToLower();
                sectionName = sectionName.Replace(" ", string.Empty);
                sectionName = sectionName.Replace(",", ".");
            }

            string sectionShapeName = obneroCasingInstance.SectionShapeName;
            if (!string.IsNullOrWhiteSpace(sectionShapeName))
            {
                sectionShapeName = sectionShapeName.Trim().ToLower();
                sectionShapeName = sectionShapeName.Replace(" ", string.Empty);
                sectionShapeName = sectionShapeName.Replace(",", ".");
            }

            List<ObneroCasingSystem> result = new List<ObneroCasingSystem>();
            // A candidate with a null or blank id is skipped; any other candidate is normalised
            // and tested against the three names.
            foreach (ObneroCasingSystem obneroCasingSystem_Temp in obneroCasingSystems)
            {
                string id = obneroCasingSystem_Temp?.Id;
                if(string.IsNullOrWhiteSpace(id))
                {
                    continue;
                }

                id = id.Trim().ToLower();
                id = id.Replace(" ", string.Empty);
                id = id.Replace(",", ".");

                // The name is checked before the section name and the section shape name. Once one
                // contains the id, the candidate is added and the remaining checks are skipped, so
                // no candidate is added twice.
                if (!string.IsNullOrWhiteSpace(name) && name.Contains(id))
                {
                    result.Add(obneroCasingSystem_Temp);
                    continue;
                }

                if (!string.IsNullOrWhiteSpace(sectionName) && sectionName.Contains(id))
                {
                    result.Add(obneroCasingSystem_Temp);
                    continue;
                }

                if (!string.IsNullOrWhiteSpace(sectionShapeName) && sectionShapeName.Contains(id))
                {
                    result.Add(obneroCasingSystem_Temp);
                    continue;
                }
            }

            // No candidate's id occurs in any of the names, so there is no system to return.
            if (result == null || result.Count == 0)
                return null;

            if (result.Count == 1)
                return result[0];

            // When several candidates match, the one with the shortest raw Id wins. For ids heb200
            // and heb200a, both found in the name heb200a, heb200 is returned. List.Sort is not
            // stable, so which of two ids of equal length wins is not fixed.
            result.Sort((x, y) => x.Id.Length.CompareTo(y.Id.Length));
            return result[0];
        }

        /// <summary>
        /// Maps to the Obnero compartmentation type used by the dilatation helpers: the two floor
        /// kinds give Floor, the five wall kinds give Wall, and the suspended ceiling gives
        /// Ceiling. Everything else is Undefined. Stacked case labels share one return.
        /// </summary>
        public static ObneroCompartmentationType ObneroCompartmentationType(this ObneroSystemCompartmentationType obneroSystemCompartmentationType)
        {
            if (obneroSystemCompartmentationType == ObneroSystemCompartmentationType.Undefined)
                return Core.Obnero.ObneroCompartmentationType.Undefined;

            switch(obneroSystemCompartmentationType)
            {
                case ObneroSystemCompartmentationType.RigidFloor:
                case ObneroSystemCompartmentationType.CLTFloor:
                    return Core.Obnero.ObneroCompartmentationType.Floor;

                case ObneroSystemCompartmentationType.RigidWall:
                case ObneroSystemCompartmentationType.FlexibleWall:
                case ObneroSystemCompartmentationType.ShaftWallObnero:
                case ObneroSystemCompartmentationType.CLTWall:
                case ObneroSystemCompartmentationType.SandwichPanelWall:
                    return Core.Obnero.ObneroCompartmentationType.Wall;

                case ObneroSystemCompartmentationType.SuspendedCeilingObnero:
                    return Core.Obnero.ObneroCompartmentationType.Ceiling;

                default:
                    break;
            }

            return Core.Obnero.ObneroCompartmentationType.Undefined;
        }

        /// <summary>
        /// Lists the compartmentation types a dilatation type spans, as a new list; WallToFloor
        /// gives Floor then Wall. Undefined or an unlisted member gives null, not an empty list.
        /// Passing any returned list to ObneroDilatationType gives back the starting value.
        /// </summary>
        public static List<ObneroCompartmentationType> ObneroCompartmentationTypes(this ObneroDilatationType obneroDilatationType)
        {
            if (obneroDilatationType == Core.Obnero.ObneroDilatationType.Undefined)
                return null;

            switch(obneroDilatationType)
                {
                case Core.Obnero.ObneroDilatationType.FloorToFloor:
                    return new List<ObneroCompartmentationType>() { Core.Obnero.ObneroCompartmentationType.Floor };

            case Core.Obnero.ObneroDilatationType.WallToFloor:
                    return new List<ObneroCompartmentationType>() { Core.Obnero.ObneroCompartmentationType.Floor, Core.Obnero.ObneroCompartmentationType.Wall };

                case Core.Obnero.ObneroDilatationType.WallToWall:
                    return new List<ObneroCompartmentationType>() { Core.Obnero.ObneroCompartmentationType.Wall };
            }

            return null;
        }

        /// <summary>
        /// Groups compartmentation types into Heavy or Light for dilatation. The rigid floor, rigid
        /// wall, shaft wall and sandwich panel wall are Heavy; the flexible wall, both CLT kinds
        /// and the suspended ceiling are Light. Anything else is Undefined.
        /// </summary>
        public static ObneroDilatationCompartmentType ObneroDilatationCompartmentType(this ObneroSystemCompartmentationType obneroSystemCompartmentationType)
        {
            if (obneroSystemCompartmentationType == ObneroSystemCompartmentationType.Undefined)
                return Core.Obnero.ObneroDilatationCompartmentType.Undefined;

            switch (obneroSystemCompartmentationType)
            {
                case ObneroSystemCompartmentationType.RigidFloor:
                case ObneroSystemCompartmentationType.RigidWall:
                case ObneroSystemCompartmentationType.ShaftWallObnero:
                case ObneroSystemCompartmentationType.SandwichPanelWall:
                    return Core.Obnero.ObneroDilatationCompartmentType.Heavy;

                case ObneroSystemCompartmentationType.FlexibleWall:
                case ObneroSystemCompartmentationType.CLTWall:
                case ObneroSystemCompartmentationType.SuspendedCeilingObnero:
                case ObneroSystemCompartmentationType.CLTFloor:
                    return Core.Obnero.ObneroDilatationCompartmentType.Light;

                default:
                    break;
            }

            return Core.Obnero.ObneroDilatationCompartmentType.Undefined;
        }


        /// <summary>
        /// Derives a dilatation type from which compartmentation types are present. Only presence
        /// counts, so duplicates and order do not matter. Wall with Floor gives WallToFloor even
        /// when Ceiling is also present, Wall alone gives WallToWall and Floor alone gives
        /// FloorToFloor. Ceiling alone, or an empty or null sequence, gives Undefined. The sequence
        /// is enumerated several times, so it should be a collection rather than a one-shot query.
        /// </summary>
        public static ObneroDilatationType ObneroDilatationType(this IEnumerable<ObneroCompartmentationType> obneroCompartmentationTypes)
        {
            if (obneroCompartmentationTypes == null || obneroCompartmentationTypes.Count() == 0)
                return Core.Obnero.ObneroDilatationType.Undefined;

            // The combined test has to come first; otherwise a mixed set would stop at WallToWall.
            if(obneroCompartmentationTypes.Contains(Core.Obnero.ObneroCompartmentationType.Wall) && obneroCompartmentationTypes.Contains(Core.Obnero.ObneroCompartmentationType.Floor))
            {
                return Core.Obnero.ObneroDilatationType.WallToFloor;
            }
            else if(obneroCompartmentationTypes.Contains(Core.Obnero.ObneroCompartmentationType.Wall))
            {
                return Core.Obnero.ObneroDilatationType.WallToWall;
            }
            else if(obneroCompartmentationTypes.Contains(Core.Obnero.ObneroCompartmentationType.Floor))
            {
                return Core.Obnero.ObneroDilatationType.FloorToFloor;
            }

            return Core.Obnero.ObneroDilatationType.Undefined;
        }

        /// <summary>
        /// Finds the enum member whose number, as read by FirePreformance, equals the given value.
        /// It scans the members in GetValues order and returns the first hit. Zero or negative
        /// input returns Undefined at once, and so does a value that no member carries. Members
        /// whose number cannot be read give NaN and are skipped.
        /// </summary>
        public static ObneroFirePerformance ObneroFirePerformance(this int firePerformance)
        {
            if(firePerformance <= 0)
            {
                return Core.Obnero.ObneroFirePerformance.Undefined;
            }

            foreach(ObneroFirePerformance obneroFirePerformance in System.Enum.GetValues(typeof(ObneroFirePerformance)))
            {
                double value = FirePreformance(obneroFirePerformance);
                if (double.IsNaN(value))
                    continue;

                // The parsed number is rounded to the nearest integer before comparing, so a
                // member read as 60.0 matches 60.
                if(firePerformance == System.Convert.ToInt32(value))
                {
                    return obneroFirePerformance;
                }
            }

            return Core.Obnero.ObneroFirePerformance.Undefined;
        }

        /// <summary>
        /// Rounds to the nearest integer with Convert.ToInt32, which sends halves to the even
        /// neighbour: 59.6 becomes 60 and 60.5 becomes 60. NaN and negative values give Undefined
        /// here. Values up to 0.5 round to 0, which the int overload also turns into Undefined.
        /// Values beyond the int range make Convert.ToInt32 throw.
        /// </summary>
        public static ObneroFirePerformance ObneroFirePerformance(this double firePerformance)
        {
            if(double.IsNaN(firePerformance) || firePerformance < 0)
            {
                return Core.Obnero.ObneroFirePerformance.Undefined;
            }

            return ObneroFirePerformance(System.Convert.ToInt32(firePerformance));
        }

        public static ObneroProfileCategory ObneroProfileCategory(this ObneroProfileShape obneroProfileShape)
        {
            if (obneroProfileShape == Core.Obnero.ObneroProfileShape.Undefined)
                return Core.Obnero.ObneroProfileCategory.Undefined;

            switch(obneroProfileShape)
            {
                case Core.Obnero.ObneroProfileShape.CShape:
                case Core.Obnero.ObneroProfileShape.IShape:
                case Core.Obnero.ObneroProfileShape.LShape:
                    return Core.Obnero.ObneroProfileCategory.Opened;

                case Core.Obnero.ObneroProfileShape.RectangularHollow:
                case Core.Obnero.ObneroProfileShape.SquareHollow:
                case Core.Obnero.ObneroProfileShape.CircularHollow:
                    return Core.Obnero.ObneroProfileCategory.Closed;
            }

            return Core.Obnero.ObneroProfileCategory.Undefined;
        }

        /// <summary>
        /// Each family should appear under only one shape, because ObneroProfileShape(family)
        /// returns the first shape that lists it.
        /// </summary>
        public static List<ObneroProfileFamily> ObneroProfileFamilies(this ObneroProfileShape obneroProfileShape)
        {
            // Undefined gets null rather than an empty list. ObneroProfileShape(family) skips null
            // lists, and ObneroProfileFamily(text, shape) takes its all-families branch for
            // Undefined instead of calling this.
            if(obneroProfileShape == Core.Obnero.ObneroProfileShape.Undefined)
                return null;

            switch (obneroProfileShape)
            {
                case Core.Obnero.ObneroProfileShape.LShape:
                    return new List<ObneroProfileFamily>
                    {
                        Core.Obnero.ObneroProfileFamily.L,
                        Core.Obnero.ObneroProfileFamily.LR,
                        Core.Obnero.ObneroProfileFamily.LN,
                    };
                case Core.Obnero.ObneroProfileShape.CShape:
                    return new List<ObneroProfileFamily>
                    {
                        Core.Obnero.ObneroProfileFamily.C,
                        Core.Obnero.ObneroProfileFamily.CE,
                        Core.Obnero.ObneroProfileFamily.UAP,
                        Core.Obnero.ObneroProfileFamily.PFC,
                        Core.Obnero.ObneroProfileFamily.MC,
                        Core.Obnero.ObneroProfileFamily.U,
                        Core.Obnero.ObneroProfileFamily.UPN,
                        Core.Obnero.ObneroProfileFamily.UPE,
                    };

                case Core.Obnero.ObneroProfileShape.IShape:
                    return new List<ObneroProfileFamily>
                    {
                        Core.Obnero.ObneroProfileFamily.HD,
                        Core.Obnero.ObneroProfileFamily.HE,
                        Core.Obnero.ObneroProfileFamily.HEA,
                        Core.Obnero.ObneroProfileFamily.HEAA,
                        Core.Obnero.ObneroProfileFamily.HEB,
                        Core.Obnero.ObneroProfileFamily.HEC,
                        Core.Obnero.ObneroProfileFamily.HEM,
                        Core.Obnero.ObneroProfileFamily.HKS,
                        Core.Obnero.ObneroProfileFamily.HL,
                        Core.Obnero.ObneroProfileFamily.HLZ,
                        Core.Obnero.ObneroProfileFamily.HP,
                        Core.Obnero.ObneroProfileFamily.IKS,
                        Core.Obnero.ObneroProfileFamily.IKSH,
                        Core.Obnero.ObneroProfileFamily.IN,
                        Core.Obnero.ObneroProfileFamily.IPBP,
                        Core.Obnero.ObneroProfileFamily.IPBS,
                        Core.Obnero.ObneroProfileFamily.IPE,
                        Core.Obnero.ObneroProfileFamily.IPE750,
                        Core.Obnero.ObneroProfileFamily.IPEa,
                        Core.Obnero.ObneroProfileFamily.IPEo,
                        Core.Obnero.ObneroProfileFamily.IPEv,

                    };

                case Core.Obnero.ObneroProfileShape.RectangularHollow:
                    return new List<ObneroProfileFamily>
                    {
                        Core.Obnero.ObneroProfileFamily.RHS,
                        Core.Obnero.ObneroProfileFamily.RP,
                    };

                case Core.Obnero.ObneroProfileShape.SquareHollow:
                    return new List<ObneroProfileFamily>
                    {
                        Core.Obnero.ObneroProfileFamily.SHS,
                        Core.Obnero.ObneroProfileFamily.RK,
                    };

                case Core.Obnero.ObneroProfileShape.CircularHollow:
                    return new List<ObneroProfileFamily>
                    {
                        Core.Obnero.ObneroProfileFamily.RO,
                    };
            }

            return null;
        }

        /// <summary>
        /// Finds the profile family mentioned in a free text such as a section name. The text, each
        /// candidate's enum name and its Description() text are normalised alike: lower-cased,
        /// spaces removed, underscores turned into hyphens. A candidate matches when either form is
        /// a substring of the text. Among all matches, the family with the longest enum name wins,
        /// so a more specific family beats a shorter one it contains. Blank text or no match gives
        /// Undefined.
        /// </summary>
        public static ObneroProfileFamily ObneroProfileFamily(string text, ObneroProfileShape obneroProfileShape = Obnero.ObneroProfileShape.Undefined)
        {
            if (string.IsNullOrWhiteSpace(text))
                return Core.Obnero.ObneroProfileFamily.Undefined;

            string text_Temp = text.Trim().ToLower();
            text_Temp = text_Temp.Replace(" ", string.Empty);
            text_Temp = text_Temp.Replace("_", "-");

            List<ObneroProfileFamily> obneroProfileFamilies = null;
            // With no shape given, every family except Undefined is a candidate; with a shape,
            // only that shape's families are, which keeps families of other shapes from matching.
            if (obneroProfileShape == Core.Obnero.ObneroProfileShape.Undefined)
            {
                obneroProfileFamilies = new List<ObneroProfileFamily>();

                foreach (ObneroProfileFamily obneroProfileFamily in System.Enum.GetValues(typeof(ObneroProfileFamily)))
                {
                    if (obneroProfileFamily == Core.Obnero.ObneroProfileFamily.Undefined)
                        continue;

                    obneroProfileFamilies.Add(obneroProfileFamily);
                }
            }
            else
                obneroProfileFamilies = ObneroProfileFamilies(obneroProfileShape);

            HashSet<ObneroProfileFamily> obneroProfileFamilies_Keys = new HashSet<ObneroProfileFamily>();
            foreach (ObneroProfileFamily obneroProfileFamily in obneroProfileFamilies)
            {
                string value = null;

                value = obneroProfileFamily.ToString().ToLower().Trim();
                value = value.Replace(" ", string.Empty);
                value = value.Replace("_", "-");
                // The enum name is tried first and the description only when the name does not
                // occur; either hit adds the family once, since the set ignores repeats.
                if(text_Temp.Contains(value))
                {
                    obneroProfileFamilies_Keys.Add(obneroProfileFamily);
                    continue;
                }

                value = obneroProfileFamily.Description().ToLower();
                value = value.Replace(" ", string.Empty);
                value = value.Replace("_", "-");
                if (text_Temp.Contains(value))
                {
                    obneroProfileFamilies_Keys.Add(obneroProfileFamily);
                    continue;
                }
            }

            if (obneroProfileFamilies_Keys == null || obneroProfileFamilies_Keys.Count == 0)
                return Core.Obnero.ObneroProfileFamily.Undefined;

            // For the text HEA 200, normalised to hea200, the names he and hea occur but heaa does
            // not. If no description also matches, HE and HEA are the matches, the sort by name
            // length puts HEA last, and HEA is returned. Families with names of equal length have
            // no fixed order, because List.Sort is not stable.
            List<ObneroProfileFamily> obneroProfileFamilies_Key = obneroProfileFamilies_Keys.ToList();
            obneroProfileFamilies_Key.Sort((x, y) => x.ToString().Length.CompareTo(y.ToString().Length));
            return obneroProfileFamilies_Key.Last();
        }

        /// <summary>
        /// Tries the instance's Name, then FamilyName, then SectionShapeName, then SectionName,
        /// stopping at the first that yields a family. A later field is read only when every
        /// earlier one gave Undefined. The same optional shape narrows every attempt, and a null
        /// instance gives Undefined.
        /// </summary>
        public static ObneroProfileFamily ObneroProfileFamily(this ObneroCasingInstance obneroCasingInstance, ObneroProfileShape obneroProfileShape = Core.Obnero.ObneroProfileShape.Undefined)
        {
            if (obneroCasingInstance == null)
                return Core.Obnero.ObneroProfileFamily.Undefined;

            ObneroProfileFamily result = ObneroProfileFamily(obneroCasingInstance.Name, obneroProfileShape);
            if (result == Core.Obnero.ObneroProfileFamily.Undefined)
            {
                result = ObneroProfileFamily(obneroCasingInstance.FamilyName, obneroProfileShape);
            }

            if (result == Core.Obnero.ObneroProfileFamily.Undefined)
            {
                result = ObneroProfileFamily(obneroCasingInstance.SectionShapeName, obneroProfileShape);
            }

            if (result == Core.Obnero.ObneroProfileFamily.Undefined)
            {
                result = ObneroProfileFamily(obneroCasingInstance.SectionName, obneroProfileShape);
            }

            return result;

        }

        /// <summary>
        /// Returns the first shape whose family list contains the family. This relies on each
        /// family appearing under only one shape in ObneroProfileFamilies.
        /// </summary>
        public static ObneroProfileShape ObneroProfileShape(this ObneroProfileFamily obneroProfileFamily)
        {
            // Scans shapes in GetValues order; Undefined and any shape without a list give null
            // and are skipped.
            if (obneroProfileFamily == Core.Obnero.ObneroProfileFamily.Undefined)
                return Core.Obnero.ObneroProfileShape.Undefined;

            foreach(ObneroProfileShape obneroProfileShape in System.Enum.GetValues(typeof(ObneroProfileShape)))
            {
                List<ObneroProfileFamily> obneroProfileFamilies = ObneroProfileFamilies(obneroProfileShape);
                if (obneroProfileFamilies == null || obneroProfileFamilies.Count == 0)
                    continue;

                if (obneroProfileFamilies.Contains(obneroProfileFamily))
                    return obneroProfileShape;
            }

            return Core.Obnero.ObneroProfileShape.Undefined;
        }

        /// <summary>
        /// Classifies a section by its geometry. A missing extrusion, section or face gives
        /// Undefined, and an outer edge that is not made of segments throws
        /// NotImplementedException. A rectangle is built from the outer edge with SAM's
        /// Create.Rectangle2D and is the reference for both branches: faces with holes are classed
        /// as hollow, faces without holes as open sections.
        /// </summary>
        public static ObneroProfileShape ObneroProfileShape(this MelbetiaExtrusion melbetiaExtrusion)
        {
            Face2D face2D = melbetiaExtrusion?.MelbetiaSection2D?.Face2D;
            if (face2D == null)
                return Core.Obnero.ObneroProfileShape.Undefined;

            ISegmentable2D externalSegmentable2D = face2D.ExternalEdge2D as ISegmentable2D;
            if(externalSegmentable2D == null)
            {
                throw new System.NotImplementedException();
            }

            Rectangle2D rectangle2D = SAM.Geometry.Planar.Create.Rectangle2D(new ISegmentable2D[] { externalSegmentable2D });
            if (rectangle2D == null)
                return Core.Obnero.ObneroProfileShape.Undefined;

            double factor = double.NaN;

            List<IClosed2D> internalEdge2Ds = face2D.InternalEdge2Ds;
            if (internalEdge2Ds != null && internalEdge2Ds.Count != 0)
            {
                // Perimeter test: a polygonal outline that follows the rectangle has almost the
                // same length, while a round one does not. A circle of radius 1 against a 2 by 2
                // rectangle has lengths 6.28 and 8, so the factor is 1.72 / 8 = 0.21, above 0.06,
                // and the section is CircularHollow.
                double externalSegmentable2D_Length = externalSegmentable2D.GetLength();
                double rectangle2D_Length = rectangle2D.GetLength();

                factor = System.Math.Abs(externalSegmentable2D_Length - rectangle2D_Length) / System.Math.Max(externalSegmentable2D_Length, rectangle2D_Length);

                if (factor > 0.06)
                {
                    return Core.Obnero.ObneroProfileShape.CircularHollow;
                }
                else
                {
                    // Aspect test on the rectangle, with a cut-off of 1 percent of the longer
                    // side: 100 by 100 gives 0 and SquareHollow, while 100 by 98 gives 0.02 and
                    // RectangularHollow.
                    factor = System.Math.Abs(rectangle2D.Width - rectangle2D.Height) / System.Math.Max(rectangle2D.Width, rectangle2D.Height);
                    if (factor < 0.01)
                    {
                        return Core.Obnero.ObneroProfileShape.SquareHollow;
                    }
                    else
                        return Core.Obnero.ObneroProfileShape.RectangularHollow;
                }
            }
            else
            {
                // Without holes, the rectangle's outline is offset by -0.001 with tolerance 1e-09,
                // so its edge midpoints are moved a small distance off the rectangle's edges
                // before the face is probed there. An empty offset result gives Undefined.
                List<Polygon2D> polygon2Ds = new Polygon2D(rectangle2D.GetPoints()).Offset(-0.001, 1e-09);
                if (polygon2Ds == null || polygon2Ds.Count == 0)
                    return Core.Obnero.ObneroProfileShape.Undefined;

                if (polygon2Ds.Count > 1)
                {
                    // Sorting by area, largest first, makes First() pick the largest polygon when
                    // the offset returns several.
                    polygon2Ds.Sort((x, y) => y.GetArea().CompareTo(x.GetArea()));
                }

                Polygon2D polygon2D = polygon2Ds.First();

                List<bool> booleans = new List<bool>();
                // A side counts as touched when its midpoint lies inside or on the face within
                // 1e-06; a null segment counts as not touched.
                foreach (Segment2D segment2D in polygon2D.GetSegments())
                {
                    bool boolean = false;
                    if (segment2D != null)
                    {
                        Point2D point2D = segment2D.Mid();
                        boolean = face2D.Inside(point2D, 1e-06) || face2D.On(point2D, 1e-06);
                    }

                    booleans.Add(boolean);
                }

                int count = booleans.FindAll(x => x).Count;

                // Three touched sides is read as CShape. Two touched sides are told apart by the
                // rectangle's centroid: if it lies in the face, as a web through the middle would
                // make it, the section is IShape; otherwise LShape. Any other count, including
                // four, falls through to Undefined.
                if (count == 3)
                {
                    return Core.Obnero.ObneroProfileShape.CShape;
                }
                else if (count == 2)
                {
                    Point2D point2D = rectangle2D.GetCentroid();
                    if (face2D.Inside(point2D, 1e-06))
                    {
                        return Core.Obnero.ObneroProfileShape.IShape;
                    }
                    else
                        return Core.Obnero.ObneroProfileShape.LShape;
                }
            }

            return Core.Obnero.ObneroProfileShape.Undefined;
        }

        /// <summary>
        /// Lists the materials that can go with a penetration product type, as a new list. Seven
        /// types have their own fixed lists. Any other defined type, HydraulicPressureLine among
        /// them, takes the default branch and gets every material except Undefined. Writing the
        /// default label first has no effect on which case matches. Undefined gives null.
        /// </summary>
        public static List<ObneroSystemPenetrationMaterial> ObneroSystemPenetrationMaterials(this ObneroSystemPenetrationProductType obneroSystemPenetrationProductType)
        {
            if (obneroSystemPenetrationProductType == ObneroSystemPenetrationProductType.Undefined)
                return null;

            List<ObneroSystemPenetrationMaterial> result = new List<ObneroSystemPenetrationMaterial>();

            switch (obneroSystemPenetrationProductType)
            {
                default:
                    // Enum.GetValues returns members sorted by their underlying values, so this
                    // list follows the enum's numeric order.
                    foreach (ObneroSystemPenetrationMaterial obneroSystemPenetrationMaterial in System.Enum.GetValues(typeof(ObneroSystemPenetrationMaterial)))
                    {
                        if (obneroSystemPenetrationMaterial == ObneroSystemPenetrationMaterial.Undefined)
                            continue;

                        result.Add(obneroSystemPenetrationMaterial);
                    }
                    break;

                case ObneroSystemPenetrationProductType.AluminiumComposite:
                    result.Add(ObneroSystemPenetrationMaterial.HencoRixc);
                    result.Add(ObneroSystemPenetrationMaterial.HencoStandard);
                    result.Add(ObneroSystemPenetrationMaterial.BundleHencoRIXc);
                    result.Add(ObneroSystemPenetrationMaterial.GeberitMePla);
                    break;

                case ObneroSystemPenetrationProductType.Electric:
                    result.Add(ObneroSystemPenetrationMaterial.ElectricCable);
                    result.Add(ObneroSystemPenetrationMaterial.CableBundle);
                    result.Add(ObneroSystemPenetrationMaterial.ElectricCableUnsheathed);
                    result.Add(ObneroSystemPenetrationMaterial.ConduitWithWithoutCables);
                    result.Add(ObneroSystemPenetrationMaterial.BundleOfFlexibleConduitsWithWithoutCables);
                    break;

                case ObneroSystemPenetrationProductType.FlueGasPipe:
                    result.Add(ObneroSystemPenetrationMaterial.RoluxPPRGAAndPP_VLT);
                    result.Add(ObneroSystemPenetrationMaterial.PPtlRGAAndPP_VLT);
                    break;
                case ObneroSystemPenetrationProductType.FlueGasPipeConcentric:
                    result.Add(ObneroSystemPenetrationMaterial.UbifitconcentricPPtl_KS80_125withclamp);
                    result.Add(ObneroSystemPenetrationMaterial.UbiFitconcentricPPtl_KS60_100);
                    result.Add(ObneroSystemPenetrationMaterial.SafePP);
                    break;

                case ObneroSystemPenetrationProductType.Metal:
                    result.Add(ObneroSystemPenetrationMaterial.Steel);
                    result.Add(ObneroSystemPenetrationMaterial.Copper);
                    break;

                case ObneroSystemPenetrationProductType.Multilayer:
                    result.Add(ObneroSystemPenetrationMaterial.GeberitSilentPP);
                    result.Add(ObneroSystemPenetrationMaterial.GeberitSilentdB20);
                    result.Add(ObneroSystemPenetrationMaterial.GeberitSilentPro);
                    result.Add(ObneroSystemPenetrationMaterial.RehauRaupianoplus);
                    result.Add(ObneroSystemPenetrationMaterial.PoloplastPolokal3s);
                    result.Add(ObneroSystemPenetrationMaterial.PoloplastPolokalNG);
                    result.Add(ObneroSystemPenetrationMaterial.PoloplastPolokalXS);
                    result.Add(ObneroSystemPenetrationMaterial.GirpiFriaphon);
                    result.Add(ObneroSystemPenetrationMaterial.NicolldBlue);
                    result.Add(ObneroSystemPenetrationMaterial.PipelifeMaster3);
                    result.Add(ObneroSystemPenetrationMaterial.FriatecdBlue);
                    result.Add(ObneroSystemPenetrationMaterial.FriatecFriaphon);
                    result.Add(ObneroSystemPenetrationMaterial.GirpiHTAE);
                    result.Add(ObneroSystemPenetrationMaterial.KeKelitPhonexAS);
                    result.Add(ObneroSystemPenetrationMaterial.MarleySilent);
                    result.Add(ObneroSystemPenetrationMaterial.WavinAS);
                    result.Add(ObneroSystemPenetrationMaterial.WavinSiTech);
                    result.Add(ObneroSystemPenetrationMaterial.PoloplastPoloecoPlusPremium10);
                    result.Add(ObneroSystemPenetrationMaterial.PoloplastPoloecoPlusPremium);
                    break;

                case ObneroSystemPenetrationProductType.Plastic:
                    result.Add(ObneroSystemPenetrationMaterial.PP);
                    result.Add(ObneroSystemPenetrationMaterial.PVCU_PVCC);
                    result.Add(ObneroSystemPenetrationMaterial.PeHdAbsSanPvc);
                    result.Add(ObneroSystemPenetrationMaterial.PPHPPR);
                    result.Add(ObneroSystemPenetrationMaterial.KelitKetrix);
                    result.Add(ObneroSystemPenetrationMaterial.rehaurautitanflex);
                    result.Add(ObneroSystemPenetrationMaterial.ViegaSanfix);
                    result.Add(ObneroSystemPenetrationMaterial.uponorradi);
                    result.Add(ObneroSystemPenetrationMaterial.UponorAquaPipenatural);
                    result.Add(ObneroSystemPenetrationMaterial.Bundle_PE);
                    result.Add(ObneroSystemPenetrationMaterial.Bundle_PP_H);
                    result.Add(ObneroSystemPenetrationMaterial.Bundle_PVC_U);
                    result.Add(ObneroSystemPenetrationMaterial.Bundle_PE_PP_H_And_PVC_U);
                    break;

            }

            return result;
        }

        /// <summary>
        /// Looks up the section factor of a casing system for an instance and a protection product.
        /// The family and its shape must be defined and the side count from Sides must be between 2
        /// and 4; otherwise the result is NaN. The three products in the switch ask the system for
        /// the Flange protection type, and every other product asks for Undefined. The side count
        /// is passed on in both cases.
        /// </summary>
        public static double SectionFactor(this ObneroCasingSystem obneroCasingSystem, ObneroCasingInstance obneroCasingInstance, ObneroStructuralProtectionProduct obneroStructuralProtectionProduct)
        {
            if (obneroCasingSystem == null || obneroCasingInstance == null)
                return double.NaN;

            ObneroProfileFamily obneroProfileFamily = obneroCasingSystem.ObneroProfileFamily;
            if (obneroProfileFamily == Core.Obnero.ObneroProfileFamily.Undefined)
                return double.NaN;

            ObneroProfileShape obneroProfileShape = Query.ObneroProfileShape(obneroProfileFamily);
            if (obneroProfileShape == Core.Obnero.ObneroProfileShape.Undefined)
                return double.NaN;

            // Sides with a system checks the family and shape again and gives 4 for circular
            // hollow profiles whatever surface instances exist; its -1 lands in the NaN branch.
            int count = Query.Sides(obneroCasingInstance, obneroCasingSystem);
            if(count < 2 || count > 4)
            {
                return double.NaN;
            }

            switch (obneroStructuralProtectionProduct)
            {
                case ObneroStructuralProtectionProduct.Promapaint_SC4:
                case ObneroStructuralProtectionProduct.Promaspray_C450:
                case ObneroStructuralProtectionProduct.Promaspray_P300:
                    // Flange is used for these products whatever the side count.
                    return obneroCasingSystem.GetSectionFactor(ObneroStructuralProtectionType.Flange, count);

            }

            if(count == 4)
            {
                return obneroCasingSystem.GetSectionFactor(ObneroStructuralProtectionType.Undefined, count);
            }

            return obneroCasingSystem.GetSectionFactor(ObneroStructuralProtectionType.Undefined, count);
        }

        /// <summary>
        /// Splits a segment into pieces of the given length, starting from its start point. The
        /// remainder is kept only if it is longer than tolerace. If it is also shorter than half
        /// the length, it is merged with the piece before it and the pair is cut at its midpoint. A
        /// segment of 10 with length 3 gives 3, 3, 3 and a remainder of 1; 1 is under 1.5, so the
        /// last two become 2 and 2, giving 3, 3, 2, 2.
        /// </summary>
        public static List<Segment3D> Segment3Ds(Segment3D segment3D, double length, double tolerace = 0.001)
        {
            if (segment3D == null || double.IsNaN(length))
                return null;

            // The direction is scaled to the piece length, so each cut moves exactly that far
            // along the original line and every piece keeps the segment's direction.
            Vector3D vector3d = segment3D.Direction.Unit;
            vector3d *= length;

            List<Segment3D> result = new List<Segment3D>();

            Segment3D segment3D_Temp = segment3D;
            // Because the test is strictly greater-than, a segment exactly one length long, or
            // shorter, skips the loop and becomes the only piece.
            while (segment3D_Temp.GetLength() > vector3d.Length)
            {
                Segment3D segment3D_New = new Segment3D(segment3D_Temp[0], segment3D_Temp[0].GetMoved(vector3d) as Point3D);
                result.Add(segment3D_New);

                // The remainder starts at the new piece's end and keeps the original end point, so
                // the far end stays exact however many cuts are made.
                segment3D_Temp = new Segment3D(segment3D_New[1], segment3D_Temp[1]);
            }

            // A remainder at or below tolerace is dropped, so the last piece ends at the last cut.
            // For 9.0005 with length 3, three pieces of 3 are returned.
            if (segment3D_Temp.GetLength() > tolerace)
            {
                result.Add(segment3D_Temp);
            }

            if (result.Count > 1)
            {
                if (result.Last().GetLength() < length / 2)
                {
                    Segment3D segment3d_00 = result[result.Count - 2];
                    Segment3D segment3d_01 = result[result.Count - 1];

                    Segment3D segment3D_New = new Segment3D(segment3d_00[0], segment3d_01[1]);

                    // The two halves are equal, and since the merged remainder was under half a
                    // length, each half lies between half and three quarters of the requested
                    // length.
                    Point3D point3d = SAM.Geometry.Spatial.Query.Mid(segment3D_New) as Point3D;
                    result[result.Count - 2] = new Segment3D(segment3D_New[0], point3d);
                    result[result.Count - 1] = new Segment3D(point3d, segment3D_New[1]);
                }
            }

            return result;
        }

        /// <summary>
        /// Counts the sides to protect as 4 minus the number of surface instances on the casing:
        /// none, or a null list, gives 4; one gives 3; two give 2. Three or more would give fewer
        /// than 2 and return -1, the same value as for a null instance.
        /// </summary>
        public static int Sides(this ObneroCasingInstance obneroCasingInstance)
        {
            if (obneroCasingInstance == null)
                return -1;

            List<ObneroSurfaceInstance> obneroSurfaceInstances = obneroCasingInstance?.ObneroSurfaceInstances;

            int result = obneroSurfaceInstances == null || obneroSurfaceInstances.Count == 0 ? 4 : 4 - obneroSurfaceInstances.Count;
            if (result < 2 || result > 4)
                return -1;

            return result;
        }


        /// <summary>
        /// Circular hollow profiles always count as 4, whatever surface instances there are. Other
        /// defined shapes use the count above, and a null instance or Undefined shape gives -1.
        /// </summary>
        public static int Sides(this ObneroCasingInstance obneroCasingInstance, ObneroProfileShape obneroProfileShape)
        {
            if (obneroCasingInstance == null || obneroProfileShape == Core.Obnero.ObneroProfileShape.Undefined)
                return -1;

            if(obneroProfileShape == Core.Obnero.ObneroProfileShape.CircularHollow)
            {
                return 4;
            }

            return Sides(obneroCasingInstance);
        }

        /// <summary>
        /// Derives the shape from the system's family. Without a system it falls back to the plain
        /// count, but a system whose family or shape is Undefined gives -1 rather than falling
        /// back.
        /// </summary>
        public static int Sides(this ObneroCasingInstance obneroCasingInstance, ObneroCasingSystem obneroCasingSystem)
        {
            if (obneroCasingInstance == null)
                return -1;

            if (obneroCasingSystem == null)
                return Sides(obneroCasingInstance);

            ObneroProfileFamily obneroProfileFamily = obneroCasingSystem.ObneroProfileFamily;
            if (obneroProfileFamily == Core.Obnero.ObneroProfileFamily.Undefined)
                return -1;

            ObneroProfileShape obneroProfileShape = Query.ObneroProfileShape(obneroProfileFamily);
            if (obneroProfileShape == Core.Obnero.ObneroProfileShape.Undefined)
                return -1;

            return Sides(obneroCasingInstance, obneroProfileShape);
        }

        /// <summary>
        /// Resources folder plus Translations, built like AccessoriesPath.
        /// </summary>
        public static string TranslatorPath()
        {
            return System.IO.Path.Combine(Core.Query.ResourcesDirectory(System.Reflection.Assembly.GetExecutingAssembly()), "Translations");
        }

        /// <summary>
        /// Gives the value type expected for a named system parameter. Names, lookup numbers,
        /// types, market and material are strings; thicknesses, diameters and wall thicknesses are
        /// double; fire resistance is int. Matching is exact and case-sensitive with no trimming,
        /// so sysvarmarket, or a name with a trailing space, gives null, as does any unknown or
        /// blank name.
        /// </summary>
        public static System.Type Type(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                return null;

            switch(name)
            {
                case "SystemCommercialName":
                    return typeof(string);
                case "SystemLookupNr":
                    return typeof(string);
                case "SysVarCompartmentationType":
                    return typeof(string);
                case "SysVarCompartmentationThickness":
                    return typeof(double);
                case "SysVarFireResistance":
                    return typeof(int);
                case "SysVarPenetrationProductType":
                    return typeof(string);
                case "SysVarMarket":
                    return typeof(string);
                case "SysVarPenetrationMaterial":
                    return typeof(string);
                case "SysVarProductDiameter":
                    return typeof(double);
                case "SysVarPipeDiameter":
                    return typeof(double);
                case "SysVarPipeDiameterMax":
                    return typeof(double);
                case "SysVarPipeWallThickness":
                    return typeof(double);
                case "SysVarPipeWallThicknessMax":
                    return typeof(double);
            }

            return null;
        }
    }
}
