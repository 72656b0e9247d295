/*
 * A dimension picker backed by a read-only, single-row-select grid, filled once in the constructor
 * from the dimensions' DataTable in default view order. Each grid row's Tag holds its source
 * DataRow, which the DataRow property reads and sets by reference. The dimension and area
 * properties read the selected row at column indexes from the core queries. Copy builds a new
 * control over the same dimensions and selects the same row.
 */
using Melbetia.Core.Fentedor;
using System;
using System.Data;
using System.Windows.Forms;

namespace Melbetia.Windows.Controls
{
    /// <summary>
    /// Lists the standard profiles of a steel support type; the selected row gives the dimensions.
    /// </summary>
    public class DataViewGridDimensionControl : UserControl, IDimensionControl
    {
        /// <summary>
        /// Raised from the grid's SelectionChanged handler.
        /// </summary>
        public event EventHandler ValueChanged;

        private FentedorSteelConstructionCasingDimensions fentedorSteelConstructionCasingDimensions;
        private Translator.Translator translator;
        private DataGridView DataGridView_Main;

        public DataViewGridDimensionControl(FentedorSteelConstructionCasingDimensions fentedorSteelConstructionCasingDimensions, Translator.Translator translator)
        {
            this.fentedorSteelConstructionCasingDimensions = fentedorSteelConstructionCasingDimensions;
            this.translator = translator;

            DataGridView_Main = new DataGridView()
            {
                Name = "DataGridView_Main",
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = System.Drawing.Color.White
            };
            Controls.Add(DataGridView_Main);
            Size = new System.Drawing.Size(440, 300);

            // A null dimensions object or table leaves the grid with no columns or rows, so
            // DataRow stays null and HasValue is false.
            DataTable dataTable = fentedorSteelConstructionCasingDimensions?.DataTable;
            if (dataTable != null)
            {
                foreach (DataColumn dataColumn in dataTable.Columns)
                {
                    // Column names stay the table's names, and only the header text is translated,
                    // with the name itself as fallback.
                    DataGridView_Main.Columns.Add(dataColumn.ColumnName, Melbetia.Translator.Query.TranslateText(translator, dataColumn.ColumnName, dataColumn.ColumnName));
                }

                // The default view holds the rows in their sorted order.
                foreach (DataRowView dataRowView in dataTable.DefaultView)
                {
                    // ItemArray fills the cells in table column order, and the Tag keeps the
                    // source row for the DataRow property.
                    int index = DataGridView_Main.Rows.Add(dataRowView.Row.ItemArray);
                    DataGridView_Main.Rows[index].Tag = dataRowView.Row;
                }
            }

            DataGridView_Main.SelectionChanged += DataGridView_Main_SelectionChanged;
        }

        public FentedorSteelConstructionCasingDimensions FentedorSteelConstructionCasingDimensions
        {
            get
            {
                return fentedorSteelConstructionCasingDimensions;
            }
        }

        public DataRow DataRow
        {
            get
            {
                // MultiSelect is off, so at most one row is selected; with none selected the
                // result is null.
                return DataGridView_Main.SelectedRows.Count == 0 ? null : DataGridView_Main.SelectedRows[0].Tag as DataRow;
            }

            set
            {
                // Rows are matched by reference: a row from another table, or null, matches no
                // grid row and clears the selection.
                foreach (DataGridViewRow dataGridViewRow in DataGridView_Main.Rows)
                {
                    dataGridViewRow.Selected = dataGridViewRow.Tag == value;
                }
            }
        }

        public double? Dimension_1
        {
            get
            {
                return Value(Melbetia.Core.Fentedor.Query.DimensionIndex_1(fentedorSteelConstructionCasingDimensions));
            }
        }

        public double? Dimension_2
        {
            get
            {
                return Value(Melbetia.Core.Fentedor.Query.DimensionIndex_2(fentedorSteelConstructionCasingDimensions));
            }
        }

        public double? SectionArea
        {
            get
            {
                return Value(Melbetia.Core.Fentedor.Query.SectionAreaIndex(fentedorSteelConstructionCasingDimensions));
            }
        }

        public bool HasValue
        {
            get
            {
                // True only while a row is selected, whatever its cells hold.
                return DataRow != null;
            }
        }

        public IFilterControl Copy()
        {
            // The copy uses the same dimensions object, so its rows carry the same DataRow
            // references and the selection can be set by reference.
            return new DataViewGridDimensionControl(fentedorSteelConstructionCasingDimensions, translator)
            {
                Name = Name,
                DataRow = DataRow
            };
        }

        private double? Value(int index)
        {
            DataRow dataRow = DataRow;
            // Returns null when nothing is selected, when the index is -1, or when the cell does
            // not convert to double. The index addresses the DataRow itself, so it counts table
            // columns, not grid columns.
            if (dataRow == null || index == -1 || !SAM.Core.Query.TryConvert(dataRow[index], out double result))
            {
                return null;
            }

            return result;
        }

        private void DataGridView_Main_SelectionChanged(object sender, EventArgs e)
        {
            ValueChanged?.Invoke(this, e);
        }

        /// <summary>
        /// These explicit interface members forward to the control's own Name and Visible.
        /// </summary>
        string IFilterControl.Name => Name;

        bool IFilterControl.Visible
        {
            get
            {
                return Visible;
            }

            set
            {
                Visible = value;
            }
        }
    }
}
