/*
 * Reads one structural-protection table for a given product into ObneroStructuralProtectionSystem
 * objects. One system is created for each pair of section-factor row and temperature column whose
 * cell holds a readable thickness. The file name supplies metadata. For the first two products
 * tested, category, usage and shape markers are stripped from it to give profile shapes, usages
 * and a fire performance. For the next two products, the whole name must equal a fire-performance
 * member. Shapes and usages not set from the name default to every defined member.
 */
using SAM.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Melbetia.Core.Obnero
{
    public static partial class Create
    {
        public static List<ObneroStructuralProtectionSystem> ObneroStructuralProtectionSystems(ObneroStructuralProtectionProduct obneroStructuralProtectionProduct, string path)
        {
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
            {
                return null;
            }

            List<ObneroStructuralProtectionSystem> result = new List<ObneroStructuralProtectionSystem>();

            // Returns null if the table cannot be built or has no "U/A" header.
            DelimitedFileTable delimitedFileTable = SAM.Core.Create.DelimitedFileTable(DelimitedFileType.Csv, path, 0, 1, Encoding.Default);
            if(delimitedFileTable == null)
            {
                return null;
            }

            int index_FactorColumn = delimitedFileTable.GetColumnIndex("U/A");
            if(index_FactorColumn == -1)
            {
                return null;
            }

            string name = System.IO.Path.GetFileNameWithoutExtension(path);

            // @string keeps the raw file name, which becomes the system name. For the first
            // product pair it is replaced below by the stripped name.
            string @string = name;

            List<ObneroProfileShape> obneroProfileShapeList = null;

            List<ObneroStructuralProtectionUsage> obneroStructuralProtectionUsageList = null;

            ObneroFirePerformance obneroFirePerformance = ObneroFirePerformance.Undefined;

            if (obneroStructuralProtectionProduct == ObneroStructuralProtectionProduct.Promapaint_SC4 || obneroStructuralProtectionProduct == ObneroStructuralProtectionProduct.Promapaint_SC3)
            {
                if(name.Contains(ObneroProfileCategory.Opened.ToString()))
                {
                    obneroProfileShapeList = new List<ObneroProfileShape>() { ObneroProfileShape.CShape, ObneroProfileShape.IShape, ObneroProfileShape.LShape };
                    name = name.Replace(ObneroProfileCategory.Opened.ToString(), string.Empty);

                    if(name.Contains(ObneroStructuralProtectionUsage.Column.ToString()))
                    {
                        name = name.Replace(ObneroStructuralProtectionUsage.Column.ToString(), string.Empty);
                        obneroStructuralProtectionUsageList = new List<ObneroStructuralProtectionUsage>() { ObneroStructuralProtectionUsage.Column };
                    }
                    else if(name.Contains(ObneroStructuralProtectionUsage.Beam.ToString()))
                    {
                        name = name.Replace(ObneroStructuralProtectionUsage.Beam.ToString(), string.Empty);
                        obneroStructuralProtectionUsageList = new List<ObneroStructuralProtectionUsage>() { ObneroStructuralProtectionUsage.Beam };
                    }
                }
                else if (name.Contains(ObneroProfileCategory.Closed.ToString()))
                {
                    name = name.Replace(ObneroProfileCategory.Closed.ToString(), string.Empty);

                    if (name.Contains(ObneroStructuralProtectionUsage.Column.ToString()))
                    {
                        name = name.Replace(ObneroStructuralProtectionUsage.Column.ToString(), string.Empty);
                        obneroStructuralProtectionUsageList = new List<ObneroStructuralProtectionUsage>() { ObneroStructuralProtectionUsage.Column };

                        if (name.Contains("PR"))
                        {
                            name = name.Replace("PR", string.Empty);
                            obneroProfileShapeList = new List<ObneroProfileShape>() { ObneroProfileShape.RectangularHollow, ObneroProfileShape.SquareHollow };
                        }
                        else if (name.Contains("RO"))
                        {
                            name = name.Replace("RO", string.Empty);
                            obneroProfileShapeList = new List<ObneroProfileShape>() { ObneroProfileShape.CircularHollow };
                        }

                    }
                    else if (name.Contains(ObneroStructuralProtectionUsage.Beam.ToString()))
                    {
                        name = name.Replace(ObneroStructuralProtectionUsage.Beam.ToString(), string.Empty);
                        obneroStructuralProtectionUsageList = new List<ObneroStructuralProtectionUsage>() { ObneroStructuralProtectionUsage.Beam };

                        if(name.Contains("PR"))
                        {
                            name = name.Replace("PR", string.Empty);
                            obneroProfileShapeList = new List<ObneroProfileShape>() { ObneroProfileShape.RectangularHollow, ObneroProfileShape.SquareHollow };
                        }
                    }
                }

                name = name.Trim();

                @string = name;
                // The fire performance is the first member, in enum order, whose name occurs in
                // the stripped and trimmed name. For example, removing the category and usage
                // markers leaves the remaining text, and that text is searched for a member name.
                foreach (ObneroFirePerformance obneroFirePerformance_Temp in Enum.GetValues(typeof(ObneroFirePerformance)))
                {
                    if (@string.Contains(obneroFirePerformance_Temp.ToString()))
                    {
                        obneroFirePerformance = obneroFirePerformance_Temp;
                        break;
                    }
                }
            }
            else if (obneroStructuralProtectionProduct == ObneroStructuralProtectionProduct.Promatect_XS || obneroStructuralProtectionProduct == ObneroStructuralProtectionProduct.Promatect_200)
            {
                foreach (ObneroFirePerformance obneroFirePerformance_Temp in Enum.GetValues(typeof(ObneroFirePerformance)))
                {
                    // Here the match is exact: the whole file name must equal a member name,
                    // otherwise the performance stays Undefined.
                    if (obneroFirePerformance_Temp.ToString() == name)
                    {
                        obneroFirePerformance = obneroFirePerformance_Temp;
                        break;
                    }
                }
            }

            // When the name gave no shapes, the system applies to every shape except Undefined.
            // Usages below follow the same rule.
            if (obneroProfileShapeList == null || obneroProfileShapeList.Count == 0)
            {
                obneroProfileShapeList = new List<ObneroProfileShape>();
                foreach (ObneroProfileShape obneroProfileShape_Temp in Enum.GetValues(typeof(ObneroProfileShape)))
                {
                    if (obneroProfileShape_Temp == ObneroProfileShape.Undefined)
                    {
                        continue;
                    }

                    obneroProfileShapeList.Add(obneroProfileShape_Temp);
                }
            }

            if (obneroStructuralProtectionUsageList == null || obneroStructuralProtectionUsageList.Count == 0)
            {
                obneroStructuralProtectionUsageList = new List<ObneroStructuralProtectionUsage>();
                foreach (ObneroStructuralProtectionUsage obneroStructuralProtectionUsage_Temp in Enum.GetValues(typeof(ObneroStructuralProtectionUsage)))
                {
                    if (obneroStructuralProtectionUsage_Temp == ObneroStructuralProtectionUsage.Undefined)
                    {
                        continue;
                    }

                    obneroStructuralProtectionUsageList.Add(obneroStructuralProtectionUsage_Temp);
                }
            }

            Dictionary<int, Tuple<double, double>> dictionary_Dimension = new Dictionary<int, Tuple<double, double>>();
            HashSet<double> dimensions = new HashSet<double>();
            // In this first pass, each "U/A" cell is read as either a range "a-b" or a single
            // value; a single value is stored as the upper bound, with the lower bound NaN. Rows
            // where nothing parses are left out of dictionary_Dimension, and every parsed bound is
            // collected in dimensions.
            for (int j = 0; j < delimitedFileTable.RowCount; j++)
            {
                string string_Dimension = delimitedFileTable[j, index_FactorColumn]?.ToString();

                double dimension_Min = double.NaN;
                double dimension_Max = double.NaN;

                if (string_Dimension.Contains("-"))
                {
                    string[] strings = string_Dimension.Split('-');
                    // Only a cell with exactly one dash is split. Something like "a-b-c" gives no
                    // bounds, and the row is dropped.
                    if (strings.Length == 2)
                    {
                        if (!SAM.Core.Query.TryConvert(strings[0].Trim(), out dimension_Min))
                        {
                            dimension_Min = double.NaN;
                        }

                        if (!SAM.Core.Query.TryConvert(strings[1].Trim(), out dimension_Max))
                        {
                            dimension_Max = double.NaN;
                        }
                    }
                }
                else
                {
                    if (!SAM.Core.Query.TryConvert(string_Dimension, out dimension_Max))
                    {
                        dimension_Max = double.NaN;
                    }
                }

                if (double.IsNaN(dimension_Min) && double.IsNaN(dimension_Max))
                {
                    continue;
                }

                if (!double.IsNaN(dimension_Min))
                {
                    dimensions.Add(dimension_Min);
                }

                if (!double.IsNaN(dimension_Max))
                {
                    dimensions.Add(dimension_Max);
                }

                dictionary_Dimension[j] = new Tuple<double, double>(dimension_Min, dimension_Max);
            }

            Dictionary<int, double> dictionary_Temperature = new Dictionary<int, double>();
            // Column 0 is skipped. A header becomes a temperature when it converts to a number
            // after "°C" is removed, so "500°C" gives 500. Other headers are ignored.
            for (int i = 1; i < delimitedFileTable.ColumnCount; i++)
            {
                string string_Temperature = delimitedFileTable.GetColumnName(i);
                if (string.IsNullOrWhiteSpace(string_Temperature))
                {
                    continue;
                }

                string_Temperature = string_Temperature.Replace("°C", string.Empty);
                double temperature;
                if (!SAM.Core.Query.TryConvert(string_Temperature, out temperature))
                {
                    continue;
                }

                dictionary_Temperature[i] = temperature;
            }

            // The sorted list of all bounds, padded with double.MinValue and double.MaxValue, lets
            // an open side take its neighbouring bound and guarantees that such a neighbour
            // exists.
            List<double> dimensions_Temp = dimensions.ToList();
            dimensions_Temp.Add(double.MinValue);
            dimensions_Temp.Add(double.MaxValue);

            dimensions_Temp.Sort();

            foreach (KeyValuePair<int, Tuple<double, double>> keyValuePair_Dimension in dictionary_Dimension)
            {
                double dimension_Min = keyValuePair_Dimension.Value.Item1;
                double dimension_Max = keyValuePair_Dimension.Value.Item2;

                // A single value takes the next smaller bound as its minimum. For example, cells
                // "50", "100" and "100-200" give the sorted list [MinValue, 50, 100, 200,
                // MaxValue]. Then "50" becomes MinValue–50, "100" becomes 50–100, and "100-200"
                // stays 100–200.
                if (double.IsNaN(dimension_Min))
                {
                    dimension_Min = dimensions_Temp[dimensions_Temp.IndexOf(dimension_Max) - 1];
                }

                // This happens when a range's second part fails to convert. With the example
                // above, "100-x" takes the next larger bound and becomes 100–200.
                if (double.IsNaN(dimension_Max))
                {
                    dimension_Max = dimensions_Temp[dimensions_Temp.IndexOf(dimension_Min) + 1];
                }
                

                foreach (KeyValuePair<int, double> keyValuePair_Temperature in dictionary_Temperature)
                {
                    // Each non-blank cell under a temperature column yields at most one system.
                    string string_Factor = delimitedFileTable[keyValuePair_Dimension.Key, keyValuePair_Temperature.Key]?.ToString();
                    if (string.IsNullOrWhiteSpace(string_Factor))
                    {
                        continue;
                    }

                    
                    List<double> layerThicknessList = new List<double>();

                    // "+" separates layers, so "20+15" gives two layers, 20 and 15. Parts that do
                    // not convert are dropped, and a cell with no usable number adds nothing.
                    if (string_Factor.Contains("+"))
                    {
                        string[] strings = string_Factor.Split('+');
                        foreach (string string_Temp in strings)
                        {
                            if (!SAM.Core.Query.TryConvert(string_Temp, out double value) || double.IsNaN(value))
                            {
                                continue;
                            }

                            layerThicknessList.Add(value);
                        }
                    }
                    else
                    {
                        if (!SAM.Core.Query.TryConvert(string_Factor, out double value) || double.IsNaN(value))
                        {
                            continue;
                        }

                        layerThicknessList.Add(value);
                    }

                    if(layerThicknessList == null || layerThicknessList.Count == 0)
                    {
                        continue;
                    }

                    // If any layer is above 100, every layer in the cell is divided by 1000, so
                    // "12+150" becomes 0.012 and 0.15. When all layers are 100 or less, they are
                    // kept as written.
                    if(layerThicknessList.FindIndex(x => x > 100) != -1)
                    {
                        for(int j=0; j < layerThicknessList.Count; j++)
                        {
                            layerThicknessList[j] = layerThicknessList[j] / 1000;
                        }
                    }

                    // Every system from this file shares the name in @string, the shape and usage
                    // lists and the fire performance. Only the section-factor range, temperature
                    // and layers vary.
                    result.Add(new ObneroStructuralProtectionSystem(obneroStructuralProtectionProduct, null, null, @string, null, dimension_Min, dimension_Max, keyValuePair_Temperature.Value, layerThicknessList, obneroProfileShapeList, obneroStructuralProtectionUsageList, obneroFirePerformance));
                }
            }
                        
            return result;
        }
    }
}
