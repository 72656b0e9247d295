/*
 * Matches FentedorSystem items against steel casing dimension tables, each a
 * FentedorSteelConstructionCasingDimensions holding a DataTable and a steel support type. The
 * constructors store requested sizes and then call UpdateDimensions. That method runs
 * GetDimensions on each table to find the smallest row meeting the request and, with several
 * tables, keeps the result lying closest to the request. Its outcome replaces the requested
 * fields, so IsValid later compares systems against table sizes rather than the raw input. IsValid
 * passes a system that clears the support type, dimension and, for some support types, section
 * area checks of at least one table.
 */
using SAM.Core;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace Melbetia.Core.Fentedor
{
    public class FentedorDimensionFilter : IFentedorFilter
    {
        /// <summary>
        /// Null when a constructor receives a null table or list; UpdateDimensions then keeps the
        /// requested values as given, and IsValid passes every system. The list constructor copies
        /// its input, so later changes to the caller's sequence do not reach the filter.
        /// </summary>
        private List<FentedorSteelConstructionCasingDimensions> fentedorSteelConstructionCasingDimensionsList;
        /// <summary>
        /// Requested sizes, where null or NaN means the quantity is unconstrained. UpdateDimensions
        /// may replace them with table values, and the Dimension_1, Dimension_2 and SectionArea
        /// properties expose the result.
        /// </summary>
        private double? dimension_1;
        private double? dimension_2;
        private double? sectionArea;

        /// <summary>
        /// Leaves dimension_2 null, so only dimension 1 and the section area take part in table
        /// lookup and in IsValid.
        /// </summary>
        public FentedorDimensionFilter(FentedorSteelConstructionCasingDimensions fentedorSteelConstructionCasingDimensions, double? dimension, double? sectionArea)
        {
            if(fentedorSteelConstructionCasingDimensions != null)
            {
                fentedorSteelConstructionCasingDimensionsList = new List<FentedorSteelConstructionCasingDimensions>() { fentedorSteelConstructionCasingDimensions };
            }

            dimension_1 = dimension;
            this.sectionArea = sectionArea;

            UpdateDimensions();
        }

        public FentedorDimensionFilter(FentedorSteelConstructionCasingDimensions fentedorSteelConstructionCasingDimensions, double? dimension_1, double? dimension_2, double? sectionArea)
        {
            if (fentedorSteelConstructionCasingDimensions != null)
            {
                fentedorSteelConstructionCasingDimensionsList = new List<FentedorSteelConstructionCasingDimensions>() { fentedorSteelConstructionCasingDimensions };
            }

            this.dimension_1 = dimension_1;
            this.dimension_2 = dimension_2;
            this.sectionArea = sectionArea;

            UpdateDimensions();
        }

        public FentedorDimensionFilter(IEnumerable<FentedorSteelConstructionCasingDimensions> fentedorSteelConstructionCasingDimensionsList, double? dimension_1, double? dimension_2, double? sectionArea)
        {
            if(fentedorSteelConstructionCasingDimensionsList != null)
            {
                this.fentedorSteelConstructionCasingDimensionsList = new List<FentedorSteelConstructionCasingDimensions>(fentedorSteelConstructionCasingDimensionsList);
            }

            this.dimension_1 = dimension_1;
            this.dimension_2 = dimension_2;
            this.sectionArea = sectionArea;

            UpdateDimensions();
        }

        public double? Dimension_1 => dimension_1;
        public double? Dimension_2 => dimension_2;
        public double? SectionArea => sectionArea;

        /// <summary>
        /// A null or empty list keeps the requested values. With one table, the out parameters
        /// passed to GetDimensions are the fields themselves, so it writes them directly. With
        /// several tables, each is searched separately and the closest result wins.
        /// </summary>
        private void UpdateDimensions()
        {
            if (fentedorSteelConstructionCasingDimensionsList == null)
            {
                return;
            }

            int count = fentedorSteelConstructionCasingDimensionsList.Count;
            if (count == 0)
            {
                return;
            }

            if (count == 1)
            {
                FentedorSteelConstructionCasingDimensions fentedorSteelConstructionCasingDimensions = fentedorSteelConstructionCasingDimensionsList[0];
                GetDimensions(fentedorSteelConstructionCasingDimensions, out dimension_1, out dimension_2, out sectionArea);
                return;
            }

            // One slot per table, left null when GetDimensions finds no row, so the scores built
            // below stay aligned with table indexes.
            List<Tuple<double?, double?, double?>> tuples = Enumerable.Repeat<Tuple<double?, double?, double?>>(null, count)?.ToList<Tuple<double?, double?, double?>>();
            // Each iteration writes only its own slot and passes locals as out parameters, so the
            // fields are read but not changed while the loop runs.
            Parallel.For(0, count, (int i) =>
            {
                if(GetDimensions(fentedorSteelConstructionCasingDimensionsList[i], out double? dimension_1_Temp, out double? dimension_2_Temp, out double? sectionArea_Temp))
                {
                    tuples[i] = new Tuple<double?, double?, double?>(dimension_1_Temp, dimension_2_Temp, sectionArea_Temp);
                }
            });

            // Each table's score sums, over the requested quantities, the distance between the
            // request and the table value; a missing table value adds the requested value itself.
            // For example, with a request of dimension 1 = 100 and area = 20, the result (100,
            // null, 25) scores 0 + 5 = 5 and (130, null, 20) scores 30 + 0 = 30, so the first
            // wins.
            List<double> values = new List<double>();
            foreach (Tuple<double?, double?, double?> tuple in tuples)
            {
                if (tuple == null)
                {
                    values.Add(double.MaxValue);
                    continue;
                }

                double value;
                double value_all = double.MaxValue;

                value = double.MaxValue;
                if (dimension_1.HasValue && dimension_1.HasValue && !double.IsNaN(dimension_1.Value))
                {
                    value = dimension_1.Value;
                    if (tuple.Item1.HasValue && tuple.Item1.HasValue && !double.IsNaN(tuple.Item1.Value))
                    {
                        value = Math.Abs(dimension_1.Value - tuple.Item1.Value);
                    }
                }
                if (value != double.MaxValue)
                {
                    // The first contributing quantity turns the MaxValue sentinel into zero before
                    // adding. A table with no result, or a request for nothing, therefore keeps
                    // the score double.MaxValue.
                    if (value_all == double.MaxValue)
                    {
                        value_all = 0;
                    }

                    value_all += value;
                }

                value = double.MaxValue;
                if (dimension_2.HasValue && dimension_2.HasValue && !double.IsNaN(dimension_2.Value))
                {
                    value = dimension_2.Value;
                    if (tuple.Item2.HasValue && tuple.Item2.HasValue && !double.IsNaN(tuple.Item2.Value))
                    {
                        value = Math.Abs(dimension_2.Value - tuple.Item2.Value);
                    }
                }
                if (value != double.MaxValue)
                {
                    if (value_all == double.MaxValue)
                    {
                        value_all = 0;
                    }

                    value_all += value;
                }

                value = double.MaxValue;
                if (sectionArea.HasValue && sectionArea.HasValue && !double.IsNaN(sectionArea.Value))
                {
                    value = sectionArea.Value;
                    if (tuple.Item3.HasValue && tuple.Item3.HasValue && !double.IsNaN(tuple.Item3.Value))
                    {
                        value = Math.Abs(sectionArea.Value - tuple.Item3.Value);
                    }
                }
                if (value != double.MaxValue)
                {
                    if (value_all == double.MaxValue)
                    {
                        value_all = 0;
                    }

                    value_all += value;
                }

                values.Add(value_all);
            }

            if(values == null || values.Count == 0)
            {
                return;
            }

            // No table produced a scoreable result, so the requested values stay as given.
            if(values.Min() == double.MaxValue)
            {
                return;
            }

            // IndexOf returns the first table holding the lowest score, so ties go to the earlier
            // table in the list.
            int index = values.IndexOf(values.Min());
            if(index == -1)
            {
                return;
            }

            // The fields take the winning result as it is. Quantities that were not requested come
            // back null from GetDimensions, so they become null here too.
            dimension_1 = tuples[index].Item1;
            dimension_2 = tuples[index].Item2;
            sectionArea = tuples[index].Item3;
        }

        /// <summary>
        /// Searches one table: rows below any requested quantity are dropped, the rest are ordered,
        /// and the first row supplies output for the requested quantities only. Returns false when
        /// the table is missing or no row survives. For example, a request of dimension 1 = 100
        /// against column values 80, 120 and 150 gives dimension_1 = 120. The out parameters share
        /// the fields' names, so the fields are read through this.
        /// </summary>
        private bool GetDimensions(FentedorSteelConstructionCasingDimensions fentedorSteelConstructionCasingDimensions, out double? dimension_1, out double? dimension_2, out double? sectionArea)
        {
            dimension_1 = null;
            dimension_2 = null;
            sectionArea = null;

            DataTable dataTable = fentedorSteelConstructionCasingDimensions?.DataTable;
            if (dataTable == null)
            {
                return false;
            }

            // A quantity counts as requested only when it has a value that is not NaN. An
            // unrequested quantity gets index -1 below and neither filters rows nor produces
            // output.
            bool has_dimension_1 = this.dimension_1.HasValue && this.dimension_1.HasValue && !double.IsNaN(this.dimension_1.Value);
            bool has_dimension_2 = this.dimension_2.HasValue && this.dimension_2.HasValue && !double.IsNaN(this.dimension_2.Value);
            bool hasSectionArea = this.sectionArea.HasValue && this.sectionArea.HasValue && !double.IsNaN(this.sectionArea.Value);

            DataColumnCollection dataColumnCollection = dataTable.Columns;

            // These raw indexes still drive the ordering passes, even for unrequested quantities;
            // an index of -1 skips that pass.
            int dimensionIndex_1_Temp = Melbetia.Core.Fentedor.Query.DimensionIndex_1(fentedorSteelConstructionCasingDimensions);
            int dimensionIndex_2_Temp = Melbetia.Core.Fentedor.Query.DimensionIndex_2(fentedorSteelConstructionCasingDimensions);
            int sectionAreaIndex_Temp = Melbetia.Core.Fentedor.Query.SectionAreaIndex(fentedorSteelConstructionCasingDimensions);

            int dimensionIndex_1 = has_dimension_1 ? dimensionIndex_1_Temp : -1;
            int dimensionIndex_2 = has_dimension_2 ? dimensionIndex_2_Temp : -1;
            int sectionAreaIndex = hasSectionArea ? sectionAreaIndex_Temp : -1;

            List<DataRow> dataRows = new List<DataRow>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                if (dimensionIndex_1 != -1)
                {
                    // A row is kept only when each requested column holds at least the requested
                    // value. Dimension 1 is cast straight to double, while dimension 2 and the
                    // area go through TryConvert, and a failed conversion drops the row.
                    double value = (double)dataRow[dimensionIndex_1];
                    if (value < this.dimension_1)
                    {
                        continue;
                    }
                }

                if (dimensionIndex_2 != -1)
                {
                    if (!SAM.Core.Query.TryConvert(dataRow[dimensionIndex_2], out double value))
                    {
                        continue;
                    }

                    if (value < this.dimension_2)
                    {
                        continue;
                    }
                }

                if (sectionAreaIndex != -1)
                {
                    if (!SAM.Core.Query.TryConvert(dataRow[sectionAreaIndex], out double value))
                    {
                        continue;
                    }

                    if (value < this.sectionArea)
                    {
                        continue;
                    }
                }

                dataRows.Add(dataRow);
            }


            // Ordering passes run by section area, then dimension 2, then dimension 1, and each
            // moves rows with null or DBNull cells to the end. The dimension 1 pass runs last, so
            // when that column exists, the first row holds the smallest dimension 1 among the kept
            // rows.
            if (sectionAreaIndex_Temp != -1)
            {
                List<DataRow> dataRows_Empty = dataRows.FindAll(x => x[sectionAreaIndex_Temp] == null || x[sectionAreaIndex_Temp] is DBNull);
                if (dataRows_Empty != null && dataRows_Empty.Count > 0)
                {
                    dataRows.RemoveAll(x => dataRows_Empty.Contains(x));
                }

                dataRows.Sort((x, y) => ((double)x[sectionAreaIndex_Temp]).CompareTo((double)y[sectionAreaIndex_Temp]));

                if (dataRows_Empty != null && dataRows_Empty.Count > 0)
                {
                    dataRows.AddRange(dataRows_Empty);
                }
            }

            if (dimensionIndex_2_Temp != -1)
            {
                List<DataRow> dataRows_Empty = dataRows.FindAll(x => x[dimensionIndex_2_Temp] == null || x[dimensionIndex_2_Temp] is DBNull);
                if (dataRows_Empty != null && dataRows_Empty.Count > 0)
                {
                    dataRows.RemoveAll(x => dataRows_Empty.Contains(x));
                }

                dataRows.Sort((x, y) => ((double)x[dimensionIndex_2_Temp]).CompareTo((double)y[dimensionIndex_2_Temp]));

                if (dataRows_Empty != null && dataRows_Empty.Count > 0)
                {
                    dataRows.AddRange(dataRows_Empty);
                }
            }

            if (dimensionIndex_1_Temp != -1)
            {
                List<DataRow> dataRows_Empty = dataRows.FindAll(x => x[dimensionIndex_1_Temp] == null || x[dimensionIndex_1_Temp] is DBNull);
                if (dataRows_Empty != null && dataRows_Empty.Count > 0)
                {
                    dataRows.RemoveAll(x => dataRows_Empty.Contains(x));
                }

                dataRows.Sort((x, y) => ((double)x[dimensionIndex_1_Temp]).CompareTo((double)y[dimensionIndex_1_Temp]));

                if (dataRows_Empty != null && dataRows_Empty.Count > 0)
                {
                    dataRows.AddRange(dataRows_Empty);
                }
            }

            if (dataRows == null || dataRows.Count == 0)
            {
                return false;
            }

            // A NaN or unconvertible cell in the first row leaves that output null, but the method
            // still returns true.
            if (dimensionIndex_1 != -1 && SAM.Core.Query.TryConvert(dataRows[0][dimensionIndex_1], out double value_Temp))
            {
                if (!double.IsNaN(value_Temp))
                {
                    dimension_1 = value_Temp;
                }
            }

            if (dimensionIndex_2 != -1 && SAM.Core.Query.TryConvert(dataRows[0][dimensionIndex_2], out value_Temp))
            {
                if (!double.IsNaN(value_Temp))
                {
                    dimension_2 = value_Temp;
                }
            }

            if (sectionAreaIndex != -1 && SAM.Core.Query.TryConvert(dataRows[0][sectionAreaIndex], out value_Temp))
            {
                if (!double.IsNaN(value_Temp))
                {
                    sectionArea = value_Temp;
                }
            }

            return true;

        }


        /// <summary>
        /// With no tables there is no dimension restriction. With several tables the system passes
        /// if any single table accepts it, and Find stops at the first such table.
        /// </summary>
        public bool IsValid(FentedorSystem fentedorSystem, bool exactMatch)
        {
            if(fentedorSteelConstructionCasingDimensionsList == null)
            {
                return true;
            }

            int count = fentedorSteelConstructionCasingDimensionsList.Count;
            if (count == 0)
            {
                return true;
            }

            if (count == 1)
            {
                return IsValid(fentedorSystem, exactMatch, fentedorSteelConstructionCasingDimensionsList[0]);
            }

            return fentedorSteelConstructionCasingDimensionsList.Find(x => IsValid(fentedorSystem, exactMatch, x)) != null;
        }

        /// <summary>
        /// Checks run in order: a null system fails and a table without a DataTable passes. The
        /// system's SteelSupportType text must then parse to the same support type as the table.
        /// </summary>
        public bool IsValid(FentedorSystem fentedorSystem, bool exactMatch, FentedorSteelConstructionCasingDimensions fentedorSteelConstructionCasingDimensions)
        {
            if (fentedorSystem == null)
            {
                return false;
            }

            DataTable dataTable = fentedorSteelConstructionCasingDimensions?.DataTable;
            if(dataTable == null)
            {
                return true;
            }

            if (!fentedorSystem.TryGetParameterValue<string>(FentedorSpecification.ParameterName.SteelSupportType, out string steelSupportType, true) || string.IsNullOrWhiteSpace(steelSupportType))
            {
                return false;
            }

            FentedorSteelSupportType steelSupportType_System = Melbetia.Core.Fentedor.Query.FentedorSteelSupportType(steelSupportType);
            if (steelSupportType_System != fentedorSteelConstructionCasingDimensions.FentedorSteelSupportType)
            {
                return false;
            }

            int index = -1;

            // Column indexes come from the DataTable overloads, and each column's name is the
            // parameter name read from the system. When the column or the parameter is missing,
            // the check is skipped rather than failed.
            if (dimension_1.HasValue && dimension_1.HasValue && !double.IsNaN(dimension_1.Value))
            {
                index = Melbetia.Core.Fentedor.Query.DimensionIndex_1(dataTable);
                if (index != -1 && fentedorSystem.TryGetParameterValue(dataTable.Columns[index].ColumnName, out double value_1_Temp, true))
                {
                    if (exactMatch && value_1_Temp != dimension_1.Value)
                    {
                        return false;
                    }

                    // Without exactMatch the system value must be strictly greater. For dimension
                    // 1 = 120, a system at 120 is rejected and one at 125 is accepted; with
                    // exactMatch only 120 passes.
                    if (!exactMatch && value_1_Temp <= dimension_1.Value)
                    {
                        return false;
                    }
                }
            }

            if (dimension_2.HasValue && dimension_2.HasValue && !double.IsNaN(dimension_2.Value))
            {
                index = Melbetia.Core.Fentedor.Query.DimensionIndex_2(dataTable);
                if (index != -1 && fentedorSystem.TryGetParameterValue(dataTable.Columns[index].ColumnName, out double value_1_Temp, true))
                {
                    if (exactMatch && value_1_Temp != dimension_2.Value)
                    {
                        return false;
                    }

                    if (!exactMatch && value_1_Temp <= dimension_2.Value)
                    {
                        return false;
                    }
                }
            }

            // These four support types end the check here, so their section area is never
            // compared.
            if (steelSupportType_System == FentedorSteelSupportType.Circle
                || steelSupportType_System == FentedorSteelSupportType.Rectangle_Horizontal
                || steelSupportType_System == FentedorSteelSupportType.Rectangle_Vertical
                || steelSupportType_System == FentedorSteelSupportType.Square)
            {
                return true;
            }

            if (sectionArea.HasValue && sectionArea.HasValue && !double.IsNaN(sectionArea.Value))
            {
                index = Melbetia.Core.Fentedor.Query.SectionAreaIndex(dataTable);
                if (index != -1 && fentedorSystem.TryGetParameterValue(dataTable.Columns[index].ColumnName, out double value_1_Temp, true))
                {
                    // The area difference is taken relative to the larger of the two values. With
                    // a filter area of 20, a system at 19 gives 1 / 20 = 0.05 and passes even
                    // exact matching, while one at 17.5 gives 2.5 / 20 = 0.125 and fails both the
                    // 0.05 and the 0.10 limit.
                    if (exactMatch && Math.Abs(value_1_Temp - sectionArea.Value) / Math.Max(value_1_Temp, sectionArea.Value) > 0.05)
                    {
                        return false;
                    }

                    if (!exactMatch && Math.Abs(value_1_Temp - sectionArea.Value) / Math.Max(value_1_Temp, sectionArea.Value) > 0.10)
                    {
                        return false;
                    }                       
                }
            }


            return true;
        }
    }
}
