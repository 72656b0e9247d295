/*
 * Shows the structural protection systems that fit the user's filters and picked elements, and
 * turns the chosen one into an insert request. On load, the two filter combos are filled and the
 * list is built once. After that, each filter change or finished element pick rebuilds it through
 * UpdateObneroStructuralProtectionSystems. Element picking and insertion are not done here: they
 * are raised as UserActionRequested actions for the host to run. The picked elements, kept in
 * obneroCasingInstances, are shared by the list filter and by the insert step.
 */
using Melbetia.Core.Obnero;
using SAM.Core;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Melbetia.Windows.Obnero
{
    /// <summary>
    /// Panel for structural protection: the user picks columns or beams (SelectCasingAction), the
    /// list shows the protection systems that fit every picked element (usage and section factor)
    /// and the chosen fire resistance and product, and the chosen system is sent for every picked
    /// element as InsertObneroStructuralProtectionInstancesAction.
    /// </summary>
    public class SelectStructuralProtectionControl : UserControl
    {
        private ObneroSystemManager obneroSystemManager;
        /// <summary>
        /// Stays null until the first successful pick, and while it is null the list is not
        /// filtered by element.
        /// </summary>
        private List<ObneroCasingInstance> obneroCasingInstances;

        private GroupBox GroupBox_Filters;
        private Label Label_Element;
        private Label Label_ElementValue;
        private ObneroButtonControl ObneroButtonControl_SelectCasing;
        private Label Label_FireResistance;
        private ComboBox ComboBox_FireResistance;
        private Label Label_Product;
        private ComboBox ComboBox_Product;
        private GroupBox GroupBox_StructuralProtectionSystems;
        private FlowLayoutPanel FlowLayoutPanel_StructuralProtectionSystems;
        private ObneroButtonControl ObneroButtonControl_Insert;

        public Translator.Translator Translator { get; set; }

        public event UserActionRequestedEventHandler UserActionRequested;

        public SelectStructuralProtectionControl(ObneroSystemManager obneroSystemManager)
        {
            this.obneroSystemManager = obneroSystemManager;
            InitializeComponent();
        }

        private void SelectStructuralProtectionControl_Load(object sender, EventArgs e)
        {
            // The leading empty item means "no filter": GetObneroFirePerformance maps blank text
            // to Undefined.
            ComboBox_FireResistance.Items.Add(string.Empty);
            foreach (ObneroFirePerformance obneroFirePerformance in Enum.GetValues(typeof(ObneroFirePerformance)))
            {
                if (obneroFirePerformance != ObneroFirePerformance.Undefined)
                    ComboBox_FireResistance.Items.Add(obneroFirePerformance.Description());
            }

            ComboBox_Product.Items.Add(string.Empty);
            // The product choices come only from the products the loaded systems use, so picking
            // one cannot empty the list by itself.
            foreach (ObneroStructuralProtectionProduct obneroStructuralProtectionProduct in GetObneroStructuralProtectionSystems().ConvertAll(x => x.ObneroStructuralProtectionProduct).Distinct())
            {
                if (obneroStructuralProtectionProduct != ObneroStructuralProtectionProduct.Undefined)
                    ComboBox_Product.Items.Add(obneroStructuralProtectionProduct.Description());
            }

            // Filling Items does not select anything, so the list is built here rather than
            // through the combo events.
            UpdateObneroStructuralProtectionSystems();
        }

        private List<ObneroStructuralProtectionSystem> GetObneroStructuralProtectionSystems()
        {
            // With no manager this gives an empty list, so the loops below never run and never
            // reach obneroSystemManager.ObneroCasingManager.
            return obneroSystemManager?.GetObneroSystems<ObneroStructuralProtectionSystem>(ObneroSystemType.StructuralProtection) ?? new List<ObneroStructuralProtectionSystem>();
        }

        public ObneroFirePerformance GetObneroFirePerformance()
        {
            // The shown description is turned back into the enum value with SAM.Core.Query.Enum.
            return string.IsNullOrWhiteSpace(ComboBox_FireResistance.Text) ? ObneroFirePerformance.Undefined : SAM.Core.Query.Enum<ObneroFirePerformance>(ComboBox_FireResistance.Text);
        }

        private void UpdateObneroStructuralProtectionSystems()
        {
            // Every refresh recreates the buttons as Active, so a filter change drops the current
            // choice.
            FlowLayoutPanel_StructuralProtectionSystems.Controls.Clear();

            ObneroFirePerformance obneroFirePerformance = GetObneroFirePerformance();
            ObneroStructuralProtectionProduct obneroStructuralProtectionProduct = string.IsNullOrWhiteSpace(ComboBox_Product.Text) ? ObneroStructuralProtectionProduct.Undefined : SAM.Core.Query.Enum<ObneroStructuralProtectionProduct>(ComboBox_Product.Text);

            foreach (ObneroStructuralProtectionSystem obneroStructuralProtectionSystem in GetObneroStructuralProtectionSystems())
            {
                if (!obneroStructuralProtectionSystem.IsValid(obneroFirePerformance))
                    continue;

                if (obneroStructuralProtectionProduct != ObneroStructuralProtectionProduct.Undefined && obneroStructuralProtectionSystem.ObneroStructuralProtectionProduct != obneroStructuralProtectionProduct)
                    continue;

                // A system is kept only if it passes for each picked element, checking both the
                // element's usage and its casing system. TrueForAll on an empty list passes every
                // system.
                if (obneroCasingInstances != null && !obneroCasingInstances.TrueForAll(x => obneroStructuralProtectionSystem.Contains(x.ObneroStructuralProtectionUsage) && obneroStructuralProtectionSystem.IsValid(x.ObneroCasingSystem(obneroSystemManager.ObneroCasingManager), x)))
                    continue;

                ObneroButtonControl obneroButtonControl = new ObneroButtonControl();
                FlowLayoutPanel_StructuralProtectionSystems.Controls.Add(obneroButtonControl);

                // The label is built from an instance with no casing system or element, so it
                // depends only on the system and the fire performance.
                obneroButtonControl.Description = new ObneroStructuralProtectionInstance(obneroStructuralProtectionSystem, null, null, obneroFirePerformance).GetId();
                obneroButtonControl.Tag = obneroStructuralProtectionSystem;
                obneroButtonControl.BackColor_1 = Color.FromArgb(182, 221, 244);
                obneroButtonControl.BackColor_2 = Color.FromArgb(34, 36, 105);
                obneroButtonControl.FontColor_1 = Color.FromArgb(72, 162, 230);
                obneroButtonControl.FontColor_2 = Color.White;
                obneroButtonControl.Active = true;
                obneroButtonControl.Size = new Size(310, 40);
                obneroButtonControl.Click += ObneroButtonControl_StructuralProtectionSystem_Click;
            }
        }

        /// <summary>
        /// One protection per element, so choosing a button releases the others.
        /// </summary>
        private void ObneroButtonControl_StructuralProtectionSystem_Click(object sender, EventArgs e)
        {
            // The chosen button is the one left with Active false. The insert step relies on this
            // inverted flag.
            foreach (ObneroButtonControl obneroButtonControl in FlowLayoutPanel_StructuralProtectionSystems.Controls)
                obneroButtonControl.Active = obneroButtonControl != sender;
        }

        private void ObneroButtonControl_SelectCasing_Click(object sender, EventArgs e)
        {
            SelectCasingAction selectCasingAction = new SelectCasingAction(obneroSystemManager?.ObneroCasingManager);
            // The handler is attached before the request is raised, so a completion raised while
            // the host handles the request still reaches this control.
            selectCasingAction.UserActionComplited += SelectCasingAction_UserActionComplited;

            UserActionRequested?.Invoke(this, new UserActionRequestedEventArgs(selectCasingAction));
        }

        private void SelectCasingAction_UserActionComplited(object sender, UserActionComplitedEventArgs e)
        {
            SelectCasingAction selectCasingAction = sender as SelectCasingAction;
            // A cancelled or failed pick leaves the earlier elements and list unchanged.
            if (selectCasingAction?.ObneroCasingInstances == null || e.UserActionResult != UserActionResult.Succedded)
                return;

            obneroCasingInstances = selectCasingAction.ObneroCasingInstances;
            // Names are de-duplicated, so picks named A, A and B show as "A, B".
            Label_ElementValue.Text = string.Join(", ", obneroCasingInstances.ConvertAll(x => x.Name).Distinct());

            UpdateObneroStructuralProtectionSystems();
        }

        private void ObneroButtonControl_Insert_Click(object sender, EventArgs e)
        {
            if (obneroCasingInstances == null || obneroCasingInstances.Count == 0)
            {
                // The number is the translation key, and the string is the default text.
                Melbetia.Translator.Query.Message(Translator, 6, "Nie wybrano słupów/belek. Proszę wybrać słup lub belkę.");
                return;
            }

            ObneroStructuralProtectionSystem obneroStructuralProtectionSystem = null;
            // The click handler leaves at most one button inactive, so at most one system is found
            // here.
            foreach (ObneroButtonControl obneroButtonControl in FlowLayoutPanel_StructuralProtectionSystems.Controls)
            {
                if (!obneroButtonControl.Active)
                    obneroStructuralProtectionSystem = obneroButtonControl.Tag as ObneroStructuralProtectionSystem;
            }

            if (obneroStructuralProtectionSystem == null)
            {
                Melbetia.Translator.Query.Message(Translator, 9, "Wybierz systemy do wstawienia");
                return;
            }

            InsertObneroStructuralProtectionInstancesAction insertObneroStructuralProtectionInstancesAction = new InsertObneroStructuralProtectionInstancesAction();
            // Each picked element gets one instance with the chosen system, its own casing system
            // and the fire performance read now. The list was rebuilt on every filter change, so
            // that value matches the shown buttons.
            foreach (ObneroCasingInstance obneroCasingInstance in obneroCasingInstances)
                insertObneroStructuralProtectionInstancesAction.Add(new ObneroStructuralProtectionInstance(obneroStructuralProtectionSystem, obneroCasingInstance.ObneroCasingSystem(obneroSystemManager.ObneroCasingManager), obneroCasingInstance, GetObneroFirePerformance()));

            UserActionRequested?.Invoke(this, new UserActionRequestedEventArgs(insertObneroStructuralProtectionInstancesAction));
        }

        private void ComboBox_Filter_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateObneroStructuralProtectionSystems();
        }

        private void InitializeComponent()
        {
            GroupBox_Filters = new GroupBox();
            Label_Element = new Label();
            Label_ElementValue = new Label();
            ObneroButtonControl_SelectCasing = new ObneroButtonControl();
            Label_FireResistance = new Label();
            ComboBox_FireResistance = new ComboBox();
            Label_Product = new Label();
            ComboBox_Product = new ComboBox();
            GroupBox_StructuralProtectionSystems = new GroupBox();
            FlowLayoutPanel_StructuralProtectionSystems = new FlowLayoutPanel();
            ObneroButtonControl_Insert = new ObneroButtonControl();
            GroupBox_Filters.SuspendLayout();
            GroupBox_StructuralProtectionSystems.SuspendLayout();
            SuspendLayout();

            Label_Element.AutoSize = true;
            Label_Element.Font = new Font("Segoe UI", 10.2F, FontStyle.Bold, GraphicsUnit.Point, 238);
            Label_Element.Location = new Point(6, 47);
            Label_Element.Name = "Label_Element";
            Label_Element.Text = "SŁUP / BELKA";

            Label_ElementValue.Font = new Font("Segoe UI", 7.8F, FontStyle.Regular, GraphicsUnit.Point, 238);
            Label_ElementValue.Location = new Point(10, 98);
            Label_ElementValue.Name = "Label_ElementValue";
            Label_ElementValue.Size = new Size(240, 45);

            ObneroButtonControl_SelectCasing.BackColor_1 = Color.FromArgb(72, 162, 230);
            ObneroButtonControl_SelectCasing.BackColor_2 = Color.FromArgb(34, 36, 105);
            ObneroButtonControl_SelectCasing.Cursor = Cursors.Hand;
            ObneroButtonControl_SelectCasing.Description = "WYBIERZ ELEMENT";
            ObneroButtonControl_SelectCasing.Font = new Font("Segoe UI", 7.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            ObneroButtonControl_SelectCasing.FontColor_1 = Color.White;
            ObneroButtonControl_SelectCasing.FontColor_2 = Color.White;
            ObneroButtonControl_SelectCasing.Active = true;
            ObneroButtonControl_SelectCasing.Location = new Point(263, 98);
            ObneroButtonControl_SelectCasing.Name = "ObneroButtonControl_SelectCasing";
            ObneroButtonControl_SelectCasing.Size = new Size(130, 45);
            ObneroButtonControl_SelectCasing.Click += ObneroButtonControl_SelectCasing_Click;

            Label_FireResistance.AutoSize = true;
            Label_FireResistance.Font = new Font("Segoe UI", 7.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            Label_FireResistance.ForeColor = Color.Black;
            Label_FireResistance.Location = new Point(10, 160);
            Label_FireResistance.Name = "Label_FireResistance";
            Label_FireResistance.Text = "Klasa odporności ogniowej";

            ComboBox_FireResistance.DropDownStyle = ComboBoxStyle.DropDownList;
            ComboBox_FireResistance.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 238);
            ComboBox_FireResistance.Location = new Point(6, 184);
            ComboBox_FireResistance.Name = "ComboBox_FireResistance";
            ComboBox_FireResistance.Size = new Size(238, 28);
            ComboBox_FireResistance.SelectedIndexChanged += ComboBox_Filter_SelectedIndexChanged;

            Label_Product.AutoSize = true;
            Label_Product.Font = new Font("Segoe UI", 7.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            Label_Product.ForeColor = Color.Black;
            Label_Product.Location = new Point(10, 230);
            Label_Product.Name = "Label_Product";
            Label_Product.Text = "Produkt";

            ComboBox_Product.DropDownStyle = ComboBoxStyle.DropDownList;
            ComboBox_Product.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 238);
            ComboBox_Product.Location = new Point(6, 254);
            ComboBox_Product.Name = "ComboBox_Product";
            ComboBox_Product.Size = new Size(238, 28);
            ComboBox_Product.SelectedIndexChanged += ComboBox_Filter_SelectedIndexChanged;

            GroupBox_Filters.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            GroupBox_Filters.Controls.Add(Label_Element);
            GroupBox_Filters.Controls.Add(Label_ElementValue);
            GroupBox_Filters.Controls.Add(ObneroButtonControl_SelectCasing);
            GroupBox_Filters.Controls.Add(Label_FireResistance);
            GroupBox_Filters.Controls.Add(ComboBox_FireResistance);
            GroupBox_Filters.Controls.Add(Label_Product);
            GroupBox_Filters.Controls.Add(ComboBox_Product);
            GroupBox_Filters.Font = new Font("Segoe UI", 10.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            GroupBox_Filters.ForeColor = Color.Gray;
            GroupBox_Filters.Location = new Point(3, 3);
            GroupBox_Filters.Name = "GroupBox_Filters";
            GroupBox_Filters.Size = new Size(531, 521);
            GroupBox_Filters.Text = "Filtry";

            FlowLayoutPanel_StructuralProtectionSystems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            FlowLayoutPanel_StructuralProtectionSystems.AutoScroll = true;
            FlowLayoutPanel_StructuralProtectionSystems.FlowDirection = FlowDirection.TopDown;
            FlowLayoutPanel_StructuralProtectionSystems.Location = new Point(6, 26);
            FlowLayoutPanel_StructuralProtectionSystems.Name = "FlowLayoutPanel_StructuralProtectionSystems";
            FlowLayoutPanel_StructuralProtectionSystems.Size = new Size(322, 424);
            FlowLayoutPanel_StructuralProtectionSystems.WrapContents = false;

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

            GroupBox_StructuralProtectionSystems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            GroupBox_StructuralProtectionSystems.Controls.Add(FlowLayoutPanel_StructuralProtectionSystems);
            GroupBox_StructuralProtectionSystems.Controls.Add(ObneroButtonControl_Insert);
            GroupBox_StructuralProtectionSystems.Font = new Font("Segoe UI", 10.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            GroupBox_StructuralProtectionSystems.ForeColor = Color.Gray;
            GroupBox_StructuralProtectionSystems.Location = new Point(540, 3);
            GroupBox_StructuralProtectionSystems.Name = "GroupBox_StructuralProtectionSystems";
            GroupBox_StructuralProtectionSystems.Size = new Size(334, 521);
            GroupBox_StructuralProtectionSystems.Text = "Sugerowane Rozwiązania";

            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(240, 250, 254);
            Controls.Add(GroupBox_StructuralProtectionSystems);
            Controls.Add(GroupBox_Filters);
            Name = "SelectStructuralProtectionControl";
            Size = new Size(877, 527);
            Load += SelectStructuralProtectionControl_Load;
            GroupBox_Filters.ResumeLayout(false);
            GroupBox_Filters.PerformLayout();
            GroupBox_StructuralProtectionSystems.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
