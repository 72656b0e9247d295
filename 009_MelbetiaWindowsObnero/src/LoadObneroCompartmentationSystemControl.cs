/*
 * A WinForms panel that narrows the manager's compartmentation systems through cascading filter
 * combos and lists every instance of each matching system as a toggle button. The filters are
 * construction type, fire resistance, kind, option and lagging thickness. Each combo's change
 * handler rebuilds the combos below it, upstream first, then calls LoadResults; each loader
 * queries the manager again and filters by the current text of the combos above it. A separate
 * equipment section offers equipment for the chosen construction type. The insert,
 * element-selection and surface-selection buttons raise UserActionRequested with an action and
 * then subscribe to its completion; picked casing instances are kept in a field and attached to
 * instances at insert time.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Melbetia.Core.Obnero;

namespace Melbetia.Windows.Obnero
{
    /// <summary>
    /// Keeps no system data of its own beyond the picked casing instances. The combo texts are the
    /// filter state, and each getter parses them again on every call, so the shown lists and the
    /// returned systems stay in step only while the loaders below rebuild the combo items.
    /// </summary>
    public class LoadObneroCompartmentationSystemControl : UserControl
    {

        /// <summary>
        /// Source of compartmentation and casing systems; each loader and
        /// GetObneroCompartmentationSystems query it again on every call instead of caching a list.
        /// </summary>
        private ObneroSystemManager obneroSystemManager;

        /// <summary>
        /// Casing instances from the last element selection, null until one completes; replaced on
        /// each completion, read by surface selection, and attached to every instance returned by
        /// GetObneroCompartmentationInstances.
        /// </summary>
        private List<ObneroCasingInstance> obneroCasingInstances;

        private Label Label_Compartment;
        private ComboBox ComboBox_ObneroCompartmentationType;
        private Label Label_ObneroCompartmentationType;
        private Label Label_FireResistance;
        private ComboBox ComboBox_FireResitance;
        private GroupBox GroupBox_Filters;
        private ComboBox ComboBox_EquipmentType;
        private Label Label_EquipmentFireResistance;
        private ComboBox ComboBox_EquipmentFireResistance;
        private Label Label_EquipmentType;
        private GroupBox GroupBox_FireStoppingSystems;
        private ObneroButtonControl ObneroButtonControl_InsertEquipment;
        private ObneroButtonControl ObneroButtonControl_Insert;
        private FlowLayoutPanel FlowLayoutPanel_CompartmentationSystem;
        private ComboBox ComboBox_Option;
        private Label Label_Option;
        private ComboBox ComboBox_Kind;
        private Label Label_Kind;
        private ObneroButtonControl ObneroButtonControl_SelectSurface;
        private ObneroButtonControl ObneroButtonControl_SelectCasing;
        private ComboBox ComboBox_LaggingThickness;
        private Label Label_LaggingThickness;
        private Label Label_Equipment;

        private IContainer components = null;

        /// <summary>
        /// Raised with a new action object for each insert or selection request; the click handlers
        /// subscribe to that action's completion only after this invocation returns.
        /// </summary>
        public event UserActionRequestedEventHandler UserActionRequested;

        /// <summary>
        /// Leaves obneroSystemManager null, and the loaders call it directly.
        /// </summary>
        public LoadObneroCompartmentationSystemControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The manager must be non-null by the time the Load event runs, because the loaders query
        /// it as soon as the control loads.
        /// </summary>
        public LoadObneroCompartmentationSystemControl(ObneroSystemManager obneroSystemManager)
        {
            this.obneroSystemManager = obneroSystemManager;
            InitializeComponent();
        }

        /// <summary>
        /// Passed to every translate and parse call: combo items are produced with it and the
        /// getters parse combo text back with it, so items written under one translator are read
        /// back under whichever one is set at read time.
        /// </summary>
        public Translator.Translator Translator { get; set; }

        /// <summary>
        /// Fills the construction-type combo with the translated name of each enum value and keeps
        /// the earlier choice when that name is still an item.
        /// </summary>
        private void LoadObneroCompartmentationTypes()
        {
            // Saved first because clearing the items also drops the current selection and its
            // text.
            string text = ComboBox_ObneroCompartmentationType.Text;

            ComboBox_ObneroCompartmentationType.Items.Clear();
            foreach(ObneroCompartmentationType obneroCompartmentationType in Enum.GetValues(typeof(ObneroCompartmentationType)))
            {
                // Undefined is left out, so the user cannot pick the value that the getters use to
                // mean no type filter.
                if (obneroCompartmentationType == ObneroCompartmentationType.Undefined)
                    continue;

                // The display text must round-trip: GetObneroCompartmentationType maps exactly
                // this string back to the enum with TryGetEnum.
                string value = Melbetia.Translator.Query.TranslateEnum(Translator, obneroCompartmentationType);
                ComboBox_ObneroCompartmentationType.Items.Add(value);
            }

            // Blank text is not restored, so an empty combo stays empty instead of being forced to
            // an item.
            if(!string.IsNullOrWhiteSpace(text))
            {
                ComboBox_ObneroCompartmentationType.Text = text;
            }
        }

        /// <summary>
        /// Lists the distinct fire-resistance values of the systems, narrowed to the chosen
        /// construction type when one is set. The items are the doubles from FirePreformance, shown
        /// as numbers, which GetObneroFirePerformance later turns back into the enum.
        /// </summary>
        private void LoadFireResistances()
        {
            string text = ComboBox_FireResitance.Text;

            ComboBox_FireResitance.Items.Clear();

            List<ObneroCompartmentationSystem> obneroCompartmentationSystems = obneroSystemManager.GetObneroSystems<ObneroCompartmentationSystem>(ObneroSystemType.Compartmentation);
            if (obneroCompartmentationSystems != null)
            {
                ObneroCompartmentationType obneroCompartmentationType = GetObneroCompartmentationType();
                if (obneroCompartmentationType != ObneroCompartmentationType.Undefined)
                    obneroCompartmentationSystems.RemoveAll(x => x.ObneroCompartmentationType != obneroCompartmentationType);

                // The set removes duplicates; for example, systems rated 60, 60 and 120 give the
                // two items 60 and 120 after the ascending sort.
                HashSet<double> resistances = new HashSet<double>();
                foreach (ObneroCompartmentationSystem obneroCompartmentationSystem in obneroCompartmentationSystems)
                    resistances.Add(obneroCompartmentationSystem.ObneroFirePerformance.FirePreformance());

                List<double> resistances_Sorted = resistances.ToList();
                resistances_Sorted.Sort();
                
                foreach (double resistance in resistances_Sorted)
                {
                    // A NaN value never becomes an item.
                    if (double.IsNaN(resistance))
                        continue;

                    ComboBox_FireResitance.Items.Add(resistance);
                }
            }

            // Reapplying the old text reselects the same value when it is still listed. Changing
            // the selection here can raise SelectedIndexChanged, so the cascade handlers may run
            // in the middle of this reload.
            if (!string.IsNullOrWhiteSpace(text))
            {
                ComboBox_FireResitance.Text = text;
            }

            // With exactly one candidate it is selected, so a filter that admits only one value
            // needs no choice from the user; with no items the combo stays empty and the fire
            // filter is off.
            if (ComboBox_FireResitance.Items.Count == 1)
            {
                ComboBox_FireResitance.Text = ComboBox_FireResitance.Items[0].ToString();
            }
        }
        
        /// <summary>
        /// Lists lagging-thickness strings of systems whose reinforced component matches the one
        /// parsed from the kind combo, then picks a default option. When the kind does not parse to
        /// a reinforced component, the combo is left empty and no default option is set.
        /// </summary>
        private void LoadLaggingThicknesses()
        {
            string text = ComboBox_LaggingThickness.Text;

            ComboBox_LaggingThickness.Items.Clear();

            ObneroReinforcedComponent obneroReinforcedComponent = GetObneroReinforcedComponent();
            if (obneroReinforcedComponent == ObneroReinforcedComponent.Undefined)
                return;

            List<ObneroCompartmentationSystem> obneroCompartmentationSystems = obneroSystemManager.GetObneroSystems<ObneroCompartmentationSystem>(ObneroSystemType.Compartmentation);
            if (obneroCompartmentationSystems != null)
            {
                // Only systems that declare a lagging thickness count, and null entries are
                // dropped before their members are read.
                obneroCompartmentationSystems.RemoveAll(x => x == null || x.ObneroReinforcedComponent != obneroReinforcedComponent || !x.HasLaggingThickness);

                // The second sort, by minimum thickness, runs last and sets the order in which the
                // strings are collected.
                obneroCompartmentationSystems.Sort((x, y) => x.LaggingThickness_Max.CompareTo(y.LaggingThickness_Max));
                obneroCompartmentationSystems.Sort((x, y) => x.LaggingThickness_Min.CompareTo(y.LaggingThickness_Min));

                // Blank strings are skipped and repeats collapse, so systems that share one
                // thickness text yield a single item.
                HashSet<string> laggingThicknesses = new HashSet<string>();
                foreach (ObneroCompartmentationSystem obneroCompartmentationSystem in obneroCompartmentationSystems)
                {
                    string laggingThickness = obneroCompartmentationSystem.LaggingThickness;
                    if (string.IsNullOrWhiteSpace(laggingThickness))
                        continue;

                    laggingThicknesses.Add(laggingThickness);
                }

                foreach (string laggingThickness in laggingThicknesses)
                {
                    ComboBox_LaggingThickness.Items.Add(laggingThickness);
                }
            }

            if (!string.IsNullOrWhiteSpace(text))
            {
                ComboBox_LaggingThickness.Text = text;
            }

            if (ComboBox_LaggingThickness.Items.Count == 1)
            {
                ComboBox_LaggingThickness.Text = ComboBox_LaggingThickness.Items[0].ToString();
            }

            // This acts only when no option is chosen yet: it selects the first option item, in
            // list order, whose text contains the character 4. Every path that reaches here
            // through LoadReinforcedComponent runs LoadOptions first, so the option items are
            // already current.
            if(string.IsNullOrWhiteSpace(ComboBox_Option.Text))
            {
                foreach(object @object in ComboBox_Option.Items)
                {
                    if(@object.ToString().Contains(4.ToString()))
                    {
                        ComboBox_Option.SelectedItem = @object;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Lists the distinct, sorted Kind strings of systems that pass the construction-type and
        /// fire-resistance filters; an Undefined filter does not narrow the list.
        /// </summary>
        private void LoadKinds()
        {
            string text = ComboBox_Kind.Text;

            ComboBox_Kind.Items.Clear();

            List<ObneroCompartmentationSystem> obneroCompartmentationSystems = obneroSystemManager.GetObneroSystems<ObneroCompartmentationSystem>(ObneroSystemType.Compartmentation);
            if (obneroCompartmentationSystems != null)
            {
                ObneroCompartmentationType obneroCompartmentationType = GetObneroCompartmentationType();
                if (obneroCompartmentationType != ObneroCompartmentationType.Undefined)
                    obneroCompartmentationSystems.RemoveAll(x => x.ObneroCompartmentationType != obneroCompartmentationType);

                ObneroFirePerformance obneroFirePerformance = GetObneroFirePerformance();
                if (obneroFirePerformance != ObneroFirePerformance.Undefined)
                    obneroCompartmentationSystems.RemoveAll(x => x.ObneroFirePerformance != obneroFirePerformance);

                HashSet<string> types = new HashSet<string>();
                foreach (ObneroCompartmentationSystem obneroCompartmentationSystem in obneroCompartmentationSystems)
                    types.Add(obneroCompartmentationSystem.Kind);

                List<string> types_Sorted = types.ToList();
                types_Sorted.Sort();

                foreach (string type in types_Sorted)
                {
                    ComboBox_Kind.Items.Add(type);
                }
            }

            if (!string.IsNullOrWhiteSpace(text))
            {
                ComboBox_Kind.Text = text;
            }

            if (ComboBox_Kind.Items.Count == 1)
            {
                ComboBox_Kind.Text = ComboBox_Kind.Items[0].ToString();
            }
        }
        
        /// <summary>
        /// Lists the distinct, sorted, non-blank Option strings of systems that pass the type,
        /// fire-resistance and kind filters.
        /// </summary>
        private void LoadOptions()
        {
            string text = ComboBox_Option.Text;

            ComboBox_Option.Items.Clear();

            List<ObneroCompartmentationSystem> obneroCompartmentationSystems = obneroSystemManager.GetObneroSystems<ObneroCompartmentationSystem>(ObneroSystemType.Compartmentation);
            if (obneroCompartmentationSystems != null)
            {
                ObneroCompartmentationType obneroCompartmentationType = GetObneroCompartmentationType();
                if (obneroCompartmentationType != ObneroCompartmentationType.Undefined)
                    obneroCompartmentationSystems.RemoveAll(x => x.ObneroCompartmentationType != obneroCompartmentationType);

                ObneroFirePerformance obneroFirePerformance = GetObneroFirePerformance();
                if (obneroFirePerformance != ObneroFirePerformance.Undefined)
                    obneroCompartmentationSystems.RemoveAll(x => x.ObneroFirePerformance != obneroFirePerformance);

                // Kind is compared as raw text, so a blank kind combo keeps every kind.
                string kind = GetKind();
                if(!string.IsNullOrWhiteSpace(kind))
                    obneroCompartmentationSystems.RemoveAll(x => x.Kind != kind);

                HashSet<string> options = new HashSet<string>();
                foreach (ObneroCompartmentationSystem obneroCompartmentationSystem in obneroCompartmentationSystems)
                {
                    string option = obneroCompartmentationSystem.Option;
                    if (string.IsNullOrWhiteSpace(option))
                        continue;

                    options.Add(option);
                }

                List<string> options_Sorted = options.ToList();
                options_Sorted.Sort();

                foreach (string option in options_Sorted)
                {
                    ComboBox_Option.Items.Add(option);
                }
            }

            if (!string.IsNullOrWhiteSpace(text))
            {
                ComboBox_Option.Text = text;
            }

            if (ComboBox_Option.Items.Count == 1)
            {
                ComboBox_Option.Text = ComboBox_Option.Items[0].ToString();
            }

            if (ComboBox_Option.Items.Count == 1)
            {
                ComboBox_Option.Text = ComboBox_Option.Items[0].ToString();
            }

            // The option combo and its label are hidden when no system offers an option. Its empty
            // text then means no option filter in GetObneroCompartmentationSystems.
            ComboBox_Option.Visible = ComboBox_Option.Items.Count > 0;
            Label_Option.Visible = ComboBox_Option.Visible;
        }

        /// <summary>
        /// Returns Undefined for blank text, and the loaders read Undefined as no construction-type
        /// filter.
        /// </summary>
        public ObneroCompartmentationType GetObneroCompartmentationType()
        {
            string text = ComboBox_ObneroCompartmentationType.Text;
            if (string.IsNullOrWhiteSpace(text))
                return ObneroCompartmentationType.Undefined;

            ObneroCompartmentationType result;
            // A failed parse is treated like blank text, so the type filter is off.
            if (!Melbetia.Translator.Query.TryGetEnum(Translator, text, out result))
                return ObneroCompartmentationType.Undefined;

            return result;
        }

        /// <summary>
        /// This reads the kind combo, not a separate control. A kind whose text the translator maps
        /// to a reinforced component turns on the lagging-thickness controls and the thickness
        /// filter; any other kind yields Undefined.
        /// </summary>
        public ObneroReinforcedComponent GetObneroReinforcedComponent()
        {
            string text = ComboBox_Kind.Text;
            if (string.IsNullOrWhiteSpace(text))
                return ObneroReinforcedComponent.Undefined;

            ObneroReinforcedComponent result;
            if (!Melbetia.Translator.Query.TryGetEnum(Translator, text, out result))
                return ObneroReinforcedComponent.Undefined;

            return result;
        }

        /// <summary>
        /// The combo items are numbers from FirePreformance, so the text is parsed as an enum name
        /// first and, if that gives Undefined, tried again with an R prefix; for example, "60" is
        /// tried as "60" and then as "R60".
        /// </summary>
        public ObneroFirePerformance GetObneroFirePerformance()
        {
            string text = ComboBox_FireResitance.Text;
            if (string.IsNullOrWhiteSpace(text))
                return ObneroFirePerformance.Undefined;

            ObneroFirePerformance obneroFirePerformance = SAM.Core.Query.Enum<ObneroFirePerformance>(text);
            if(obneroFirePerformance == ObneroFirePerformance.Undefined)
            {
                obneroFirePerformance = SAM.Core.Query.Enum<ObneroFirePerformance>(string.Format("R{0}", text));
            }
                
            return obneroFirePerformance;
        }

        /// <summary>
        /// Raw combo text; an empty kind means no kind filter in the loaders and in
        /// GetObneroCompartmentationSystems.
        /// </summary>
        public string GetKind()
        {
            return ComboBox_Kind.Text;
        }

        public string GetOption()
        {
            return ComboBox_Option.Text;
        }

        /// <summary>
        /// Sets which element-selection buttons and lagging-thickness controls are visible from the
        /// reinforced component parsed from the kind, then rebuilds the thickness list. Everything
        /// is hidden first, so a kind that no longer parses leaves all four controls hidden.
        /// </summary>
        private void LoadReinforcedComponent()
        {
            ObneroButtonControl_SelectCasing.Visible = false;
            ObneroButtonControl_SelectSurface.Visible = false;
            Label_LaggingThickness.Visible = false;
            ComboBox_LaggingThickness.Visible = false;
            ObneroReinforcedComponent obneroReinforcedComponent = GetObneroReinforcedComponent();
            // Element and surface selection are offered only for reinforced columns and beams; any
            // other defined component gets the thickness controls alone.
            if (obneroReinforcedComponent == ObneroReinforcedComponent.ReinforcedColumn || obneroReinforcedComponent == ObneroReinforcedComponent.ReinforcedBeam)
            {
                ObneroButtonControl_SelectCasing.Visible = true;
                ObneroButtonControl_SelectSurface.Visible = true;
            }

            if (obneroReinforcedComponent != ObneroReinforcedComponent.Undefined)
            {
                Label_LaggingThickness.Visible = true;
                ComboBox_LaggingThickness.Visible = true;
            }

            // Runs even when the controls are hidden, so a kind that is no longer a reinforced
            // component clears the old thickness items.
            LoadLaggingThicknesses();
        }

        /// <summary>
        /// The first fill runs in dependency order: the construction types exist before anything
        /// filters on them, and the options exist before LoadReinforcedComponent may pick a default
        /// option. Neither the results nor the equipment are built here; they appear after the
        /// first change of construction type.
        /// </summary>
        private void LoadObneroCompartmentationSystemControl_Load(object sender, EventArgs e)
        {
            LoadObneroCompartmentationTypes();
            LoadFireResistances();
            LoadKinds();
            LoadOptions();
            LoadReinforcedComponent();
        }

        /// <summary>
        /// A new construction type changes every list below it, so each is rebuilt from the top
        /// down, and LoadResults runs last so it sees the final filter values.
        /// </summary>
        private void ComboBox_ObneroCompartmentationType_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadEquipment();
            LoadFireResistances();
            LoadKinds();
            LoadOptions();
            LoadReinforcedComponent();
            LoadResults();
        }

        /// <summary>
        /// Fire resistance sits above kind and option, so only those two are rebuilt; the
        /// construction-type and thickness lists stay as they are.
        /// </summary>
        private void ComboBox_FireResitance_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadKinds();
            LoadOptions();
            LoadResults();
        }

        /// <summary>
        /// A new kind can change the options and whether it names a reinforced component, so both
        /// are refreshed before the results.
        /// </summary>
        private void ComboBox_Kind_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadOptions();
            LoadReinforcedComponent();
            LoadResults();
        }

        /// <summary>
        /// Fills the suggestion panel with one toggle button per instance of each system returned
        /// by GetObneroCompartmentationSystems; a null or empty result leaves the panel empty.
        /// </summary>
        void LoadResults()
        {
            // Cleared first, so the previous buttons and their toggle states are dropped on every
            // rebuild.
            FlowLayoutPanel_CompartmentationSystem.Controls.Clear();

            List<ObneroCompartmentationSystem> obneroCompartmentationSystems = GetObneroCompartmentationSystems();
            if (obneroCompartmentationSystems == null || obneroCompartmentationSystems.Count == 0)
                return;

            foreach(ObneroCompartmentationSystem obneroCompartmentationSystem in obneroCompartmentationSystems)
            {
                List<ObneroCompartmentationInstance> obneroCompartmentationInstances = obneroCompartmentationSystem.GetObneroCompartmentationInstances();
                if (obneroCompartmentationInstances == null)
                    continue;

                foreach (ObneroCompartmentationInstance obneroCompartmentationInstance in obneroCompartmentationInstances)
                {
                    ObneroButtonControl obneroButtonControl = new ObneroButtonControl();
                    FlowLayoutPanel_CompartmentationSystem.Controls.Add(obneroButtonControl);

                    obneroButtonControl.Description = obneroCompartmentationInstance.DisplayName;
                    // The Tag holds the instance that GetObneroCompartmentationInstances reads
                    // back.
                    obneroButtonControl.Tag = obneroCompartmentationInstance;
                    obneroButtonControl.BackColor = Color.FromArgb(182, 221, 244);
                    obneroButtonControl.BackColor_1 = Color.FromArgb(182, 221, 244);
                    obneroButtonControl.BackColor_2 = Color.FromArgb(34, 36, 105);
                    obneroButtonControl.FontColor_1 = Color.FromArgb(72, 162, 230);
                    obneroButtonControl.FontColor_2 = Color.White;
                    // New buttons start active. A click flips this flag, and
                    // GetObneroCompartmentationInstances treats a button that is not active as
                    // selected.
                    obneroButtonControl.Active = true;
                    obneroButtonControl.Size = new Size(510, 40);
                    obneroButtonControl.Click += ObneroButtonControl_Click;
                }
            }
        }

        /// <summary>
        /// Flips the clicked suggestion between active and inactive; the selection is read later
        /// from the buttons themselves.
        /// </summary>
        private void ObneroButtonControl_Click(object sender, EventArgs e)
        {
            ObneroButtonControl obneroButtonControl = sender as ObneroButtonControl;
            if (obneroButtonControl == null)
                return;

            obneroButtonControl.Active = !obneroButtonControl.Active;
        }

        /// <summary>
        /// Shows the equipment controls only when a construction type is chosen and at least one
        /// equipment entry matches it; otherwise all six stay hidden after the reset below.
        /// </summary>
        private void LoadEquipment()
        {
            Label_Equipment.Visible = false;
            Label_EquipmentFireResistance.Visible = false;
            Label_EquipmentType.Visible = false;
            ComboBox_EquipmentType.Visible = false;
            ComboBox_EquipmentFireResistance.Visible = false;
            ObneroButtonControl_InsertEquipment.Visible = false;

            ObneroCompartmentationType obneroCompartmentationType = GetObneroCompartmentationType();
            if (obneroCompartmentationType == ObneroCompartmentationType.Undefined)
                return;

            List<ObneroCompartmentationEquipment> obneroCompartmentationEquipments = Query.ObneroCompartmentationEquipments(Translator);
            obneroCompartmentationEquipments?.RemoveAll(x => x.ObneroCompartmentationType != obneroCompartmentationType);

            if (obneroCompartmentationEquipments == null || obneroCompartmentationEquipments.Count == 0)
                return;

            Label_Equipment.Visible = true;
            Label_EquipmentFireResistance.Visible = true;
            Label_EquipmentType.Visible = true;
            ComboBox_EquipmentType.Visible = true;
            ComboBox_EquipmentFireResistance.Visible = true;
            ObneroButtonControl_InsertEquipment.Visible = true;

            // Names load before fire performances because the fire-performance list is filtered by
            // the chosen name.
            LoadEquipmentNames();
            LoadEquipmentFirePerformances();
        }

        public string GetEquipmentName()
        {
            return ComboBox_EquipmentType.Text;
        }

        public string GetLaggingThickness()
        {
            return ComboBox_LaggingThickness.Text;
        }

        public ObneroFirePerformance GetEquipmentObneroFirePerformance()
        {
            string text = ComboBox_EquipmentFireResistance.Text;
            if (string.IsNullOrWhiteSpace(text))
                return ObneroFirePerformance.Undefined;

            // Same two-step parse as GetObneroFirePerformance, applied to the equipment
            // fire-resistance combo.
            ObneroFirePerformance obneroFirePerformance = SAM.Core.Query.Enum<ObneroFirePerformance>(text);
            if (obneroFirePerformance == ObneroFirePerformance.Undefined)
            {
                obneroFirePerformance = SAM.Core.Query.Enum<ObneroFirePerformance>(string.Format("R{0}", text));
            }

            return obneroFirePerformance;
        }

        /// <summary>
        /// Fills the equipment-name combo with the distinct, sorted names of equipment for the
        /// chosen construction type; with no type or no matching equipment the combo stays empty.
        /// Unlike the system combos, a single name is not selected automatically.
        /// </summary>
        private void LoadEquipmentNames()
        {
            string text = ComboBox_EquipmentType.Text;

            ComboBox_EquipmentType.Items.Clear();

            ObneroCompartmentationType obneroCompartmentationType = GetObneroCompartmentationType();
            if (obneroCompartmentationType == ObneroCompartmentationType.Undefined)
                return;

            List<ObneroCompartmentationEquipment> obneroCompartmentationEquipments = Query.ObneroCompartmentationEquipments(Translator);
            obneroCompartmentationEquipments?.RemoveAll(x => x.ObneroCompartmentationType != obneroCompartmentationType);

            if (obneroCompartmentationEquipments == null || obneroCompartmentationEquipments.Count == 0)
                return;

            HashSet<string> names = new HashSet<string>();
            foreach (ObneroCompartmentationEquipment obneroCompartmentationEquipment in obneroCompartmentationEquipments)
                names.Add(obneroCompartmentationEquipment.Name);

            List<string> names_Sorted = names.ToList();
            names_Sorted.Sort();

            foreach (string name in names_Sorted)
            {
                ComboBox_EquipmentType.Items.Add(name);
            }

            if (!string.IsNullOrWhiteSpace(text))
            {
                ComboBox_EquipmentType.Text = text;
            }
        }
        
        /// <summary>
        /// Lists the distinct, sorted fire-performance values of equipment for the chosen type,
        /// narrowed to the chosen name when there is one; a blank name lists the values for every
        /// name.
        /// </summary>
        private void LoadEquipmentFirePerformances()
        {
            string text = ComboBox_EquipmentFireResistance.Text;

            ComboBox_EquipmentFireResistance.Items.Clear();

            ObneroCompartmentationType obneroCompartmentationType = GetObneroCompartmentationType();
            if (obneroCompartmentationType == ObneroCompartmentationType.Undefined)
                return;

            List<ObneroCompartmentationEquipment> obneroCompartmentationEquipments = Query.ObneroCompartmentationEquipments(Translator);
            obneroCompartmentationEquipments?.RemoveAll(x => x.ObneroCompartmentationType != obneroCompartmentationType);

            if (obneroCompartmentationEquipments == null || obneroCompartmentationEquipments.Count == 0)
                return;

            string name = GetEquipmentName();
            if (!string.IsNullOrWhiteSpace(name))
                obneroCompartmentationEquipments?.RemoveAll(x => x.Name != name);

            HashSet<double> resistances = new HashSet<double>();
            foreach (ObneroCompartmentationEquipment obneroCompartmentationEquipment in obneroCompartmentationEquipments)
                resistances.Add(obneroCompartmentationEquipment.ObneroFirePerformance.FirePreformance());

            List<double> resistances_Sorted = resistances.ToList();
            resistances_Sorted.Sort();

            foreach (double resistance in resistances_Sorted)
            {
                ComboBox_EquipmentFireResistance.Items.Add(resistance);
            }

            if (!string.IsNullOrWhiteSpace(text))
            {
                ComboBox_EquipmentFireResistance.Text = text;
            }
        }

        /// <summary>
        /// Only the fire-performance list depends on the equipment name; the system results are not
        /// touched.
        /// </summary>
        private void ComboBox_EquipmentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadEquipmentFirePerformances();
        }

        /// <summary>
        /// Finds the equipment to insert from the construction type, the equipment name and the
        /// equipment fire performance, and returns the first entry left after filtering. Returns
        /// null when no type is chosen or nothing matches.
        /// </summary>
        public ObneroCompartmentationEquipment GetObneroCompartmentationEquipment()
        {
            ObneroCompartmentationType obneroCompartmentationType = GetObneroCompartmentationType();
            if (obneroCompartmentationType == ObneroCompartmentationType.Undefined)
                return null;

            List<ObneroCompartmentationEquipment> obneroCompartmentationEquipments = Query.ObneroCompartmentationEquipments(Translator);
            obneroCompartmentationEquipments?.RemoveAll(x => x.ObneroCompartmentationType != obneroCompartmentationType);

            if (obneroCompartmentationEquipments == null || obneroCompartmentationEquipments.Count == 0)
                return null;

            string name = GetEquipmentName();
            if (!string.IsNullOrWhiteSpace(name))
                obneroCompartmentationEquipments?.RemoveAll(x => x.Name != name);


            ObneroFirePerformance obneroFirePerformance = GetEquipmentObneroFirePerformance();
            if (!string.IsNullOrWhiteSpace(name))
                obneroCompartmentationEquipments?.RemoveAll(x => x.ObneroFirePerformance != obneroFirePerformance);

            if (obneroCompartmentationEquipments == null || obneroCompartmentationEquipments.Count == 0)
                return null;

            // When several entries remain, their order in the queried list decides which one is
            // returned.
            return obneroCompartmentationEquipments[0];
        }

        /// <summary>
        /// Collects instances from the suggestion buttons. When selected is true, buttons that are
        /// still active are skipped, so only instances whose button a click has turned inactive are
        /// returned; when it is false, every instance is returned. Each returned instance receives
        /// the current casing instances, which may be null.
        /// </summary>
        public List<ObneroCompartmentationInstance> GetObneroCompartmentationInstances(bool selected = true)
        {
            List<ObneroCompartmentationInstance> result = new List<ObneroCompartmentationInstance>();
            foreach(Control control in FlowLayoutPanel_CompartmentationSystem.Controls)
            {
                ObneroButtonControl obneroButtonControl = control as ObneroButtonControl;
                if (obneroButtonControl == null)
                    continue;

                if (selected && obneroButtonControl.Active == true)
                    continue;

                ObneroCompartmentationInstance obneroCompartmentationInstance = obneroButtonControl.Tag as ObneroCompartmentationInstance;
                if (obneroCompartmentationInstance == null)
                    continue;

                // This sets the property on the same object held in the button's Tag, so the
                // assignment stays on that instance after this call.
                obneroCompartmentationInstance.ObneroCasingInstances = obneroCasingInstances;
                result.Add(obneroCompartmentationInstance);
            }

            return result;
        }

        /// <summary>
        /// Applies each filter in turn to the manager's systems: construction type, fire
        /// performance, kind, option, and lagging thickness when the kind parses to a reinforced
        /// component. A filter that is unset leaves the list unchanged, and a null list from the
        /// manager is returned as null.
        /// </summary>
        public List<ObneroCompartmentationSystem> GetObneroCompartmentationSystems()
        {
            List<ObneroCompartmentationSystem> obneroCompartmentationSystems = obneroSystemManager.GetObneroSystems<ObneroCompartmentationSystem>(ObneroSystemType.Compartmentation);
            if (obneroCompartmentationSystems != null)
            {
                ObneroCompartmentationType obneroCompartmentationType = GetObneroCompartmentationType();
                if (obneroCompartmentationType != ObneroCompartmentationType.Undefined)
                    obneroCompartmentationSystems.RemoveAll(x => x.ObneroCompartmentationType != obneroCompartmentationType);

                ObneroFirePerformance obneroFirePerformance = GetObneroFirePerformance();
                if (obneroFirePerformance != ObneroFirePerformance.Undefined)
                    obneroCompartmentationSystems.RemoveAll(x => x.ObneroFirePerformance != obneroFirePerformance);

                string kind = GetKind();
                if (!string.IsNullOrWhiteSpace(kind))
                    obneroCompartmentationSystems.RemoveAll(x => x.Kind != kind);

                string option = GetOption();
                if (!string.IsNullOrWhiteSpace(option))
                    obneroCompartmentationSystems.RemoveAll(x => x.Option != option);

                ObneroReinforcedComponent obneroReinforcedComponent = GetObneroReinforcedComponent();
                if(obneroReinforcedComponent != ObneroReinforcedComponent.Undefined)
                {
                    string laggingThickness = GetLaggingThickness();
                    // The thickness check is left to each system's IsValid and runs even when the
                    // thickness combo is empty, so IsValid decides what an empty thickness admits.
                    obneroCompartmentationSystems.RemoveAll(x => !x.IsValid(laggingThickness));
                }
            }

            return obneroCompartmentationSystems;
        }

        /// <summary>
        /// Option and thickness are the last filters in the chain, so only the results need
        /// rebuilding.
        /// </summary>
        private void ComboBox_Option_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadResults(); ;
        }

        private void ComboBox_LaggingThickness_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadResults();
        }

        /// <summary>
        /// Inserts the instances the user has toggled inactive in the suggestion panel; when there
        /// are none, it shows a message and raises no action.
        /// </summary>
        private void ObneroButtonControl_Insert_Click(object sender, EventArgs e)
        {
            List<ObneroCompartmentationInstance> obneroCompartmentationInstances = GetObneroCompartmentationInstances();
            if (obneroCompartmentationInstances == null || obneroCompartmentationInstances.Count == 0)
            {
                Melbetia.Translator.Query.Message(Translator, 9, "Wybierz systemy do wstawienia");
                return;
            }

            InsertObneroCompartmentationInstancesAction insertObneroCompartmentationInstancesAction = new InsertObneroCompartmentationInstancesAction();

            obneroCompartmentationInstances.ForEach(x => insertObneroCompartmentationInstancesAction.Add(x));

            // The null-conditional call skips raising the request when no handler is attached.
            UserActionRequested?.Invoke(this, new UserActionRequestedEventArgs(insertObneroCompartmentationInstancesAction));

            // The success message depends on this subscription being in place when the action
            // reports completion.
            insertObneroCompartmentationInstancesAction.UserActionComplited += InsertObneroCompartmentationInstancesAction_UserActionComplited;
        }

        /// <summary>
        /// Shows a message only on success; any other result is ignored.
        /// </summary>
        private void InsertObneroCompartmentationInstancesAction_UserActionComplited(object sender, UserActionComplitedEventArgs e)
        {
            if (e.UserActionResult == UserActionResult.Succedded)
            {
                Melbetia.Translator.Query.Message(Translator, 2, "Pomyślnie wczytano rodziny");
            }
        }

        /// <summary>
        /// Inserts a single equipment entry found from the equipment combos; a null result shows a
        /// message instead of raising an action.
        /// </summary>
        private void ObneroButtonControl_InsertEquipment_Click(object sender, EventArgs e)
        {
            ObneroCompartmentationEquipment obneroCompartmentationEquipment = GetObneroCompartmentationEquipment();
            if (obneroCompartmentationEquipment == null)
            {
                Melbetia.Translator.Query.Message(Translator, 3, "Nie podano parametrów dla wyposażenia");
                return;
            }

            InsertObneroCompartmentationEquipmentAction insertObneroCompartmentationEquipmentAction = new InsertObneroCompartmentationEquipmentAction(obneroCompartmentationEquipment);

            UserActionRequested?.Invoke(this, new UserActionRequestedEventArgs(insertObneroCompartmentationEquipmentAction));

            insertObneroCompartmentationEquipmentAction.UserActionComplited += InsertObneroCompartmentationEquipmentAction_UserActionComplited;
        }

        private void InsertObneroCompartmentationEquipmentAction_UserActionComplited(object sender, UserActionComplitedEventArgs e)
        {
            if (e.UserActionResult == UserActionResult.Succedded)
            {
                Melbetia.Translator.Query.Message(Translator, 4, "Pomyślnie wczytano rodziny");
            }
        }

        private void ObneroButtonControl_SelectCasing_Click(object sender, EventArgs e)
        {
            // Passes the manager's casing manager through, or null when no manager is set.
            SelectCasingAction selectCasingAction = new SelectCasingAction(obneroSystemManager?.ObneroCasingManager);

            UserActionRequested?.Invoke(this, new UserActionRequestedEventArgs(selectCasingAction));

            selectCasingAction.UserActionComplited += SelectCasingAction_UserActionComplited;
        }

        /// <summary>
        /// Stores the picked casing instances and, when they all belong to one casing system, sets
        /// the construction type from their usage and rebuilds the results.
        /// </summary>
        private void SelectCasingAction_UserActionComplited(object sender, UserActionComplitedEventArgs e)
        {
            SelectCasingAction selectCasingAction = sender as SelectCasingAction;
            if (selectCasingAction == null)
                return;

            // Stored before the checks below, so a selection rejected for mixing casing systems
            // still replaces the previous one.
            obneroCasingInstances = selectCasingAction.ObneroCasingInstances;
            if(obneroCasingInstances != null && obneroCasingInstances.Count != 0)
            {
                HashSet<ObneroStructuralProtectionUsage> obneroStructuralProtectionUsages = new HashSet<ObneroStructuralProtectionUsage>();
                HashSet<ObneroProfileShape> obneroProfileShapes = new HashSet<ObneroProfileShape>();
                HashSet<ObneroProfileFamily> obneroProfileFamilies = new HashSet<ObneroProfileFamily>();
                // Keyed by Id, so repeats of one casing system collapse; systems with a blank Id
                // are not counted.
                Dictionary<string, ObneroCasingSystem> obneroCasingSystems = new Dictionary<string, ObneroCasingSystem>();
                foreach(ObneroCasingInstance obneroCasingInstance in obneroCasingInstances)
                {
                    if (obneroCasingInstance == null)
                        continue;

                    obneroStructuralProtectionUsages.Add(obneroCasingInstance.ObneroStructuralProtectionUsage);

                    ObneroProfileShape obneroProfileShape = obneroCasingInstance.MelbetiaExtrusion.ObneroProfileShape();
                    if (obneroProfileShape != ObneroProfileShape.Undefined)
                        obneroProfileShapes.Add(obneroProfileShape);

                    ObneroProfileFamily obneroProfileFamily = Melbetia.Core.Obnero.Query.ObneroProfileFamily(obneroCasingInstance, obneroProfileShape);
                    if(obneroProfileFamily != ObneroProfileFamily.Undefined)
                        obneroProfileFamilies.Add(obneroProfileFamily);

                    ObneroCasingSystem obneroCasingSystem = obneroCasingInstance.ObneroCasingSystem(obneroSystemManager.ObneroCasingManager);
                    if (obneroCasingSystem != null && !string.IsNullOrWhiteSpace(obneroCasingSystem.Id))
                        obneroCasingSystems[obneroCasingSystem.Id] = obneroCasingSystem;
                }

                // More than one distinct casing system stops here with a message, skipping both
                // the construction-type update and LoadResults.
                if(obneroCasingSystems !=null && obneroCasingSystems.Count > 1)
                {
                    Melbetia.Translator.Query.Message(Translator, 5, "Zaznaczono kilka typów rodzin. Proszę wybrać jeden typ.");
                    return;
                }

                // Column and Beam usages map to the matching construction type, and any other
                // usage leaves the combo unchanged. Setting the text selects the matching
                // translated item, which can raise the construction-type handler and rebuild every
                // filter.
                if(obneroStructuralProtectionUsages != null && obneroStructuralProtectionUsages.Count > 0)
                {
                    switch(obneroStructuralProtectionUsages.ElementAt(0))
                    {
                        case ObneroStructuralProtectionUsage.Column:
                            ComboBox_ObneroCompartmentationType.Text = Melbetia.Translator.Query.TranslateEnum(Translator, ObneroCompartmentationType.Column);
                            break;
                        case ObneroStructuralProtectionUsage.Beam:
                            ComboBox_ObneroCompartmentationType.Text = Melbetia.Translator.Query.TranslateEnum(Translator, ObneroCompartmentationType.Beam);
                            break;
                    }
                }
            }

            // Also runs when the selection returned no instances.
            LoadResults();
        }

        /// <summary>
        /// Surface selection needs the casing instances from an earlier element selection.
        /// </summary>
        private void ObneroButtonControl_SelectSurface_Click(object sender, EventArgs e)
        {
            if (obneroCasingInstances == null || obneroCasingInstances.Count == 0)
            {
                Melbetia.Translator.Query.Message(Translator, 6, "Nie wybrano słupów/belek. Proszę wybrać słup lub belkę.");
                return;
            }

            SelectCasingSurfaceAction selectCasingSurfaceAction = new SelectCasingSurfaceAction(obneroSystemManager?.ObneroCasingManager, obneroCasingInstances);

            UserActionRequested(this, new UserActionRequestedEventArgs(selectCasingSurfaceAction));

            selectCasingSurfaceAction.UserActionComplited += SelectCasingSurfaceAction_UserActionComplited;
        }

        /// <summary>
        /// Picks an option from the number of surfaces chosen on each casing instance, then
        /// refreshes the results.
        /// </summary>
        private void SelectCasingSurfaceAction_UserActionComplited(object sender, UserActionComplitedEventArgs e)
        {
            SelectCasingSurfaceAction selectCasingSurfaceAction = sender as SelectCasingSurfaceAction;
            if (selectCasingSurfaceAction == null)
                return;

            List<int> numbers = new List<int>();
            List<ObneroCasingInstance> obneroCasingInstances = selectCasingSurfaceAction.ObneroCasingInstances;
            if (obneroCasingInstances != null)
            {
                foreach (ObneroCasingInstance obneroCasingInstance in obneroCasingInstances)
                {
                    List<ObneroSurfaceInstance> obneroSurfaceInstances = obneroCasingInstance?.ObneroSurfaceInstances;
                    // Instances with no picked surfaces are skipped; if every instance is skipped,
                    // the number below is 0 rather than 4.
                    if (obneroSurfaceInstances == null || obneroSurfaceInstances.Count == 0)
                        continue;

                    numbers.Add(obneroSurfaceInstances.Count);
                }
            }

            // The largest surface count is subtracted from 4; for example, counts 2 and 3 give 4 -
            // 3 = 1.
            int number = numbers.Count == 0 ? 0 : 4 - numbers.Max();
            // Selects the first option item whose text contains that number; when none does, the
            // option stays unchanged.
            foreach (object @object in ComboBox_Option.Items)
            {
                if (@object.ToString().Contains(number.ToString()))
                {
                    ComboBox_Option.SelectedItem = @object;
                    break;
                }
            }

            LoadResults();
        }

        /// <summary>
        /// Releases the designer container when disposing; the base call then disposes the control
        /// and its child controls.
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
        /// Builds two group boxes: the filters on the left, and the suggestions with the insert
        /// button on the right. All combos use DropDownList, so their text is either empty or an
        /// item's string, which the getters rely on when parsing. Handlers are wired here, with the
        /// Load event wired last.
        /// </summary>
        private void InitializeComponent()
        {
            Label_Compartment = new Label();
            ComboBox_ObneroCompartmentationType = new ComboBox();
            Label_ObneroCompartmentationType = new Label();
            Label_FireResistance = new Label();
            ComboBox_FireResitance = new ComboBox();
            GroupBox_Filters = new GroupBox();
            ComboBox_LaggingThickness = new ComboBox();
            Label_LaggingThickness = new Label();
            ObneroButtonControl_SelectSurface = new ObneroButtonControl();
            ObneroButtonControl_SelectCasing = new ObneroButtonControl();
            ComboBox_Option = new ComboBox();
            Label_Option = new Label();
            ComboBox_Kind = new ComboBox();
            Label_Kind = new Label();
            ObneroButtonControl_InsertEquipment = new ObneroButtonControl();
            ComboBox_EquipmentType = new ComboBox();
            Label_EquipmentFireResistance = new Label();
            ComboBox_EquipmentFireResistance = new ComboBox();
            Label_EquipmentType = new Label();
            GroupBox_FireStoppingSystems = new GroupBox();
            FlowLayoutPanel_CompartmentationSystem = new FlowLayoutPanel();
            ObneroButtonControl_Insert = new ObneroButtonControl();
            Label_Equipment = new Label();
            GroupBox_Filters.SuspendLayout();
            GroupBox_FireStoppingSystems.SuspendLayout();
            SuspendLayout();
            // 
            // Label_Compartment
            // 
            Label_Compartment.AutoSize = true;
            Label_Compartment.Font = new Font("Segoe UI", 10.2F, FontStyle.Bold, GraphicsUnit.Point, 238);
            Label_Compartment.ForeColor = Color.Gray;
            Label_Compartment.Location = new Point(6, 36);
            Label_Compartment.Name = "Label_Compartment";
            Label_Compartment.Size = new Size(111, 23);
            Label_Compartment.TabIndex = 12;
            Label_Compartment.Text = "PRZEGRODA";
            // 
            // ComboBox_ObneroCompartmentationType
            // 
            ComboBox_ObneroCompartmentationType.DropDownStyle = ComboBoxStyle.DropDownList;
            ComboBox_ObneroCompartmentationType.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 238);
            ComboBox_ObneroCompartmentationType.FormattingEnabled = true;
            ComboBox_ObneroCompartmentationType.Location = new Point(6, 96);
            ComboBox_ObneroCompartmentationType.Name = "ComboBox_ObneroCompartmentationType";
            ComboBox_ObneroCompartmentationType.Size = new Size(262, 28);
            ComboBox_ObneroCompartmentationType.TabIndex = 13;
            ComboBox_ObneroCompartmentationType.SelectedIndexChanged += ComboBox_ObneroCompartmentationType_SelectedIndexChanged;
            // 
            // Label_ObneroCompartmentationType
            // 
            Label_ObneroCompartmentationType.AutoSize = true;
            Label_ObneroCompartmentationType.Font = new Font("Segoe UI", 7.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            Label_ObneroCompartmentationType.ForeColor = Color.Black;
            Label_ObneroCompartmentationType.Location = new Point(10, 72);
            Label_ObneroCompartmentationType.Name = "Label_ObneroCompartmentationType";
            Label_ObneroCompartmentationType.Size = new Size(86, 15);
            Label_ObneroCompartmentationType.TabIndex = 14;
            Label_ObneroCompartmentationType.Text = "Typ konstrukcji";
            // 
            // Label_FireResistance
            // 
            Label_FireResistance.AutoSize = true;
            Label_FireResistance.Font = new Font("Segoe UI", 7.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            Label_FireResistance.ForeColor = Color.Black;
            Label_FireResistance.Location = new Point(10, 137);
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
            ComboBox_FireResitance.Location = new Point(6, 161);
            ComboBox_FireResitance.Name = "ComboBox_FireResitance";
            ComboBox_FireResitance.Size = new Size(262, 28);
            ComboBox_FireResitance.TabIndex = 15;
            ComboBox_FireResitance.SelectedIndexChanged += ComboBox_FireResitance_SelectedIndexChanged;
            // 
            // GroupBox_Filters
            // 
            GroupBox_Filters.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            GroupBox_Filters.Controls.Add(ComboBox_LaggingThickness);
            GroupBox_Filters.Controls.Add(Label_LaggingThickness);
            GroupBox_Filters.Controls.Add(ObneroButtonControl_SelectSurface);
            GroupBox_Filters.Controls.Add(ObneroButtonControl_SelectCasing);
            GroupBox_Filters.Controls.Add(ComboBox_Option);
            GroupBox_Filters.Controls.Add(Label_Option);
            GroupBox_Filters.Controls.Add(ComboBox_Kind);
            GroupBox_Filters.Controls.Add(Label_Kind);
            GroupBox_Filters.Controls.Add(ObneroButtonControl_InsertEquipment);
            GroupBox_Filters.Controls.Add(Label_Compartment);
            GroupBox_Filters.Controls.Add(ComboBox_ObneroCompartmentationType);
            GroupBox_Filters.Controls.Add(Label_ObneroCompartmentationType);
            GroupBox_Filters.Controls.Add(Label_FireResistance);
            GroupBox_Filters.Controls.Add(ComboBox_FireResitance);
            GroupBox_Filters.Controls.Add(ComboBox_EquipmentType);
            GroupBox_Filters.Controls.Add(Label_EquipmentFireResistance);
            GroupBox_Filters.Controls.Add(ComboBox_EquipmentFireResistance);
            GroupBox_Filters.Controls.Add(Label_EquipmentType);
            GroupBox_Filters.Controls.Add(Label_Equipment);
            GroupBox_Filters.Font = new Font("Segoe UI", 10.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            GroupBox_Filters.ForeColor = Color.Gray;
            GroupBox_Filters.Location = new Point(3, 3);
            GroupBox_Filters.Name = "GroupBox_Filters";
            GroupBox_Filters.Size = new Size(531, 521);
            GroupBox_Filters.TabIndex = 17;
            GroupBox_Filters.TabStop = false;
            GroupBox_Filters.Text = "Filtry";
            // 
            // ComboBox_LaggingThickness
            // 
            ComboBox_LaggingThickness.DropDownStyle = ComboBoxStyle.DropDownList;
            ComboBox_LaggingThickness.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 238);
            ComboBox_LaggingThickness.FormattingEnabled = true;
            ComboBox_LaggingThickness.Location = new Point(6, 363);
            ComboBox_LaggingThickness.Name = "ComboBox_LaggingThickness";
            ComboBox_LaggingThickness.Size = new Size(262, 28);
            ComboBox_LaggingThickness.TabIndex = 29;
            ComboBox_LaggingThickness.SelectedIndexChanged += ComboBox_LaggingThickness_SelectedIndexChanged;
            // 
            // Label_LaggingThickness
            // 
            Label_LaggingThickness.AutoSize = true;
            Label_LaggingThickness.Font = new Font("Segoe UI", 7.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            Label_LaggingThickness.ForeColor = Color.Black;
            Label_LaggingThickness.Location = new Point(10, 339);
            Label_LaggingThickness.Name = "Label_LaggingThickness";
            Label_LaggingThickness.Size = new Size(179, 15);
            Label_LaggingThickness.TabIndex = 30;
            Label_LaggingThickness.Text = "Grubość istniejącej otuliny [mm]";
            // 
            // ObneroButtonControl_SelectSurface
            // 
            ObneroButtonControl_SelectSurface.Active = true;
            ObneroButtonControl_SelectSurface.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ObneroButtonControl_SelectSurface.BackColor = Color.FromArgb(72, 162, 230);
            ObneroButtonControl_SelectSurface.BackColor_1 = Color.FromArgb(72, 162, 230);
            ObneroButtonControl_SelectSurface.BackColor_2 = Color.FromArgb(34, 36, 105);
            ObneroButtonControl_SelectSurface.Cursor = Cursors.Hand;
            ObneroButtonControl_SelectSurface.Description = "WSKAŻ PŁASZCZYZNĘ";
            ObneroButtonControl_SelectSurface.Font = new Font("Segoe UI", 7.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            ObneroButtonControl_SelectSurface.FontColor_1 = Color.White;
            ObneroButtonControl_SelectSurface.FontColor_2 = Color.White;
            ObneroButtonControl_SelectSurface.ForeColor = Color.White;
            ObneroButtonControl_SelectSurface.Location = new Point(296, 147);
            ObneroButtonControl_SelectSurface.Name = "ObneroButtonControl_SelectSurface";
            ObneroButtonControl_SelectSurface.Size = new Size(212, 45);
            ObneroButtonControl_SelectSurface.TabIndex = 28;
            ObneroButtonControl_SelectSurface.Click += ObneroButtonControl_SelectSurface_Click;
            // 
            // ObneroButtonControl_SelectCasing
            // 
            ObneroButtonControl_SelectCasing.Active = true;
            ObneroButtonControl_SelectCasing.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ObneroButtonControl_SelectCasing.BackColor = Color.FromArgb(72, 162, 230);
            ObneroButtonControl_SelectCasing.BackColor_1 = Color.FromArgb(72, 162, 230);
            ObneroButtonControl_SelectCasing.BackColor_2 = Color.FromArgb(34, 36, 105);
            ObneroButtonControl_SelectCasing.Cursor = Cursors.Hand;
            ObneroButtonControl_SelectCasing.Description = "WYBIERZ ELEMENT";
            ObneroButtonControl_SelectCasing.Font = new Font("Segoe UI", 7.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            ObneroButtonControl_SelectCasing.FontColor_1 = Color.White;
            ObneroButtonControl_SelectCasing.FontColor_2 = Color.White;
            ObneroButtonControl_SelectCasing.ForeColor = Color.White;
            ObneroButtonControl_SelectCasing.Location = new Point(296, 96);
            ObneroButtonControl_SelectCasing.Name = "ObneroButtonControl_SelectCasing";
            ObneroButtonControl_SelectCasing.Size = new Size(212, 45);
            ObneroButtonControl_SelectCasing.TabIndex = 27;
            ObneroButtonControl_SelectCasing.Click += ObneroButtonControl_SelectCasing_Click;
            // 
            // ComboBox_Option
            // 
            ComboBox_Option.DropDownStyle = ComboBoxStyle.DropDownList;
            ComboBox_Option.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 238);
            ComboBox_Option.FormattingEnabled = true;
            ComboBox_Option.Location = new Point(6, 297);
            ComboBox_Option.Name = "ComboBox_Option";
            ComboBox_Option.Size = new Size(262, 28);
            ComboBox_Option.TabIndex = 25;
            ComboBox_Option.SelectedIndexChanged += ComboBox_Option_SelectedIndexChanged;
            // 
            // Label_Option
            // 
            Label_Option.AutoSize = true;
            Label_Option.Font = new Font("Segoe UI", 7.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            Label_Option.ForeColor = Color.Black;
            Label_Option.Location = new Point(10, 273);
            Label_Option.Name = "Label_Option";
            Label_Option.Size = new Size(48, 15);
            Label_Option.TabIndex = 26;
            Label_Option.Text = "Wariant";
            // 
            // ComboBox_Kind
            // 
            ComboBox_Kind.DropDownStyle = ComboBoxStyle.DropDownList;
            ComboBox_Kind.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 238);
            ComboBox_Kind.FormattingEnabled = true;
            ComboBox_Kind.Location = new Point(6, 230);
            ComboBox_Kind.Name = "ComboBox_Kind";
            ComboBox_Kind.Size = new Size(262, 28);
            ComboBox_Kind.TabIndex = 23;
            ComboBox_Kind.SelectedIndexChanged += ComboBox_Kind_SelectedIndexChanged;
            // 
            // Label_Kind
            // 
            Label_Kind.AutoSize = true;
            Label_Kind.Font = new Font("Segoe UI", 7.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            Label_Kind.ForeColor = Color.Black;
            Label_Kind.Location = new Point(10, 206);
            Label_Kind.Name = "Label_Kind";
            Label_Kind.Size = new Size(42, 15);
            Label_Kind.TabIndex = 24;
            Label_Kind.Text = "Rodzaj";
            // 
            // ObneroButtonControl_InsertEquipment
            // 
            ObneroButtonControl_InsertEquipment.Active = true;
            ObneroButtonControl_InsertEquipment.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ObneroButtonControl_InsertEquipment.BackColor = Color.FromArgb(72, 162, 230);
            ObneroButtonControl_InsertEquipment.BackColor_1 = Color.FromArgb(72, 162, 230);
            ObneroButtonControl_InsertEquipment.BackColor_2 = Color.FromArgb(34, 36, 105);
            ObneroButtonControl_InsertEquipment.Cursor = Cursors.Hand;
            ObneroButtonControl_InsertEquipment.Description = "WCZYTAJ RODZINĘ";
            ObneroButtonControl_InsertEquipment.Font = new Font("Segoe UI", 7.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            ObneroButtonControl_InsertEquipment.FontColor_1 = Color.White;
            ObneroButtonControl_InsertEquipment.FontColor_2 = Color.White;
            ObneroButtonControl_InsertEquipment.ForeColor = Color.White;
            ObneroButtonControl_InsertEquipment.Location = new Point(289, 470);
            ObneroButtonControl_InsertEquipment.Name = "ObneroButtonControl_InsertEquipment";
            ObneroButtonControl_InsertEquipment.Size = new Size(212, 45);
            ObneroButtonControl_InsertEquipment.TabIndex = 22;
            ObneroButtonControl_InsertEquipment.Click += ObneroButtonControl_InsertEquipment_Click;
            // 
            // ComboBox_EquipmentType
            // 
            ComboBox_EquipmentType.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            ComboBox_EquipmentType.DropDownStyle = ComboBoxStyle.DropDownList;
            ComboBox_EquipmentType.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 238);
            ComboBox_EquipmentType.FormattingEnabled = true;
            ComboBox_EquipmentType.Location = new Point(9, 418);
            ComboBox_EquipmentType.Name = "ComboBox_EquipmentType";
            ComboBox_EquipmentType.Size = new Size(259, 28);
            ComboBox_EquipmentType.TabIndex = 13;
            ComboBox_EquipmentType.SelectedIndexChanged += ComboBox_EquipmentType_SelectedIndexChanged;
            // 
            // Label_EquipmentFireResistance
            // 
            Label_EquipmentFireResistance.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            Label_EquipmentFireResistance.AutoSize = true;
            Label_EquipmentFireResistance.Font = new Font("Segoe UI", 7.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            Label_EquipmentFireResistance.ForeColor = Color.Black;
            Label_EquipmentFireResistance.Location = new Point(293, 394);
            Label_EquipmentFireResistance.Name = "Label_EquipmentFireResistance";
            Label_EquipmentFireResistance.Size = new Size(149, 15);
            Label_EquipmentFireResistance.TabIndex = 16;
            Label_EquipmentFireResistance.Text = "Klasa odporności ogniowej";
            // 
            // ComboBox_EquipmentFireResistance
            // 
            ComboBox_EquipmentFireResistance.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            ComboBox_EquipmentFireResistance.DropDownStyle = ComboBoxStyle.DropDownList;
            ComboBox_EquipmentFireResistance.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 238);
            ComboBox_EquipmentFireResistance.FormattingEnabled = true;
            ComboBox_EquipmentFireResistance.Location = new Point(289, 418);
            ComboBox_EquipmentFireResistance.Name = "ComboBox_EquipmentFireResistance";
            ComboBox_EquipmentFireResistance.Size = new Size(212, 28);
            ComboBox_EquipmentFireResistance.TabIndex = 15;
            // 
            // Label_EquipmentType
            // 
            Label_EquipmentType.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            Label_EquipmentType.AutoSize = true;
            Label_EquipmentType.Font = new Font("Segoe UI", 7.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            Label_EquipmentType.ForeColor = Color.Black;
            Label_EquipmentType.Location = new Point(13, 394);
            Label_EquipmentType.Name = "Label_EquipmentType";
            Label_EquipmentType.Size = new Size(42, 15);
            Label_EquipmentType.TabIndex = 14;
            Label_EquipmentType.Text = "Rodzaj";
            // 
            // GroupBox_FireStoppingSystems
            // 
            GroupBox_FireStoppingSystems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            GroupBox_FireStoppingSystems.Controls.Add(FlowLayoutPanel_CompartmentationSystem);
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
            // FlowLayoutPanel_CompartmentationSystem
            // 
            FlowLayoutPanel_CompartmentationSystem.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            FlowLayoutPanel_CompartmentationSystem.AutoScroll = true;
            FlowLayoutPanel_CompartmentationSystem.FlowDirection = FlowDirection.TopDown;
            FlowLayoutPanel_CompartmentationSystem.Font = new Font("Segoe UI", 10.2F, FontStyle.Regular, GraphicsUnit.Point, 238);
            FlowLayoutPanel_CompartmentationSystem.Location = new Point(6, 26);
            FlowLayoutPanel_CompartmentationSystem.Name = "FlowLayoutPanel_CompartmentationSystem";
            FlowLayoutPanel_CompartmentationSystem.Size = new Size(322, 438);
            FlowLayoutPanel_CompartmentationSystem.TabIndex = 13;
            FlowLayoutPanel_CompartmentationSystem.WrapContents = false;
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
            ObneroButtonControl_Insert.Location = new Point(6, 470);
            ObneroButtonControl_Insert.Name = "ObneroButtonControl_Insert";
            ObneroButtonControl_Insert.Size = new Size(322, 45);
            ObneroButtonControl_Insert.TabIndex = 12;
            ObneroButtonControl_Insert.Click += ObneroButtonControl_Insert_Click;
            // 
            // Label_Equipment
            // 
            Label_Equipment.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            Label_Equipment.AutoSize = true;
            Label_Equipment.Font = new Font("Segoe UI", 10.2F, FontStyle.Bold, GraphicsUnit.Point, 238);
            Label_Equipment.ForeColor = Color.Gray;
            Label_Equipment.Location = new Point(6, 357);
            Label_Equipment.Name = "Label_Equipment";
            Label_Equipment.Size = new Size(128, 23);
            Label_Equipment.TabIndex = 12;
            Label_Equipment.Text = "WYPOSAŻENIE";
            // 
            // LoadObneroCompartmentationSystemControl
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(240, 250, 254);
            Controls.Add(GroupBox_FireStoppingSystems);
            Controls.Add(GroupBox_Filters);
            Name = "LoadObneroCompartmentationSystemControl";
            Size = new Size(877, 527);
            Load += LoadObneroCompartmentationSystemControl_Load;
            GroupBox_Filters.ResumeLayout(false);
            GroupBox_Filters.PerformLayout();
            GroupBox_FireStoppingSystems.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
