/*
 * Lets a user narrow fire-stopping systems by four filters: compartmentation type, fire
 * resistance, penetration product type and penetration material. It shows the systems that match
 * as toggle buttons. On Load the filter combo boxes are filled from the ObneroSystemManager. A
 * compartment or installation picked through a UserActionRequested action fills those combos, and
 * its values take precedence over the combo text when GetObneroFilters builds the filters. Each
 * handler that reacts to a filter change ends in UpdateObneroFireStoppingSystems, which rebuilds
 * the button list; changing compartmentation type or product type first refills the combos that
 * depend on it. Insert pairs each toggled system with the current compartment and installation and
 * raises an insert action.
 */
using Melbetia.Core;
using Melbetia.Core.Obnero;
using Melbetia.Translator;
using Melbetia.Windows;
using SAM.Core;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

namespace Melbetia.Windows.Obnero
{
    /// <summary>
    /// Only the constructor that takes an ObneroSystemManager sets the manager; Load fills the
    /// combo boxes only when it is set.
    /// </summary>
    public class LoadObneroFireStoppingSystemControl : UserControl
    {
        /// <summary>
        /// Source of every filter option and of the systems listed; assigned only in the
        /// constructor.
        /// </summary>
        ObneroSystemManager obneroSystemManager;
        /// <summary>
        /// Compartment returned by the last SelectCompartmentAction. While set, its type and fire
        /// resistance win over the combo text in the getters. It is cleared when the user picks a
        /// different compartmentation type.
        /// </summary>
        ObneroCompartment obneroCompartment;
        /// <summary>
        /// Installation returned by the last SelectInstallationAction, set through
        /// SetObneroInstallation. While set, its product type and material win over the combo text.
        /// It is cleared when the product-type combo moves to a different value.
        /// </summary>
        ObneroInstallation obneroInstallation;

        private Label Label_Compartment;
        private ComboBox ComboBox_SystemCompartmentationType;
        private Label Label_ConstructionType;
        private Label Label_FireResistance;
        private ComboBox ComboBox_FireResitance;
        private GroupBox GroupBox_Filters;
        private Label Label_Insulation;
        private Label Label_Diameter;
        private ComboBox ComboBox_PenetrationProductType;
        private Label Label_MaterialType;
        private ComboBox ComboBox_PenetrationMaterial;
        private Label Label_PenetrationProductType;
        private Label Label_Installation;
        private GroupBox GroupBox_FireStoppingSystems;
        private Label Label_DiameterValue;
        private Label Label_InsulationValue;
        private ObneroButtonControl ObneroButtonControl_SelectInstallation;
        private ObneroButtonControl ObneroButtonControl_SelectCompartment;
        private ObneroButtonControl ObneroButtonControl_Insert;
        private FlowLayoutPanel FlowLayoutPanel_FireStoppingSystem;
        private System.IO.FileSystemWatcher fileSystemWatcher1;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Used both to turn enum values into combo text and to parse that text back in the getters
        /// and handlers, so display and parsing agree only through this same instance.
        /// </summary>
        public Translator.Translator Translator { get; set; }

        /// <summary>
        /// Carries the select and insert actions out of this control; for select actions the result
        /// comes back later through each action's UserActionComplited event.
        /// </summary>
        public event UserActionRequestedEventHandler UserActionRequested;

        /// <summary>
        /// Leaves obneroSystemManager null.
        /// </summary>
        public LoadObneroFireStoppingSystemControl()
        {
            InitializeComponent();
        }

        public LoadObneroFireStoppingSystemControl(ObneroSystemManager obneroSystemManager)
        {
            this.obneroSystemManager = obneroSystemManager;
            InitializeComponent();
        }

        /// <summary>
        /// Each filled combo gets a leading empty item that stands for "no filter". Selecting it
        /// makes the matching getter return Undefined or -1, so GetObneroFilters adds no filter for
        /// it.
        /// </summary>
        private void LoadObneroFireStoppingSystemControl_Load(object sender, EventArgs e)
        {
            if (obneroSystemManager != null)
            {
                HashSet<ObneroSystemCompartmentationType> obneroSystemCompartmentationTypes = obneroSystemManager.GetObneroSystemCompartmentationTypes();
                if (obneroSystemCompartmentationTypes != null && obneroSystemCompartmentationTypes.Count != 0)
                {
                    ComboBox_SystemCompartmentationType.Items.Add(string.Empty);

                    foreach(ObneroSystemCompartmentationType obneroSystemCompartmentationType in obneroSystemCompartmentationTypes)
                    {
                        // Undefined is the "no filter" value in GetObneroFilters, so it is never
                        // offered as a choice.
                        if (obneroSystemCompartmentationType == ObneroSystemCompartmentationType.Undefined)
                            continue;

                        string text = Melbetia.Translator.Query.TranslateEnum(Translator, obneroSystemCompartmentationType);
                        ComboBox_SystemCompartmentationType.Items.Add(text);
                    }
                }

                // With no compartment known yet, the same defaults as UpdateFireResistance apply:
                // RigidFloor and double.MaxValue as the width, so thickness sets no limit.
                List<int> fireResistances = Melbetia.Core.Obnero.Query.FireResistances(ObneroSystemCompartmentationType.RigidFloor, double.MaxValue);
                if (fireResistances != null && fireResistances.Count != 0)
                {
                    ComboBox_FireResitance.Items.Add(string.Empty);

                    foreach (int fireResistance in fireResistances)
                    {
                        ComboBox_FireResitance.Items.Add(fireResistance);
                    }
                }

                // The cast picks the IEnumerable overload. A bare null would be ambiguous with the
                // nullable-enum overload used in UpdateObneroSystemPenetrationProductType.
                HashSet<ObneroSystemPenetrationProductType> obneroSystemPenetrationProductTypes = obneroSystemManager.GetObneroSystemPenetrationProductTypes((IEnumerable<ObneroSystemCompartmentationType>)null);
                if (obneroSystemPenetrationProductTypes != null && obneroSystemPenetrationProductTypes.Count != 0)
                {
                    ComboBox_PenetrationProductType.Items.Add(string.Empty);

                    foreach (ObneroSystemPenetrationProductType obneroSystemPenetrationProductType in obneroSystemPenetrationProductTypes)
                    {
                        if (obneroSystemPenetrationProductType == ObneroSystemPenetrationProductType.Undefined)
                            continue;

                        string text = Melbetia.Translator.Query.TranslateEnum(Translator, obneroSystemPenetrationProductType);
                        ComboBox_PenetrationProductType.Items.Add(text);
                    }
                }

                // Both casts pick the IEnumerable overloads with null, so the list covers every
                // compartmentation and product type.
                HashSet<ObneroSystemPenetrationMaterial> obneroSystemPenetrationMaterials = obneroSystemManager.GetObneroSystemPenetrationMaterials((IEnumerable<ObneroSystemCompartmentationType>)null, (IEnumerable<ObneroSystemPenetrationProductType>)null);
                if (obneroSystemPenetrationMaterials != null && obneroSystemPenetrationMaterials.Count != 0)
                {
                    ComboBox_PenetrationMaterial.Items.Add(string.Empty);
                    foreach (ObneroSystemPenetrationMaterial obneroSystemPenetrationMaterial in obneroSystemPenetrationMaterials)
                    {
                        if (obneroSystemPenetrationMaterial == ObneroSystemPenetrationMaterial.Undefined)
                            continue;

                        // Materials are shown by Description(), not translated.
                        // GetObneroSystemPenetrationMaterial parses this same text back, so both
                        // sides must use the same form.
                        ComboBox_PenetrationMaterial.Items.Add(obneroSystemPenetrationMaterial.Description());
                    }
                }
            }

            // Replaces the designer's placeholder "100" until an installation is chosen.
            Label_DiameterValue.Text = "0 mm";
            Label_InsulationValue.Text = "0 mm";

            // All combos are empty at this point, so the first list is built with no filters.
            UpdateObneroFireStoppingSystems();
        }

        /// <summary>
        /// The action is raised through UserActionRequested, and its result is read in
        /// SelectInstallationAction_UserActionComplited.
        /// </summary>
        private void ObneroButtonControl_SelectInstallation_Click(object sender, EventArgs e)
        {
            SelectInstallationAction selectInstallationAction = new SelectInstallationAction();
            UserActionRequested?.Invoke(this, new UserActionRequestedEventArgs(selectInstallationAction));
            selectInstallationAction.UserActionComplited += SelectInstallationAction_UserActionComplited;
        }

        private void ObneroButtonControl_SelectCompartment_Click(object sender, EventArgs e)
        {
            SelectCompartmentAction selectCompartmentAction = new SelectCompartmentAction(false, false, true);
            UserActionRequested?.Invoke(this, new UserActionRequestedEventArgs(selectCompartmentAction));
            selectCompartmentAction.UserActionComplited += SelectCompartmentAction_UserActionComplited;
        }

        /// <summary>
        /// When nothing is toggled, or the panel holds no buttons, a translated message with id 12
        /// is shown and no action is raised.
        /// </summary>
        private void ObneroButtonControl_Insert_Click(object sender, EventArgs e)
        {
            List<ObneroFireStoppingSystemInstance> fireStoppingSystemInstances = GetObneroFireStoppingSystemInstances();
            if(fireStoppingSystemInstances == null || fireStoppingSystemInstances.Count == 0)
            {
                Melbetia.Translator.Query.Message(Translator, 12, "Wybierz przejścia do wstawienia");
                return;
            }

            InsertObneroFireStoppingSystemInstancesAction insertAction = new InsertObneroFireStoppingSystemInstancesAction();
            // Every instance is added to the action before the action is raised.
            fireStoppingSystemInstances.ForEach(x => insertAction.Add(x));

            UserActionRequested?.Invoke(this, new UserActionRequestedEventArgs(insertAction));
        }

        /// <summary>
        /// Only the first returned compartment is used. Setting the combo Text selects the matching
        /// item and raises SelectedIndexChanged. The type handler then finds the compartment's type
        /// equal to the new text and keeps the compartment, so the list can be rebuilt more than
        /// once here.
        /// </summary>
        private void SelectCompartmentAction_UserActionComplited(object sender, UserActionComplitedEventArgs e)
        {
            SelectCompartmentAction selectCompartmentAction = sender as SelectCompartmentAction;
            if (selectCompartmentAction == null)
                return;

            List<ObneroCompartment> obneroCompartments = selectCompartmentAction.ObneroCompartments;
            if (obneroCompartments != null && obneroCompartments.Count != 0)
            {
                // If the first entry is null, the field becomes null and the combos keep their
                // current text.
                obneroCompartment = obneroCompartments[0];
                if (obneroCompartment != null)
                {
                    string text = Melbetia.Translator.Query.TranslateEnum(Translator, obneroCompartment.ObneroSystemCompartmentationType);
                    ComboBox_SystemCompartmentationType.Text = text;
                    ComboBox_FireResitance.Text = obneroCompartment.FireResistance.ToString();
                }
            }

            UpdateObneroFireStoppingSystems();
        }

        /// <summary>
        /// A null or empty result gives a null installation. That clears the field and resets both
        /// value labels to "0 mm".
        /// </summary>
        private void SelectInstallationAction_UserActionComplited(object sender, UserActionComplitedEventArgs e)
        {
            SelectInstallationAction selectInstallationAction = sender as SelectInstallationAction;
            if (selectInstallationAction == null)
                return;

            List<ObneroInstallation> obneroInstallations = selectInstallationAction.ObneroInstallations;
            ObneroInstallation obneroInstallation = obneroInstallations?.FirstOrDefault();

            SetObneroInstallation(obneroInstallation);

            UpdateObneroFireStoppingSystems();
        }

        private void SetObneroInstallation(ObneroInstallation obneroInstallation)
        {
            // The field is assigned before the combo Text changes below. That way the product-type
            // handler they trigger sees the new installation, finds its type unchanged and does
            // not clear it.
            this.obneroInstallation = obneroInstallation;

            double diameter = 0;
            double insulation = 0;

            if (obneroInstallation != null)
            {
                diameter = obneroInstallation.Diameter;
                // A NaN value is shown as 0. For example, a NaN diameter gives "0 mm" and 110
                // gives "110 mm"; string.Format uses the current culture, so 12.5 may show with a
                // comma.
                if(double.IsNaN(diameter))
                {
                    diameter = 0;
                }

                insulation = obneroInstallation.InsulationThickness;
                if (double.IsNaN(insulation))
                {
                    insulation = 0;
                }

                ComboBox_PenetrationProductType.Text = Melbetia.Translator.Query.TranslateEnum(Translator, obneroInstallation.ObneroSystemPenetrationProductType);
                // Uses Description(), the same text form the material combo holds, so the matching
                // item is selected.
                ComboBox_PenetrationMaterial.Text = obneroInstallation.ObneroSystemPenetrationMaterial.Description();
            }

            Label_DiameterValue.Text = string.Format("{0} mm", diameter);
            Label_InsulationValue.Text = string.Format("{0} mm", insulation);
        }

        /// <summary>
        /// Returns the compartment's type if that type is defined. Otherwise it parses the combo
        /// text through the translator; empty or unparsable text gives Undefined.
        /// </summary>
        public ObneroSystemCompartmentationType GetObneroSystemCompartmentationType()
        {
            ObneroSystemCompartmentationType obneroSystemCompartmentationType = ObneroSystemCompartmentationType.Undefined;
            if (obneroCompartment != null)
            {
                obneroSystemCompartmentationType = obneroCompartment.ObneroSystemCompartmentationType;
            }

            if (obneroSystemCompartmentationType == ObneroSystemCompartmentationType.Undefined)
            {
                 if(Melbetia.Translator.Query.TryGetEnum(Translator, ComboBox_SystemCompartmentationType.Text, out ObneroSystemCompartmentationType obneroSystemCompartmentationType_Temp))
                {
                    obneroSystemCompartmentationType = obneroSystemCompartmentationType_Temp;
                }
            }

            return obneroSystemCompartmentationType;
        }

        /// <summary>
        /// Same precedence as the compartmentation getter: the installation's type first, then the
        /// translated combo text, with Undefined as the fallback.
        /// </summary>
        public ObneroSystemPenetrationProductType GetObneroSystemPenetrationProductType()
        {
            ObneroSystemPenetrationProductType obneroSystemPenetrationProductType = ObneroSystemPenetrationProductType.Undefined;
            if (obneroInstallation != null)
            {
                obneroSystemPenetrationProductType = obneroInstallation.ObneroSystemPenetrationProductType;
            }

            if (obneroSystemPenetrationProductType == ObneroSystemPenetrationProductType.Undefined)
            {
                if (Melbetia.Translator.Query.TryGetEnum(Translator, ComboBox_PenetrationProductType.Text, out ObneroSystemPenetrationProductType obneroSystemPenetrationProductType_Temp))
                {
                    obneroSystemPenetrationProductType = obneroSystemPenetrationProductType_Temp;
                }
            }

            return obneroSystemPenetrationProductType;
        }

        /// <summary>
        /// Falls back to parsing the combo's Description text with SAM.Core.Query.Enum; blank text
        /// skips the parse and leaves Undefined.
        /// </summary>
        public ObneroSystemPenetrationMaterial GetObneroSystemPenetrationMaterial()
        {
            ObneroSystemPenetrationMaterial obneroSystemPenetrationMaterial = ObneroSystemPenetrationMaterial.Undefined;
            if (obneroInstallation != null)
            {
                obneroSystemPenetrationMaterial = obneroInstallation.ObneroSystemPenetrationMaterial;
            }

            if (obneroSystemPenetrationMaterial == ObneroSystemPenetrationMaterial.Undefined)
            {
                if (!string.IsNullOrWhiteSpace(ComboBox_PenetrationMaterial.Text))
                    obneroSystemPenetrationMaterial = SAM.Core.Query.Enum<ObneroSystemPenetrationMaterial>(ComboBox_PenetrationMaterial.Text);
            }

            return obneroSystemPenetrationMaterial;
        }

        /// <summary>
        /// -1 means "no fire-resistance filter". A compartment value of -1 also falls through to
        /// the combo. For example, combo text "60" gives 60, and the empty item gives -1.
        /// </summary>
        public int GetFireResistance()
        {
            int fireResistance = -1;
            if(obneroCompartment != null)
            {
                fireResistance = obneroCompartment.FireResistance;
            }

            if(fireResistance == -1)
            {
                if (!string.IsNullOrWhiteSpace(ComboBox_FireResitance.Text))
                {
                    if(int.TryParse(ComboBox_FireResitance.Text, out int fireResistance_Temp))
                    {
                        fireResistance = fireResistance_Temp;
                    }
                }
            }

            return fireResistance;
        }

        /// <summary>
        /// Adds a filter only for values that are set. When all four are empty, the list is empty
        /// and the manager query runs unfiltered.
        /// </summary>
        public List<IObneroFilter> GetObneroFilters()
        {
            List<IObneroFilter> result = new List<IObneroFilter>();

            ObneroSystemCompartmentationType obneroSystemCompartmentationType = GetObneroSystemCompartmentationType();
            if(obneroSystemCompartmentationType != ObneroSystemCompartmentationType.Undefined)
            {
                ObneroSystemCompartmentationTypeFilter obneroSystemCompartmentationTypeFilter = new ObneroSystemCompartmentationTypeFilter(obneroSystemCompartmentationType);
                result.Add(obneroSystemCompartmentationTypeFilter);
            }

            int fireRestance = GetFireResistance();
            if(fireRestance != -1)
            {
                FireResistenceFilter fireResistenceFilter = new FireResistenceFilter(fireRestance);
                result.Add(fireResistenceFilter);
            }

            ObneroSystemPenetrationProductType obneroSystemPenetrationProductType = GetObneroSystemPenetrationProductType();
            if (obneroSystemPenetrationProductType != ObneroSystemPenetrationProductType.Undefined)
            {
                ObneroSystemPenetrationProductTypeFilter obneroSystemPenetrationProductTypeFilter = new ObneroSystemPenetrationProductTypeFilter(obneroSystemPenetrationProductType);
                result.Add(obneroSystemPenetrationProductTypeFilter);
            }

            ObneroSystemPenetrationMaterial obneroSystemPenetrationMaterial = GetObneroSystemPenetrationMaterial();
            if(obneroSystemPenetrationMaterial != ObneroSystemPenetrationMaterial.Undefined)
            {
                ObneroSystemPenetrationMaterialFilter obneroSystemPenetrationMaterialFilter = new ObneroSystemPenetrationMaterialFilter(obneroSystemPenetrationMaterial);
                result.Add(obneroSystemPenetrationMaterialFilter);
            }

            return result;
        }

        /// <summary>
        /// Clearing the panel first drops every earlier toggle, so any filter change resets the
        /// selection.
        /// </summary>
        private void UpdateObneroFireStoppingSystems()
        {
            FlowLayoutPanel_FireStoppingSystem.Controls.Clear();

            List<IObneroFilter> obneroFilters = GetObneroFilters();

            List<ObneroFireStoppingSystem> obneroFireStoppingSystems = obneroSystemManager.GetObneroSystems<ObneroFireStoppingSystem>(ObneroSystemType.FireStopping, obneroFilters);

            // The SortedDictionary orders the buttons by name with the default string comparer.
            // Systems with a null or blank name are skipped, and when names repeat, the system
            // seen last wins.
            SortedDictionary<string, ObneroFireStoppingSystem> dictionary = new SortedDictionary<string, ObneroFireStoppingSystem>();
            foreach (ObneroFireStoppingSystem obneroFireStoppingSystem in obneroFireStoppingSystems)
            {
                if (string.IsNullOrWhiteSpace(obneroFireStoppingSystem?.Name))
                    continue;

                dictionary[obneroFireStoppingSystem.Name] = obneroFireStoppingSystem;
            }

            foreach (ObneroFireStoppingSystem obneroFireStoppingSystem in dictionary.Values)
            {
                ObneroButtonControl obneroButtonControl = new ObneroButtonControl();
                FlowLayoutPanel_FireStoppingSystem.Controls.Add(obneroButtonControl);

                obneroButtonControl.Description = obneroFireStoppingSystem.Name;
                obneroButtonControl.Tag = obneroFireStoppingSystem;
                obneroButtonControl.BackColor = Color.FromArgb(182, 221, 244);
                obneroButtonControl.BackColor_1 = Color.FromArgb(182, 221, 244);
                obneroButtonControl.BackColor_2 = Color.FromArgb(34, 36, 105);
                obneroButtonControl.FontColor_1 = Color.FromArgb(72, 162, 230);
                obneroButtonControl.FontColor_2 = Color.White;
                // Active true means "not chosen". GetObneroFireStoppingSystems treats only
                // inactive buttons as selected.
                obneroButtonControl.Active = true;
                obneroButtonControl.Size = new Size(510, 40);
                // Each button toggles its own Active state; the state is read only later, by
                // GetObneroFireStoppingSystems.
                obneroButtonControl.Click += ObneroButtonControl_Click;
            }
        }

        /// <summary>
        /// A click flips Active, so a second click on the same button deselects it.
        /// </summary>
        private void ObneroButtonControl_Click(object sender, EventArgs e)
        {
            ObneroButtonControl obneroButtonControl = sender as ObneroButtonControl;
            if (obneroButtonControl == null)
                return;

            obneroButtonControl.Active = !obneroButtonControl.Active;
        }

        /// <summary>
        /// With selected true it returns only buttons with Active false; with selected false it
        /// returns every button. It returns null when the panel holds no buttons, but an empty list
        /// when buttons exist and none is toggled.
        /// </summary>
        public List<ObneroFireStoppingSystem> GetObneroFireStoppingSystems(bool selected = true)
        {
            if(FlowLayoutPanel_FireStoppingSystem == null || FlowLayoutPanel_FireStoppingSystem.Controls.Count == 0)
            {
                return null;
            }    

            List<ObneroFireStoppingSystem> result = new List<ObneroFireStoppingSystem>();

            // The loop casts every child. The panel must hold only ObneroButtonControl items, as
            // UpdateObneroFireStoppingSystems guarantees.
            foreach(ObneroButtonControl obneroButtonControl in FlowLayoutPanel_FireStoppingSystem.Controls)
            {
                if (selected && obneroButtonControl.Active)
                    continue;

                ObneroFireStoppingSystem obneroFireStoppingSystem = obneroButtonControl.Tag as ObneroFireStoppingSystem;
                if (obneroFireStoppingSystem == null)
                    continue;

                result.Add(obneroFireStoppingSystem);
            }

            return result;
        }

        /// <summary>
        /// Null from GetObneroFireStoppingSystems passes through. Each instance gets the current
        /// compartment and installation fields, either of which may be null.
        /// </summary>
        public List<ObneroFireStoppingSystemInstance> GetObneroFireStoppingSystemInstances(bool selected = true)
        {
            List<ObneroFireStoppingSystem> obneroFireStoppingSystems = GetObneroFireStoppingSystems(selected);
            if (obneroFireStoppingSystems == null)
                return null;

            List<ObneroFireStoppingSystemInstance> result = new List<ObneroFireStoppingSystemInstance>();
            foreach(ObneroFireStoppingSystem obneroFireStoppingSystem in obneroFireStoppingSystems)
            {
                if (obneroFireStoppingSystem == null)
                    continue;

                ObneroFireStoppingSystemInstance obneroFireStoppingSystemInstance = new ObneroFireStoppingSystemInstance(obneroCompartment, obneroInstallation, obneroFireStoppingSystem);
                if (obneroFireStoppingSystemInstance == null)
                    continue;

                result.Add(obneroFireStoppingSystemInstance);
            }

            return result;
        }

        /// <summary>
        /// The compartment is dropped only when the parsed combo value differs from its type. The
        /// updates then run in dependency order: fire resistance, then product types (which depend
        /// on compartmentation type), then materials (which depend on both), then the list.
        /// </summary>
        private void ComboBox_SystemCompartmentationType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (obneroCompartment != null)
            {
                ObneroSystemCompartmentationType obneroSystemCompartmentationType = obneroCompartment.ObneroSystemCompartmentationType;
                ObneroSystemCompartmentationType obneroSystemCompartmentationType_New = Melbetia.Translator.Query.Enum<ObneroSystemCompartmentationType>(Translator, ComboBox_SystemCompartmentationType.Text);

                if(obneroSystemCompartmentationType != obneroSystemCompartmentationType_New)
                {
                    obneroCompartment = null;
                }
            }

            UpdateFireResistance();
            UpdateObneroSystemPenetrationProductType();
            UpdateObneroSystemPenetrationMaterial();
            UpdateObneroFireStoppingSystems();
        }

        /// <summary>
        /// Keeps the current text, refills the items for the current type, then restores the text.
        /// Without a compartment the width is double.MaxValue; with one, the compartment's
        /// Thickness limits which classes are offered.
        /// </summary>
        private void UpdateFireResistance()
        {
            string text = ComboBox_FireResitance.Text;

            ComboBox_FireResitance.Items.Clear();

            ObneroSystemCompartmentationType obneroSystemCompartmentationType = GetObneroSystemCompartmentationType();
            if (obneroSystemCompartmentationType == ObneroSystemCompartmentationType.Undefined)
            {
                obneroSystemCompartmentationType = ObneroSystemCompartmentationType.RigidFloor;
            }

            double width = double.MaxValue;
            if (obneroCompartment != null)
            {
                width = obneroCompartment.Thickness;
            }

            List<int> fireResistances = Melbetia.Core.Obnero.Query.FireResistances(obneroSystemCompartmentationType, width);
            if (fireResistances != null && fireResistances.Count != 0)
            {
                ComboBox_FireResitance.Items.Add(string.Empty);

                foreach (int fireResistance in fireResistances)
                {
                    ComboBox_FireResitance.Items.Add(fireResistance);
                }
            }

            // Items are ints, and setting Text selects the item whose display text matches the
            // saved value.
            if (!string.IsNullOrWhiteSpace(text))
            {
                ComboBox_FireResitance.Text = text;
            }
        }

        /// <summary>
        /// An Undefined type is turned into null, which the manager treats as no restriction by
        /// type.
        /// </summary>
        private void UpdateObneroSystemPenetrationProductType()
        {
            ObneroSystemCompartmentationType? obneroSystemCompartmentationType = GetObneroSystemCompartmentationType();
            if (obneroSystemCompartmentationType == ObneroSystemCompartmentationType.Undefined)
                obneroSystemCompartmentationType = null;

            HashSet<ObneroSystemPenetrationProductType> obneroSystemPenetrationProductTypes = obneroSystemManager.GetObneroSystemPenetrationProductTypes(obneroSystemCompartmentationType);

            // The handler is detached while the items are cleared and the text restored. Otherwise
            // a selection change here would run
            // ComboBox_PenetrationProductType_SelectedIndexChanged and could clear the
            // installation.
            ComboBox_PenetrationProductType.SelectedIndexChanged -= ComboBox_PenetrationProductType_SelectedIndexChanged;
            string text = ComboBox_PenetrationProductType.Text;
            ComboBox_PenetrationProductType.Items.Clear();

            ComboBox_PenetrationProductType.Items.Add(string.Empty);
            foreach (ObneroSystemPenetrationProductType obneroSystemPenetrationProductType in obneroSystemPenetrationProductTypes)
            {
                if (obneroSystemPenetrationProductType == ObneroSystemPenetrationProductType.Undefined)
                    continue;

                string text_Text = Melbetia.Translator.Query.TranslateEnum(Translator, obneroSystemPenetrationProductType);
                ComboBox_PenetrationProductType.Items.Add(text_Text);

                // The previous choice is restored only if it is still offered; otherwise the combo
                // is left with no selection.
                if (text == text_Text)
                {
                    ComboBox_PenetrationProductType.Text = text_Text;
                }
            }

            ComboBox_PenetrationProductType.SelectedIndexChanged += ComboBox_PenetrationProductType_SelectedIndexChanged;
        }

        private void UpdateObneroSystemPenetrationMaterial()
        {
            ObneroSystemCompartmentationType? obneroSystemCompartmentationType = GetObneroSystemCompartmentationType();
            if (obneroSystemCompartmentationType == ObneroSystemCompartmentationType.Undefined)
                obneroSystemCompartmentationType = ObneroSystemCompartmentationType.Undefined;

            ObneroSystemPenetrationProductType? obneroSystemPenetrationProductType = GetObneroSystemPenetrationProductType();
            if (obneroSystemPenetrationProductType == ObneroSystemPenetrationProductType.Undefined)
                obneroSystemPenetrationProductType = null;

            HashSet<ObneroSystemPenetrationMaterial> obneroSystemPenetrationMaterials = obneroSystemManager.GetObneroSystemPenetrationMaterials(obneroSystemCompartmentationType, obneroSystemPenetrationProductType);

            // Detached for the same reason as in UpdateObneroSystemPenetrationProductType:
            // rebuilding the items must not trigger a list refresh partway through.
            ComboBox_PenetrationMaterial.SelectedIndexChanged -= ComboBox_PenetrationMaterial_SelectedIndexChanged;
            string text = ComboBox_PenetrationMaterial.Text;
            ComboBox_PenetrationMaterial.Items.Clear();

            ComboBox_PenetrationMaterial.Items.Add(string.Empty);
            foreach (ObneroSystemPenetrationMaterial obneroSystemPenetrationMaterial in obneroSystemPenetrationMaterials)
            {
                if (obneroSystemPenetrationMaterial == ObneroSystemPenetrationMaterial.Undefined)
                    continue;

                string text_Text = obneroSystemPenetrationMaterial.Description();
                ComboBox_PenetrationMaterial.Items.Add(text_Text);

                if (text == text_Text)
                {
                    ComboBox_PenetrationMaterial.Text = text_Text;
                }
            }

            ComboBox_PenetrationMaterial.SelectedIndexChanged += ComboBox_PenetrationMaterial_SelectedIndexChanged;
        }

        /// <summary>
        /// While a compartment is held, GetFireResistance still returns the compartment's value.
        /// This combo therefore changes the list only when no compartment is set, or when the
        /// compartment's value is -1.
        /// </summary>
        private void ComboBox_FireResitance_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateObneroFireStoppingSystems();
        }

        /// <summary>
        /// A product type that differs from the installation's clears the installation. That also
        /// resets the value labels, but it leaves the material combo text as it is. Materials are
        /// then refilled for the new product type before the list is rebuilt.
        /// </summary>
        private void ComboBox_PenetrationProductType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(obneroInstallation != null)
            {
                ObneroSystemPenetrationProductType obneroSystemPenetrationProductType = obneroInstallation.ObneroSystemPenetrationProductType;
                ObneroSystemPenetrationProductType obneroSystemPenetrationProductType_New = Melbetia.Translator.Query.Enum<ObneroSystemPenetrationProductType>(Translator, ComboBox_PenetrationProductType.Text);

                if (obneroSystemPenetrationProductType != obneroSystemPenetrationProductType_New)
                {
                    SetObneroInstallation(null);
                }
            }

            UpdateObneroSystemPenetrationMaterial();
            UpdateObneroFireStoppingSystems();
        }

        /// <summary>
        /// The installation is not cleared here, so while one is held its defined material still
        /// wins over this combo's text.
        /// </summary>
        private void ComboBox_PenetrationMaterial_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateObneroFireStoppingSystems();
        }

        /// <summary>
        /// Disposes the designer components container before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout, wires the SelectedIndexChanged, Click and Load handlers, and is
        /// called by both constructors. In the second constructor the manager is assigned first, so
        /// it is set before any of these handlers can run.
        /// </summary>
        private void InitializeComponent()
        {
            Label_Compartment = new Label();
            ComboBox_SystemCompartmentationType = new ComboBox();
            Label_ConstructionType = new Label();
            Label_FireResistance = new Label();
            ComboBox_FireResitance = new ComboBox();
            GroupBox_Filters = new GroupBox();
            ObneroButtonControl_SelectInstallation = new ObneroButtonControl();
            ObneroButtonControl_SelectCompartment = new ObneroButtonControl();
            Label_Insulation = new Label();
            Label_Diameter = new Label();
            ComboBox_PenetrationProductType = new ComboBox();
            Label_MaterialType = new Label();
            ComboBox_PenetrationMaterial = new ComboBox();
            Label_PenetrationProductType = new Label();
            Label_Installation = new Label();
            Label_DiameterValue = new Label();
            Label_InsulationValue = new Label();
            GroupBox_FireStoppingSystems = new GroupBox();
            FlowLayoutPanel_FireStoppingSystem = new FlowLayoutPanel();
            ObneroButtonControl_Insert = new ObneroButtonControl();
            fileSystemWatcher1 = new System.IO.FileSystemWatcher();
            GroupBox_Filters.SuspendLayout();
            GroupBox_FireStoppingSystems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)fileSystemWatcher1).BeginInit();
            SuspendLayout();
            // 
            // Label_Compartment
            // 
            Label_Compartment.AutoSize = true;
            Label_Compartment.Font = new Font("Segoe UI", 10.2F, FontStyle.Bold, GraphicsUnit.Point, 238);
            Label_Compartment.ForeColor = Color.Gray;
            Label_Compartment.Location = new Point(6, 47);
            Label_Compartment.Name = "Label_Compartment";
            Label_Compartment.Size = new Size(111, 23);
            Label_Compartment.TabIndex = 12;
            Label_Compartment.Text = "PRZEGRODA";
            // 
            // ComboBox_SystemCompartmentationType
            // 
            ComboBox_SystemCompartmentationType.DropDownStyle = ComboBoxStyle.DropDownList;
            ComboBox_SystemCompartmentationType.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 238);
            ComboBox_SystemCompartmentationType.FormattingEnabled = true;
            ComboBox_SystemCompartmentationType.Location = new Point(6, 98);
            ComboBox_SystemCompartmentationType.Name = "ComboBox_SystemCompartmentationType";
            ComboBox_SystemCompartmentationType.Size = new Size(238, 28);
            ComboBox_SystemCompartmentationType.TabIndex = 13;
            ComboBox_SystemCompartmentationType.SelectedIndexChanged += ComboBox_SystemCompartmentationType_SelectedIndexChanged;
            // 
            // Label_ConstructionType
            // 
            Label_ConstructionType.AutoSize = true;
            Label_ConstructionType.Font = new Font("Segoe UI", 7.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            Label_ConstructionType.ForeColor = Color.Black;
            Label_ConstructionType.Location = new Point(10, 74);
            Label_ConstructionType.Name = "Label_ConstructionType";
            Label_ConstructionType.Size = new Size(86, 15);
            Label_ConstructionType.TabIndex = 14;
            Label_ConstructionType.Text = "Typ konstrukcji";
            // 
            // Label_FireResistance
            // 
            Label_FireResistance.AutoSize = true;
            Label_FireResistance.Font = new Font("Segoe UI", 7.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            Label_FireResistance.ForeColor = Color.Black;
            Label_FireResistance.Location = new Point(10, 147);
            Label_FireResistance.Name = "Label_FireResistance";
            Label_FireResistance.Size = new Size(149, 15);
            Label_FireResistance.TabIndex = 16;
            Label_FireResistance.Text = "Klasa odporności ogniowej";
            // 
            // ComboBox_FireResitance
            // 
            ComboBox_FireResitance.DropDownStyle = ComboBoxStyle.DropDownList;
            ComboBox_FireResitance.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 238);
            ComboBox_FireResitance.FormattingEnabled = true;
            ComboBox_FireResitance.Location = new Point(6, 171);
            ComboBox_FireResitance.Name = "ComboBox_FireResitance";
            ComboBox_FireResitance.Size = new Size(238, 28);
            ComboBox_FireResitance.TabIndex = 15;
            ComboBox_FireResitance.SelectedIndexChanged += ComboBox_FireResitance_SelectedIndexChanged;
            // 
            // GroupBox_Filters
            // 
            GroupBox_Filters.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            GroupBox_Filters.Controls.Add(ObneroButtonControl_SelectInstallation);
            GroupBox_Filters.Controls.Add(ObneroButtonControl_SelectCompartment);
            GroupBox_Filters.Controls.Add(Label_Compartment);
            GroupBox_Filters.Controls.Add(ComboBox_SystemCompartmentationType);
            GroupBox_Filters.Controls.Add(Label_ConstructionType);
            GroupBox_Filters.Controls.Add(Label_FireResistance);
            GroupBox_Filters.Controls.Add(ComboBox_FireResitance);
            GroupBox_Filters.Controls.Add(Label_Insulation);
            GroupBox_Filters.Controls.Add(Label_Diameter);
            GroupBox_Filters.Controls.Add(ComboBox_PenetrationProductType);
            GroupBox_Filters.Controls.Add(Label_MaterialType);
            GroupBox_Filters.Controls.Add(ComboBox_PenetrationMaterial);
            GroupBox_Filters.Controls.Add(Label_PenetrationProductType);
            GroupBox_Filters.Controls.Add(Label_Installation);
            GroupBox_Filters.Controls.Add(Label_DiameterValue);
            GroupBox_Filters.Controls.Add(Label_InsulationValue);
            GroupBox_Filters.Font = new Font("Segoe UI", 10.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            GroupBox_Filters.ForeColor = Color.Gray;
            GroupBox_Filters.Location = new Point(3, 3);
            GroupBox_Filters.Name = "GroupBox_Filters";
            GroupBox_Filters.Size = new Size(531, 521);
            GroupBox_Filters.TabIndex = 17;
            GroupBox_Filters.TabStop = false;
            GroupBox_Filters.Text = "Filtry";
            // 
            // ObneroButtonControl_SelectInstallation
            // 
            ObneroButtonControl_SelectInstallation.Active = true;
            ObneroButtonControl_SelectInstallation.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ObneroButtonControl_SelectInstallation.BackColor = Color.FromArgb(72, 162, 230);
            ObneroButtonControl_SelectInstallation.BackColor_1 = Color.FromArgb(72, 162, 230);
            ObneroButtonControl_SelectInstallation.BackColor_2 = Color.FromArgb(34, 36, 105);
            ObneroButtonControl_SelectInstallation.Cursor = Cursors.Hand;
            ObneroButtonControl_SelectInstallation.Description = "WYBIERZ ELEMENT INSTALACJI";
            ObneroButtonControl_SelectInstallation.Font = new Font("Segoe UI", 7.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            ObneroButtonControl_SelectInstallation.FontColor_1 = Color.White;
            ObneroButtonControl_SelectInstallation.FontColor_2 = Color.White;
            ObneroButtonControl_SelectInstallation.ForeColor = Color.White;
            ObneroButtonControl_SelectInstallation.Location = new Point(388, 356);
            ObneroButtonControl_SelectInstallation.Name = "ObneroButtonControl_SelectInstallation";
            ObneroButtonControl_SelectInstallation.Size = new Size(130, 45);
            ObneroButtonControl_SelectInstallation.TabIndex = 22;
            ObneroButtonControl_SelectInstallation.Click += ObneroButtonControl_SelectInstallation_Click;
            // 
            // ObneroButtonControl_SelectCompartment
            // 
            ObneroButtonControl_SelectCompartment.Active = true;
            ObneroButtonControl_SelectCompartment.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ObneroButtonControl_SelectCompartment.BackColor = Color.FromArgb(72, 162, 230);
            ObneroButtonControl_SelectCompartment.BackColor_1 = Color.FromArgb(72, 162, 230);
            ObneroButtonControl_SelectCompartment.BackColor_2 = Color.FromArgb(34, 36, 105);
            ObneroButtonControl_SelectCompartment.Cursor = Cursors.Hand;
            ObneroButtonControl_SelectCompartment.Description = "WYBIERZ PRZEGRODE";
            ObneroButtonControl_SelectCompartment.Font = new Font("Segoe UI", 7.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            ObneroButtonControl_SelectCompartment.FontColor_1 = Color.White;
            ObneroButtonControl_SelectCompartment.FontColor_2 = Color.White;
            ObneroButtonControl_SelectCompartment.ForeColor = Color.White;
            ObneroButtonControl_SelectCompartment.Location = new Point(388, 98);
            ObneroButtonControl_SelectCompartment.Name = "ObneroButtonControl_SelectCompartment";
            ObneroButtonControl_SelectCompartment.Size = new Size(130, 45);
            ObneroButtonControl_SelectCompartment.TabIndex = 21;
            ObneroButtonControl_SelectCompartment.Click += ObneroButtonControl_SelectCompartment_Click;
            // 
            // Label_Insulation
            // 
            Label_Insulation.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            Label_Insulation.AutoSize = true;
            Label_Insulation.Font = new Font("Segoe UI", 7.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            Label_Insulation.ForeColor = Color.Black;
            Label_Insulation.Location = new Point(263, 405);
            Label_Insulation.Name = "Label_Insulation";
            Label_Insulation.Size = new Size(46, 15);
            Label_Insulation.TabIndex = 18;
            Label_Insulation.Text = "Izolacja";
            // 
            // Label_Diameter
            // 
            Label_Diameter.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            Label_Diameter.AutoSize = true;
            Label_Diameter.Font = new Font("Segoe UI", 7.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            Label_Diameter.ForeColor = Color.Black;
            Label_Diameter.Location = new Point(263, 332);
            Label_Diameter.Name = "Label_Diameter";
            Label_Diameter.Size = new Size(112, 15);
            Label_Diameter.TabIndex = 17;
            Label_Diameter.Text = "Średnica nominalna";
            // 
            // ComboBox_PenetrationProductType
            // 
            ComboBox_PenetrationProductType.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            ComboBox_PenetrationProductType.DropDownStyle = ComboBoxStyle.DropDownList;
            ComboBox_PenetrationProductType.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 238);
            ComboBox_PenetrationProductType.FormattingEnabled = true;
            ComboBox_PenetrationProductType.Location = new Point(16, 356);
            ComboBox_PenetrationProductType.Name = "ComboBox_PenetrationProductType";
            ComboBox_PenetrationProductType.Size = new Size(228, 28);
            ComboBox_PenetrationProductType.TabIndex = 13;
            ComboBox_PenetrationProductType.SelectedIndexChanged += ComboBox_PenetrationProductType_SelectedIndexChanged;
            // 
            // Label_MaterialType
            // 
            Label_MaterialType.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            Label_MaterialType.AutoSize = true;
            Label_MaterialType.Font = new Font("Segoe UI", 7.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            Label_MaterialType.ForeColor = Color.Black;
            Label_MaterialType.Location = new Point(20, 405);
            Label_MaterialType.Name = "Label_MaterialType";
            Label_MaterialType.Size = new Size(78, 15);
            Label_MaterialType.TabIndex = 16;
            Label_MaterialType.Text = "Typ Materiału";
            // 
            // ComboBox_PenetrationMaterial
            // 
            ComboBox_PenetrationMaterial.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            ComboBox_PenetrationMaterial.DropDownStyle = ComboBoxStyle.DropDownList;
            ComboBox_PenetrationMaterial.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 238);
            ComboBox_PenetrationMaterial.FormattingEnabled = true;
            ComboBox_PenetrationMaterial.Location = new Point(16, 429);
            ComboBox_PenetrationMaterial.Name = "ComboBox_PenetrationMaterial";
            ComboBox_PenetrationMaterial.Size = new Size(228, 28);
            ComboBox_PenetrationMaterial.TabIndex = 15;
            ComboBox_PenetrationMaterial.SelectedIndexChanged += ComboBox_PenetrationMaterial_SelectedIndexChanged;
            // 
            // Label_PenetrationProductType
            // 
            Label_PenetrationProductType.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            Label_PenetrationProductType.AutoSize = true;
            Label_PenetrationProductType.Font = new Font("Segoe UI", 7.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            Label_PenetrationProductType.ForeColor = Color.Black;
            Label_PenetrationProductType.Location = new Point(20, 332);
            Label_PenetrationProductType.Name = "Label_PenetrationProductType";
            Label_PenetrationProductType.Size = new Size(90, 15);
            Label_PenetrationProductType.TabIndex = 14;
            Label_PenetrationProductType.Text = "Rodzaj Przejścia";
            // 
            // Label_Installation
            // 
            Label_Installation.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            Label_Installation.AutoSize = true;
            Label_Installation.Font = new Font("Segoe UI", 10.2F, FontStyle.Bold, GraphicsUnit.Point, 238);
            Label_Installation.ForeColor = Color.Gray;
            Label_Installation.Location = new Point(13, 300);
            Label_Installation.Name = "Label_Installation";
            Label_Installation.Size = new Size(184, 23);
            Label_Installation.TabIndex = 12;
            Label_Installation.Text = "ELEMENT INSTALACJI";
            // 
            // Label_DiameterValue
            // 
            Label_DiameterValue.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            Label_DiameterValue.AutoSize = true;
            Label_DiameterValue.Font = new Font("Segoe UI", 7.8F, FontStyle.Regular, GraphicsUnit.Point, 238);
            Label_DiameterValue.ForeColor = Color.Gray;
            Label_DiameterValue.Location = new Point(263, 363);
            Label_DiameterValue.Name = "Label_DiameterValue";
            Label_DiameterValue.Size = new Size(33, 19);
            Label_DiameterValue.TabIndex = 19;
            Label_DiameterValue.Text = "100";
            // 
            // Label_InsulationValue
            // 
            Label_InsulationValue.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            Label_InsulationValue.AutoSize = true;
            Label_InsulationValue.Font = new Font("Segoe UI", 7.8F, FontStyle.Regular, GraphicsUnit.Point, 238);
            Label_InsulationValue.ForeColor = Color.Gray;
            Label_InsulationValue.Location = new Point(263, 436);
            Label_InsulationValue.Name = "Label_InsulationValue";
            Label_InsulationValue.Size = new Size(33, 19);
            Label_InsulationValue.TabIndex = 20;
            Label_InsulationValue.Text = "100";
            // 
            // GroupBox_FireStoppingSystems
            // 
            GroupBox_FireStoppingSystems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            GroupBox_FireStoppingSystems.Controls.Add(FlowLayoutPanel_FireStoppingSystem);
            GroupBox_FireStoppingSystems.Controls.Add(ObneroButtonControl_Insert);
            GroupBox_FireStoppingSystems.Font = new Font("Segoe UI", 10.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            GroupBox_FireStoppingSystems.ForeColor = Color.Gray;
            GroupBox_FireStoppingSystems.Location = new Point(540, 3);
            GroupBox_FireStoppingSystems.Name = "GroupBox_FireStoppingSystems";
            GroupBox_FireStoppingSystems.Size = new Size(334, 521);
            GroupBox_FireStoppingSystems.TabIndex = 18;
            GroupBox_FireStoppingSystems.TabStop = false;
            GroupBox_FireStoppingSystems.Text = "Sugerowane Rozwiązania";
            // 
            // FlowLayoutPanel_FireStoppingSystem
            // 
            FlowLayoutPanel_FireStoppingSystem.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            FlowLayoutPanel_FireStoppingSystem.AutoSize = true;
            FlowLayoutPanel_FireStoppingSystem.FlowDirection = FlowDirection.TopDown;
            FlowLayoutPanel_FireStoppingSystem.Font = new Font("Segoe UI", 10.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            FlowLayoutPanel_FireStoppingSystem.Location = new Point(6, 26);
            FlowLayoutPanel_FireStoppingSystem.Name = "FlowLayoutPanel_FireStoppingSystem";
            FlowLayoutPanel_FireStoppingSystem.Size = new Size(322, 424);
            FlowLayoutPanel_FireStoppingSystem.TabIndex = 13;
            FlowLayoutPanel_FireStoppingSystem.WrapContents = false;
            // 
            // ObneroButtonControl_Insert
            // 
            ObneroButtonControl_Insert.Active = true;
            ObneroButtonControl_Insert.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ObneroButtonControl_Insert.BackColor = Color.FromArgb(72, 162, 230);
            ObneroButtonControl_Insert.BackColor_1 = Color.FromArgb(72, 162, 230);
            ObneroButtonControl_Insert.BackColor_2 = Color.FromArgb(34, 36, 105);
            ObneroButtonControl_Insert.Cursor = Cursors.Hand;
            ObneroButtonControl_Insert.Description = "WSTAW DO PROJEKTU";
            ObneroButtonControl_Insert.Font = new Font("Segoe UI", 7.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            ObneroButtonControl_Insert.FontColor_1 = Color.White;
            ObneroButtonControl_Insert.FontColor_2 = Color.White;
            ObneroButtonControl_Insert.ForeColor = Color.White;
            ObneroButtonControl_Insert.Location = new Point(6, 456);
            ObneroButtonControl_Insert.Name = "ObneroButtonControl_Insert";
            ObneroButtonControl_Insert.Size = new Size(322, 59);
            ObneroButtonControl_Insert.TabIndex = 12;
            ObneroButtonControl_Insert.Click += ObneroButtonControl_Insert_Click;
            // 
            // fileSystemWatcher1
            // 
            fileSystemWatcher1.EnableRaisingEvents = true;
            fileSystemWatcher1.SynchronizingObject = this;
            // 
            // LoadObneroFireStoppingSystemControl
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(240, 250, 254);
            Controls.Add(GroupBox_FireStoppingSystems);
            Controls.Add(GroupBox_Filters);
            Name = "LoadObneroFireStoppingSystemControl";
            Size = new Size(877, 527);
            Load += LoadObneroFireStoppingSystemControl_Load;
            GroupBox_Filters.ResumeLayout(false);
            GroupBox_Filters.PerformLayout();
            GroupBox_FireStoppingSystems.ResumeLayout(false);
            GroupBox_FireStoppingSystems.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)fileSystemWatcher1).EndInit();
            ResumeLayout(false);
        }
    }
}
