/*
 * Builds, for one steel support type, a DataTable with one row per distinct set of parameter
 * values found among the systems it is given. The constructor does all the work. It filters the
 * systems by support type and adds one column per parameter name, typed string for Symbol and
 * double for all others. It then turns each system's values into a signature string so that
 * repeats add no row, and finally sets a sort on the default view. The table is built only once,
 * from the systems passed in.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;

namespace Melbetia.Core.Fentedor
{
    /// <summary>
    /// Information about the dimensions of a Steel Construction Casing for a given Steel Support Type
    /// </summary>
    public class FentedorSteelConstructionCasingDimensions
    {
        /// <summary>
        /// The Steel Support Type for this Steel Construction Casing Dimension
        /// </summary>
        private FentedorSteelSupportType fentedorSteelSupportType;

        /// <summary>
        /// DatasTable containing Steel Construction Casing for the associated Steel Support Type
        /// </summary>
        private DataTable dataTable;

        /// <summary>
        /// If the support type is Undefined, there are no matching systems, or there are no
        /// parameter names, the constructor returns early and DataTable stays null.
        /// </summary>
        public FentedorSteelConstructionCasingDimensions(FentedorSteelSupportType fentedorSteelSupportType, IEnumerable<FentedorSystem> fentedorSystems)
        {
            // Returning here, before the field is set, leaves FentedorSteelSupportType at the
            // enum's default value rather than the value passed in.
            if (fentedorSteelSupportType == FentedorSteelSupportType.Undefined)
            {
                return;
            }

            this.fentedorSteelSupportType = fentedorSteelSupportType;

            // The final argument to Query.Filter is true, the same flag GetFentedorSystems passes
            // for steel construction casing systems.
            List<FentedorSystem> fentedorSystems_Temp = fentedorSystems == null ? null : Query.Filter(fentedorSystems, Create.FentedorSteelSupportTypeFilter(fentedorSteelSupportType), true);
            // From this point on, the support type is already stored, so an early return gives an
            // object that has a type but a null table.
            if (fentedorSystems_Temp == null || fentedorSystems_Temp.Count() == 0)
            {
                return;
            }

            HashSet<string> parameterNames = Query.ParameterNames(fentedorSteelSupportType);
            if (parameterNames == null || parameterNames.Count == 0)
            {
                return;
            }

            // The table is named from the description of the support type.
            dataTable = new DataTable(SAM.Core.Query.Description(fentedorSteelSupportType));

            foreach (string parameterName in parameterNames)
            {
                // Only the Symbol parameter holds text, so the conversion step below treats every
                // other column as numeric.
                Type type = parameterName == FentedorSpecification.ParameterName.Symbol ? typeof(string) : typeof(double);

                dataTable.Columns.Add(parameterName, type);
            }

            // Holds the signature of each row already added, so that systems with identical
            // parameter values give only one row.
            HashSet<string> values = new HashSet<string>();
            foreach (FentedorSystem fentedorSystem in fentedorSystems_Temp)
            {
                Dictionary<string, object> values_FentedorSystem = Query.Values(fentedorSystem, parameterNames);
                if (values_FentedorSystem == null || values_FentedorSystem.Count == 0)
                {
                    continue;
                }

                // The signature joins each key and the text of its value with no separator, in the
                // dictionary's enumeration order; for example, Height 100 and Width 50 give
                // "Height100Width50", and a null value adds only its key.
                string value = string.Empty;
                foreach (KeyValuePair<string, object> keyValuePair in values_FentedorSystem)
                {
                    string value_Temp = keyValuePair.Value?.ToString();
                    if (value_Temp == null)
                        value_Temp = string.Empty;

                    value += keyValuePair.Key + value_Temp;
                }

                // A system whose signature matches an earlier one is skipped, even when the system
                // itself is a different one.
                if (values.Contains(value))
                {
                    continue;
                }

                values.Add(value);

                DataRow dataRow = dataTable.NewRow();

                foreach (KeyValuePair<string, object> keyValuePair in values_FentedorSystem)
                {
                    // A value that TryConvert cannot turn into a double is not written, so that
                    // cell keeps the column default of DBNull.
                    if(dataTable.Columns[keyValuePair.Key].DataType == typeof(double))
                    {
                        if(SAM.Core.Query.TryConvert(keyValuePair.Value, out double @double))
                        {
                            dataRow[keyValuePair.Key] = @double;
                        }
                    }
                    else
                    {
                        dataRow[keyValuePair.Key] = keyValuePair.Value?.ToString();
                    }
                }

                dataTable.Rows.Add(dataRow);
            }


            // The sort is applied only to DefaultView, and Rows keep their insertion order. The
            // first of Symbol, Height or SectionArea that is present is used; if none is present,
            // the view is not sorted.
            if(parameterNames.Contains(FentedorSpecification.ParameterName.Symbol))
            {
                dataTable.DefaultView.Sort = FentedorSpecification.ParameterName.Symbol;
            }
            else if (parameterNames.Contains(FentedorSpecification.ParameterName.Height))
            {
                dataTable.DefaultView.Sort = FentedorSpecification.ParameterName.Height;
            }
            else if (parameterNames.Contains(FentedorSpecification.ParameterName.SectionArea))
            {
                dataTable.DefaultView.Sort = FentedorSpecification.ParameterName.SectionArea;
            }
        }

        /// <summary>
        /// This is null whenever the constructor returned early, so callers must check it before
        /// use.
        /// </summary>
        public DataTable DataTable
        {
            get
            {
                return dataTable;
            }
        }

        /// <summary>
        /// The Steel Support Type for this Steel Construction Casing Dimension
        /// </summary>
        public FentedorSteelSupportType FentedorSteelSupportType
        {
            get
            {
                return fentedorSteelSupportType;
            }
        }
    }
}
