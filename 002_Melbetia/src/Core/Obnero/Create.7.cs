/*
 * Parses one fire-stopping specification file into ObneroFireStoppingSystem objects, one per
 * usable row. A default compartmentation type is taken from the file name. Each row then supplies
 * an identifier, a commercial name, its own compartmentation type, penetration product type,
 * material, markets, and numeric limits such as compartment thickness, fire resistance, pipe
 * diameters and wall thicknesses. Enum columns are first parsed with SAM.Core.Query.Enum; when
 * that gives Undefined, the text is compared with each lowercased member name. Rows lacking an
 * identifier or a commercial name are dropped.
 */
using SAM.Core;
using System;
using System.Collections.Generic;
using System.IO;

namespace Melbetia.Core.Obnero
{
    public static partial class Create
    {
        public static List<ObneroFireStoppingSystem> ObneroFireStoppingSystems(string path)
        {
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
            {
                return null;
            }

            // The specification is read with two header rows.
            ObneroSpecification obneroSpecification = new ObneroSpecification(path, ObneroSystemType.FireStopping, headerCount : 2);

            if(obneroSpecification == null)
            {
                return null;
            }

            ObneroSystemCompartmentationType systemCompartmentationType = ObneroSystemCompartmentationType.Undefined;

            // The file-wide type is the first enum member, in enum order, whose lowercase name
            // occurs anywhere in the lowercase file name. It stays Undefined when none does, and
            // rows without their own type fall back to it.
            string name = System.IO.Path.GetFileNameWithoutExtension(path);
            foreach (ObneroSystemCompartmentationType obneroSystemCompartmentationType in Enum.GetValues(typeof(ObneroSystemCompartmentationType)))
            {
                if (name.ToLower().Trim().Contains(obneroSystemCompartmentationType.ToString().ToLower()))
                {
                    systemCompartmentationType = obneroSystemCompartmentationType;
                    break;
                }

            }

            List<ObneroFireStoppingSystem> obneroFireStoppingSystemList = new List<ObneroFireStoppingSystem>();
            for (int i = 0; i < obneroSpecification.Count; i++)
            {
                // The identifier comes from the first of SystemLookupNr, SysVarLookupNr and
                // SysVarName that holds at least three characters. Shorter or blank values count
                // as missing, and the row is skipped when all three fail.
                string name_System_LookupNr = obneroSpecification.GetValue<string>(i, "SystemLookupNr");
                if(string.IsNullOrWhiteSpace(name_System_LookupNr) || name_System_LookupNr.Length < 3)
                {
                    name_System_LookupNr = obneroSpecification.GetValue<string>(i, "SysVarLookupNr");
                    if (string.IsNullOrWhiteSpace(name_System_LookupNr) || name_System_LookupNr.Length < 3)
                    {
                        name_System_LookupNr = obneroSpecification.GetValue<string>(i, "SysVarName");
                        if (string.IsNullOrWhiteSpace(name_System_LookupNr) || name_System_LookupNr.Length < 3)
                        {
                            continue;
                        }
                        // Only a name taken from SysVarName gets the one-based row number
                        // appended. For example, "Seal" on row index 4 becomes "Seal 5".
                        name_System_LookupNr = $"{name_System_LookupNr} {i + 1}";
                    }
                }

                // The identifier also serves as the system name.
                string name_System = name_System_LookupNr;

                string name_System_SystemCommercialName = obneroSpecification.GetValue<string>(i, "SystemCommercialName");
                
                if (string.IsNullOrWhiteSpace(name_System_SystemCommercialName))
                {
                    // When the default match finds no commercial name, a second lookup with
                    // TextComparisonType.Other is tried. Without a commercial name the row is
                    // skipped.
                    name_System_SystemCommercialName = obneroSpecification.GetValue<string>(i, "SystemCommercialName", TextComparisonType.Other);
                    if (string.IsNullOrWhiteSpace(name_System_SystemCommercialName))
                    {
                        continue;
                    }
                }

                // The system name handed to the constructor stays null.
                string name_System_SystemName = null;

                string @string = null;
                
                ObneroSystemCompartmentationType obneroSystemCompartmentationType_System = ObneroSystemCompartmentationType.Undefined;

                @string = obneroSpecification.GetValue<string>(i, "SysVarCompartmentationType");
                if (!string.IsNullOrWhiteSpace(@string))
                {
                    obneroSystemCompartmentationType_System = SAM.Core.Query.Enum<ObneroSystemCompartmentationType>(@string);
                    if(obneroSystemCompartmentationType_System == ObneroSystemCompartmentationType.Undefined)
                    {
                        // This fallback catches text that the enum parse left as Undefined but
                        // that equals a member name once both are trimmed and lowercased. The same
                        // two-step parse is used for the product type and the material below.
                        @string = @string.ToLower().Trim();

                        foreach(ObneroSystemCompartmentationType obneroSystemCompartmentationType_Temp in Enum.GetValues(typeof(ObneroSystemCompartmentationType)))
                        {
                            string string_Temp = obneroSystemCompartmentationType_Temp.ToString().Trim().ToLower();
                            if(!@string.Equals(string_Temp))
                            {
                                continue;
                            }

                            obneroSystemCompartmentationType_System = obneroSystemCompartmentationType_Temp;
                            break;
                        }
                    }
                }

                // With no usable type in the row, the type taken from the file name is used. It
                // may itself be Undefined.
                if(obneroSystemCompartmentationType_System == ObneroSystemCompartmentationType.Undefined)
                {
                    obneroSystemCompartmentationType_System = systemCompartmentationType;
                }


                // Thickness and fire resistance are read as numbers with no fallback. Whatever
                // GetValue returns for a blank cell is passed on.
                double value_Double_CompartmentationThickness = obneroSpecification.GetValue<double>(i, "SysVarCompartmentationThickness");

                int value_Int_SysVarFireResistance = obneroSpecification.GetValue<int>(i, "SysVarFireResistance");

                ObneroSystemPenetrationProductType obneroSystemPenetrationProductType = ObneroSystemPenetrationProductType.Undefined;

                @string = obneroSpecification.GetValue<string>(i, "SysVarPenetrationProductType");
                if (!string.IsNullOrWhiteSpace(@string))
                {
                    obneroSystemPenetrationProductType = SAM.Core.Query.Enum<ObneroSystemPenetrationProductType>(@string);
                    if (obneroSystemPenetrationProductType == ObneroSystemPenetrationProductType.Undefined)
                    {
                        @string = @string.Trim().ToLower();

                        foreach (ObneroSystemPenetrationProductType obneroSystemPenetrationProductType_Temp in Enum.GetValues(typeof(ObneroSystemPenetrationProductType)))
                        {
                            string string_Temp = obneroSystemPenetrationProductType_Temp.ToString().Trim().ToLower();
                            if (!@string.Equals(string_Temp))
                            {
                                continue;
                            }

                            obneroSystemPenetrationProductType = obneroSystemPenetrationProductType_Temp;
                            break;
                        }
                    }
                }

                HashSet<ObneroMarket> obneroMarkets = new HashSet<ObneroMarket>();

                @string = obneroSpecification.GetValue<string>(i, "SysVarMarket");
                if (!string.IsNullOrWhiteSpace(@string))
                {
                    // Markets may be separated by semicolons or commas, so "A;B,C" gives three
                    // parts. Blank parts and parts that match no member are dropped, and the
                    // HashSet keeps each market once.
                    string[] strings = @string.Split(';', ',');

                    if(strings != null && strings.Length != 0)
                    {
                        foreach (string string_Temp in strings)
                        {
                            if (string.IsNullOrWhiteSpace(string_Temp))
                            {
                                continue;
                            }

                            ObneroMarket obneroMarket = SAM.Core.Query.Enum<ObneroMarket>(string_Temp);
                            if (obneroMarket == ObneroMarket.Undefined)
                            {
                                string string_Marker = string_Temp.Trim().ToLower();
                                foreach (ObneroMarket obneroMarket_Temp in Enum.GetValues(typeof(ObneroMarket)))
                                {
                                    if (!obneroMarket_Temp.ToString().Trim().ToLower().Equals(string_Marker))
                                    {
                                        continue;
                                    }

                                    obneroMarket = obneroMarket_Temp;
                                    break;
                                }
                            }

                            if (obneroMarket == ObneroMarket.Undefined)
                            {
                                continue;
                            }

                            obneroMarkets.Add(obneroMarket);
                        }
                    }
                }

                ObneroSystemPenetrationMaterial obneroSystemPenetrationMaterial = ObneroSystemPenetrationMaterial.Undefined;

                @string = obneroSpecification.GetValue<string>(i, "SysVarPenetrationMaterial");
                if (!string.IsNullOrWhiteSpace(@string))
                {
                    obneroSystemPenetrationMaterial = SAM.Core.Query.Enum<ObneroSystemPenetrationMaterial>(@string);
                    if (obneroSystemPenetrationMaterial == ObneroSystemPenetrationMaterial.Undefined)
                    {
                        @string = @string.Trim().ToLower();

                        foreach (ObneroSystemPenetrationMaterial obneroSystemPenetrationMaterial_Temp in Enum.GetValues(typeof(ObneroSystemPenetrationMaterial)))
                        {
                            if (!obneroSystemPenetrationMaterial_Temp.ToString().ToLower().Equals(@string))
                            {
                                continue;
                            }

                            obneroSystemPenetrationMaterial = obneroSystemPenetrationMaterial_Temp;
                            break;
                        }
                    }
                }

                // The product diameter, pipe diameter and maximum pipe diameter are three separate
                // readings, passed to the constructor in that order.
                double value_Double_PipeDiameter = obneroSpecification.GetValue<double>(i, "SysVarProductDiameter");

                double value_Double_PipeDiameter_Base = obneroSpecification.GetValue<double>(i, "SysVarPipeDiameter");//PipeDiameter
                double value_Double_PipeDiameter_Max = obneroSpecification.GetValue<double>(i, "SysVarPipeDiameterMax");//MaxPipeDiameter

                double value_Double_PipeWallThickness = obneroSpecification.GetValue<double>(i, "SysVarPipeWallThickness");//PipeWallThickness
                double value_Double_PipeWallThickness_Max = obneroSpecification.GetValue<double>(i, "SysVarPipeWallThicknessMax");//MaxPipeWallThickness
                                
                // The insulation type is kept as raw text, without any enum parsing.
                string insulationType = obneroSpecification.GetValue<string>(i, "SysVarPipeInsulationType");//PipeInsulationType                

                // The lookup value is passed twice, once as the identifier and once, through
                // name_System, as the name.
                obneroFireStoppingSystemList.Add(new ObneroFireStoppingSystem(name_System_LookupNr, name_System, name_System_SystemCommercialName, name_System_SystemName, obneroSystemCompartmentationType_System, value_Double_CompartmentationThickness, value_Int_SysVarFireResistance, obneroSystemPenetrationProductType, obneroMarkets, obneroSystemPenetrationMaterial, value_Double_PipeDiameter, value_Double_PipeDiameter_Base, value_Double_PipeDiameter_Max, value_Double_PipeWallThickness, value_Double_PipeWallThickness_Max, insulationType));
            }

            return obneroFireStoppingSystemList;
        }

    }
}
