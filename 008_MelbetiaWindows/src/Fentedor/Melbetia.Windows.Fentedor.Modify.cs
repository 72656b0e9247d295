/*
 * Fills filter controls and a DataGridView from a collection of FentedorSystem objects. Combo box
 * filters are matched by Name to a header or parameter name. Their items are rebuilt from the
 * distinct values the systems hold, plus fixed extra values for wood casings. A weight number
 * filter gets a min-to-max hint. UpdateDataGridView turns each system into name/value pairs,
 * builds one column per distinct name, orders and shows columns according to the filter controls
 * passed in, adds one row per system tagged with that system, and restores the earlier selection
 * by system Id. Both paths clear items, rows and columns first, so they can be run again whenever
 * the system list or the filters change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;

using SAM.Core;
using SAM.Core.Windows;

using Melbetia.Core.Fentedor;
using Melbetia.Translator;
using Melbetia.Windows;

namespace Melbetia.Windows.Fentedor
{
    /// <summary>
    /// Holds only extension methods. Its only shared members are the constant and the native import
    /// below.
    /// </summary>
    public static class Modify
    {
        /// <summary>
        /// Win32 message that turns a window's redrawing on or off. UpdateDataGridView sends it
        /// with false before rebuilding and with true afterwards, so the grid is not repainted for
        /// every column and row it adds.
        /// </summary>
        private const int WM_SETREDRAW = 0x000B;

        /// <summary>
        /// Imported from user32 so the redraw message can be sent straight to the grid's window
        /// handle. The bool is passed as wParam, which WM_SETREDRAW reads as on or off.
        /// </summary>
        [DllImport("user32.dll", SetLastError = false)]
        private static extern int SendMessage(nint hWnd, int wMsg, bool wParam, int lParam);

        /// <summary>
        /// Refreshes every filter control against the same system list. keepSelection takes its
        /// default of false, so values chosen before the refresh are not restored. Returns at once
        /// if either collection is null.
        /// </summary>
        public static void AddItems(this IEnumerable<IFilterControl> filterControls, IEnumerable<FentedorSystem> fentedorSystems, Translator.Translator translator)
        {
            if (filterControls == null || fentedorSystems == null)
            {
                return;
            }

            // Parallel.ForEach returns only after every control has been handled, so all controls
            // are filled when this method returns.
            Parallel.ForEach(filterControls, (x) => 
            {
                AddItems(x, fentedorSystems, translator);
            });
        }

        /// <summary>
        /// Rebuilds the choices of one filter control. For a combo box, the branch is picked by
        /// comparing the control's Name with header and parameter names. A Name that matches none
        /// of them leaves the combo box empty, because its items are cleared first. Most branches
        /// put a blank entry first and add nothing when no system yields a value. A
        /// NumberFilterControl named after the weight header instead gets a hint showing the range
        /// of weights.
        /// </summary>
        public static void AddItems(this IFilterControl filterControl, IEnumerable<FentedorSystem> fentedorSystems, Translator.Translator translator, bool keepSelection = false)
        {
            if (filterControl is ComboBoxFilterControl comboBoxFilterControl)
            {
                // Read before Items.Clear so it can be written back at the end when keepSelection
                // is true.
                string value = comboBoxFilterControl.Value;

                comboBoxFilterControl.Items.Clear();

                if (comboBoxFilterControl.Name == FentedorSpecification.HeaderName.Type)
                {
                    // Types are trimmed inside the selector, so " Steel" and "Steel" end up as one
                    // entry in the returned set.
                    HashSet<string> uniqueValues = fentedorSystems.UniqueValues(x => x.Type?.Trim(), true);
                    if (uniqueValues != null && uniqueValues.Count != 0)
                    {
                        List<string> values = new List<string>(uniqueValues);
                        // Drops null and blank types. A type made only of spaces has already
                        // become an empty string through Trim.
                        values.RemoveAll(x => string.IsNullOrWhiteSpace(x));
                        values.Insert(0, string.Empty);

                        foreach (string value_Temp in values)
                        {
                            comboBoxFilterControl.Items.Add(value_Temp);
                        }
                    }
                }
                else if (comboBoxFilterControl.Name == FentedorSpecification.HeaderName.FirePerformance)
                {
                    // Keeps only real numbers by filtering out null and NaN after the set is
                    // built. Each value is then shown with double.ToString, so 30.0 appears as
                    // "30".
                    List<double?> uniqueValues = fentedorSystems.UniqueValues(x => x.FirePerformance, true)?.ToList().FindAll(x => x != null && x.HasValue && !double.IsNaN((double)x));
                    if (uniqueValues != null && uniqueValues.Count != 0)
                    {
                        List<string> values = uniqueValues.ConvertAll(x => x == null ? null : x.ToString());
                        values.Insert(0, string.Empty);

                        foreach (string value_Temp in values)
                        {
                            comboBoxFilterControl.Items.Add(value_Temp);
                        }
                    }
                }
                else if (comboBoxFilterControl.Name == FentedorSpecification.ParameterName.FireProtectionSide)
                {
                    // Reads the parameter by name. A null system, or one without the parameter,
                    // maps to an empty string, and that string is removed from the set below so
                    // that only stored values become items.
                    Func<FentedorSystem, string> func = new Func<FentedorSystem, string>(
                        (FentedorSystem fentedorSystem) =>
                        {
                            return fentedorSystem == null ? string.Empty : fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.FireProtectionSide, out string value_Temp, true) ? value_Temp : string.Empty;
                        });

                    HashSet<string> uniqueValues = fentedorSystems.UniqueValues(func, true);
                    uniqueValues.Remove(string.Empty);
                    if (uniqueValues != null && uniqueValues.Count != 0)
                    {
                        List<string> values = new List<string>(uniqueValues);
                        values.Insert(0, string.Empty);

                        foreach (string value_Temp in values)
                        {
                            comboBoxFilterControl.Items.Add(value_Temp);
                        }
                    }
                }
                else if (comboBoxFilterControl.Name == FentedorSpecification.ParameterName.CriticalTemperature)
                {
                    // Numeric parameter: a missing value maps to null rather than an empty string,
                    // and that null is removed below before the values are turned into text.
                    Func<FentedorSystem, double?> func = new Func<FentedorSystem, double?>(
                        (FentedorSystem fentedorSystem) =>
                        {
                            return fentedorSystem == null ? null : fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.CriticalTemperature, out double? value_Temp, true) ? value_Temp : null;
                        });

                    HashSet<double?> uniqueValues = fentedorSystems.UniqueValues(func, true);
                    uniqueValues.Remove(null);
                    if (uniqueValues != null && uniqueValues.Count != 0)
                    {
                        // ToString on each remaining double? gives the number's text, for example
                        // "550" for 550.0.
                        List<string> values = uniqueValues.ToList().ConvertAll(x => x.ToString());
                        values.Insert(0, string.Empty);

                        foreach (string value_Temp in values)
                        {
                            comboBoxFilterControl.Items.Add(value_Temp);
                        }
                    }
                }
                else if (comboBoxFilterControl.Name == FentedorSpecification.ParameterName.InsulationMaterial)
                {
                    // InsulationMaterial here, and the PlateConfiguration, MountingMethod,
                    // SoundInsulationGain, AntiburglaryResistanceClass and WoodCasingType branches
                    // further down, follow the FireProtectionSide pattern exactly. Only the
                    // parameter name they read differs.
                    Func<FentedorSystem, string> func = new Func<FentedorSystem, string>(
                        (FentedorSystem fentedorSystem) =>
                        {
                            return fentedorSystem == null ? string.Empty : fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.InsulationMaterial, out string value_Temp, true) ? value_Temp : string.Empty;
                        });

                    HashSet<string> uniqueValues = fentedorSystems.UniqueValues(func, true);
                    uniqueValues.Remove(string.Empty);
                    if (uniqueValues != null && uniqueValues.Count != 0)
                    {
                        List<string> values = new List<string>(uniqueValues);
                        values.Insert(0, string.Empty);

                        foreach (string value_Temp in values)
                        {
                            comboBoxFilterControl.Items.Add(value_Temp);
                        }
                    }
                }
                else if (comboBoxFilterControl.Name == FentedorSpecification.ParameterName.ProtectionMountingMethod)
                {
                    Func<FentedorSystem, string> func = new Func<FentedorSystem, string>(
                        (FentedorSystem fentedorSystem) =>
                        {
                            return fentedorSystem == null ? string.Empty : fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.ProtectionMountingMethod, out string value_Temp, true) ? value_Temp : string.Empty;
                        });

                    HashSet<string> uniqueValues = fentedorSystems.UniqueValues(func, true);
                    // Unlike the plain parameter branches, the empty string is removed only after
                    // the wood casing values are added. So this check still passes when every
                    // system lacks the parameter. If the list then has no column or frame wood
                    // casing, the combo box ends up holding only the leading blank.
                    if (uniqueValues != null && uniqueValues.Count != 0)
                    {
                        // Only systems whose FentedorSystemType is WoodCasing are checked for the
                        // extra values. Systems of every other type add nothing here.
                        List<FentedorSystem> fentedorSystems_Floor = fentedorSystems.ToList().FindAll(x => x.FentedorSystemType == FentedorSystemType.WoodCasing);

                        // Find returns null when no such system has a column casing type. The
                        // fixed values are therefore added only when at least one column casing
                        // exists.
                        if(fentedorSystems_Floor.Find(x => x.FentedorWoodCasingType() == FentedorWoodCasingType.Column) != null)
                        {
                            // A column casing makes both the None and NidaCD60 descriptions
                            // selectable, even when no system stores them.
                            uniqueValues.Add(WoodCasingProtectionMountingMethod.None.Description());
                            uniqueValues.Add(WoodCasingProtectionMountingMethod.NidaCD60.Description());
                        }
                        if (fentedorSystems_Floor.Find(x => x.FentedorWoodCasingType() == FentedorWoodCasingType.Frame) != null)
                        {
                            // A beam casing adds None. The set ignores it if the column case
                            // already added it.
                            uniqueValues.Add(WoodCasingProtectionMountingMethod.None.Description());
                        }

                        // Drops the empty string that systems without this parameter produced.
                        // This runs after the fixed descriptions have been merged in.
                        uniqueValues.Remove(string.Empty);

                        List<string> values = new List<string>(uniqueValues);
                        values.Insert(0, string.Empty);

                        foreach (string value_Temp in values)
                        {
                            comboBoxFilterControl.Items.Add(value_Temp);
                        }
                    }
                }
                else if (comboBoxFilterControl.Name == FentedorSpecification.ParameterName.FireSidesNumber)
                {
                    Func<FentedorSystem, string> func = new Func<FentedorSystem, string>(
                        (FentedorSystem fentedorSystem) =>
                        {
                            return fentedorSystem == null ? string.Empty : fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.FireSidesNumber, out string value_Temp, true) ? value_Temp : string.Empty;
                        });

                    HashSet<string> uniqueValues = fentedorSystems.UniqueValues(func, true);
                    // As with mounting method, the set reaches the wood casing step even when it
                    // holds only the empty string from systems that lack the parameter.
                    if (uniqueValues != null && uniqueValues.Count != 0)
                    {
                        // Same wood casing rule as for mounting method: a column adds "4", a beam
                        // adds "3" and "4", and duplicates collapse in the set.
                        List<FentedorSystem> fentedorSystems_Floor = fentedorSystems.ToList().FindAll(x => x.FentedorSystemType == FentedorSystemType.WoodCasing);

                        if(fentedorSystems_Floor.Find(x => x.FentedorWoodCasingType() == FentedorWoodCasingType.Column) != null)
                        {
                            uniqueValues.Add("4");
                        }
                        if (fentedorSystems_Floor.Find(x => x.FentedorWoodCasingType() == FentedorWoodCasingType.Frame) != null)
                        {
                            uniqueValues.Add("3");
                            uniqueValues.Add("4");
                        }

                        // Removal comes after the fixed "3" and "4" values have been added. Items
                        // then follow the set's order, with the blank entry first.
                        uniqueValues?.Remove(string.Empty);

                        List<string> values = new List<string>(uniqueValues);
                        values.Insert(0, string.Empty);

                        foreach (string value_Temp in values)
                        {
                            comboBoxFilterControl.Items.Add(value_Temp);
                        }
                    }
                }
                else if (comboBoxFilterControl.Name == FentedorSpecification.ParameterName.PlateConfiguration)
                {
                    Func<FentedorSystem, string> func = new Func<FentedorSystem, string>(
                        (FentedorSystem fentedorSystem) =>
                        {
                            return fentedorSystem == null ? string.Empty : fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.PlateConfiguration, out string value_Temp, true) ? value_Temp : string.Empty;
                        });

                    HashSet<string> uniqueValues = fentedorSystems.UniqueValues(func, true);
                    uniqueValues.Remove(string.Empty);
                    if (uniqueValues != null && uniqueValues.Count != 0)
                    {
                        List<string> values = new List<string>(uniqueValues);
                        values.Insert(0, string.Empty);

                        foreach (string value_Temp in values)
                        {
                            comboBoxFilterControl.Items.Add(value_Temp);
                        }
                    }
                }
                else if (comboBoxFilterControl.Name == FentedorSpecification.ParameterName.MountingMethod)
                {
                    Func<FentedorSystem, string> func = new Func<FentedorSystem, string>(
                        (FentedorSystem fentedorSystem) =>
                        {
                            return fentedorSystem == null ? string.Empty : fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.MountingMethod, out string value_Temp, true) ? value_Temp : string.Empty;
                        });

                    HashSet<string> uniqueValues = fentedorSystems.UniqueValues(func, true);
                    uniqueValues.Remove(string.Empty);
                    if (uniqueValues != null && uniqueValues.Count != 0)
                    {
                        List<string> values = new List<string>(uniqueValues);
                        values.Insert(0, string.Empty);

                        foreach (string value_Temp in values)
                        {
                            comboBoxFilterControl.Items.Add(value_Temp);
                        }
                    }
                }
                else if (comboBoxFilterControl.Name == FentedorSpecification.ParameterName.SoundInsulationGain)
                {
                    Func<FentedorSystem, string> func = new Func<FentedorSystem, string>(
                        (FentedorSystem fentedorSystem) =>
                        {
                            return fentedorSystem == null ? string.Empty : fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.SoundInsulationGain, out string value_Temp, true) ? value_Temp : string.Empty;
                        });

                    HashSet<string> uniqueValues = fentedorSystems.UniqueValues(func, true);
                    uniqueValues.Remove(string.Empty);
                    if (uniqueValues != null && uniqueValues.Count != 0)
                    {
                        List<string> values = new List<string>(uniqueValues);
                        values.Insert(0, string.Empty);

                        foreach (string value_Temp in values)
                        {
                            comboBoxFilterControl.Items.Add(value_Temp);
                        }
                    }
                }
                else if (comboBoxFilterControl.Name == FentedorSpecification.ParameterName.AntiburglaryResistanceClass)
                {
                    Func<FentedorSystem, string> func = new Func<FentedorSystem, string>(
                        (FentedorSystem fentedorSystem) =>
                        {
                            return fentedorSystem == null ? string.Empty : fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.AntiburglaryResistanceClass, out string value_Temp, true) ? value_Temp : string.Empty;
                        });

                    HashSet<string> uniqueValues = fentedorSystems.UniqueValues(func, true);
                    uniqueValues.Remove(string.Empty);
                    if (uniqueValues != null && uniqueValues.Count != 0)
                    {
                        List<string> values = new List<string>(uniqueValues);
                        values.Insert(0, string.Empty);

                        foreach (string value_Temp in values)
                        {
                            comboBoxFilterControl.Items.Add(value_Temp);
                        }
                    }
                }
                else if (comboBoxFilterControl.Name == FentedorSpecification.ParameterName.WoodCasingType)
                {
                    // These items come from the stored parameter text. They do not come from the
                    // FentedorWoodCasingType values used above for the extra mounting and fire
                    // side entries.
                    Func<FentedorSystem, string> func = new Func<FentedorSystem, string>(
                        (FentedorSystem fentedorSystem) =>
                        {
                            return fentedorSystem == null ? string.Empty : fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.WoodCasingType, out string value_Temp, true) ? value_Temp : string.Empty;
                        });

                    HashSet<string> uniqueValues = fentedorSystems.UniqueValues(func, true);
                    uniqueValues.Remove(string.Empty);
                    if (uniqueValues != null && uniqueValues.Count != 0)
                    {
                        List<string> values = new List<string>(uniqueValues);
                        values.Insert(0, string.Empty);

                        foreach (string value_Temp in values)
                        {
                            comboBoxFilterControl.Items.Add(value_Temp);
                        }
                    }
                }
                else if (comboBoxFilterControl.Name == typeof(FentedorDimensionsType).Name)
                {
                    // Every FentedorDimensionsType except Undefined is offered, translated, whatever
                    // the loaded systems contain.
                    List<FentedorDimensionsType> fentedorDimensionsTypes = Enum.GetValues(typeof(FentedorDimensionsType)).Cast<FentedorDimensionsType>().ToList();
                    fentedorDimensionsTypes.Remove(FentedorDimensionsType.Undefined);

                    // Unlike the other branches, no blank entry is inserted here by this code, and
                    // this is the only branch that uses the translator.
                    comboBoxFilterControl.AddRange(translator, fentedorDimensionsTypes);
                }

                // Restores the value saved before the rebuild. The collection overload above never
                // asks for this.
                if(keepSelection)
                {
                    comboBoxFilterControl.Value = value;
                }
            }
            
            // Checked on its own rather than as an else branch of the combo box test. The Weight
            // branch inside is the only place in this method that guards against a null system
            // list.
            if (filterControl is NumberFilterControl)
            {
                NumberFilterControl numberFilterControl = (NumberFilterControl)filterControl;

                if (numberFilterControl.Name == FentedorSpecification.HeaderName.Weight && fentedorSystems != null)
                {
                    List<double> values = new List<double>();
                    foreach (FentedorSystem fentedorSystem in fentedorSystems)
                    {
                        // Systems that are null or have no weight are skipped, so they do not
                        // affect the range.
                        if(fentedorSystem != null && fentedorSystem.Weight != null && ((double?)fentedorSystem.Weight).HasValue)
                        {
                            values.Add((double)fentedorSystem.Weight);
                        }
                    }

                    // Needs at least two weights. With none or one, the Hint is left unchanged.
                    // Example: weights 12.5, 30 and 18 give the hint "12.5 - 30".
                    if(values != null && values.Count > 1)
                    {
                        numberFilterControl.Hint = string.Format("{0} - {1}", values.Min(), values.Max());
                    }
                }
            }
        }



        /// <summary>
        /// Rebuilds the grid from the systems in these steps: remember selected systems by Id,
        /// clear rows and columns, gather each system's name/value pairs, decide column order and
        /// visibility, add one row per system, then restore the selection. Without filter controls,
        /// the columns left visible are Name and the forced cases below, plus any column for which
        /// Query.Image returns something for its name.
        /// </summary>
        public static void UpdateDataGridView(this DataGridView dataGridView, IEnumerable<FentedorSystem> fentedorSystems, Translator.Translator translator, IEnumerable<IFilterControl> filterControls = null)
        {
            if (dataGridView == null)
            {
                return;
            }

            // Selection is kept by system Id rather than by row index, because every row is
            // recreated below. Rows whose Tag is not a FentedorSystem, or whose Id is blank, are
            // not remembered.
            HashSet<string> selectionIds = new HashSet<string>();
            if (dataGridView.SelectedRows != null && dataGridView.SelectedRows.Count != 0)
            {
                foreach (object @object in dataGridView.SelectedRows)
                {
                    if (((DataGridViewRow)@object).Tag is FentedorSystem fentedorSystem && !string.IsNullOrWhiteSpace(fentedorSystem.Id))
                    {
                        selectionIds.Add(fentedorSystem.Id);
                    }
                }
            }

            dataGridView.Rows.Clear();
            dataGridView.Columns.Clear();

            // With no systems, the grid is left with no rows and no columns.
            if (fentedorSystems == null || fentedorSystems.Count() == 0)
            {
                return;
            }

            // uniqueNames collects every pair name across all systems. tuples keeps each system
            // with its pairs, so Tuples() is called only once per system. fentedorSystemTypes
            // records which system types are present, for the visibility rules below.
            HashSet<string> uniqueNames = new HashSet<string>();
            List<Tuple<FentedorSystem, List<Tuple<string, object>>>> tuples = new List<Tuple<FentedorSystem, List<Tuple<string, object>>>>();
            HashSet<FentedorSystemType> fentedorSystemTypes = new HashSet<FentedorSystemType>();
            foreach (FentedorSystem fentedorSystem in fentedorSystems)
            {
                if (fentedorSystem == null)
                {
                    continue;
                }

                // A system whose pair list is null is skipped completely and gets no row.
                List<Tuple<string, object>> values = fentedorSystem.Tuples();
                if (values == null)
                {
                    continue;
                }

                foreach (Tuple<string, object> value in values)
                {
                    uniqueNames.Add(value.Item1);
                }

                tuples.Add(new Tuple<FentedorSystem, List<Tuple<string, object>>>(fentedorSystem, values));

                fentedorSystemTypes.Add(fentedorSystem.FentedorSystemType);
            }

            // With filter controls, names are ordered as follows: the translated Name header
            // first, then the filter control names found in the data in filter order, then the
            // remaining data names. Example: filters Weight, Foo and Type with data names Weight,
            // Type and X give Name header, Weight, Type, X. Foo is dropped because no system has
            // it.
            if (filterControls != null && filterControls.Count() != 0)
            {
                List<string> names = filterControls.ToList().ConvertAll(x => x.Name);
                names.RemoveAll(x => !uniqueNames.Contains(x));

                // Inserted even when no system has a pair with this name. The Contains check below
                // keeps it from being added a second time when the data does have it.
                names.Insert(0, translator.TranslateOther("Specification.ColumnName.Name", FentedorSpecification.HeaderName.Name));

                foreach (string name in uniqueNames)
                {
                    if (!names.Contains(name))
                    {
                        names.Add(name);
                    }
                }

                // Replaces the set with the reordered names. names_Temp below is built from it.
                uniqueNames = new HashSet<string>(names);
            }

            List<string> names_Temp = new List<string>(uniqueNames);

            // The translated Type header, when present, is moved to the last position after all
            // the other columns.
            string type = translator.TranslateOther("Specification.ColumnName.Type", FentedorSpecification.HeaderName.Type);
            if(names_Temp.Contains(type))
            {
                names_Temp.Remove(type);
                names_Temp.Add(type);
            }

            // Redraw stays off while the columns and rows are added, and is switched back on just
            // before Refresh.
            SendMessage(dataGridView.Handle, WM_SETREDRAW, false, 0);

            foreach (string name in names_Temp)
            {
                // The column's Name is the raw key, which is matched against filter control names
                // and parameter names. Only the header text goes through TranslateText, with the
                // key passed as both arguments.
                string text = translator.TranslateText(name, name);

                int index = dataGridView.Columns.Add(name, text);
                if (index != -1)
                {
                    DataGridViewColumn dataGridViewColumn = dataGridView.Columns[index];

                    bool visible = true;
                    // The Name column is frozen, so it stays in view during horizontal scrolling.
                    // Its visible flag stays true.
                    if (dataGridViewColumn.Name == translator.TranslateOther("Specification.ColumnName.Name", FentedorSpecification.HeaderName.Name))
                    {
                        dataGridViewColumn.Frozen = true;
                    }
                    else if (dataGridViewColumn.Name == FentedorSpecification.ParameterName.HeatTransferCoefficient && fentedorSystemTypes.Contains(FentedorSystemType.WindowGrating))
                    {
                        visible = true;
                    }
                    else if (dataGridViewColumn.Name == FentedorSpecification.ParameterName.HeatTransferCoefficient && fentedorSystemTypes.Contains(FentedorSystemType.Door))
                    {
                        visible = true;
                    }
                    else if (dataGridViewColumn.Name == FentedorSpecification.HeaderName.Weight && fentedorSystemTypes.Contains(FentedorSystemType.PartitionWall))
                    {
                        visible = true;
                    }
                    else if (dataGridViewColumn.Name == FentedorSpecification.HeaderName.Type && fentedorSystemTypes.Contains(FentedorSystemType.PartitionWall))
                    {
                        visible = true;
                    }
                    else if (dataGridViewColumn.Name == FentedorSpecification.HeaderName.Weight && fentedorSystemTypes.Contains(FentedorSystemType.Floor))
                    {
                        visible = true;
                    }
                    else if (dataGridViewColumn.Name == FentedorSpecification.ParameterName.SmokeProtection_20 && fentedorSystemTypes.Contains(FentedorSystemType.Floor))
                    {
                        visible = true;
                    }
                    else if (dataGridViewColumn.Name == FentedorSpecification.ParameterName.SmokeProtection_200 && fentedorSystemTypes.Contains(FentedorSystemType.Floor))
                    {
                        visible = true;
                    }
                    else if (filterControls == null || filterControls.Count() == 0)
                    {
                        // Without filter controls, a column is shown only when Query.Image returns
                        // a non-null result for its name.
                        visible = Query.Image(dataGridViewColumn.Name) != null;
                    }
                    else
                    {
                        // With filter controls, only columns that have a filter control of the
                        // same name are shown. The other columns still exist and are filled with
                        // data, but they stay hidden.
                        visible = false;

                        foreach (IFilterControl filterControl in filterControls)
                        {
                            if (filterControl.Name == dataGridViewColumn.Name)
                            {
                                visible = true;
                                break;
                            }
                        }
                    }

                    dataGridViewColumn.Visible = visible;

                    // Centring applies only to visible columns whose name
                    // Melbetia.Core.Fentedor.Query.Type maps to double.
                    if (visible && Melbetia.Core.Fentedor.Query.Type(dataGridViewColumn.Name) == typeof(double))
                    {
                        dataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    }
                }
            }

            foreach (Tuple<FentedorSystem, List<Tuple<string, object>>> tuple in tuples)
            {
                // The array has one slot per column and is filled by position. This matches
                // because the columns were added in names_Temp order.
                object[] objects = new object[dataGridView.Columns.Count];
                // Slot 0 starts as the system object itself. It keeps that value only when the
                // first column's name has no pair in this system; otherwise the pair's value
                // overwrites it. Any other name without a pair leaves a null cell.
                objects[0] = tuple.Item1;

                for (int i = 0; i < names_Temp.Count; i++)
                {
                    string uniqueName = names_Temp.ElementAt(i);
                    // Find takes the first pair whose name equals the column name. If a system
                    // holds two pairs with the same name, only the first value is shown.
                    Tuple<string, object> value = tuple.Item2.Find(x => x.Item1.Equals(uniqueName));
                    if (value != null)
                    {
                        objects[i] = value.Item2;
                    }
                }

                int index_Row = dataGridView.Rows.Add(objects);
                if (index_Row != -1)
                {
                    DataGridViewRow dataGridViewRow = dataGridView.Rows[index_Row];
                    // The Tag holds the system itself, which is what the selection step at the top
                    // reads on the next rebuild.
                    dataGridViewRow.Tag = tuple.Item1;
                    // Reselects rows whose system Id was selected before the rebuild.
                    dataGridViewRow.Selected = selectionIds.Contains(tuple.Item1.Id);

                    // Rows with odd indexes (1, 3, 5 and so on) get the grayed back colour, which
                    // gives alternating stripes.
                    if (index_Row % 2 != 0)
                    {
                        dataGridViewRow.DefaultCellStyle.BackColor = Color.CellBackColor_Grayed;
                    }
                }
            }

            SendMessage(dataGridView.Handle, WM_SETREDRAW, true, 0);

            // Repaints once now that redraw is on again, after all columns and rows are in place.
            dataGridView.Refresh();

            foreach (DataGridViewColumn dataGridViewColumn in dataGridView.Columns)
            {
                if(dataGridViewColumn.Visible)
                {
                    // The width fits the cells currently displayed, ignoring the header, with a
                    // floor of 100. A preferred width of 64 becomes 100, while 140 stays 140.
                    int width = dataGridViewColumn.GetPreferredWidth(DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader, false);
                    width = width >= 100 ? width : 100;
                    dataGridViewColumn.Width = width;
                }
            }

            // If no earlier selection was restored, the first row is selected, so a grid with rows
            // starts out with a selection.
            if (dataGridView.Rows != null && dataGridView.Rows.Count != 0)
            {
                if (dataGridView.SelectedRows == null || dataGridView.SelectedRows.Count == 0)
                {
                    dataGridView.Rows[0].Selected = true;
                }
            }
        }
    }
}
