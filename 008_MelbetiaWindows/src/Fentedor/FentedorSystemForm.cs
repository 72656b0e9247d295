/*
 * Lets the user pick one Fentedor system from a grid narrowed by filter controls. The constructor
 * adds a check box tile per system type, then sets FentedorSystemType, which checks that tile and
 * calls AddFilterControls. That method picks the filter builder by system type, adds the controls
 * with ValueChanged wired up, and fills the grid through UpdateSystems. Any later filter change
 * refreshes the grid; a new dimensions type rebuilds all filters, and a new steel support type
 * swaps the dimension control. The two type fields record what the current filters were built for.
 */
using Melbetia.Core;
using Melbetia.Core.Fentedor;
using Melbetia.Windows.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Melbetia.Windows.Fentedor
{
    /// <summary>
    /// Chooses a Fentedor system: the system type on the left, its filters above the systems that
    /// pass them. With a section (casings) only that type is offered and the section gives the
    /// support type and dimensions.
    /// </summary>
    public class FentedorSystemForm : Form
    {
        private FentedorSystemManager fentedorSystemManager;
        private MelbetiaSection2D melbetiaSection2D;
        private Translator.Translator translator;
        private FentedorSystemType fentedorSystemType;
        /// <summary>
        /// Compared with the dimensions combo so that choosing the same type again skips a rebuild,
        /// and reused whenever a new dimension control is made.
        /// </summary>
        private FentedorDimensionsType fentedorDimensionsType;

        private PictureBox PictureBox_Top;
        private PictureBox PictureBox_Logo;
        private FlowLayoutPanel FlowLayoutPanel_Main;
        private FlowLayoutPanel FlowLayoutPanel_Filters;
        private DataGridView DataGridView_Systems;
        private Panel Panel_Bottom;
        private ButtonControl ButtonControl_OK;
        private ButtonControl ButtonControl_Cancel;

        public FentedorSystemForm(FentedorSystemManager fentedorSystemManager, FentedorSystemType fentedorSystemType, MelbetiaSection2D melbetiaSection2D, Translator.Translator translator)
        {
            this.fentedorSystemManager = fentedorSystemManager;
            this.melbetiaSection2D = melbetiaSection2D;
            this.translator = translator;

            InitializeComponent();

            // With a section only the given type gets a tile; otherwise every type the manager
            // lists does, sorted by enum value.
            IEnumerable<FentedorSystemType> fentedorSystemTypes = melbetiaSection2D != null ? new FentedorSystemType[] { fentedorSystemType } : fentedorSystemManager.FentedorSystemTypes;
            foreach (FentedorSystemType fentedorSystemType_Temp in fentedorSystemTypes.OrderBy(x => x))
            {
                CheckBoxControl checkBoxControl = new CheckBoxControl(Query.Image(fentedorSystemType_Temp), Melbetia.Translator.Query.TranslateEnum(translator, fentedorSystemType_Temp))
                {
                    Name = "CheckBoxControl_" + fentedorSystemType_Temp.ToString(),
                    Tag = fentedorSystemType_Temp
                };
                checkBoxControl.CheckedChanged += CheckBoxControl_CheckedChanged;
                FlowLayoutPanel_Main.Controls.Add(checkBoxControl);
            }

            Melbetia.Translator.Query.TranslateControl(translator, this);

            // Set after the tiles exist so the setter can check the right one; this also builds
            // the first filters and fills the grid.
            FentedorSystemType = fentedorSystemType;

            // A radio button that gets the focus checks itself, so the focus starts on the grid.
            ActiveControl = DataGridView_Systems;
        }

        /// <summary>
        /// Setting the type checks its tile and builds its filters and systems.
        /// </summary>
        public FentedorSystemType FentedorSystemType
        {
            get
            {
                return fentedorSystemType;
            }

            set
            {
                // Stored before the tiles change. Checking a tile runs
                // CheckBoxControl_CheckedChanged, which returns at once when the tag equals this
                // field, so no second rebuild happens.
                fentedorSystemType = value;

                foreach (CheckBoxControl checkBoxControl in FlowLayoutPanel_Main.Controls)
                {
                    checkBoxControl.Checked = value.Equals(checkBoxControl.Tag);
                }

                // A section means user-typed dimensions; without one the form starts from the
                // standard dimensions.
                AddFilterControls(melbetiaSection2D == null ? FentedorDimensionsType.Standard : FentedorDimensionsType.User);
            }
        }

        /// <summary>
        /// The system of the selected row, or null when no row is selected.
        /// </summary>
        public FentedorSystem FentedorSystem
        {
            get
            {
                // MultiSelect is off and whole rows are selected, so the first selected row is the
                // only one.
                return DataGridView_Systems.SelectedRows.Count == 0 ? null : DataGridView_Systems.SelectedRows[0].Tag as FentedorSystem;
            }
        }

        private void AddFilterControls(FentedorDimensionsType fentedorDimensionsType)
        {
            this.fentedorDimensionsType = fentedorDimensionsType;

            FlowLayoutPanel_Filters.Controls.Clear();

            List<IFilterControl> filterControls = null;
            if (fentedorSystemType == FentedorSystemType.SteelConstructionCasing)
            {
                // Steel casing filters are built from the dimensions type rather than the system
                // type.
                filterControls = fentedorDimensionsType.FilterControls(fentedorSystemManager, translator);

                // Typed-in dimensions start from the section's support type and dimensions.
                if (melbetiaSection2D != null && fentedorDimensionsType == FentedorDimensionsType.User)
                {
                    // First requires the list to hold a support type control. The value is set
                    // before AddFilterControl wires ValueChanged, so this change triggers no
                    // rebuild.
                    filterControls.OfType<FentedorSteelSupportTypeControl>().First().FentedorSteelSupportType = Core.Fentedor.Query.FentedorSteelSupportType(melbetiaSection2D);
                    // The section's dimension control takes the first slot that is null or already
                    // holds a dimension control, so the builder's list needs such a slot.
                    filterControls[filterControls.FindIndex(x => x == null || x is IDimensionControl)] = fentedorSystemManager.DimensionControl(melbetiaSection2D, fentedorDimensionsType, translator);
                }
            }
            else if (fentedorSystemType == FentedorSystemType.WoodCasing)
            {
                filterControls = fentedorSystemManager.FilterControls(melbetiaSection2D, translator);
            }
            else
            {
                filterControls = fentedorSystemType.FilterControls(fentedorSystemManager, translator);
            }

            if (filterControls != null)
            {
                foreach (IFilterControl filterControl in filterControls)
                {
                    AddFilterControl(filterControl, FlowLayoutPanel_Filters.Controls.Count);
                }
            }

            UpdateSystems();
        }

        private void AddFilterControl(IFilterControl filterControl, int index)
        {
            // Builders may leave null entries; these are skipped and get no handler.
            if (filterControl == null)
            {
                return;
            }

            filterControl.ValueChanged += FilterControl_ValueChanged;
            FlowLayoutPanel_Filters.Controls.Add((Control)filterControl);
            // The control is added at the end and then moved to index, which lets a new dimension
            // control sit right after the support type control.
            FlowLayoutPanel_Filters.Controls.SetChildIndex((Control)filterControl, index);
        }

        private void UpdateSystems()
        {
            // The filters are read from the panel's current controls, so the grid follows exactly
            // what the panel holds.
            List<FentedorSystem> fentedorSystems = fentedorSystemManager.GetFentedorSystems(fentedorSystemType, FlowLayoutPanel_Filters.FentedorFilters());
            DataGridView_Systems.UpdateDataGridView(fentedorSystems, translator, FlowLayoutPanel_Filters.Controls.OfType<IFilterControl>().ToList());
        }

        private void FilterControl_ValueChanged(object sender, EventArgs e)
        {
            // Another dimensions type builds the steel casing filters anew.
            if (sender is ComboBoxFilterControl comboBoxFilterControl && comboBoxFilterControl.Name == typeof(FentedorDimensionsType).Name)
            {
                // The combo holds translated text, which TryGetEnum maps back; choosing the same
                // type as before does nothing.
                if (Melbetia.Translator.Query.TryGetEnum(translator, comboBoxFilterControl.Value, out FentedorDimensionsType fentedorDimensionsType_Temp) && fentedorDimensionsType_Temp != fentedorDimensionsType)
                {
                    AddFilterControls(fentedorDimensionsType_Temp);
                }

                // Returns either way: AddFilterControls refreshes the systems itself, and an
                // unchanged type needs no refresh.
                return;
            }

            // Another support type gets its own dimension control, placed after the support type.
            if (sender is FentedorSteelSupportTypeControl fentedorSteelSupportTypeControl)
            {
                Control control = FlowLayoutPanel_Filters.Controls.OfType<IDimensionControl>().FirstOrDefault() as Control;
                if (control != null)
                {
                    FlowLayoutPanel_Filters.Controls.Remove(control);
                }

                // The index is read after the removal. With the support type at 2 and its old
                // dimension control at 3, the new one goes to 3.
                AddFilterControl(fentedorSystemManager.DimensionControl(fentedorSteelSupportTypeControl.FentedorSteelSupportType, fentedorDimensionsType, translator), FlowLayoutPanel_Filters.Controls.GetChildIndex(fentedorSteelSupportTypeControl) + 1);
            }

            UpdateSystems();
        }

        private void CheckBoxControl_CheckedChanged(object sender, EventArgs e)
        {
            CheckBoxControl checkBoxControl = (CheckBoxControl)sender;
            // Unchecking a tile does nothing, and checking the type already set is ignored.
            if (checkBoxControl.Checked && !checkBoxControl.Tag.Equals(fentedorSystemType))
            {
                FentedorSystemType = (FentedorSystemType)checkBoxControl.Tag;
            }
        }

        private void ButtonControl_OK_Clicked(object sender, EventArgs e)
        {
            // DialogResult is set before Close so the caller can tell OK from Cancel.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void ButtonControl_Cancel_Clicked(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Fixed-size layout: type tiles on the left, and filters above a read-only,
        /// single-row-selection grid on the right. OK and Cancel sit in the bottom panel. The texts
        /// set here go through TranslateControl afterwards, in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.PictureBox_Top = new System.Windows.Forms.PictureBox();
            this.PictureBox_Logo = new System.Windows.Forms.PictureBox();
            this.FlowLayoutPanel_Main = new System.Windows.Forms.FlowLayoutPanel();
            this.FlowLayoutPanel_Filters = new System.Windows.Forms.FlowLayoutPanel();
            this.DataGridView_Systems = new System.Windows.Forms.DataGridView();
            this.Panel_Bottom = new System.Windows.Forms.Panel();
            this.ButtonControl_OK = new Melbetia.Windows.ButtonControl();
            this.ButtonControl_Cancel = new Melbetia.Windows.ButtonControl();
            this.Panel_Bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // PictureBox_Top
            // 
            this.PictureBox_Top.Image = Properties.Resources.top_1884x238px;
            this.PictureBox_Top.Location = new System.Drawing.Point(0, 0);
            this.PictureBox_Top.Name = "PictureBox_Top";
            this.PictureBox_Top.Size = new System.Drawing.Size(1422, 89);
            this.PictureBox_Top.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // PictureBox_Logo
            // 
            this.PictureBox_Logo.Image = Properties.Resources.logoFentedor;
            this.PictureBox_Logo.Location = new System.Drawing.Point(14, 42);
            this.PictureBox_Logo.Name = "PictureBox_Logo";
            this.PictureBox_Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            // 
            // FlowLayoutPanel_Main
            // 
            this.FlowLayoutPanel_Main.AutoScroll = true;
            this.FlowLayoutPanel_Main.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.FlowLayoutPanel_Main.Location = new System.Drawing.Point(14, 113);
            this.FlowLayoutPanel_Main.Name = "FlowLayoutPanel_Main";
            this.FlowLayoutPanel_Main.Size = new System.Drawing.Size(240, 666);
            this.FlowLayoutPanel_Main.WrapContents = false;
            // 
            // FlowLayoutPanel_Filters
            // 
            this.FlowLayoutPanel_Filters.AutoScroll = true;
            this.FlowLayoutPanel_Filters.Location = new System.Drawing.Point(268, 95);
            this.FlowLayoutPanel_Filters.Name = "FlowLayoutPanel_Filters";
            this.FlowLayoutPanel_Filters.Size = new System.Drawing.Size(1140, 400);
            // 
            // DataGridView_Systems
            // 
            this.DataGridView_Systems.AllowUserToAddRows = false;
            this.DataGridView_Systems.AllowUserToDeleteRows = false;
            this.DataGridView_Systems.BackgroundColor = System.Drawing.Color.White;
            this.DataGridView_Systems.Location = new System.Drawing.Point(268, 500);
            this.DataGridView_Systems.MultiSelect = false;
            this.DataGridView_Systems.Name = "DataGridView_Systems";
            this.DataGridView_Systems.ReadOnly = true;
            this.DataGridView_Systems.RowHeadersVisible = false;
            this.DataGridView_Systems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridView_Systems.Size = new System.Drawing.Size(1140, 279);
            // 
            // Panel_Bottom
            // 
            this.Panel_Bottom.BackgroundImage = Properties.Resources.bottom_514x77px;
            this.Panel_Bottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Panel_Bottom.Controls.Add(this.ButtonControl_OK);
            this.Panel_Bottom.Controls.Add(this.ButtonControl_Cancel);
            this.Panel_Bottom.Location = new System.Drawing.Point(0, 785);
            this.Panel_Bottom.Name = "Panel_Bottom";
            this.Panel_Bottom.Size = new System.Drawing.Size(1422, 68);
            // 
            // ButtonControl_OK
            // 
            this.ButtonControl_OK.ButtonText = "OK";
            this.ButtonControl_OK.Location = new System.Drawing.Point(1212, 14);
            this.ButtonControl_OK.Name = "ButtonControl_OK";
            this.ButtonControl_OK.Clicked += new System.EventHandler(this.ButtonControl_OK_Clicked);
            // 
            // ButtonControl_Cancel
            // 
            this.ButtonControl_Cancel.ButtonText = "Anuluj";
            this.ButtonControl_Cancel.Location = new System.Drawing.Point(1318, 14);
            this.ButtonControl_Cancel.Name = "ButtonControl_Cancel";
            this.ButtonControl_Cancel.Clicked += new System.EventHandler(this.ButtonControl_Cancel_Clicked);
            // 
            // FentedorSystemForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1422, 853);
            this.Controls.Add(this.PictureBox_Logo);
            this.Controls.Add(this.PictureBox_Top);
            this.Controls.Add(this.FlowLayoutPanel_Main);
            this.Controls.Add(this.FlowLayoutPanel_Filters);
            this.Controls.Add(this.DataGridView_Systems);
            this.Controls.Add(this.Panel_Bottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FentedorSystemForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SYSTEMY FENTEDOR";
            this.Panel_Bottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
