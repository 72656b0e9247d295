/*
 * Lets the user pick compartments and installations, shows suggested fire stopping systems for
 * them, and sends the chosen ones on for insertion. Each button builds an action object, raises
 * UserActionRequested with it and then listens for that action's UserActionComplited; completion
 * handlers refill the compartments or installations grid and call
 * UpdateObneroFireStoppingSystemInstances. That method reads both grids back into fresh domain
 * objects and requests a create action. The create action's completion fills the results grid and
 * calls RefreshComboBoxes to narrow the drop-down choices. The grids share state through each
 * row's Tag, which holds the domain object, and through fixed column indexes used throughout.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using Melbetia.Core;
using Melbetia.Core.Obnero;
using Melbetia.Windows;


namespace Melbetia.Windows.Obnero
{
    public class SelectObneroFireStoppingSystemControl : UserControl
    {
        /// <summary>
        /// Carries every request this control makes: compartment, complex compartment and
        /// installation selection, suggestion creation and insertion. The ?. invoke skips the call
        /// when nothing is subscribed.
        /// </summary>
        public event UserActionRequestedEventHandler UserActionRequested;

        /// <summary>
        /// Set only by the two-argument constructor, so it stays null after the parameterless one.
        /// RefreshComboBoxes returns at once when it is null, and
        /// UpdateObneroFireStoppingSystemInstances passes it as it is to the create action.
        /// </summary>
        private ObneroSystemManager obneroSystemManager;
        private ObneroButtonControl ObneroButtonControl_SelectCompartment;
        /// <summary>
        /// Columns by index: 0 row number, 1 category, 2 name, 3 construction type (combo), 4
        /// thickness, 5 fire resistance EI (combo). The handlers and readers below address cells by
        /// these numbers, so reordering columns in InitializeComponent breaks them.
        /// </summary>
        private DataGridView DataGridView_Compartments;
        /// <summary>
        /// Columns by index: 0 row number, 1 category, 2 name, 3 installation type (combo), 4 size
        /// text, 5 insulation thickness, 6 material (combo).
        /// </summary>
        private DataGridView DataGridView_Installations;
        private ObneroButtonControl ObneroButtonControl_SelectInstallation;
        /// <summary>
        /// Columns by index: 0 row number, 1 compartment name, 2 installation type, 3 dimensions, 4
        /// suggested solution (combo of system names), 5 EI.
        /// </summary>
        private DataGridView DataGridView_FireStoppingSystemInstances;
        private ObneroButtonControl ObneroButtonControl_Insert;
        private ObneroButtonControl ObneroButtonControl_SelectComplexCompartment;
        private GroupBox GroupBox_Selector;
        private GroupBox GroupBox_FireStoppingSystems;
        private DataGridViewCellStyle dataGridViewCellStyle1;
        private DataGridViewCellStyle dataGridViewCellStyle2;
        private DataGridViewCellStyle dataGridViewCellStyle3;
        private DataGridViewCellStyle dataGridViewCellStyle4;
        private DataGridViewCellStyle dataGridViewCellStyle5;
        private DataGridViewCellStyle dataGridViewCellStyle6;
        private System.Windows.Forms.Panel Panel_Slector;
        private Panel panel_Group_Results;
        private DataGridViewTextBoxColumn Column_Id;
        private DataGridViewTextBoxColumn Column_Category;
        private DataGridViewTextBoxColumn Column_Name;
        private DataGridViewComboBoxColumn Column_ConstructionType;
        private DataGridViewTextBoxColumn Column_Thickness;
        private DataGridViewComboBoxColumn Column_FireResistance;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewComboBoxColumn DataGridViewTextBoxColumn_InstalationType;
        private DataGridViewTextBoxColumn DataGridViewTextBoxColumn_Diameter;
        private DataGridViewTextBoxColumn DataGridViewTextBoxColumn_Insulation;
        private DataGridViewComboBoxColumn Column_Material;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn DataGridViewTextBoxColumn_CompartmentName;
        private DataGridViewTextBoxColumn DataGridViewTextBoxColumn_InstallationType;
        private DataGridViewTextBoxColumn DataGridViewTextBoxColumn_Dimensions;
        private DataGridViewComboBoxColumn DataGridViewTextBoxColumn_SuggestedSolution;
        private DataGridViewTextBoxColumn DataGridViewTextBoxColumn_FireStoppingSystem_FireResistance;

        /// <summary>
        /// Stays null unless something assigns it, in which case Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Passed unchanged into every CreateObneroFireStoppingSystemInstancesAction built in
        /// UpdateObneroFireStoppingSystemInstances.
        /// </summary>
        public bool Multiple { get; set; } = false;

        /// <summary>
        /// Must be set before the control loads for the column headers to be translated; Load skips
        /// header translation when it is null. Enum texts and messages pass it along whatever its
        /// value.
        /// </summary>
        public Melbetia.Translator.Translator Translator { get; set; }

        /// <summary>
        /// Leaves the system manager null, so combo narrowing in RefreshComboBoxes never runs for a
        /// control built this way.
        /// </summary>
        public SelectObneroFireStoppingSystemControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fields are set before InitializeComponent, so they are in place by the time Load runs.
        /// </summary>
        public SelectObneroFireStoppingSystemControl(ObneroSystemManager obneroSystemManager, bool multiple)
        {
            this.obneroSystemManager = obneroSystemManager;
            Multiple = multiple;
            InitializeComponent();
        }

        /// <summary>
        /// Wires the grid and button handlers that InitializeComponent does not, translates
        /// headers, and resets all three grids to five blank numbered rows. The CellValueChanged
        /// handlers are attached after the Clear calls, so the row numbers written by Clear do not
        /// reach them.
        /// </summary>
        private void SelectObneroFireStoppingSystemControl_Load(object sender, EventArgs e)
        {
            ObneroButtonControl_SelectCompartment.Click += ObneroButtonControl_SelectCompartment_Click;
            ObneroButtonControl_SelectComplexCompartment.Click += ObneroButtonControl_SelectComplexCompartment_Click;

            if (Translator != null)
            {
                // Each header's current text is passed as both the text to translate and the
                // fallback.
                foreach (DataGridViewColumn dataGridViewColumn in DataGridView_Compartments.Columns)
                    dataGridViewColumn.HeaderText = Melbetia.Translator.Query.TranslateText(Translator, dataGridViewColumn.HeaderText, dataGridViewColumn.HeaderText);

                foreach (DataGridViewColumn dataGridViewColumn in DataGridView_Installations.Columns)
                    dataGridViewColumn.HeaderText = Melbetia.Translator.Query.TranslateText(Translator, dataGridViewColumn.HeaderText, dataGridViewColumn.HeaderText);

                foreach (DataGridViewColumn dataGridViewColumn in DataGridView_FireStoppingSystemInstances.Columns)
                    dataGridViewColumn.HeaderText = Melbetia.Translator.Query.TranslateText(Translator, dataGridViewColumn.HeaderText, dataGridViewColumn.HeaderText);
            }

            Clear(DataGridView_Compartments);
            Clear(DataGridView_Installations);
            Clear(DataGridView_FireStoppingSystemInstances);

            // Committing on the dirty-state change makes CellValueChanged fire as soon as a combo
            // item is picked, instead of when the cell loses focus; the value handlers below rely
            // on this to react immediately.
            DataGridView_Installations.CurrentCellDirtyStateChanged += DataGridView_CurrentCellDirtyStateChanged;
            DataGridView_Installations.CellValueChanged += DataGridView_Installations_CellValueChanged;

            DataGridView_Compartments.CurrentCellDirtyStateChanged += DataGridView_CurrentCellDirtyStateChanged;
            DataGridView_Compartments.CellValueChanged += DataGridView_Compartments_CellValueChanged;

            DataGridView_FireStoppingSystemInstances.CurrentCellDirtyStateChanged += DataGridView_CurrentCellDirtyStateChanged;
            DataGridView_FireStoppingSystemInstances.CellValueChanged += DataGridView_FireStoppingSystemInstances_CellValueChanged;
        }

        /// <summary>
        /// Differs from the plain compartment button only in the second constructor argument to
        /// SelectCompartmentAction.
        /// </summary>
        private void ObneroButtonControl_SelectComplexCompartment_Click(object sender, EventArgs e)
        {
            SelectCompartmentAction selectCompartmentAction = new SelectCompartmentAction(true, true, true);
            UserActionRequested?.Invoke(this, new UserActionRequestedEventArgs(selectCompartmentAction));
            // A fresh action and subscription are made on each click, so each completion is
            // handled once for its own action.
            selectCompartmentAction.UserActionComplited += SelectComplexCompartmentAction_UserActionComplited;
        }

        /// <summary>
        /// Same handling as the plain compartment selection: the compartments grid is rebuilt from
        /// the returned list and suggestions are requested again.
        /// </summary>
        private void SelectComplexCompartmentAction_UserActionComplited(object sender, UserActionComplitedEventArgs e)
        {
            SelectCompartmentAction selectCompartmentAction = sender as SelectCompartmentAction;

            if (selectCompartmentAction == null)
                return;

            Add(selectCompartmentAction.ObneroCompartments);
            UpdateObneroFireStoppingSystemInstances();
        }

        /// <summary>
        /// Only the suggested solution column (4) matters here; a new choice just repaints the grid
        /// and recomputes nothing. The chosen name is read later by
        /// GetObneroFireStoppingSystemInstances.
        /// </summary>
        private void DataGridView_FireStoppingSystemInstances_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != 4)
                return;

            DataGridViewComboBoxCell dataGridViewComboBoxCell = (DataGridViewComboBoxCell)DataGridView_FireStoppingSystemInstances.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if(dataGridViewComboBoxCell.Value != null)
                DataGridView_FireStoppingSystemInstances.Invalidate();
        }

        /// <summary>
        /// Only the construction type (3) and EI (5) columns trigger work. A non-null value
        /// requests fresh suggestions, which also rebuilds the results grid and re-narrows combos
        /// once the create action completes.
        /// </summary>
        private void DataGridView_Compartments_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != 3 && e.ColumnIndex != 5)
                return;

            DataGridViewComboBoxCell dataGridViewComboBoxCell = (DataGridViewComboBoxCell)DataGridView_Compartments.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (dataGridViewComboBoxCell.Value != null)
            {
                UpdateObneroFireStoppingSystemInstances();
                DataGridView_Installations.Invalidate();
            }
        }

        /// <summary>
        /// Reacts to the installation type (3) and material (6) columns; other columns return at
        /// once.
        /// </summary>
        private void DataGridView_Installations_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != 3 && e.ColumnIndex != 6)
                return;

            DataGridViewComboBoxCell dataGridViewComboBoxCell = (DataGridViewComboBoxCell)DataGridView_Installations.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (dataGridViewComboBoxCell.Value != null)
            {
                // The suggestion request is built from the grid as it stands here, before the
                // material list below is rebuilt.
                UpdateObneroFireStoppingSystemInstances();
                DataGridView_Installations.Invalidate();
            }

            // Reached only for column 3, since other columns returned above. The material list is
            // rebuilt for the newly chosen type, and the material kept is the one on the tagged
            // installation, which is the object stored when the row was added.
            if (e.ColumnIndex != 6)
            {
                ObneroInstallation obneroInstallation = DataGridView_Installations.Rows[e.RowIndex].Tag as ObneroInstallation;
                if (obneroInstallation != null)
                    UpdateObneroSystemPenetrationMaterials(e.RowIndex, obneroInstallation.ObneroSystemPenetrationMaterial);
            }
        }

        /// <summary>
        /// Shared by all three grids; the sender cast lets one handler serve each.
        /// </summary>
        private void DataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            DataGridView dataGridView = sender as DataGridView;
            if (dataGridView == null)
                return;

            if (dataGridView.IsCurrentCellDirty)
            {
                dataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Attached in InitializeComponent to the installations grid only. Entering a combo cell
        /// starts editing and opens its list, so one click shows the choices; other cell types
        /// return before BeginEdit.
        /// </summary>
        private void DataGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dataGridView = sender as DataGridView;
            if (dataGridView == null)
                return;

            DataGridViewComboBoxCell dataGridViewComboBoxCell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewComboBoxCell;
            if (dataGridViewComboBoxCell == null)
                return;

            // The editing control of a combo cell derives from ComboBox, which is what the cast
            // relies on.
            dataGridView.BeginEdit(true);
            ((ComboBox)dataGridView.EditingControl).DroppedDown = true;
        }

        /// <summary>
        /// Same flow as the complex compartment button, but the action gets false as its second
        /// argument.
        /// </summary>
        private void ObneroButtonControl_SelectCompartment_Click(object sender, EventArgs e)
        {
            SelectCompartmentAction selectCompartmentAction = new SelectCompartmentAction(true, false, true);
            UserActionRequested?.Invoke(this, new UserActionRequestedEventArgs(selectCompartmentAction));
            selectCompartmentAction.UserActionComplited += SelectCompartmentAction_UserActionComplited;
        }

        /// <summary>
        /// Collects only rows that have an instance in their Tag and a non-blank suggested
        /// solution. An empty collection shows message 12 and stops; any row whose picked name
        /// matched no system shows message 13 and stops; otherwise every collected instance goes
        /// into a single insert action.
        /// </summary>
        private void ObneroButtonControl_Insert_Click(object sender, EventArgs e)
        {
            List<ObneroFireStoppingSystemInstance> obneroFireStoppingSystemInstances = GetObneroFireStoppingSystemInstances();
            if (obneroFireStoppingSystemInstances == null || obneroFireStoppingSystemInstances.Count == 0)
            {
                Melbetia.Translator.Query.Message(Translator, 12, "Wybierz przejścia do wstawienia");
                return;
            }

            // GetObneroFireStoppingSystemInstances sets the index to -1 when the chosen name
            // matches none of the instance's systems, so this catches rows whose text no longer
            // maps to a system.
            if (obneroFireStoppingSystemInstances.Find(x => x.ObneroFireStoppingSystemIndex == -1) != null)
            {
                Melbetia.Translator.Query.Message(Translator, 13, "Sugerowane rozwiązanie dla niektórych przejść nie zostały wybrane.");
                return;
            }

            InsertObneroFireStoppingSystemInstancesAction insertAction = new InsertObneroFireStoppingSystemInstancesAction();
            obneroFireStoppingSystemInstances.ForEach(x => insertAction.Add(x));

            UserActionRequested?.Invoke(this, new UserActionRequestedEventArgs(insertAction));
        }

        /// <summary>
        /// Wired in InitializeComponent, unlike the two compartment buttons, which are wired in
        /// Load.
        /// </summary>
        private void ObneroButtonControl_SelectInstallation_Click(object sender, EventArgs e)
        {
            SelectInstallationAction selectInstallationAction = new SelectInstallationAction();
            UserActionRequested?.Invoke(this, new UserActionRequestedEventArgs(selectInstallationAction));
            selectInstallationAction.UserActionComplited += SelectInstallationAction_UserActionComplited;
        }

        /// <summary>
        /// Add returns only on a null list, so an empty selection still clears the grid to five
        /// blank rows before suggestions are requested.
        /// </summary>
        private void SelectCompartmentAction_UserActionComplited(object sender, UserActionComplitedEventArgs e)
        {
            SelectCompartmentAction selectCompartmentAction = sender as SelectCompartmentAction;

            if (selectCompartmentAction == null)
                return;

            Add(selectCompartmentAction.ObneroCompartments);
            UpdateObneroFireStoppingSystemInstances();
        }

        /// <summary>
        /// Unlike compartments, a null or empty installation list leaves the current rows in place;
        /// suggestions are still requested from whatever the grids hold.
        /// </summary>
        private void SelectInstallationAction_UserActionComplited(object sender, UserActionComplitedEventArgs e)
        {
            SelectInstallationAction selectInstallationAction = sender as SelectInstallationAction;

            if (selectInstallationAction == null)
                return;

            List<ObneroInstallation> obneroInstallations = selectInstallationAction.ObneroInstallations;
            if (obneroInstallations != null && obneroInstallations.Count > 0)
            {
                Add(selectInstallationAction.ObneroInstallations);
            }

            UpdateObneroFireStoppingSystemInstances();
        }

        /// <summary>
        /// Add on the instances returns early on a null or empty list, leaving the previous results
        /// rows as they were; RefreshComboBoxes runs in either case.
        /// </summary>
        private void CreateObneroFireStoppingSystemInstancesAction_UserActionComplited(object sender, UserActionComplitedEventArgs e)
        {
            CreateObneroFireStoppingSystemInstancesAction createObneroFireStoppingSystemInstancesAction = sender as CreateObneroFireStoppingSystemInstancesAction;

            if (createObneroFireStoppingSystemInstancesAction == null)
                return;

            Add(createObneroFireStoppingSystemInstancesAction.ObneroFireStoppingSystemInstances);
            RefreshComboBoxes();
        }

        /// <summary>
        /// Both lists are rebuilt from the current cell values, so the request reflects what the
        /// user has picked rather than the objects first added. The completion handler then fills
        /// the results grid from the action's output.
        /// </summary>
        private void UpdateObneroFireStoppingSystemInstances()
        {
            List<ObneroCompartment> obneroCompartments = GetObneroCompartments();
            List<ObneroInstallation> obneroInstallations = GetObneroInstallations();

            CreateObneroFireStoppingSystemInstancesAction createObneroFireStoppingSystemInstancesAction = new CreateObneroFireStoppingSystemInstancesAction(obneroSystemManager, Multiple, obneroCompartments, obneroInstallations);
            UserActionRequested?.Invoke(this, new UserActionRequestedEventArgs(createObneroFireStoppingSystemInstancesAction));
            createObneroFireStoppingSystemInstancesAction.UserActionComplited += CreateObneroFireStoppingSystemInstancesAction_UserActionComplited;
        }

        private void RefreshComboBoxes()
        {
            if (obneroSystemManager == null)
                return;

            // The handlers are detached while the lists are rebuilt, because the code below sets
            // cell values itself. Left attached, each change would call
            // UpdateObneroFireStoppingSystemInstances, whose completion calls this method again.
            // They are reattached at the end. The early return above runs before this point, so
            // the handlers stay attached when there is no manager.
            DataGridView_Installations.CellValueChanged -= DataGridView_Installations_CellValueChanged;
            DataGridView_Compartments.CellValueChanged -= DataGridView_Compartments_CellValueChanged;

            // Both lists are read once up front; the loops below change cell items and values but
            // not the inputs they were built from.
            List<ObneroFireStoppingSystemInstance> obneroFireStoppingSystemInstances = GetObneroFireStoppingSystemInstances();
            List<ObneroCompartment> obneroCompartments = GetObneroCompartments();

            // For each installation row, narrows the type list (column 3) and then the material
            // list (column 6) to what the manager allows for the row's compartment.
            for (int i = 0; i < DataGridView_Installations.Rows.Count; i++)
            {
                ObneroInstallation obneroInstallation = DataGridView_Installations.Rows[i].Tag as ObneroInstallation;
                if (obneroInstallation == null)
                    continue;

                List<ObneroSystemCompartmentationType> obneroSystemCompartmentationTypes = null;
                if (obneroFireStoppingSystemInstances != null)
                {
                    // Narrowing needs exactly one instance that contains this installation,
                    // matched by Reference. If the installation sits in two instances, for example
                    // one per compartment it crosses, Count is 2 and the row keeps its full lists.
                    List<ObneroFireStoppingSystemInstance> obneroFireStoppingSystemInstances_Temp = obneroFireStoppingSystemInstances.FindAll(x => x.GetObneroInstallation(obneroInstallation.Reference) != null);
                    if (obneroFireStoppingSystemInstances_Temp != null && obneroFireStoppingSystemInstances_Temp.Count == 1)
                    {
                        if (obneroFireStoppingSystemInstances_Temp[0].ObneroCompartment != null)
                        {
                            // The compartment is looked up again in the grid's list by Reference,
                            // so its construction type is the one currently picked in the
                            // compartments grid, not the one the instance was built with.
                            ObneroCompartment obneroCompartment = obneroCompartments?.Find(x => obneroFireStoppingSystemInstances_Temp[0].ObneroCompartment.Reference == x.Reference);
                            if (obneroCompartment != null)
                            {
                                ObneroSystemCompartmentationType obneroSystemCompartmentationType = obneroCompartment.ObneroSystemCompartmentationType;
                                // An Undefined type leaves the list null, which skips both
                                // narrowing steps for this row.
                                if (obneroSystemCompartmentationType != ObneroSystemCompartmentationType.Undefined)
                                {
                                    obneroSystemCompartmentationTypes = new List<ObneroSystemCompartmentationType> { obneroSystemCompartmentationType };
                                }
                            }
                        }
                    }
                }

                List<ObneroSystemPenetrationProductType> obneroSystemPenetrationProductTypes = null;
                if (obneroSystemCompartmentationTypes != null)
                {
                    // The returned set is edited in place by the Remove below.
                    HashSet<ObneroSystemPenetrationProductType> obneroSystemPenetrationProductTypes_Temp = obneroSystemManager.GetObneroSystemPenetrationProductTypes(obneroSystemCompartmentationTypes);
                    if (obneroSystemPenetrationProductTypes_Temp != null && obneroSystemPenetrationProductTypes_Temp.Count != 0)
                    {
                        DataGridViewComboBoxCell dataGridViewComboBoxCell = DataGridView_Installations.Rows[i].Cells[3] as DataGridViewComboBoxCell;
                        if (dataGridViewComboBoxCell != null)
                        {
                            obneroSystemPenetrationProductTypes_Temp.Remove(ObneroSystemPenetrationProductType.Undefined);

                            // Items are compared as translated text, the same form Add writes into
                            // column 3.
                            List<string> values = obneroSystemPenetrationProductTypes_Temp.ToList().ConvertAll(x => Melbetia.Translator.Query.TranslateEnum(Translator, x));

                            string value_Current = dataGridViewComboBoxCell.Value.ToString();
                            // Walks backwards so RemoveAt does not shift items still to be
                            // visited. Example: items "", A, B, C with allowed A and C; j=3 keeps
                            // C, j=2 removes B and blanks the cell if B was current, j=1 keeps A,
                            // j=0 keeps the blank entry.
                            for (int j = dataGridViewComboBoxCell.Items.Count - 1; j >= 0; j--)
                            {
                                string item = dataGridViewComboBoxCell.Items[j] as string;

                                if (string.IsNullOrEmpty(item) || values.Contains(item))
                                    continue;

                                // The current value is blanked before its item goes away, so the
                                // cell never holds text missing from its items.
                                if (value_Current == item)
                                    dataGridViewComboBoxCell.Value = string.Empty;

                                dataGridViewComboBoxCell.Items.RemoveAt(j);
                            }

                            // Allowed values not yet listed are appended, so after this the items
                            // are the blank entry plus exactly the allowed values.
                            foreach (string value in values)
                            {
                                if (!dataGridViewComboBoxCell.Items.Contains(value))
                                    dataGridViewComboBoxCell.Items.Add(value);
                            }

                            // Parses the text read before the loop; a failed parse counts as
                            // Undefined and skips material narrowing.
                            ObneroSystemPenetrationProductType obneroSystemPenetrationProductType = ObneroSystemPenetrationProductType.Undefined;
                            if (!Melbetia.Translator.Query.TryGetEnum(Translator, value_Current, out obneroSystemPenetrationProductType))
                                obneroSystemPenetrationProductType = ObneroSystemPenetrationProductType.Undefined;

                            if (obneroSystemPenetrationProductType != ObneroSystemPenetrationProductType.Undefined)
                                obneroSystemPenetrationProductTypes = new List<ObneroSystemPenetrationProductType> { obneroSystemPenetrationProductType };
                        }
                    }
                }

                if (obneroSystemPenetrationProductTypes != null)
                {
                    // Materials are asked for with both the single compartmentation type and the
                    // single product type found above.
                    HashSet<ObneroSystemPenetrationMaterial> obneroSystemPenetrationMaterials = obneroSystemManager.GetObneroSystemPenetrationMaterials(obneroSystemCompartmentationTypes, obneroSystemPenetrationProductTypes);
                    if (obneroSystemPenetrationMaterials != null && obneroSystemPenetrationMaterials.Count != 0)
                    {
                        DataGridViewComboBoxCell dataGridViewComboBoxCell = DataGridView_Installations.Rows[i].Cells[6] as DataGridViewComboBoxCell;
                        if (dataGridViewComboBoxCell != null)
                        {
                            obneroSystemPenetrationMaterials.Remove(ObneroSystemPenetrationMaterial.Undefined);

                            // Materials are shown and matched by their description text, the same
                            // form used by UpdateObneroSystemPenetrationMaterials and parsed back
                            // in GetObneroInstallations.
                            List<string> values = obneroSystemPenetrationMaterials.ToList().ConvertAll(x => SAM.Core.Query.Description(x));

                            string value_Current = dataGridViewComboBoxCell.Value.ToString();
                            // Same backwards removal as for column 3: blank items and allowed
                            // descriptions stay, a removed current value is blanked first.
                            for (int j = dataGridViewComboBoxCell.Items.Count - 1; j >= 0; j--)
                            {
                                string item = dataGridViewComboBoxCell.Items[j] as string;

                                if (string.IsNullOrEmpty(item) || values.Contains(item))
                                    continue;

                                if (value_Current == item)
                                    dataGridViewComboBoxCell.Value = string.Empty;

                                dataGridViewComboBoxCell.Items.RemoveAt(j);
                            }

                            foreach (string value in values)
                            {
                                if (!dataGridViewComboBoxCell.Items.Contains(value))
                                    dataGridViewComboBoxCell.Items.Add(value);
                            }
                        }
                    }
                }
            }

            // For each compartment row with a defined construction type, rebuilds the EI list from
            // that type and the tagged compartment's thickness.
            for (int i = 0; i < DataGridView_Compartments.Rows.Count; i++)
            {
                ObneroCompartment obneroCompartment = DataGridView_Compartments.Rows[i].Tag as ObneroCompartment;
                if (obneroCompartment == null)
                    continue;

                ObneroSystemCompartmentationType obneroSystemCompartmentationType = ObneroSystemCompartmentationType.Undefined;

                DataGridViewComboBoxCell dataGridViewComboBoxCell = DataGridView_Compartments.Rows[i].Cells[3] as DataGridViewComboBoxCell;
                if (dataGridViewComboBoxCell == null)
                    continue;

                // Blank or unparseable type text counts as Undefined, and such rows keep their EI
                // list.
                if (!Melbetia.Translator.Query.TryGetEnum(Translator, dataGridViewComboBoxCell.Value as string, out obneroSystemCompartmentationType))
                    obneroSystemCompartmentationType = ObneroSystemCompartmentationType.Undefined;

                if (obneroSystemCompartmentationType == ObneroSystemCompartmentationType.Undefined)
                    continue;

                // Sorted ascending, then a blank entry goes in front so the user can clear the
                // choice.
                List<int> FireResistances = Melbetia.Core.Obnero.Query.FireResistances(obneroSystemCompartmentationType, obneroCompartment.Thickness);
                FireResistances?.Sort();
                if (FireResistances == null || FireResistances.Count == 0)
                    continue;

                dataGridViewComboBoxCell = DataGridView_Compartments.Rows[i].Cells[5] as DataGridViewComboBoxCell;
                if (dataGridViewComboBoxCell == null)
                    continue;

                List<string> values = FireResistances.ConvertAll(x => x.ToString());
                values.Insert(0, string.Empty);

                List<string> values_Existing = dataGridViewComboBoxCell.DataSource as List<string>;
                // The two TrueForAll checks compare the lists as sets, so an unchanged EI list is
                // not rebound and the current choice stays untouched.
                if (values_Existing != null && values_Existing.TrueForAll(x => values.Contains(x)) && values.TrueForAll(x => values_Existing.Contains(x)))
                    continue;

                // The old text is captured before rebinding, since changing DataSource replaces
                // the items it is checked against.
                string value = dataGridViewComboBoxCell.Value as string;
                dataGridViewComboBoxCell.DataSource = values;

                // When the old text is still offered, the cell takes the tagged compartment's
                // FireResistance as text; otherwise it is blanked.
                if(dataGridViewComboBoxCell.Items.Contains(value))
                    dataGridViewComboBoxCell.Value = obneroCompartment.FireResistance.ToString();
                else
                    dataGridViewComboBoxCell.Value = string.Empty;
            }

            // Reattached only here, so no cell change made above reached the handlers.
            DataGridView_Installations.CellValueChanged += DataGridView_Installations_CellValueChanged;
            DataGridView_Compartments.CellValueChanged += DataGridView_Compartments_CellValueChanged;
        }

        /// <summary>
        /// Rebuilds the results grid from scratch; a null or empty input returns and leaves the
        /// grid as it was.
        /// </summary>
        private void Add(IEnumerable<ObneroFireStoppingSystemInstance> obneroFireStoppingSystemInstances)
        {
            if (obneroFireStoppingSystemInstances == null || obneroFireStoppingSystemInstances.Count() == 0)
                return;

            // At least five rows: 3 instances give 5 rows with 3 filled, 8 give 8 rows.
            int count = obneroFireStoppingSystemInstances.Count() > 5 ? obneroFireStoppingSystemInstances.Count() : 5;
            Clear(DataGridView_FireStoppingSystemInstances, count);
            for (int i = 0; i < obneroFireStoppingSystemInstances.Count(); i++)
            {
                ObneroFireStoppingSystemInstance obneroFireStoppingSystemInstance = obneroFireStoppingSystemInstances.ElementAt(i);
                // Rows for null instances or instances without a compartment get no Tag, so
                // GetObneroFireStoppingSystemInstances skips them.
                if (obneroFireStoppingSystemInstance == null)
                    continue;

                ObneroCompartment obneroCompartment = obneroFireStoppingSystemInstance.ObneroCompartment;
                if (obneroCompartment == null)
                    continue;

                DataGridView_FireStoppingSystemInstances.Rows[i].Cells[1].Value = obneroCompartment.Name;

                // Only the first installation's type is shown; an Undefined type leaves the cell
                // empty.
                ObneroInstallation obneroInstallation = obneroFireStoppingSystemInstance.ObneroInstallations?.FirstOrDefault();
                if(obneroInstallation != null && obneroInstallation.ObneroSystemPenetrationProductType != ObneroSystemPenetrationProductType.Undefined)
                    DataGridView_FireStoppingSystemInstances.Rows[i].Cells[2].Value = Melbetia.Translator.Query.TranslateEnum(Translator, obneroInstallation.ObneroSystemPenetrationProductType);

                string size = null;


                // Sizes are multiplied by 1000 and rounded, e.g. diameter 0.11 gives "Ø110" and
                // width 0.2 with height 0.1 gives "200x100". A NaN dimension leaves the cell null.
                if (obneroFireStoppingSystemInstance.IsCircural())
                {
                    double diameter = obneroFireStoppingSystemInstance.GetDiameter();
                    if(!double.IsNaN(diameter))
                        size = string.Format("Ø{0}", Math.Round(diameter * 1000));
                }
                else
                {
                    if (!double.IsNaN(obneroFireStoppingSystemInstance.Width) && !double.IsNaN(obneroFireStoppingSystemInstance.Height))
                        size = string.Format("{0}x{1}", Math.Round(obneroFireStoppingSystemInstance.Width * 1000), Math.Round(obneroFireStoppingSystemInstance.Height * 1000));
                }

                DataGridView_FireStoppingSystemInstances.Rows[i].Cells[3].Value = size;

                List<ObneroFireStoppingSystem> obneroFireStoppingSystems = obneroFireStoppingSystemInstance.ObneroFireStoppingSystems;
                if (obneroFireStoppingSystems != null && obneroFireStoppingSystems.Count > 0)
                {
                    // Filled only when the instance has at least one system; otherwise the combo
                    // stays empty and the row is skipped on insert.
                    DataGridViewComboBoxCell dataGridViewComboBoxCell = DataGridView_FireStoppingSystemInstances.Rows[i].Cells[4] as DataGridViewComboBoxCell;
                    if (dataGridViewComboBoxCell != null)
                    {
                        ComboBoxItem<ObneroFireStoppingSystem> comboBoxItem_Selected = null;
                        string selectedValue = null;
                        List<ComboBoxItem<ObneroFireStoppingSystem>> comboBoxItems = new List<ComboBoxItem<ObneroFireStoppingSystem>>();
                        comboBoxItems.Add(new ComboBoxItem<ObneroFireStoppingSystem>());

                        List<string> names = new List<string>();
                        foreach (ObneroFireStoppingSystem obneroFireStoppingSystem in obneroFireStoppingSystems)
                        {
                            string name = obneroFireStoppingSystem.Name;
                            // Empty names are skipped, and when names repeat only the first system
                            // is kept. GetObneroFireStoppingSystemInstances maps the picked name
                            // back to the first system with that name, so each name must be unique
                            // in this list.
                            if (string.IsNullOrEmpty(name))
                                continue;
                            if (names.Contains(name))
                                continue;

                            names.Add(name);
                            ComboBoxItem<ObneroFireStoppingSystem> comboBoxItem = new ComboBoxItem<ObneroFireStoppingSystem>(name, obneroFireStoppingSystem);
                            comboBoxItems.Add(comboBoxItem);
                            // The match is by reference to the instance's current system, so only
                            // that exact object is preselected.
                            if (obneroFireStoppingSystem == obneroFireStoppingSystemInstance.ObneroFireStoppingSystem)
                            {
                                comboBoxItem_Selected = comboBoxItem;
                                selectedValue = name;
                            }
                        }

                        // The leading blank entry lets the user clear the choice; a blank cell
                        // makes GetObneroFireStoppingSystemInstances skip the row.
                        names.Insert(0, string.Empty);

                        // The cell's items are the plain names. The chosen name is turned back
                        // into an index in GetObneroFireStoppingSystemInstances.
                        dataGridViewComboBoxCell.DataSource = names;
                        // With no matching system the cell keeps no preselection and the user must
                        // pick one.
                        if (!string.IsNullOrEmpty(selectedValue))
                            dataGridViewComboBoxCell.Value = selectedValue;
                    }
                }

                DataGridView_FireStoppingSystemInstances.Rows[i].Cells[5].Value = obneroCompartment.FireResistance;

                // The Tag is set last, so only rows that reached this point are read back later.
                DataGridView_FireStoppingSystemInstances.Rows[i].Tag = obneroFireStoppingSystemInstance;
            }
        }

        /// <summary>
        /// Rebuilds the compartments grid from scratch. Only null returns early; an empty list
        /// leaves five blank rows. The value handler is detached while cells are written so the
        /// writes do not trigger suggestion requests.
        /// </summary>
        private void Add(IEnumerable<ObneroCompartment> obneroCompartments)
        {
            if (obneroCompartments == null)
                return;

            DataGridView_Compartments.CellValueChanged -= DataGridView_Compartments_CellValueChanged;

            // Same row rule as the results grid: the larger of the item count and five.
            int count = obneroCompartments.Count() > 5 ? obneroCompartments.Count() : 5;
            Clear(DataGridView_Compartments, count);
            for (int i = 0; i < obneroCompartments.Count(); i++)
            {
                ObneroCompartment obneroCompartment = obneroCompartments.ElementAt(i);
                if (obneroCompartment == null)
                    continue;

                DataGridView_Compartments.Rows[i].Cells[1].Value = obneroCompartment.Category;

                DataGridView_Compartments.Rows[i].Cells[2].Value = obneroCompartment.Name;

                // The rows are new from Clear, so items are added to empty cells: a blank entry
                // plus every defined compartmentation type except Undefined, translated.
                DataGridViewComboBoxCell dataGridViewComboBoxCell = DataGridView_Compartments.Rows[i].Cells[3] as DataGridViewComboBoxCell;
                if (dataGridViewComboBoxCell != null)
                {
                    dataGridViewComboBoxCell.Sorted = true;
                    dataGridViewComboBoxCell.Items.Add(string.Empty);
                    dataGridViewComboBoxCell.DropDownWidth = 100;
                    foreach(ObneroSystemCompartmentationType obneroSystemCompartmentationType in Enum.GetValues(typeof(ObneroSystemCompartmentationType)))
                    {
                        if (obneroSystemCompartmentationType == ObneroSystemCompartmentationType.Undefined)
                            continue;

                        string value = Melbetia.Translator.Query.TranslateEnum(Translator, obneroSystemCompartmentationType);
                        dataGridViewComboBoxCell.Items.Add(value);
                    }

                    // Undefined shows as the blank entry; any other type is written in the same
                    // translated text as the items.
                    ObneroSystemCompartmentationType constructionType = obneroCompartment.ObneroSystemCompartmentationType;
                    if(constructionType == ObneroSystemCompartmentationType.Undefined)
                    {
                        dataGridViewComboBoxCell.Value = string.Empty;
                    }
                    else
                    {
                        string value = Melbetia.Translator.Query.TranslateEnum(Translator, constructionType);
                        dataGridViewComboBoxCell.Value = value;
                    }
                }

                DataGridView_Compartments.Rows[i].Cells[4].Value = obneroCompartment.Thickness;
                // This overload takes the whole compartment, while RefreshComboBoxes uses the
                // overload taking type and thickness.
                List<int> FireResistances = Melbetia.Core.Obnero.Query.FireResistances(obneroCompartment);
                FireResistances?.Sort();
                if (FireResistances != null && FireResistances.Count != 0)
                {
                    dataGridViewComboBoxCell = DataGridView_Compartments.Rows[i].Cells[5] as DataGridViewComboBoxCell;
                    if (dataGridViewComboBoxCell != null)
                    {
                        // Clearing DataSource before the new list forces the cell to rebind even
                        // if the old one was equal.
                        dataGridViewComboBoxCell.DataSource = null;

                        List<string> values = FireResistances.ConvertAll(x => x.ToString());
                        values.Insert(0, string.Empty);

                        dataGridViewComboBoxCell.DataSource = values;

                        string value = obneroCompartment.FireResistance.ToString();
                        if (!string.IsNullOrEmpty(value))
                        {
                            // Only a positive value present in the list is preselected. With
                            // options 30, 60, 120, a FireResistance of 60 selects "60"; 0, -1 or
                            // 45 leave the cell blank.
                            if (obneroCompartment.FireResistance > 0 && dataGridViewComboBoxCell.Items.Contains(obneroCompartment.FireResistance.ToString()))
                                dataGridViewComboBoxCell.Value = obneroCompartment.FireResistance.ToString();
                            else
                                dataGridViewComboBoxCell.Value = string.Empty;
                        }
                        else
                            dataGridViewComboBoxCell.Value = string.Empty;
                    }
                }

                DataGridView_Compartments.Rows[i].Tag = obneroCompartment;
            }

            DataGridView_Compartments.CellValueChanged += DataGridView_Compartments_CellValueChanged;
        }

        /// <summary>
        /// Rebuilds the installations grid in the same way as compartments: null returns, an empty
        /// list leaves five blank rows, and the value handler is detached during writes.
        /// </summary>
        private void Add(IEnumerable<ObneroInstallation> obneroInstallations)
        {
            if (obneroInstallations == null)
                return;

            DataGridView_Installations.CellValueChanged -= DataGridView_Installations_CellValueChanged;

            int count = obneroInstallations.Count() > 5 ? obneroInstallations.Count() : 5;
            Clear(DataGridView_Installations, count);
            for (int i = 0; i < obneroInstallations.Count(); i++)
            {
                ObneroInstallation obneroInstallation = obneroInstallations.ElementAt(i);
                if (obneroInstallation == null)
                    continue;

                DataGridView_Installations.Rows[i].Cells[1].Value = obneroInstallation.Category;

                DataGridView_Installations.Rows[i].Cells[2].Value = obneroInstallation.Name;

                DataGridViewComboBoxCell dataGridViewComboBoxCell = DataGridView_Installations.Rows[i].Cells[3] as DataGridViewComboBoxCell;
                if (dataGridViewComboBoxCell != null)
                {
                    // Items: a blank entry plus every defined product type except Undefined, in
                    // translated text.
                    dataGridViewComboBoxCell.Sorted = true;
                    dataGridViewComboBoxCell.DropDownWidth = 200;
                    dataGridViewComboBoxCell.Items.Add(string.Empty);
                    foreach (ObneroSystemPenetrationProductType obneroSystemPenetrationProductType in Enum.GetValues(typeof(ObneroSystemPenetrationProductType)))
                    {
                        if (obneroSystemPenetrationProductType == ObneroSystemPenetrationProductType.Undefined)
                            continue;

                        string value = Melbetia.Translator.Query.TranslateEnum(Translator, obneroSystemPenetrationProductType);
                        dataGridViewComboBoxCell.Items.Add(value);
                    }

                    ObneroSystemPenetrationProductType obneroSystemPenetrationProductType_Temp = obneroInstallation.ObneroSystemPenetrationProductType;
                    if (obneroSystemPenetrationProductType_Temp == ObneroSystemPenetrationProductType.Undefined)
                    {
                        dataGridViewComboBoxCell.Value = string.Empty;
                    }
                    else
                    {
                        dataGridViewComboBoxCell.Value = Melbetia.Translator.Query.TranslateEnum(Translator, obneroSystemPenetrationProductType_Temp);
                    }
                }

                string size = null;
                // Shows the raw values, not scaled as in the results grid. A non-NaN diameter
                // gives "Ø" plus the diameter; otherwise width and height both set give "WxH";
                // otherwise the cell is null.
                if (!double.IsNaN(obneroInstallation.Diameter))
                {
                    size = string.Format("Ø{0}", obneroInstallation.Diameter);
                }
                else if (!double.IsNaN(obneroInstallation.Width) && !double.IsNaN(obneroInstallation.Height))
                {
                    size = string.Format("{0}x{1}", obneroInstallation.Width, obneroInstallation.Height);
                }
                DataGridView_Installations.Rows[i].Cells[4].Value = size;

                // A NaN insulation thickness becomes a null cell rather than the text NaN.
                double? insulationThicknes = null;
                if(!double.IsNaN(obneroInstallation.InsulationThickness))
                {
                    insulationThicknes = obneroInstallation.InsulationThickness;
                }
                DataGridView_Installations.Rows[i].Cells[5].Value = insulationThicknes;

                // Runs after column 3 is set so the material list matches the type just written.
                UpdateObneroSystemPenetrationMaterials(i, obneroInstallation.ObneroSystemPenetrationMaterial);

                // The Tag holds the installation as added; later readers use it for reference,
                // category, name and dimensions.
                DataGridView_Installations.Rows[i].Tag = obneroInstallation;
            }

            DataGridView_Installations.CellValueChanged += DataGridView_Installations_CellValueChanged;
        }

        /// <summary>
        /// Rebuilds one row's material list (column 6) from the installation type in column 3 and
        /// selects the given material. Blank or unparseable type text counts as Undefined and lists
        /// every material except Undefined; a known type lists the library's materials for it.
        /// Items are shown as descriptions after a blank entry.
        /// </summary>
        private void UpdateObneroSystemPenetrationMaterials(int rowIndex, ObneroSystemPenetrationMaterial obneroSystemPenetrationMaterial)
        {
            DataGridViewComboBoxCell dataGridViewComboBoxCell = DataGridView_Installations.Rows[rowIndex].Cells[3] as DataGridViewComboBoxCell;
            if (dataGridViewComboBoxCell == null)
                return;

            ObneroSystemPenetrationProductType obneroSystemPenetrationProductType = ObneroSystemPenetrationProductType.Undefined;
            if (!Melbetia.Translator.Query.TryGetEnum(Translator, dataGridViewComboBoxCell.Value as string, out obneroSystemPenetrationProductType))
                obneroSystemPenetrationProductType = ObneroSystemPenetrationProductType.Undefined;

            dataGridViewComboBoxCell = DataGridView_Installations.Rows[rowIndex].Cells[6] as DataGridViewComboBoxCell;
            if (dataGridViewComboBoxCell == null)
                return;

            // Existing items are cleared first, so repeated calls do not pile up entries.
            dataGridViewComboBoxCell.Items.Clear();
            dataGridViewComboBoxCell.Sorted = true;
            dataGridViewComboBoxCell.DropDownWidth = 250;
            dataGridViewComboBoxCell.Items.Add(string.Empty);

            List<ObneroSystemPenetrationMaterial> obneroSystemPenetrationMaterials = null;
            if(obneroSystemPenetrationProductType == ObneroSystemPenetrationProductType.Undefined)
            {
                obneroSystemPenetrationMaterials = new List<ObneroSystemPenetrationMaterial>();

                foreach (ObneroSystemPenetrationMaterial obneroSystemPenetrationMaterial_Temp in Enum.GetValues(typeof(ObneroSystemPenetrationMaterial)))
                {
                    if (obneroSystemPenetrationMaterial_Temp == ObneroSystemPenetrationMaterial.Undefined)
                        continue;

                    obneroSystemPenetrationMaterials.Add(obneroSystemPenetrationMaterial_Temp);
                }
            }
            else
            {
                obneroSystemPenetrationMaterials = Melbetia.Core.Obnero.Query.ObneroSystemPenetrationMaterials(obneroSystemPenetrationProductType);
            }

            // A null list from the library leaves only the blank item and the cell value
            // untouched.
            if (obneroSystemPenetrationMaterials != null)
            {
                foreach (ObneroSystemPenetrationMaterial obneroSystemPenetrationMaterial_Temp in obneroSystemPenetrationMaterials)
                {
                    if (obneroSystemPenetrationMaterial_Temp == ObneroSystemPenetrationMaterial.Undefined)
                        continue;

                    dataGridViewComboBoxCell.Items.Add(SAM.Core.Query.Description(obneroSystemPenetrationMaterial_Temp));
                }

                // Undefined selects the blank entry; any other material selects its description,
                // matching the item text.
                if (obneroSystemPenetrationMaterial == ObneroSystemPenetrationMaterial.Undefined)
                {
                    dataGridViewComboBoxCell.Value = string.Empty;
                }
                else
                {
                    dataGridViewComboBoxCell.Value = SAM.Core.Query.Description(obneroSystemPenetrationMaterial);
                }
            }
        }

        /// <summary>
        /// Builds new compartment objects from each tagged row, taking the construction type and EI
        /// from the cells and everything else from the tag. Untagged rows are skipped.
        /// </summary>
        public List<ObneroCompartment> GetObneroCompartments()
        {
            List<ObneroCompartment> result = new List<ObneroCompartment>();
            foreach(DataGridViewRow dataGridViewRow in DataGridView_Compartments.Rows)
            {
                ObneroCompartment obneroCompartment_Temp = dataGridViewRow.Tag as ObneroCompartment;
                if (obneroCompartment_Temp == null)
                    continue;

                // Stays -1 when the EI cell is blank or not an integer, e.g. "" gives -1 and "60"
                // gives 60.
                int fireResistance = -1;

                string value = dataGridViewRow.Cells[5].Value?.ToString();
                if(!string.IsNullOrWhiteSpace(value))
                {
                    if(int.TryParse(value, out int fireResistance_Temp))
                    {
                        fireResistance = fireResistance_Temp;
                    }
                }

                ObneroSystemCompartmentationType obneroSystemCompartmentationType = ObneroSystemCompartmentationType.Undefined;

                value = dataGridViewRow.Cells[3].Value?.ToString();
                if (!string.IsNullOrWhiteSpace(value))
                {
                    // Unlike the installations grid, the type text is parsed with
                    // SAM.Core.Query.Enum rather than through Translator.
                    obneroSystemCompartmentationType = SAM.Core.Query.Enum<ObneroSystemCompartmentationType>(value);
                }

                // A complex compartment is rebuilt from its member compartments: each member keeps
                // its own type and thickness but takes the row's fire resistance, and the complex
                // takes the row's construction type.
                if (obneroCompartment_Temp is ObneroComplexCompartment)
                {
                    List<ObneroCompartment> obneroCompartments = ((ObneroComplexCompartment)obneroCompartment_Temp).ObneroCompartments;
                    if(obneroCompartments != null)
                    {
                        for(int i=0; i < obneroCompartments.Count; i++)
                        {
                            obneroCompartments[i] = new ObneroCompartment(obneroCompartments[i].Reference, obneroCompartments[i].Name, obneroCompartments[i].Category, obneroCompartments[i].ObneroSystemCompartmentationType, obneroCompartments[i].Thickness, fireResistance);
                        }
                    }

                    obneroCompartment_Temp = new ObneroComplexCompartment(obneroCompartments, obneroSystemCompartmentationType);
                }
                else
                    obneroCompartment_Temp = new ObneroCompartment(obneroCompartment_Temp.Reference, obneroCompartment_Temp.Name, obneroCompartment_Temp.Category, obneroSystemCompartmentationType, obneroCompartment_Temp.Thickness, fireResistance);

                result.Add(obneroCompartment_Temp);
            }

            return result;
        }

        /// <summary>
        /// Builds new installation objects from each tagged row, taking type and material from the
        /// cells and reference, category, name and dimensions from the tag.
        /// </summary>
        public List<ObneroInstallation> GetObneroInstallations()
        {
            List<ObneroInstallation> result = new List<ObneroInstallation>();
            foreach (DataGridViewRow dataGridViewRow in DataGridView_Installations.Rows)
            {
                ObneroInstallation obneroInstallation = dataGridViewRow.Tag as ObneroInstallation;
                if (obneroInstallation == null)
                    continue;

                string value = null;
                ObneroSystemPenetrationProductType obneroSystemPenetrationProductType = ObneroSystemPenetrationProductType.Undefined;
                // A blank or unparseable type falls back to Undefined.
                value = dataGridViewRow.Cells[3]?.Value?.ToString();
                if (!string.IsNullOrWhiteSpace(value))
                {
                    if (!Melbetia.Translator.Query.TryGetEnum(Translator, value, out obneroSystemPenetrationProductType))
                        obneroSystemPenetrationProductType = ObneroSystemPenetrationProductType.Undefined;
                }

                ObneroSystemPenetrationMaterial obneroSystemPenetrationMaterial = ObneroSystemPenetrationMaterial.Undefined;
                value = dataGridViewRow.Cells[6]?.Value.ToString();
                if (!string.IsNullOrWhiteSpace(value))
                {
                    // Material text is parsed with SAM.Core.Query.Enum, matching the descriptions
                    // written by UpdateObneroSystemPenetrationMaterials.
                    obneroSystemPenetrationMaterial = SAM.Core.Query.Enum<ObneroSystemPenetrationMaterial>(value);
                }

                // A NaN diameter picks the constructor with width and height; otherwise the one
                // with diameter, insulation and wall thickness.
                if (double.IsNaN(obneroInstallation.Diameter))
                    obneroInstallation = new ObneroInstallation(obneroInstallation.Reference, obneroInstallation.Category, obneroInstallation.Name, obneroSystemPenetrationProductType, obneroInstallation.Width, obneroInstallation.Height, obneroSystemPenetrationMaterial);
                else
                    obneroInstallation = new ObneroInstallation(obneroInstallation.Reference, obneroInstallation.Category, obneroInstallation.Name, obneroSystemPenetrationProductType, obneroInstallation.Diameter, obneroInstallation.InsulationThickness, obneroInstallation.WallThickness, obneroSystemPenetrationMaterial);

                result.Add(obneroInstallation);
            }

            return result;
        }

        /// <summary>
        /// Returns the tagged instances whose suggested solution cell is not blank and which have
        /// at least one system. The chosen name is turned into ObneroFireStoppingSystemIndex on the
        /// tagged object itself, so the row's Tag is changed by this call.
        /// </summary>
        public List<ObneroFireStoppingSystemInstance> GetObneroFireStoppingSystemInstances()
        {
            List<ObneroFireStoppingSystemInstance> result = new List<ObneroFireStoppingSystemInstance>();
            foreach (DataGridViewRow dataGridViewRow in DataGridView_FireStoppingSystemInstances.Rows)
            {
                ObneroFireStoppingSystemInstance obneroFireStoppingSystemInstance = dataGridViewRow.Tag as ObneroFireStoppingSystemInstance;
                if (obneroFireStoppingSystemInstance == null)
                    continue;

                string value = dataGridViewRow.Cells[4].Value?.ToString();
                if (string.IsNullOrWhiteSpace(value))
                    continue;

                List<ObneroFireStoppingSystem> obneroFireStoppingSystems = obneroFireStoppingSystemInstance.ObneroFireStoppingSystems;
                if (obneroFireStoppingSystems == null || obneroFireStoppingSystems.Count == 0)
                    continue;

                obneroFireStoppingSystemInstance.ObneroFireStoppingSystemIndex = -1;
                // Takes the first system with that name, e.g. systems A, B, A with A chosen give
                // index 0; no match leaves -1, which the insert button rejects.
                for (int j = 0; j < obneroFireStoppingSystemInstance.ObneroFireStoppingSystems.Count; j++)
                {
                    if (value == obneroFireStoppingSystemInstance.ObneroFireStoppingSystems[j].Name)
                    {
                        obneroFireStoppingSystemInstance.ObneroFireStoppingSystemIndex = j;
                        break;
                    }
                }

                result.Add(obneroFireStoppingSystemInstance);
            }

            return result;
        }

        /// <summary>
        /// Removes every row, then adds count rows numbered 1 to count in column 0. A count of 0
        /// leaves the grid empty. Callers pass at least five so the grid never looks empty.
        /// </summary>
        private static void Clear(DataGridView dataGridView, int count = 5)
        {
            if (dataGridView == null)
                return;

            dataGridView.Rows.Clear();
            for (int i = 0; i < count; i++)
            {
                int index = dataGridView.Rows.Add();
                dataGridView.Rows[index].Cells[0].Value = i + 1;
            }
        }

        /// <summary>
        /// Disposes the component container when disposing, then defers to the base control.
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
        /// Designer layout: three grids with user add, delete and row resize turned off, so rows
        /// come only from Clear. Edit-on-enter is set for all three, and here the handlers for
        /// CellEnter on the installations grid, the installation and insert buttons, and Load are
        /// wired.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            this.DataGridView_Compartments = new DataGridView();
            this.Column_Id = new DataGridViewTextBoxColumn();
            this.Column_Category = new DataGridViewTextBoxColumn();
            this.Column_Name = new DataGridViewTextBoxColumn();
            this.Column_ConstructionType = new DataGridViewComboBoxColumn();
            this.Column_Thickness = new DataGridViewTextBoxColumn();
            this.Column_FireResistance = new DataGridViewComboBoxColumn();
            this.DataGridView_Installations = new DataGridView();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.DataGridViewTextBoxColumn_InstalationType = new DataGridViewComboBoxColumn();
            this.DataGridViewTextBoxColumn_Diameter = new DataGridViewTextBoxColumn();
            this.DataGridViewTextBoxColumn_Insulation = new DataGridViewTextBoxColumn();
            this.Column_Material = new DataGridViewComboBoxColumn();
            this.DataGridView_FireStoppingSystemInstances = new DataGridView();
            this.dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            this.DataGridViewTextBoxColumn_CompartmentName = new DataGridViewTextBoxColumn();
            this.DataGridViewTextBoxColumn_InstallationType = new DataGridViewTextBoxColumn();
            this.DataGridViewTextBoxColumn_Dimensions = new DataGridViewTextBoxColumn();
            this.DataGridViewTextBoxColumn_SuggestedSolution = new DataGridViewComboBoxColumn();
            this.DataGridViewTextBoxColumn_FireStoppingSystem_FireResistance = new DataGridViewTextBoxColumn();
            this.GroupBox_Selector = new GroupBox();
            this.Panel_Slector = new Panel();
            this.ObneroButtonControl_SelectComplexCompartment = new ObneroButtonControl();
            this.ObneroButtonControl_SelectCompartment = new ObneroButtonControl();
            this.ObneroButtonControl_SelectInstallation = new ObneroButtonControl();
            this.GroupBox_FireStoppingSystems = new GroupBox();
            this.panel_Group_Results = new Panel();
            this.ObneroButtonControl_Insert = new ObneroButtonControl();
            ((System.ComponentModel.ISupportInitialize)this.DataGridView_Compartments).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.DataGridView_Installations).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.DataGridView_FireStoppingSystemInstances).BeginInit();
            this.GroupBox_Selector.SuspendLayout();
            this.Panel_Slector.SuspendLayout();
            this.GroupBox_FireStoppingSystems.SuspendLayout();
            this.panel_Group_Results.SuspendLayout();
            this.SuspendLayout();
            // 
            // DataGridView_Compartments
            // 
            this.DataGridView_Compartments.AllowUserToAddRows = false;
            this.DataGridView_Compartments.AllowUserToDeleteRows = false;
            this.DataGridView_Compartments.AllowUserToResizeRows = false;
            this.DataGridView_Compartments.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.DataGridView_Compartments.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.DataGridView_Compartments.BackgroundColor = System.Drawing.Color.FromArgb(240, 250, 254);
            this.DataGridView_Compartments.BorderStyle = BorderStyle.None;
            this.DataGridView_Compartments.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(72, 162, 230);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 7.2F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.DataGridView_Compartments.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DataGridView_Compartments.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView_Compartments.Columns.AddRange(new DataGridViewColumn[] {
            this.Column_Id,
            this.Column_Category,
            this.Column_Name,
            this.Column_ConstructionType,
            this.Column_Thickness,
            this.Column_FireResistance});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 7.2F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.DataGridView_Compartments.DefaultCellStyle = dataGridViewCellStyle2;
            this.DataGridView_Compartments.EditMode = DataGridViewEditMode.EditOnEnter;
            this.DataGridView_Compartments.EnableHeadersVisualStyles = false;
            this.DataGridView_Compartments.GridColor = System.Drawing.Color.FromArgb(72, 162, 230);
            this.DataGridView_Compartments.Location = new System.Drawing.Point(3, 4);
            this.DataGridView_Compartments.MultiSelect = false;
            this.DataGridView_Compartments.Name = "DataGridView_Compartments";
            this.DataGridView_Compartments.RowHeadersVisible = false;
            this.DataGridView_Compartments.RowHeadersWidth = 51;
            this.DataGridView_Compartments.RowTemplate.Height = 24;
            this.DataGridView_Compartments.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.DataGridView_Compartments.Size = new System.Drawing.Size(714, 145);
            this.DataGridView_Compartments.TabIndex = 5;
            // 
            // Column_Id
            // 
            this.Column_Id.FillWeight = 20F;
            this.Column_Id.HeaderText = "Lp";
            this.Column_Id.MinimumWidth = 6;
            this.Column_Id.Name = "Column_Id";
            this.Column_Id.ReadOnly = true;
            this.Column_Id.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_Category
            // 
            this.Column_Category.FillWeight = 80F;
            this.Column_Category.HeaderText = "Kategoria";
            this.Column_Category.MinimumWidth = 6;
            this.Column_Category.Name = "Column_Category";
            this.Column_Category.ReadOnly = true;
            this.Column_Category.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_Name
            // 
            this.Column_Name.HeaderText = "Nazwa";
            this.Column_Name.MinimumWidth = 6;
            this.Column_Name.Name = "Column_Name";
            this.Column_Name.ReadOnly = true;
            this.Column_Name.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_ConstructionType
            // 
            this.Column_ConstructionType.HeaderText = "Typ konstrukcji";
            this.Column_ConstructionType.MinimumWidth = 6;
            this.Column_ConstructionType.Name = "Column_ConstructionType";
            this.Column_ConstructionType.Resizable = DataGridViewTriState.True;
            // 
            // Column_Thickness
            // 
            this.Column_Thickness.FillWeight = 60F;
            this.Column_Thickness.HeaderText = "Szerokość";
            this.Column_Thickness.MinimumWidth = 6;
            this.Column_Thickness.Name = "Column_Thickness";
            this.Column_Thickness.ReadOnly = true;
            this.Column_Thickness.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_FireResistance
            // 
            this.Column_FireResistance.FillWeight = 30F;
            this.Column_FireResistance.HeaderText = "EI";
            this.Column_FireResistance.MinimumWidth = 6;
            this.Column_FireResistance.Name = "Column_FireResistance";
            this.Column_FireResistance.Resizable = DataGridViewTriState.True;
            // 
            // DataGridView_Installations
            // 
            this.DataGridView_Installations.AllowUserToAddRows = false;
            this.DataGridView_Installations.AllowUserToDeleteRows = false;
            this.DataGridView_Installations.AllowUserToResizeRows = false;
            this.DataGridView_Installations.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.DataGridView_Installations.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.DataGridView_Installations.BackgroundColor = System.Drawing.Color.FromArgb(240, 250, 254);
            this.DataGridView_Installations.BorderStyle = BorderStyle.None;
            this.DataGridView_Installations.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(72, 162, 230);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 7.2F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.DataGridView_Installations.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.DataGridView_Installations.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView_Installations.Columns.AddRange(new DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.DataGridViewTextBoxColumn_InstalationType,
            this.DataGridViewTextBoxColumn_Diameter,
            this.DataGridViewTextBoxColumn_Insulation,
            this.Column_Material});
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 7.2F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.False;
            this.DataGridView_Installations.DefaultCellStyle = dataGridViewCellStyle4;
            this.DataGridView_Installations.EditMode = DataGridViewEditMode.EditOnEnter;
            this.DataGridView_Installations.EnableHeadersVisualStyles = false;
            this.DataGridView_Installations.GridColor = System.Drawing.Color.FromArgb(72, 162, 230);
            this.DataGridView_Installations.Location = new System.Drawing.Point(3, 159);
            this.DataGridView_Installations.MultiSelect = false;
            this.DataGridView_Installations.Name = "DataGridView_Installations";
            this.DataGridView_Installations.RowHeadersVisible = false;
            this.DataGridView_Installations.RowHeadersWidth = 51;
            this.DataGridView_Installations.RowTemplate.Height = 24;
            this.DataGridView_Installations.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.DataGridView_Installations.Size = new System.Drawing.Size(714, 145);
            this.DataGridView_Installations.TabIndex = 8;
            this.DataGridView_Installations.CellEnter += new DataGridViewCellEventHandler(this.DataGridView_CellEnter);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.FillWeight = 20F;
            this.dataGridViewTextBoxColumn1.HeaderText = "Lp";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.FillWeight = 60F;
            this.dataGridViewTextBoxColumn2.HeaderText = "Kategoria";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.FillWeight = 90F;
            this.dataGridViewTextBoxColumn3.HeaderText = "Nazwa";
            this.dataGridViewTextBoxColumn3.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // DataGridViewTextBoxColumn_InstalationType
            // 
            this.DataGridViewTextBoxColumn_InstalationType.FillWeight = 110F;
            this.DataGridViewTextBoxColumn_InstalationType.HeaderText = "Rodzaj instalacji";
            this.DataGridViewTextBoxColumn_InstalationType.MinimumWidth = 6;
            this.DataGridViewTextBoxColumn_InstalationType.Name = "DataGridViewTextBoxColumn_InstalationType";
            this.DataGridViewTextBoxColumn_InstalationType.Resizable = DataGridViewTriState.True;
            // 
            // DataGridViewTextBoxColumn_Diameter
            // 
            this.DataGridViewTextBoxColumn_Diameter.FillWeight = 40F;
            this.DataGridViewTextBoxColumn_Diameter.HeaderText = "Średnica";
            this.DataGridViewTextBoxColumn_Diameter.MinimumWidth = 6;
            this.DataGridViewTextBoxColumn_Diameter.Name = "DataGridViewTextBoxColumn_Diameter";
            this.DataGridViewTextBoxColumn_Diameter.ReadOnly = true;
            this.DataGridViewTextBoxColumn_Diameter.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // DataGridViewTextBoxColumn_Insulation
            // 
            this.DataGridViewTextBoxColumn_Insulation.FillWeight = 38F;
            this.DataGridViewTextBoxColumn_Insulation.HeaderText = "Izolacja";
            this.DataGridViewTextBoxColumn_Insulation.MinimumWidth = 6;
            this.DataGridViewTextBoxColumn_Insulation.Name = "DataGridViewTextBoxColumn_Insulation";
            this.DataGridViewTextBoxColumn_Insulation.ReadOnly = true;
            this.DataGridViewTextBoxColumn_Insulation.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_Material
            // 
            this.Column_Material.FillWeight = 60F;
            this.Column_Material.HeaderText = "Materiał";
            this.Column_Material.MinimumWidth = 6;
            this.Column_Material.Name = "Column_Material";
            this.Column_Material.Resizable = DataGridViewTriState.True;
            // 
            // DataGridView_FireStoppingSystemInstances
            // 
            this.DataGridView_FireStoppingSystemInstances.AllowUserToAddRows = false;
            this.DataGridView_FireStoppingSystemInstances.AllowUserToDeleteRows = false;
            this.DataGridView_FireStoppingSystemInstances.AllowUserToResizeRows = false;
            this.DataGridView_FireStoppingSystemInstances.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.DataGridView_FireStoppingSystemInstances.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.DataGridView_FireStoppingSystemInstances.BackgroundColor = System.Drawing.Color.FromArgb(240, 250, 254);
            this.DataGridView_FireStoppingSystemInstances.BorderStyle = BorderStyle.None;
            this.DataGridView_FireStoppingSystemInstances.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(34, 36, 105);
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Segoe UI", 7.2F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.True;
            this.DataGridView_FireStoppingSystemInstances.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.DataGridView_FireStoppingSystemInstances.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView_FireStoppingSystemInstances.Columns.AddRange(new DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn4,
            this.DataGridViewTextBoxColumn_CompartmentName,
            this.DataGridViewTextBoxColumn_InstallationType,
            this.DataGridViewTextBoxColumn_Dimensions,
            this.DataGridViewTextBoxColumn_SuggestedSolution,
            this.DataGridViewTextBoxColumn_FireStoppingSystem_FireResistance});
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Segoe UI", 7.2F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.False;
            this.DataGridView_FireStoppingSystemInstances.DefaultCellStyle = dataGridViewCellStyle6;
            this.DataGridView_FireStoppingSystemInstances.EditMode = DataGridViewEditMode.EditOnEnter;
            this.DataGridView_FireStoppingSystemInstances.EnableHeadersVisualStyles = false;
            this.DataGridView_FireStoppingSystemInstances.GridColor = System.Drawing.Color.FromArgb(72, 162, 230);
            this.DataGridView_FireStoppingSystemInstances.Location = new System.Drawing.Point(3, 3);
            this.DataGridView_FireStoppingSystemInstances.MultiSelect = false;
            this.DataGridView_FireStoppingSystemInstances.Name = "DataGridView_FireStoppingSystemInstances";
            this.DataGridView_FireStoppingSystemInstances.RowHeadersVisible = false;
            this.DataGridView_FireStoppingSystemInstances.RowHeadersWidth = 51;
            this.DataGridView_FireStoppingSystemInstances.RowTemplate.Height = 24;
            this.DataGridView_FireStoppingSystemInstances.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.DataGridView_FireStoppingSystemInstances.Size = new System.Drawing.Size(714, 150);
            this.DataGridView_FireStoppingSystemInstances.TabIndex = 10;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.FillWeight = 20F;
            this.dataGridViewTextBoxColumn4.HeaderText = "Lp";
            this.dataGridViewTextBoxColumn4.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // DataGridViewTextBoxColumn_CompartmentName
            // 
            this.DataGridViewTextBoxColumn_CompartmentName.FillWeight = 80F;
            this.DataGridViewTextBoxColumn_CompartmentName.HeaderText = "Nazwa przegrody";
            this.DataGridViewTextBoxColumn_CompartmentName.MinimumWidth = 6;
            this.DataGridViewTextBoxColumn_CompartmentName.Name = "DataGridViewTextBoxColumn_CompartmentName";
            this.DataGridViewTextBoxColumn_CompartmentName.ReadOnly = true;
            this.DataGridViewTextBoxColumn_CompartmentName.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // DataGridViewTextBoxColumn_InstallationType
            // 
            this.DataGridViewTextBoxColumn_InstallationType.FillWeight = 110F;
            this.DataGridViewTextBoxColumn_InstallationType.HeaderText = "Rodzaj instalacji";
            this.DataGridViewTextBoxColumn_InstallationType.MinimumWidth = 6;
            this.DataGridViewTextBoxColumn_InstallationType.Name = "DataGridViewTextBoxColumn_InstallationType";
            this.DataGridViewTextBoxColumn_InstallationType.ReadOnly = true;
            this.DataGridViewTextBoxColumn_InstallationType.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // DataGridViewTextBoxColumn_Dimensions
            // 
            this.DataGridViewTextBoxColumn_Dimensions.FillWeight = 40F;
            this.DataGridViewTextBoxColumn_Dimensions.HeaderText = "Wymiary";
            this.DataGridViewTextBoxColumn_Dimensions.MinimumWidth = 6;
            this.DataGridViewTextBoxColumn_Dimensions.Name = "DataGridViewTextBoxColumn_Dimensions";
            this.DataGridViewTextBoxColumn_Dimensions.ReadOnly = true;
            this.DataGridViewTextBoxColumn_Dimensions.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // DataGridViewTextBoxColumn_SuggestedSolution
            // 
            this.DataGridViewTextBoxColumn_SuggestedSolution.FillWeight = 110F;
            this.DataGridViewTextBoxColumn_SuggestedSolution.HeaderText = "Sugerowane Rozwiązanie";
            this.DataGridViewTextBoxColumn_SuggestedSolution.MinimumWidth = 6;
            this.DataGridViewTextBoxColumn_SuggestedSolution.Name = "DataGridViewTextBoxColumn_SuggestedSolution";
            this.DataGridViewTextBoxColumn_SuggestedSolution.Resizable = DataGridViewTriState.True;
            // 
            // DataGridViewTextBoxColumn_FireStoppingSystem_FireResistance
            // 
            this.DataGridViewTextBoxColumn_FireStoppingSystem_FireResistance.FillWeight = 20F;
            this.DataGridViewTextBoxColumn_FireStoppingSystem_FireResistance.HeaderText = "EI";
            this.DataGridViewTextBoxColumn_FireStoppingSystem_FireResistance.MinimumWidth = 6;
            this.DataGridViewTextBoxColumn_FireStoppingSystem_FireResistance.Name = "DataGridViewTextBoxColumn_FireStoppingSystem_FireResistance";
            this.DataGridViewTextBoxColumn_FireStoppingSystem_FireResistance.ReadOnly = true;
            this.DataGridViewTextBoxColumn_FireStoppingSystem_FireResistance.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // GroupBox_Selector
            // 
            this.GroupBox_Selector.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.GroupBox_Selector.Controls.Add(this.Panel_Slector);
            this.GroupBox_Selector.Controls.Add(this.ObneroButtonControl_SelectComplexCompartment);
            this.GroupBox_Selector.Controls.Add(this.ObneroButtonControl_SelectCompartment);
            this.GroupBox_Selector.Controls.Add(this.ObneroButtonControl_SelectInstallation);
            this.GroupBox_Selector.Font = new System.Drawing.Font("Segoe UI", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.GroupBox_Selector.ForeColor = System.Drawing.Color.Gray;
            this.GroupBox_Selector.Location = new System.Drawing.Point(6, 3);
            this.GroupBox_Selector.Name = "GroupBox_Selector";
            this.GroupBox_Selector.Size = new System.Drawing.Size(868, 347);
            this.GroupBox_Selector.TabIndex = 20;
            this.GroupBox_Selector.TabStop = false;
            this.GroupBox_Selector.Text = "Selektor";
            // 
            // Panel_Slector
            // 
            this.Panel_Slector.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Panel_Slector.Controls.Add(this.DataGridView_Compartments);
            this.Panel_Slector.Controls.Add(this.DataGridView_Installations);
            this.Panel_Slector.Font = new System.Drawing.Font("Segoe UI", 7.2F);
            this.Panel_Slector.Location = new System.Drawing.Point(142, 25);
            this.Panel_Slector.Name = "Panel_Slector";
            this.Panel_Slector.Size = new System.Drawing.Size(720, 316);
            this.Panel_Slector.TabIndex = 13;
            // 
            // ObneroButtonControl_SelectComplexCompartment
            // 
            this.ObneroButtonControl_SelectComplexCompartment.Active = true;
            this.ObneroButtonControl_SelectComplexCompartment.BackColor = System.Drawing.Color.FromArgb(72, 162, 230);
            this.ObneroButtonControl_SelectComplexCompartment.BackColor_1 = System.Drawing.Color.FromArgb(72, 162, 230);
            this.ObneroButtonControl_SelectComplexCompartment.BackColor_2 = System.Drawing.Color.FromArgb(34, 36, 105);
            this.ObneroButtonControl_SelectComplexCompartment.Cursor = Cursors.Hand;
            this.ObneroButtonControl_SelectComplexCompartment.Description = "WYBIERZ PRZEGRODĘ ZŁOŻONĄ";
            this.ObneroButtonControl_SelectComplexCompartment.Font = new System.Drawing.Font("Segoe UI", 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ObneroButtonControl_SelectComplexCompartment.FontColor_1 = System.Drawing.Color.White;
            this.ObneroButtonControl_SelectComplexCompartment.FontColor_2 = System.Drawing.Color.White;
            this.ObneroButtonControl_SelectComplexCompartment.ForeColor = System.Drawing.Color.White;
            this.ObneroButtonControl_SelectComplexCompartment.Location = new System.Drawing.Point(6, 80);
            this.ObneroButtonControl_SelectComplexCompartment.Name = "ObneroButtonControl_SelectComplexCompartment";
            this.ObneroButtonControl_SelectComplexCompartment.Size = new System.Drawing.Size(130, 45);
            this.ObneroButtonControl_SelectComplexCompartment.TabIndex = 12;
            // 
            // ObneroButtonControl_SelectCompartment
            // 
            this.ObneroButtonControl_SelectCompartment.Active = true;
            this.ObneroButtonControl_SelectCompartment.BackColor = System.Drawing.Color.FromArgb(72, 162, 230);
            this.ObneroButtonControl_SelectCompartment.BackColor_1 = System.Drawing.Color.FromArgb(72, 162, 230);
            this.ObneroButtonControl_SelectCompartment.BackColor_2 = System.Drawing.Color.FromArgb(34, 36, 105);
            this.ObneroButtonControl_SelectCompartment.Cursor = Cursors.Hand;
            this.ObneroButtonControl_SelectCompartment.Description = "WYBIERZ PRZEGRODY";
            this.ObneroButtonControl_SelectCompartment.Font = new System.Drawing.Font("Segoe UI", 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ObneroButtonControl_SelectCompartment.FontColor_1 = System.Drawing.Color.White;
            this.ObneroButtonControl_SelectCompartment.FontColor_2 = System.Drawing.Color.White;
            this.ObneroButtonControl_SelectCompartment.ForeColor = System.Drawing.Color.White;
            this.ObneroButtonControl_SelectCompartment.Location = new System.Drawing.Point(6, 29);
            this.ObneroButtonControl_SelectCompartment.Name = "ObneroButtonControl_SelectCompartment";
            this.ObneroButtonControl_SelectCompartment.Size = new System.Drawing.Size(130, 45);
            this.ObneroButtonControl_SelectCompartment.TabIndex = 4;
            // 
            // ObneroButtonControl_SelectInstallation
            // 
            this.ObneroButtonControl_SelectInstallation.Active = true;
            this.ObneroButtonControl_SelectInstallation.BackColor = System.Drawing.Color.FromArgb(72, 162, 230);
            this.ObneroButtonControl_SelectInstallation.BackColor_1 = System.Drawing.Color.FromArgb(72, 162, 230);
            this.ObneroButtonControl_SelectInstallation.BackColor_2 = System.Drawing.Color.FromArgb(34, 36, 105);
            this.ObneroButtonControl_SelectInstallation.Cursor = Cursors.Hand;
            this.ObneroButtonControl_SelectInstallation.Description = "WYBIERZ ELEMENTY INSTALACJI";
            this.ObneroButtonControl_SelectInstallation.Font = new System.Drawing.Font("Segoe UI", 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ObneroButtonControl_SelectInstallation.FontColor_1 = System.Drawing.Color.White;
            this.ObneroButtonControl_SelectInstallation.FontColor_2 = System.Drawing.Color.White;
            this.ObneroButtonControl_SelectInstallation.ForeColor = System.Drawing.Color.White;
            this.ObneroButtonControl_SelectInstallation.Location = new System.Drawing.Point(6, 184);
            this.ObneroButtonControl_SelectInstallation.Name = "ObneroButtonControl_SelectInstallation";
            this.ObneroButtonControl_SelectInstallation.Size = new System.Drawing.Size(130, 45);
            this.ObneroButtonControl_SelectInstallation.TabIndex = 7;
            this.ObneroButtonControl_SelectInstallation.Click += new EventHandler(this.ObneroButtonControl_SelectInstallation_Click);
            // 
            // GroupBox_FireStoppingSystems
            // 
            this.GroupBox_FireStoppingSystems.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.GroupBox_FireStoppingSystems.Controls.Add(this.panel_Group_Results);
            this.GroupBox_FireStoppingSystems.Controls.Add(this.ObneroButtonControl_Insert);
            this.GroupBox_FireStoppingSystems.Font = new System.Drawing.Font("Segoe UI", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.GroupBox_FireStoppingSystems.ForeColor = System.Drawing.Color.Gray;
            this.GroupBox_FireStoppingSystems.Location = new System.Drawing.Point(6, 356);
            this.GroupBox_FireStoppingSystems.Name = "GroupBox_FireStoppingSystems";
            this.GroupBox_FireStoppingSystems.Size = new System.Drawing.Size(868, 191);
            this.GroupBox_FireStoppingSystems.TabIndex = 21;
            this.GroupBox_FireStoppingSystems.TabStop = false;
            this.GroupBox_FireStoppingSystems.Text = "Sugerowane Rozwiązania";
            // 
            // panel_Group_Results
            // 
            this.panel_Group_Results.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel_Group_Results.Controls.Add(this.DataGridView_FireStoppingSystemInstances);
            this.panel_Group_Results.Font = new System.Drawing.Font("Segoe UI", 7.2F);
            this.panel_Group_Results.Location = new System.Drawing.Point(142, 29);
            this.panel_Group_Results.Name = "panel_Group_Results";
            this.panel_Group_Results.Size = new System.Drawing.Size(720, 156);
            this.panel_Group_Results.TabIndex = 12;
            // 
            // ObneroButtonControl_Insert
            // 
            this.ObneroButtonControl_Insert.Active = true;
            this.ObneroButtonControl_Insert.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ObneroButtonControl_Insert.BackColor = System.Drawing.Color.FromArgb(34, 36, 105);
            this.ObneroButtonControl_Insert.BackColor_1 = System.Drawing.Color.FromArgb(34, 36, 105);
            this.ObneroButtonControl_Insert.BackColor_2 = System.Drawing.Color.FromArgb(34, 36, 105);
            this.ObneroButtonControl_Insert.Cursor = Cursors.Hand;
            this.ObneroButtonControl_Insert.Description = "WSTAW DO PROJEKTU";
            this.ObneroButtonControl_Insert.Font = new System.Drawing.Font("Segoe UI", 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ObneroButtonControl_Insert.FontColor_1 = System.Drawing.Color.White;
            this.ObneroButtonControl_Insert.FontColor_2 = System.Drawing.Color.White;
            this.ObneroButtonControl_Insert.ForeColor = System.Drawing.Color.White;
            this.ObneroButtonControl_Insert.Location = new System.Drawing.Point(6, 140);
            this.ObneroButtonControl_Insert.Name = "ObneroButtonControl_Insert";
            this.ObneroButtonControl_Insert.Size = new System.Drawing.Size(130, 45);
            this.ObneroButtonControl_Insert.TabIndex = 11;
            this.ObneroButtonControl_Insert.Click += new EventHandler(this.ObneroButtonControl_Insert_Click);
            // 
            // SelectObneroFireStoppingSystemControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(240, 250, 254);
            this.Controls.Add(this.GroupBox_FireStoppingSystems);
            this.Controls.Add(this.GroupBox_Selector);
            this.Name = "SelectObneroFireStoppingSystemControl";
            this.Size = new System.Drawing.Size(877, 550);
            this.Load += new EventHandler(this.SelectObneroFireStoppingSystemControl_Load);
            ((System.ComponentModel.ISupportInitialize)this.DataGridView_Compartments).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.DataGridView_Installations).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.DataGridView_FireStoppingSystemInstances).EndInit();
            this.GroupBox_Selector.ResumeLayout(false);
            this.Panel_Slector.ResumeLayout(false);
            this.GroupBox_FireStoppingSystems.ResumeLayout(false);
            this.panel_Group_Results.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
