/*
 * Lists the catalogue's dilatation systems that fit the current filters and sends the chosen one
 * out for insertion through UserActionRequested. Load fills both combos, each with a blank first
 * item meaning no filter, and draws the list. UpdateObneroDilatationSystems rebuilds one button
 * per system that passes the type and fire class tests, plus the gap and partition-type tests once
 * partitions are picked. The picked partitions are the shared state: a successful pick stores them
 * and sets the type combo, and choosing a different type by hand drops them. A chosen system is
 * marked by an inactive button, which the insert handler looks for.
 */
using Melbetia.Core.Obnero;
using SAM.Core;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Melbetia.Windows.Obnero
{
    /// <summary>
    /// Panel for dilatation systems: the user picks the two partitions
    /// (SelectObneroDilatationInstanceAction), the list shows the systems that fit their type,
    /// kind and gap and the chosen fire resistance, and the chosen one is sent as
    /// InsertObneroDilatationSystemAction. Without picked partitions the Revit side asks for them
    /// on insert.
    /// </summary>
    public class LoadObneroDilatationSystemControl : UserControl
    {
        private ObneroSystemManager obneroSystemManager;
        /// <summary>
        /// Null until a pick succeeds, and null again after a different type is chosen by hand.
        /// While set, it decides the type and narrows the list by gap and partition types.
        /// </summary>
        private ObneroDilatationInstance obneroDilatationInstance;

        private GroupBox GroupBox_Filters;
        private Label Label_DilatationType;
        private ComboBox ComboBox_DilatationType;
        private Label Label_FireResistance;
        private ComboBox ComboBox_FireResistance;
        private Label Label_Thickness;
        private ObneroButtonControl ObneroButtonControl_SelectCompartments;
        private GroupBox GroupBox_DilatationSystems;
        private FlowLayoutPanel FlowLayoutPanel_DilatationSystems;
        private ObneroButtonControl ObneroButtonControl_Insert;

        /// <summary>
        /// Used from Load onward, both to translate combo items and to map their text back to
        /// enums.
        /// </summary>
        public Translator.Translator Translator { get; set; }

        public event UserActionRequestedEventHandler UserActionRequested;

        public LoadObneroDilatationSystemControl(ObneroSystemManager obneroSystemManager)
        {
            this.obneroSystemManager = obneroSystemManager;
            InitializeComponent();
        }

        private void LoadObneroDilatationSystemControl_Load(object sender, EventArgs e)
        {
            // The blank item is the no-filter choice; GetObneroDilatationType maps blank text to
            // Undefined.
            ComboBox_DilatationType.Items.Add(string.Empty);
            foreach (ObneroDilatationType obneroDilatationType in Enum.GetValues(typeof(ObneroDilatationType)))
            {
                if (obneroDilatationType != ObneroDilatationType.Undefined)
                    ComboBox_DilatationType.Items.Add(Melbetia.Translator.Query.TranslateEnum(Translator, obneroDilatationType));
            }

            SortedSet<ObneroFirePerformance> obneroFirePerformances = new SortedSet<ObneroFirePerformance>();
            // Only fire classes present in the catalogue are offered; the SortedSet drops
            // duplicates and orders them by enum value.
            GetObneroDilatationSystems().ForEach(x => x.ObneroFirePerformances?.ForEach(y => obneroFirePerformances.Add(y)));
            // Undefined is left out so that the blank item is the only no-filter entry.
            obneroFirePerformances.Remove(ObneroFirePerformance.Undefined);

            ComboBox_FireResistance.Items.Add(string.Empty);
            foreach (ObneroFirePerformance obneroFirePerformance in obneroFirePerformances)
                ComboBox_FireResistance.Items.Add(obneroFirePerformance.Description());

            UpdateObneroDilatationSystems();
        }

        private List<ObneroDilatationSystem> GetObneroDilatationSystems()
        {
            // A missing manager or dilatation manager gives an empty list, so Load and refreshes
            // still run.
            return obneroSystemManager?.ObneroDilatationManager?.ObneroDilatationSystems ?? new List<ObneroDilatationSystem>();
        }

        /// <summary>
        /// The picked partitions decide the type; the combo is read only without them.
        /// </summary>
        public ObneroDilatationType GetObneroDilatationType()
        {
            if (obneroDilatationInstance != null && obneroDilatationInstance.ObneroDilatationType != ObneroDilatationType.Undefined)
                return obneroDilatationInstance.ObneroDilatationType;

            // The combo shows translated text, so it is mapped back through the translator first;
            // if that fails, non-blank text is parsed as the raw enum name.
            if (Melbetia.Translator.Query.TryGetEnum(Translator, ComboBox_DilatationType.Text, out ObneroDilatationType obneroDilatationType))
                return obneroDilatationType;

            return string.IsNullOrWhiteSpace(ComboBox_DilatationType.Text) ? ObneroDilatationType.Undefined : SAM.Core.Query.Enum<ObneroDilatationType>(ComboBox_DilatationType.Text);
        }

        private void UpdateObneroDilatationSystems()
        {
            // The buttons are rebuilt each time, so a refresh also drops the chosen system.
            FlowLayoutPanel_DilatationSystems.Controls.Clear();

            ObneroDilatationType obneroDilatationType = GetObneroDilatationType();
            ObneroFirePerformance obneroFirePerformance = string.IsNullOrWhiteSpace(ComboBox_FireResistance.Text) ? ObneroFirePerformance.Undefined : SAM.Core.Query.Enum<ObneroFirePerformance>(ComboBox_FireResistance.Text);

            foreach (ObneroDilatationSystem obneroDilatationSystem in GetObneroDilatationSystems())
            {
                // An Undefined type skips the type test.
                if (obneroDilatationType != ObneroDilatationType.Undefined && obneroDilatationSystem.ObneroDilatationType != obneroDilatationType)
                    continue;

                // A system without a fire list fails whenever a class is chosen.
                if (obneroFirePerformance != ObneroFirePerformance.Undefined && (obneroDilatationSystem.ObneroFirePerformances == null || !obneroDilatationSystem.ObneroFirePerformances.Contains(obneroFirePerformance)))
                    continue;

                // The gap and partition tests run only once partitions are picked.
                if (obneroDilatationInstance != null)
                {
                    // The gap comes in metres, the catalogue widths in millimetres.
                    double thickness = obneroDilatationInstance.Thickness * 1000;
                    // NaN skips the range test, and both bounds are inclusive. With MinThickness
                    // 20 and MaxThickness 50, a 0.02 m gap (20 mm) passes and 0.051 m (51 mm)
                    // fails.
                    if (!double.IsNaN(thickness) && (thickness < obneroDilatationSystem.MinThickness || thickness > obneroDilatationSystem.MaxThickness))
                        continue;

                    List<ObneroDilatationCompartmentType> obneroDilatationCompartmentTypes = obneroDilatationSystem.ObneroDilatationCompartmentTypes;
                    // Both partitions' compartment types must be in the system's list; a system
                    // with no list never passes.
                    if (obneroDilatationCompartmentTypes == null
                        || !obneroDilatationCompartmentTypes.Contains(obneroDilatationInstance.ObneroCompartment_1.ObneroSystemCompartmentationType.ObneroDilatationCompartmentType())
                        || !obneroDilatationCompartmentTypes.Contains(obneroDilatationInstance.ObneroCompartment_2.ObneroSystemCompartmentationType.ObneroDilatationCompartmentType()))
                        continue;
                }

                ObneroButtonControl obneroButtonControl = new ObneroButtonControl();
                FlowLayoutPanel_DilatationSystems.Controls.Add(obneroButtonControl);

                obneroButtonControl.Description = obneroDilatationSystem.FamilyName;
                obneroButtonControl.Tag = obneroDilatationSystem;
                obneroButtonControl.BackColor_1 = Color.FromArgb(182, 221, 244);
                obneroButtonControl.BackColor_2 = Color.FromArgb(34, 36, 105);
                obneroButtonControl.FontColor_1 = Color.FromArgb(72, 162, 230);
                obneroButtonControl.FontColor_2 = Color.White;
                // Here Active means not chosen; the click handler marks the chosen button by
                // turning Active off.
                obneroButtonControl.Active = true;
                obneroButtonControl.Size = new Size(310, 40);
                obneroButtonControl.Click += ObneroButtonControl_DilatationSystem_Click;
            }
        }

        /// <summary>
        /// One system per insert, so choosing a button releases the others.
        /// </summary>
        private void ObneroButtonControl_DilatationSystem_Click(object sender, EventArgs e)
        {
            foreach (ObneroButtonControl obneroButtonControl in FlowLayoutPanel_DilatationSystems.Controls)
                obneroButtonControl.Active = obneroButtonControl != sender;
        }

        private void ObneroButtonControl_SelectCompartments_Click(object sender, EventArgs e)
        {
            // The request carries the current type, which is Undefined when none is set.
            SelectObneroDilatationInstanceAction selectObneroDilatationInstanceAction = new SelectObneroDilatationInstanceAction(GetObneroDilatationType());
            // Subscribed before the request is raised, so the completion is caught however soon it
            // comes.
            selectObneroDilatationInstanceAction.UserActionComplited += SelectObneroDilatationInstanceAction_UserActionComplited;

            UserActionRequested?.Invoke(this, new UserActionRequestedEventArgs(selectObneroDilatationInstanceAction));
        }

        private void SelectObneroDilatationInstanceAction_UserActionComplited(object sender, UserActionComplitedEventArgs e)
        {
            SelectObneroDilatationInstanceAction selectObneroDilatationInstanceAction = sender as SelectObneroDilatationInstanceAction;
            // A failed or empty pick keeps the earlier partitions and list.
            if (selectObneroDilatationInstanceAction?.ObneroDilatationInstance == null || e.UserActionResult != UserActionResult.Succedded)
                return;

            obneroDilatationInstance = selectObneroDilatationInstanceAction.ObneroDilatationInstance;
            // Converts metres to millimetres, rounded to one decimal: 0.0254 m shows as 25.4 mm.
            Label_Thickness.Text = string.Format("{0} mm", System.Math.Round(obneroDilatationInstance.Thickness * 1000, 1));
            // If this changes the selection, SelectedIndexChanged runs. When the combo holds that
            // text, it equals the instance's translated type, so the instance is kept.
            ComboBox_DilatationType.Text = Melbetia.Translator.Query.TranslateEnum(Translator, obneroDilatationInstance.ObneroDilatationType);

            UpdateObneroDilatationSystems();
        }

        private void ObneroButtonControl_Insert_Click(object sender, EventArgs e)
        {
            ObneroDilatationSystem obneroDilatationSystem = null;
            // The loop keeps the last inactive button, and the click handler leaves at most one.
            foreach (ObneroButtonControl obneroButtonControl in FlowLayoutPanel_DilatationSystems.Controls)
            {
                if (!obneroButtonControl.Active)
                    obneroDilatationSystem = obneroButtonControl.Tag as ObneroDilatationSystem;
            }

            // No chosen system, including the case of an empty list, shows a message and raises no
            // action.
            if (obneroDilatationSystem == null)
            {
                Melbetia.Translator.Query.Message(Translator, 9, "Wybierz systemy do wstawienia");
                return;
            }

            InsertObneroDilatationSystemAction insertObneroDilatationSystemAction = new InsertObneroDilatationSystemAction(obneroDilatationSystem, obneroDilatationInstance);
            UserActionRequested?.Invoke(this, new UserActionRequestedEventArgs(insertObneroDilatationSystemAction));
        }

        /// <summary>
        /// A type chosen by hand that differs from the picked partitions drops them.
        /// </summary>
        private void ComboBox_DilatationType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Compares translated texts. The instance's own type keeps it, while the blank item or
            // any other type clears it and resets the gap label.
            if (obneroDilatationInstance != null && Melbetia.Translator.Query.TranslateEnum(Translator, obneroDilatationInstance.ObneroDilatationType) != ComboBox_DilatationType.Text)
            {
                obneroDilatationInstance = null;
                Label_Thickness.Text = "0 mm";
            }

            UpdateObneroDilatationSystems();
        }

        private void ComboBox_FireResistance_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateObneroDilatationSystems();
        }

        /// <summary>
        /// Filters sit on the left, and the suggested systems with the insert button on the right.
        /// Load is wired here, so the combos are filled only when the control first loads.
        /// </summary>
        private void InitializeComponent()
        {
            GroupBox_Filters = new GroupBox();
            Label_DilatationType = new Label();
            ComboBox_DilatationType = new ComboBox();
            Label_FireResistance = new Label();
            ComboBox_FireResistance = new ComboBox();
            Label_Thickness = new Label();
            ObneroButtonControl_SelectCompartments = new ObneroButtonControl();
            GroupBox_DilatationSystems = new GroupBox();
            FlowLayoutPanel_DilatationSystems = new FlowLayoutPanel();
            ObneroButtonControl_Insert = new ObneroButtonControl();
            GroupBox_Filters.SuspendLayout();
            GroupBox_DilatationSystems.SuspendLayout();
            SuspendLayout();

            Label_DilatationType.AutoSize = true;
            Label_DilatationType.Font = new Font("Segoe UI", 7.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            Label_DilatationType.ForeColor = Color.Black;
            Label_DilatationType.Location = new Point(10, 74);
            Label_DilatationType.Name = "Label_DilatationType";
            Label_DilatationType.Text = "Typ dylatacji";

            ComboBox_DilatationType.DropDownStyle = ComboBoxStyle.DropDownList;
            ComboBox_DilatationType.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 238);
            ComboBox_DilatationType.Location = new Point(6, 98);
            ComboBox_DilatationType.Name = "ComboBox_DilatationType";
            ComboBox_DilatationType.Size = new Size(238, 28);
            ComboBox_DilatationType.SelectedIndexChanged += ComboBox_DilatationType_SelectedIndexChanged;

            Label_FireResistance.AutoSize = true;
            Label_FireResistance.Font = new Font("Segoe UI", 7.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            Label_FireResistance.ForeColor = Color.Black;
            Label_FireResistance.Location = new Point(10, 147);
            Label_FireResistance.Name = "Label_FireResistance";
            Label_FireResistance.Text = "Klasa odporności ogniowej";

            ComboBox_FireResistance.DropDownStyle = ComboBoxStyle.DropDownList;
            ComboBox_FireResistance.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 238);
            ComboBox_FireResistance.Location = new Point(6, 171);
            ComboBox_FireResistance.Name = "ComboBox_FireResistance";
            ComboBox_FireResistance.Size = new Size(238, 28);
            ComboBox_FireResistance.SelectedIndexChanged += ComboBox_FireResistance_SelectedIndexChanged;

            Label_Thickness.AutoSize = true;
            Label_Thickness.Font = new Font("Segoe UI", 7.8F, FontStyle.Regular, GraphicsUnit.Point, 238);
            Label_Thickness.ForeColor = Color.Gray;
            Label_Thickness.Location = new Point(263, 171);
            Label_Thickness.Name = "Label_Thickness";
            Label_Thickness.Text = "0 mm";

            ObneroButtonControl_SelectCompartments.BackColor_1 = Color.FromArgb(72, 162, 230);
            ObneroButtonControl_SelectCompartments.BackColor_2 = Color.FromArgb(34, 36, 105);
            ObneroButtonControl_SelectCompartments.Cursor = Cursors.Hand;
            ObneroButtonControl_SelectCompartments.Description = "WYBIERZ PRZEGRODY";
            ObneroButtonControl_SelectCompartments.Font = new Font("Segoe UI", 7.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            ObneroButtonControl_SelectCompartments.FontColor_1 = Color.White;
            ObneroButtonControl_SelectCompartments.FontColor_2 = Color.White;
            ObneroButtonControl_SelectCompartments.Active = true;
            ObneroButtonControl_SelectCompartments.Location = new Point(263, 98);
            ObneroButtonControl_SelectCompartments.Name = "ObneroButtonControl_SelectCompartments";
            ObneroButtonControl_SelectCompartments.Size = new Size(130, 45);
            ObneroButtonControl_SelectCompartments.Click += ObneroButtonControl_SelectCompartments_Click;

            GroupBox_Filters.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            GroupBox_Filters.Controls.Add(Label_DilatationType);
            GroupBox_Filters.Controls.Add(ComboBox_DilatationType);
            GroupBox_Filters.Controls.Add(Label_FireResistance);
            GroupBox_Filters.Controls.Add(ComboBox_FireResistance);
            GroupBox_Filters.Controls.Add(Label_Thickness);
            GroupBox_Filters.Controls.Add(ObneroButtonControl_SelectCompartments);
            GroupBox_Filters.Font = new Font("Segoe UI", 10.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            GroupBox_Filters.ForeColor = Color.Gray;
            GroupBox_Filters.Location = new Point(3, 3);
            GroupBox_Filters.Name = "GroupBox_Filters";
            GroupBox_Filters.Size = new Size(531, 521);
            GroupBox_Filters.Text = "Filtry";

            FlowLayoutPanel_DilatationSystems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            FlowLayoutPanel_DilatationSystems.AutoScroll = true;
            FlowLayoutPanel_DilatationSystems.FlowDirection = FlowDirection.TopDown;
            FlowLayoutPanel_DilatationSystems.Location = new Point(6, 26);
            FlowLayoutPanel_DilatationSystems.Name = "FlowLayoutPanel_DilatationSystems";
            FlowLayoutPanel_DilatationSystems.Size = new Size(322, 424);
            FlowLayoutPanel_DilatationSystems.WrapContents = false;

            ObneroButtonControl_Insert.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ObneroButtonControl_Insert.BackColor_1 = Color.FromArgb(72, 162, 230);
            ObneroButtonControl_Insert.BackColor_2 = Color.FromArgb(34, 36, 105);
            ObneroButtonControl_Insert.Cursor = Cursors.Hand;
            ObneroButtonControl_Insert.Description = "WSTAW DO PROJEKTU";
            ObneroButtonControl_Insert.Font = new Font("Segoe UI", 7.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            ObneroButtonControl_Insert.FontColor_1 = Color.White;
            ObneroButtonControl_Insert.FontColor_2 = Color.White;
            ObneroButtonControl_Insert.Active = true;
            ObneroButtonControl_Insert.Location = new Point(6, 456);
            ObneroButtonControl_Insert.Name = "ObneroButtonControl_Insert";
            ObneroButtonControl_Insert.Size = new Size(322, 59);
            ObneroButtonControl_Insert.Click += ObneroButtonControl_Insert_Click;

            GroupBox_DilatationSystems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            GroupBox_DilatationSystems.Controls.Add(FlowLayoutPanel_DilatationSystems);
            GroupBox_DilatationSystems.Controls.Add(ObneroButtonControl_Insert);
            GroupBox_DilatationSystems.Font = new Font("Segoe UI", 10.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            GroupBox_DilatationSystems.ForeColor = Color.Gray;
            GroupBox_DilatationSystems.Location = new Point(540, 3);
            GroupBox_DilatationSystems.Name = "GroupBox_DilatationSystems";
            GroupBox_DilatationSystems.Size = new Size(334, 521);
            GroupBox_DilatationSystems.Text = "Sugerowane Rozwiązania";

            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(240, 250, 254);
            Controls.Add(GroupBox_DilatationSystems);
            Controls.Add(GroupBox_Filters);
            Name = "LoadObneroDilatationSystemControl";
            Size = new Size(877, 527);
            Load += LoadObneroDilatationSystemControl_Load;
            GroupBox_Filters.ResumeLayout(false);
            GroupBox_Filters.PerformLayout();
            GroupBox_DilatationSystems.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
