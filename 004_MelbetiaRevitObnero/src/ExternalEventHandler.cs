/*
 * Runs the Revit-side work that a Windows Forms dialog asks for. Revit calls Execute in its API
 * context, and Execute passes the current UserInterfaceAction to one private handler chosen by the
 * action's runtime type. Selection handlers let the user pick elements or faces, turn them into
 * descriptions keyed by stable reference strings, and add them to the action. Insert, load, split
 * and change handlers open transactions and create, copy, rename or edit model elements. Every
 * handler reports back by setting the action's UserActionResult, which the dialog reads after the
 * event. Prompts, transaction names, parameter names and messages all go through the shared
 * Translator.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Melbetia.Core.Obnero;
using Melbetia.Revit;
using Melbetia.Revit.Obnero;
using Melbetia.Translator;
using Melbetia.Windows;
using Melbetia.Windows.Obnero;
using SAM.Geometry.Spatial;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Melbetia.Revit.Obnero
{
    /// <summary>
    /// Keeps the manager and the dialog for its whole lifetime and holds no other state between
    /// events. Execute reads and writes form.Visible for the selection actions, so form must not be
    /// null when one of those actions is handled.
    /// </summary>
    public class ExternalEventHandler : IExternalEventHandler
    {
        /// <summary>
        /// Supplies the Translator, and in Load the accessory manager and the language. It may be
        /// null. In that case Translator is null and the ?. chains in Load hand null to the lookups
        /// that use them.
        /// </summary>
        private ObneroRevitManager obneroRevitManager = null;
        /// <summary>
        /// The dialog that is hidden while the user picks in the model view. It is shown again when
        /// the selection handler returns.
        /// </summary>
        private System.Windows.Forms.Form form = null;

        /// <summary>
        /// Returns null whenever the manager is null. Every TranslateText, TranslateOther,
        /// TranslateMessage and Message call in this class receives this value exactly as it is.
        /// </summary>
        public Melbetia.Translator.Translator Translator
        {
            get
            {
                return obneroRevitManager?.Translator;
            }
        }

        /// <summary>
        /// The caller sets this before raising the external event. Execute reads it on each call
        /// and does nothing when it is null. It is not cleared after handling, so a second Execute
        /// with no new assignment runs the same action again.
        /// </summary>
        public IUserAction UserInterfaceAction
        {
            get;
            set;
        }

        /// <summary>
        /// Only stores the two references. Neither is checked for null here; problems show up
        /// later, when Execute or a handler uses them.
        /// </summary>
        public ExternalEventHandler(ObneroRevitManager obneroRevitManager, System.Windows.Forms.Form form)
        {
            this.obneroRevitManager = obneroRevitManager;
            this.form = form;
        }

        /// <summary>
        /// Tests the action against the known types in a fixed order, runs the first handler that
        /// matches and returns straight away, so only one handler runs per event. For selection
        /// actions the form is hidden before the handler and shown after it, so the blocking pick
        /// calls work on a visible model view. Insert, create, split, load-free and change actions
        /// keep the form visible. An action of any other type is ignored and its result is left
        /// untouched.
        /// </summary>
        public void Execute(UIApplication uIApplication)
        {
            if (UserInterfaceAction == null)
            {
                return;
            }

            if (UserInterfaceAction is SelectCompartmentAction)
            {
                form.Visible = false;
                SelectCompartment(uIApplication, (SelectCompartmentAction)UserInterfaceAction);
                form.Visible = true;
                return;
            }

            if (UserInterfaceAction is SelectObneroDilatationInstanceAction)
            {
                form.Visible = false;
                SelectObneroDilatationInstance(uIApplication, (SelectObneroDilatationInstanceAction)UserInterfaceAction);
                form.Visible = true;
                return;
            }

            if (UserInterfaceAction is SelectInstallationAction)
            {
                form.Visible = false;
                SelectInstallation(uIApplication, (SelectInstallationAction)UserInterfaceAction);
                form.Visible = true;
                return;
            }

            if (UserInterfaceAction is InsertObneroFireStoppingSystemInstancesAction)
            {
                InsertObneroFireStoppingSystemInstances(uIApplication, (InsertObneroFireStoppingSystemInstancesAction)UserInterfaceAction);
                return;
            }

            if (UserInterfaceAction is CreateObneroFireStoppingSystemInstancesAction)
            {
                CreateObneroFireStoppingSystemInstances(uIApplication, (CreateObneroFireStoppingSystemInstancesAction)UserInterfaceAction);
                return;
            }

            if (UserInterfaceAction is LoadAction)
            {
                form.Visible = false;
                Load(uIApplication, (LoadAction)UserInterfaceAction);
                form.Visible = true;
                return;
            }

            if (UserInterfaceAction is SelectDuctSurfaceAction)
            {
                form.Visible = false;
                SelectDuctSurface(uIApplication, (SelectDuctSurfaceAction)UserInterfaceAction);
                form.Visible = true;
                return;
            }

            if (UserInterfaceAction is SelectCasingSurfaceAction)
            {
                form.Visible = false;
                SelectCasingSurface(uIApplication, (SelectCasingSurfaceAction)UserInterfaceAction);
                form.Visible = true;
                return;
            }

            if (UserInterfaceAction is SelectDuctsAction)
            {
                form.Visible = false;
                SelectDucts(uIApplication, (SelectDuctsAction)UserInterfaceAction);
                form.Visible = true;
                return;
            }

            if (UserInterfaceAction is SplitDuctsAction)
            {
                SplitDucts(uIApplication, (SplitDuctsAction)UserInterfaceAction);
                return;
            }

            if (UserInterfaceAction is SelectCasingAction)
            {
                form.Visible = false;
                SelectCasing(uIApplication, (SelectCasingAction)UserInterfaceAction);
                form.Visible = true;
                return;
            }

            if (UserInterfaceAction is InsertObneroStructuralProtectionInstancesAction)
            {
                InsertObneroStructuralProtectionInstances(uIApplication, (InsertObneroStructuralProtectionInstancesAction)UserInterfaceAction);
                return;
            }

            if (UserInterfaceAction is InsertObneroCompartmentationInstancesAction)
            {
                InsertObneroCompartmentationInstances(uIApplication, (InsertObneroCompartmentationInstancesAction)UserInterfaceAction);
                return;
            }

            if (UserInterfaceAction is InsertObneroCompartmentationEquipmentAction)
            {
                InsertObneroCompartmentationEquipment(uIApplication, (InsertObneroCompartmentationEquipmentAction)UserInterfaceAction);
                return;
            }

            // Uses a pattern variable rather than a cast. This branch does not hide the form,
            // although the handler starts an interactive pick of its own when the action carries
            // no dilatation instance.
            if (UserInterfaceAction is InsertObneroDilatationSystemAction insertObneroDilatationSystemAction)
            {
                InsertObneroDilatationSystemAction(uIApplication, insertObneroDilatationSystemAction);
                return;
            }

            if (UserInterfaceAction is SelectSuspensionInstancesAction)
            {
                form.Visible = false;
                SelectSuspensionInstances(uIApplication, (SelectSuspensionInstancesAction)UserInterfaceAction);
                form.Visible = true;
                return;
            }

            if (UserInterfaceAction is ChangeSuspensionAction)
            {
                ChangeSuspension(uIApplication, (ChangeSuspensionAction)UserInterfaceAction);
                return;
            }
        }

        /// <summary>
        /// Lets the user pick wall- or floor-like host elements through ObneroCompartmentFilter and
        /// turns each one into an ObneroCompartment. Each compartment holds the element's stable
        /// reference string, its name, category name, compartmentation type, thickness and a fire
        /// resistance. Depending on the flags, the results are added to the action one by one or
        /// wrapped into a single complex compartment.
        /// </summary>
        private void SelectCompartment(UIApplication uIApplication, SelectCompartmentAction selectCompartmentAction)
        {
            if (selectCompartmentAction == null)
            {
                return;
            }

            if (uIApplication == null)
            {
                selectCompartmentAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            // LinkModel switches picking to elements inside linked models. The same filter
            // instance type is used for both modes.
            ObjectType objectType = selectCompartmentAction.LinkModel ? ObjectType.LinkedElement : ObjectType.Element;

            List<Reference> references = new List<Reference>();

            Document document = uIApplication.ActiveUIDocument.Document;

            // Complex and Multiple both allow several picks and differ only at the end. Complex
            // wraps every compartment into one ObneroComplexCompartment, while Multiple adds them
            // separately. If both flags are set, Complex wins because it is tested first.
            if (selectCompartmentAction.Complex)
            {
                IEnumerable<Reference> references_Temp = null;
                try
                {
                    string text = Melbetia.Translator.Query.TranslateText(Translator, "Wybierz kilka konstrukcji", "Wybierz kilka konstrukcji");
                    references_Temp = uIApplication.ActiveUIDocument.Selection.PickObjects(objectType, new ObneroCompartmentFilter(document), text);
                }
                catch
                {
                    // PickObjects throws when the user presses Escape. Any exception from the
                    // pick, not only a cancel, is reported as Cancelled.
                    selectCompartmentAction.UserActionResult = UserActionResult.Cancelled;
                    return;
                }

                if (references_Temp != null && references_Temp.Count() != 0)
                {
                    references.AddRange(references_Temp);
                }
            }
            else if (selectCompartmentAction.Multiple)
            {
                IEnumerable<Reference> references_Temp = null;
                try
                {
                    string text = Melbetia.Translator.Query.TranslateText(Translator, "Wybierz kilka konstrukcji", "Wybierz kilka konstrukcji");
                    references_Temp = uIApplication.ActiveUIDocument.Selection.PickObjects(objectType, new ObneroCompartmentFilter(document), text);
                }
                catch
                {
                    selectCompartmentAction.UserActionResult = UserActionResult.Cancelled;
                    return;
                }

                if (references_Temp != null && references_Temp.Count() != 0)
                {
                    references.AddRange(references_Temp);
                }
            }
            else
            {
                Reference reference = null;
                try
                {
                    string text = Melbetia.Translator.Query.TranslateText(Translator, "Wybierz pojedynczą konstrukcje", "Wybierz pojedynczą konstrukcje");
                    reference = uIApplication.ActiveUIDocument.Selection.PickObject(objectType, new ObneroCompartmentFilter(document), text);
                }
                catch
                {
                    selectCompartmentAction.UserActionResult = UserActionResult.Cancelled;
                    return;
                }

                if (reference != null)
                {
                    references.Add(reference);
                }
            }

            // An empty pick returns without writing UserActionResult, so the action keeps whatever
            // result it already had.
            if (references == null || references.Count == 0)
            {
                return;
            }

            List<ObneroCompartment> obneroCompartments = new List<ObneroCompartment>();
            foreach (var reference_Temp in references)
            {
                // Query.Element resolves the reference, including references into links, to a
                // HostObject. References that don't resolve to one are skipped without notice.
                HostObject hostObject = Query.Element<HostObject>(document, reference_Temp);
                if (hostObject != null)
                {
                    ObneroSystemCompartmentationType obneroSystemCompartmentationType = Query.ObneroSystemCompartmentationType(hostObject);
                    double thickness = hostObject.Thickness();

                    // The fire resistance defaults to -1. Otherwise it takes the first entry that
                    // FireResistances returns for this compartmentation type and thickness. A list
                    // starting with 60 gives 60; a null or empty list leaves -1.
                    int firetability = -1;
                    List<int> firetabilities = Core.Obnero.Query.FireResistances(obneroSystemCompartmentationType, thickness);
                    if (firetabilities != null && firetabilities.Count != 0)
                    {
                        firetability = firetabilities.First();
                    }
                    // Stores the reference as its stable string, so later events can parse it back
                    // against the same document.
                    obneroCompartments.Add(new ObneroCompartment(reference_Temp.ConvertToStableRepresentation(document), hostObject.Name, hostObject.Category.Name, obneroSystemCompartmentationType, thickness, firetability));
                }
            }

            // Picks that produce no host object at all end as Failed, unlike an empty pick, which
            // leaves the result unset.
            if (obneroCompartments == null || obneroCompartments.Count == 0)
            {
                selectCompartmentAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            // In Complex mode all compartments from this pick form one complex compartment.
            // Otherwise each compartment becomes its own entry on the action.
            if (selectCompartmentAction.Complex)
            {
                selectCompartmentAction.Add(new ObneroComplexCompartment(obneroCompartments));
            }
            else
            {
                obneroCompartments.ForEach(x => selectCompartmentAction.Add(x));
            }

            selectCompartmentAction.UserActionResult = UserActionResult.Succedded;
        }

        /// <summary>
        /// Builds one dilatation (joint) instance from exactly two compartment elements picked from
        /// the host document, not from links. The compartments are described the same way
        /// SelectCompartment describes them. InsertObneroDilatationSystemAction also calls this
        /// method directly, with a fresh action, when no instance was prepared.
        /// </summary>
        private void SelectObneroDilatationInstance(UIApplication uIApplication, SelectObneroDilatationInstanceAction selectObneroDilatationInstanceAction)
        {
            if (selectObneroDilatationInstanceAction == null)
            {
                return;
            }

            if (uIApplication == null)
            {
                selectObneroDilatationInstanceAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            List<Reference> references = new List<Reference>();

            Document document = uIApplication.ActiveUIDocument.Document;

            Reference reference = null;

            {
                try
                {
                    // The prompt here is a fixed English literal, not a translated text. Any
                    // exception from picking, including a cancel, ends as Cancelled.
                    IList<Reference> references_Temp = uIApplication.ActiveUIDocument.Selection.PickObjects(ObjectType.Element, new ObneroCompartmentFilter(document), "Select Compartments");
                    List<Reference> references_Temp_1 = references_Temp?.ToList();

                    references.AddRange(references_Temp_1);

                }
                catch
                {
                    selectObneroDilatationInstanceAction.UserActionResult = UserActionResult.Cancelled;
                    return;
                }

                if (reference != null)
                {
                    references.Add(reference);
                }
            }

            // Unlike SelectCompartment, an empty pick here is reported as Cancelled rather than
            // leaving the result unset.
            if (references == null || references.Count == 0)
            {
                selectObneroDilatationInstanceAction.UserActionResult = UserActionResult.Cancelled;
                return;
            }

            List<ObneroCompartment> obneroCompartments = new List<ObneroCompartment>();
            foreach (var reference_Temp in references)
            {
                HostObject hostObject = Query.Element<HostObject>(document, reference_Temp);
                if (hostObject != null)
                {
                    ObneroSystemCompartmentationType obneroSystemCompartmentationType = Query.ObneroSystemCompartmentationType(hostObject);
                    double thickness = hostObject.Thickness();

                    int firetability = -1;
                    List<int> firetabilities = Core.Obnero.Query.FireResistances(obneroSystemCompartmentationType, thickness);
                    if (firetabilities != null && firetabilities.Count != 0)
                    {
                        firetability = firetabilities.First();
                    }
                    obneroCompartments.Add(new ObneroCompartment(reference_Temp.ConvertToStableRepresentation(document), hostObject.Name, hostObject.Category.Name, obneroSystemCompartmentationType, thickness, firetability));
                }
            }

            // Exactly two host objects must resolve. Picking one or three elements, or picks that
            // don't resolve to HostObjects, shows message 25 and fails. The pick order decides
            // which compartment becomes the first and which the second.
            if (obneroCompartments == null || obneroCompartments.Count != 2)
            {
                Melbetia.Translator.Query.Message(Translator, 25, "Wybrano złą ilość przegród.");
                selectObneroDilatationInstanceAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            // The joint thickness is measured between the two compartments in the active document
            // by Query.Thickness. It is stored with them in the new instance that the action hands
            // back.
            double thickness_Temp = Query.Thickness(obneroCompartments[0], obneroCompartments[1], document);

            ObneroDilatationInstance obneroDilatationInstance = new ObneroDilatationInstance(obneroCompartments[0], obneroCompartments[1], thickness_Temp);
            selectObneroDilatationInstanceAction.ObneroDilatationInstance = obneroDilatationInstance;

            selectObneroDilatationInstanceAction.UserActionResult = UserActionResult.Succedded;
        }

        /// <summary>
        /// Lets the user pick installations through ObneroInstallationFilter and describes each as
        /// an ObneroInstallation with product type, material and dimensions in millimetres. Pipes
        /// and conduits are treated as round, with an outer diameter and a hole extension equal to
        /// their wall thickness. Any other MEPCurve is treated as rectangular, with a width and a
        /// height.
        /// </summary>
        private void SelectInstallation(UIApplication uIApplication, SelectInstallationAction selectInstallationAction)
        {
            if (selectInstallationAction == null)
            {
                return;
            }

            if (uIApplication == null)
            {
                selectInstallationAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            List<Reference> references = new List<Reference>();

            Document document = uIApplication.ActiveUIDocument.Document;

            {
                IEnumerable<Reference> references_Temp = null;
                try
                {
                    string text = Melbetia.Translator.Query.TranslateText(Translator, "Wybierz instalacje", "Wybierz instalacje");
                    references_Temp = uIApplication.ActiveUIDocument.Selection.PickObjects(ObjectType.Element, new ObneroInstallationFilter(document), text);
                }
                catch
                {
                    selectInstallationAction.UserActionResult = UserActionResult.Cancelled;
                    return;
                }

                if (references_Temp != null && references_Temp.Count() != 0)
                {
                    references.AddRange(references_Temp);
                }
            }

            // An empty pick returns without setting a result, the same as in SelectCompartment.
            if (references == null || references.Count == 0)
            {
                return;
            }

            foreach (var reference_Temp in references)
            {
                Element element = document.GetElement(reference_Temp);

                // Product type and material are read for every element before its kind is known.
                // They are then passed to whichever constructor branch matches.
                ObneroSystemPenetrationProductType obneroSystemPenetrationProductType = Query.ObneroSystemPenetrationProductType(element);
                ObneroSystemPenetrationMaterial obneroSystemPenetrationMaterial = Query.ObneroSystemPenetrationMaterial(element);

                ObneroInstallation obneroInstallation = null;

                // NaN marks a dimension that could not be read from the element.
                double width = double.NaN;
                double insulationThickness = double.NaN;
                double holeExtensionLength = double.NaN;

                
                // Pipe and Conduit both derive from MEPCurve. They must be tested before the
                // generic MEPCurve branch, or they would be described as rectangular.
                if (element is Autodesk.Revit.DB.Plumbing.Pipe)
                {
                    Autodesk.Revit.DB.Plumbing.Pipe pipe = (Autodesk.Revit.DB.Plumbing.Pipe)element;
                    insulationThickness = pipe.InsulationThickness();

                    Parameter parameter = null;

                    // The outer-diameter parameter is preferred. The Diameter property is used
                    // only when that parameter is missing or has no value.
                    parameter = pipe.get_Parameter(BuiltInParameter.RBS_PIPE_OUTER_DIAMETER);
                    if(parameter != null && parameter.HasValue)
                    {
                        width = parameter.AsDouble();
                    }

                    if (double.IsNaN(width))
                    {
                        width = pipe.Diameter;
                    }    
                    

                    // The hole extension is half the difference between the outer and inner
                    // diameter, which is the pipe wall. With an outer diameter of 110 mm and an
                    // inner diameter of 100 mm, both held in internal units, it converts to 5 mm.
                    // With no inner-diameter value it stays NaN.
                    if (!double.IsNaN(width))
                    {
                        parameter = pipe.get_Parameter(BuiltInParameter.RBS_PIPE_INNER_DIAM_PARAM);
                        if (parameter != null && parameter.HasValue)
                        {
                            holeExtensionLength = width - parameter.AsDouble();
                            holeExtensionLength = holeExtensionLength / 2;

                        }
                    }

                    // Width and hole extension are converted from internal units to millimetres
                    // here. Insulation thickness is passed on exactly as InsulationThickness
                    // returned it, with no conversion in this method.
                    width = UnitUtils.ConvertFromInternalUnits(width, UnitTypeId.Millimeters);
                    holeExtensionLength = UnitUtils.ConvertFromInternalUnits(holeExtensionLength, UnitTypeId.Millimeters);

                    obneroInstallation = new ObneroInstallation(reference_Temp.ConvertToStableRepresentation(document), element.Category?.Name, element.Name, obneroSystemPenetrationProductType, width, insulationThickness, holeExtensionLength, obneroSystemPenetrationMaterial);
                }
                else if (element is Autodesk.Revit.DB.Electrical.Conduit)
                {
                    Autodesk.Revit.DB.Electrical.Conduit conduit = (Autodesk.Revit.DB.Electrical.Conduit)element;

                    Parameter parameter = null;

                    // Conduits have no fallback to a nominal diameter. A missing outer diameter
                    // leaves width NaN, and the extension computed from it is NaN as well.
                    // Insulation thickness is passed as 0.
                    parameter = conduit.get_Parameter(BuiltInParameter.RBS_CONDUIT_OUTER_DIAM_PARAM);
                    if (parameter != null && parameter.HasValue)
                    {
                        width = parameter.AsDouble();
                    }

                    parameter = conduit.get_Parameter(BuiltInParameter.RBS_CONDUIT_INNER_DIAM_PARAM);
                    if (parameter != null && parameter.HasValue)
                    {
                        holeExtensionLength = (width - parameter.AsDouble()) / 2;
                    }


                    width = UnitUtils.ConvertFromInternalUnits(width, UnitTypeId.Millimeters);
                    holeExtensionLength = UnitUtils.ConvertFromInternalUnits(holeExtensionLength, UnitTypeId.Millimeters);

                    obneroInstallation = new ObneroInstallation(reference_Temp.ConvertToStableRepresentation(document), element.Category?.Name, element.Name, obneroSystemPenetrationProductType, width, 0, holeExtensionLength, obneroSystemPenetrationMaterial);
                }
                else if (element is MEPCurve)
                {
                    // Any other MEPCurve is described by its Width and Height converted to
                    // millimetres. It uses the constructor that takes no insulation and no hole
                    // extension.
                    MEPCurve mEPCurve = (MEPCurve)element;

                    double width_1 = UnitUtils.ConvertFromInternalUnits(mEPCurve.Width, UnitTypeId.Millimeters);
                    double height = UnitUtils.ConvertFromInternalUnits(mEPCurve.Height, UnitTypeId.Millimeters);

                    obneroInstallation = new ObneroInstallation(reference_Temp.ConvertToStableRepresentation(document), element.Category?.Name, element.Name, obneroSystemPenetrationProductType, width_1, height, obneroSystemPenetrationMaterial);
                }

                // Elements that are not MEPCurves produce no installation and are skipped. The
                // action is still marked Succedded afterwards.
                if (obneroInstallation != null)
                {
                    selectInstallationAction.Add(obneroInstallation);
                }
            }

            selectInstallationAction.UserActionResult = UserActionResult.Succedded;
        }

        /// <summary>
        /// Builds fire-stopping system instances in memory only, without touching the model. Every
        /// compartment is paired with the same full list of installations. The method needs a
        /// system manager, an active document, and non-empty compartment and installation lists;
        /// otherwise it fails.
        /// </summary>
        private void CreateObneroFireStoppingSystemInstances(UIApplication uIApplication, CreateObneroFireStoppingSystemInstancesAction createObneroFireStoppingSystemInstancesAction)
        {
            if (uIApplication == null || createObneroFireStoppingSystemInstancesAction == null)
            {
                createObneroFireStoppingSystemInstancesAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            ObneroSystemManager obneroSystemManager = createObneroFireStoppingSystemInstancesAction.ObneroSystemManager;
            if (obneroSystemManager == null)
            {
                createObneroFireStoppingSystemInstancesAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            Document document = uIApplication.ActiveUIDocument?.Document;
            if (document == null)
            {
                createObneroFireStoppingSystemInstancesAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            List<ObneroCompartment> obneroCompartments = createObneroFireStoppingSystemInstancesAction.ObneroCompartments;
            if (obneroCompartments == null || obneroCompartments.Count == 0)
            {
                createObneroFireStoppingSystemInstancesAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            List<ObneroInstallation> obneroInstallations = createObneroFireStoppingSystemInstancesAction.ObneroInstallations;
            if (obneroInstallations == null || obneroInstallations.Count == 0)
            {
                createObneroFireStoppingSystemInstancesAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            foreach (ObneroCompartment obneroCompartment in obneroCompartments)
            {
                // Create.ObneroFireStoppingSystemInstances decides which instances one compartment
                // yields, and the Multiple flag is passed through unchanged. A null result is
                // skipped, so the action succeeds even when no compartment produced any instance.
                List<ObneroFireStoppingSystemInstance> obneroFireStoppingSystemInstances = Create.ObneroFireStoppingSystemInstances(obneroCompartment, document, obneroSystemManager, obneroInstallations, createObneroFireStoppingSystemInstancesAction.Multiple);
                if (obneroFireStoppingSystemInstances != null)
                {
                    obneroFireStoppingSystemInstances.ForEach(x => createObneroFireStoppingSystemInstancesAction.Add(x));
                }
            }

            createObneroFireStoppingSystemInstancesAction.UserActionResult = UserActionResult.Succedded;

        }

        /// <summary>
        /// Places one face-hosted family instance per prepared fire-stopping instance, all in a
        /// single transaction. Each instance is hosted on a face of its compartment's host objects
        /// at the centroid of its opening rectangle. Its thickness, width, height and diameter
        /// parameters are then written. Instances that lack data or fail to place are skipped, and
        /// the rest are still committed.
        /// </summary>
        private void InsertObneroFireStoppingSystemInstances(UIApplication uIApplication, InsertObneroFireStoppingSystemInstancesAction insertObneroFireStoppingSystemInstancesAction)
        {
            if (uIApplication == null || insertObneroFireStoppingSystemInstancesAction == null)
            {
                insertObneroFireStoppingSystemInstancesAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            List<ObneroFireStoppingSystemInstance> obneroFireStoppingSystemInstances = insertObneroFireStoppingSystemInstancesAction.ObneroFireStoppingSystemInstances;
            if (obneroFireStoppingSystemInstances == null || obneroFireStoppingSystemInstances.Count == 0)
            {
                insertObneroFireStoppingSystemInstancesAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            // Instances with ObneroFireStoppingSystemIndex -1 are dropped from the list first. If
            // none remain, the action fails before any transaction is opened.
            obneroFireStoppingSystemInstances.RemoveAll(x => x.ObneroFireStoppingSystemIndex == -1);
            if (obneroFireStoppingSystemInstances.Count == 0)
            {
                insertObneroFireStoppingSystemInstancesAction.UserActionResult = UserActionResult.Failed;
                return;
            }
            Document document = uIApplication.ActiveUIDocument?.Document;
            if (document == null)
            {
                insertObneroFireStoppingSystemInstancesAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            // One transaction covers the whole loop and is committed once. Each problem only skips
            // its own instance through continue.
            string text = Melbetia.Translator.Query.TranslateOther(Translator, "Transaction.Insert", "Wstaw");
            using (Transaction transaction = new Transaction(document, text))
            {
                transaction.Start();

                foreach (ObneroFireStoppingSystemInstance obneroFireStoppingSystemInstance in obneroFireStoppingSystemInstances)
                {
                    ObneroFireStoppingSystem obneroFireStoppingSystem = obneroFireStoppingSystemInstance.ObneroFireStoppingSystem;
                    if (obneroFireStoppingSystem == null)
                    {
                        continue;
                    }

                    // Modify.UpdateFamilySymbol supplies the family type for the instance's
                    // system. It runs inside the open transaction, and a null result skips the
                    // instance.
                    FamilySymbol familySymbol = Modify.UpdateFamilySymbol(uIApplication, document, obneroFireStoppingSystem, Translator);
                    if (familySymbol == null)
                    {
                        continue;
                    }

                    ObneroCompartment obneroCompartment = obneroFireStoppingSystemInstance.ObneroCompartment;
                    if (obneroCompartment == null)
                    {
                        continue;
                    }

                    List<ObneroInstallation> obneroInstallations = obneroFireStoppingSystemInstance.ObneroInstallations;
                    if (obneroInstallations == null || obneroInstallations.Count == 0)
                    {
                        continue;
                    }

                    ObneroInstallation obneroInstallation = obneroInstallations[0];
                    if (obneroInstallation == null)
                    {
                        continue;
                    }

                    Query.Element<Element>(obneroInstallation, document);

                    SAM.Geometry.Spatial.Rectangle3D rectangle3D = obneroFireStoppingSystemInstance.Rectangle3D;
                    if (rectangle3D == null)
                    {
                        continue;
                    }

                    // A family type must be active before NewFamilyInstance can place it. Activate
                    // is called inside the open transaction because it changes the document.
                    if (!familySymbol.IsActive)
                    {
                        familySymbol.Activate();
                    }

                    Point3D point3D = rectangle3D.GetCentroid();
                    if(point3D == null)
                    {
                        continue;
                    }

                    Autodesk.Revit.DB.XYZ xYZ = point3D.ToRevit(true);

                    // The compartment's host objects and link instance are resolved in the active
                    // document. FaceReference picks a face among the hosts and also returns it as
                    // a Face3D, whose plane normal is reused for the rotation below.
                    Dictionary<HostObject, Transform> keyValuePairs = obneroCompartment.HostObjects(document);
                    Autodesk.Revit.DB.RevitLinkInstance revitLinkInstance = obneroCompartment.RevitLinkInstance(document);

                    Reference reference = Query.FaceReference(keyValuePairs.Keys, out Face3D face3D);
                    
                    // The face reference is turned into a link reference through the compartment's
                    // RevitLinkInstance before it hosts the new instance.
                    reference = reference.CreateLinkReference(revitLinkInstance);

                    Autodesk.Revit.DB.XYZ xYZ_WidthDirection = rectangle3D.WidthDirection.ToRevit(false);
                    
                    
                    FamilyInstance familyInstance = null;
                    try
                    {
                       // The instance is hosted on the referenced face at the centroid, with its
                       // reference direction along the rectangle's width direction. An exception
                       // leaves familyInstance null, and no parameters are written for it.
                       familyInstance = document.Create.NewFamilyInstance(reference, xYZ, xYZ_WidthDirection, familySymbol);
                    }
                    catch(Exception exception)
                    {

                    }

                    if (familyInstance != null)
                    {
                        // Compartment thickness is held in millimetres and converted to internal
                        // units before it is written. Like every write here, it goes only to a
                        // parameter that exists, is writable and stores a double.
                        double thickness = obneroCompartment.Thickness;
                        if (!double.IsNaN(thickness))
                        {
                            thickness = UnitUtils.ConvertToInternalUnits(thickness, UnitTypeId.Millimeters);

                            string parameterName_Thickness = Melbetia.Translator.Query.TranslateOther(Translator, "RevitParameter.Thickness", ParameterName.Thickness);

                            Parameter parameter = familyInstance.LookupParameter(parameterName_Thickness);
                            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.Double)
                            {
                                parameter.Set(thickness);
                            }
                        }

                        double width = obneroFireStoppingSystemInstance.Width;
                        double height = obneroFireStoppingSystemInstance.Height;

                        // When the opening is wider than it is tall and its larger side exceeds 1,
                        // the instance is turned a quarter turn about the face normal through the
                        // placement point, and width and height are swapped to match. For 1.2 by
                        // 0.6 it rotates and writes width 0.6 and height 1.2. For 0.8 by 0.4 the
                        // larger side is not above 1, so nothing turns.
                        if (!double.IsNaN(width) && !double.IsNaN(height) && Math.Max(width, height) > 1 && width > height)
                        {
                            familyInstance.Location.Rotate(Line.CreateUnbound(xYZ, face3D.GetPlane().Normal.ToRevit(false)), Math.PI / 2);

                            double width_Temp = width;
                            width = height;
                            height = width_Temp;
                        }

                        // Width, height and diameter are taken as metres when converted, unlike
                        // thickness, which is taken as millimetres.
                        if (!double.IsNaN(width))
                        {
                            width = UnitUtils.ConvertToInternalUnits(width, UnitTypeId.Meters);

                            string parameterName_Width = Melbetia.Translator.Query.TranslateOther(Translator, "RevitParameter.Width", ParameterName.Width);

                            Parameter parameter = familyInstance.LookupParameter(parameterName_Width);
                            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.Double)
                            {
                                parameter.Set(width);
                            }
                        }

                        if (!double.IsNaN(height))
                        {
                            height = UnitUtils.ConvertToInternalUnits(height, UnitTypeId.Meters);

                            string parameterName_Height = Melbetia.Translator.Query.TranslateOther(Translator, "RevitParameter.Height", ParameterName.Height);

                            Parameter parameter = familyInstance.LookupParameter(parameterName_Height);
                            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.Double)
                            {
                                parameter.Set(height);
                            }
                        }

                        // GetDiameter provides the diameter. A NaN value skips the diameter write,
                        // so rectangular openings leave the diameter parameter alone.
                        double diameter = obneroFireStoppingSystemInstance.GetDiameter();
                        if (!double.IsNaN(diameter))
                        {
                            diameter = UnitUtils.ConvertToInternalUnits(diameter, UnitTypeId.Meters);

                            string parameterName_Diameter = Melbetia.Translator.Query.TranslateOther(Translator, "RevitParameter.Diameter", ParameterName.Diameter);

                            Parameter parameter = familyInstance.LookupParameter(parameterName_Diameter);
                            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.Double)
                            {
                                parameter.Set(diameter);
                            }
                        }
                    }
                }

                transaction.Commit();
            }

            insertObneroFireStoppingSystemInstancesAction.UserActionResult = UserActionResult.Succedded;
        }

        /// <summary>
        /// Inserts casing family instances for each structural protection instance through
        /// Modify.InsertCasing, inside one transaction. If nothing at all was created, the
        /// transaction is rolled back and message 23 is shown. Otherwise the transaction is
        /// committed with a casing-specific failure preprocessor, and message 24 follows when paint
        /// protection was reported.
        /// </summary>
        private void InsertObneroStructuralProtectionInstances(UIApplication uIApplication, InsertObneroStructuralProtectionInstancesAction insertObneroStructuralProtectionInstancesAction)
        {
            if(uIApplication == null || insertObneroStructuralProtectionInstancesAction == null)
            {
                insertObneroStructuralProtectionInstancesAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            Document document = uIApplication.ActiveUIDocument?.Document;
            if(document == null)
            {
                insertObneroStructuralProtectionInstancesAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            List<ObneroStructuralProtectionInstance> obneroStructuralProtectionInstances = insertObneroStructuralProtectionInstancesAction.ObneroStructuralProtectionInstances;
            // An empty list is reported as Cancelled, not Failed, and no transaction is started.
            if (obneroStructuralProtectionInstances == null || obneroStructuralProtectionInstances.Count == 0)
            {
                insertObneroStructuralProtectionInstancesAction.UserActionResult = UserActionResult.Cancelled;
                return;
            }

            bool hasObneroPaint = false;
            // Stays Undefined until the transaction outcome is known. It is the value finally
            // written to the action.
            UserActionResult userActionResult_Temp = UserActionResult.Undefined;

            string text = Melbetia.Translator.Query.TranslateOther(Translator, "Transaction.InsertCasing", "Wstaw obudowę");
            using (Transaction transaction = new Transaction(document, text))
            {
                transaction.Start();

                List<FamilyInstance> familyInstances = new List<FamilyInstance>();
                foreach (ObneroStructuralProtectionInstance obneroStructuralProtectionInstance in obneroStructuralProtectionInstances)
                {
                    if(obneroStructuralProtectionInstance == null)
                    {
                        continue;
                    }

                    // hasObneroPaint is overwritten on each call, so the message after commit
                    // reflects the last protection instance processed.
                    List<FamilyInstance> familyInstances_Temp = Modify.InsertCasing(uIApplication, obneroStructuralProtectionInstance, out hasObneroPaint, Translator);
                    if(familyInstances_Temp != null)
                    {
                        familyInstances.AddRange(familyInstances_Temp);
                    }
                }
                
                // If no casing instance was created for any protection instance, message 23 is
                // shown and the whole transaction is rolled back.
                if(familyInstances == null || familyInstances.Count == 0)
                {
                    userActionResult_Temp = UserActionResult.Failed;
                    Melbetia.Translator.Query.Message(Translator, 23, "Nie można wstawić systemu");
                    transaction.RollBack();
                }
                else
                {
                    userActionResult_Temp = UserActionResult.Succedded;
                    {
                        // Failure handling is set just before Commit. CasingFailuresPreprocessor
                        // handles failures raised while committing, and
                        // SetClearAfterRollback(true) clears the failure messages if the commit
                        // ends in a rollback.
                        FailureHandlingOptions failureHandlingOptions = transaction.GetFailureHandlingOptions();
                        failureHandlingOptions.SetFailuresPreprocessor(new CasingFailuresPreprocessor());
                        failureHandlingOptions.SetClearAfterRollback(true);
                        transaction.SetFailureHandlingOptions(failureHandlingOptions);

                        transaction.Commit();
                    }
                }
            }

            // Message 24 appears only after a committed insertion with hasObneroPaint set.
            if (userActionResult_Temp == UserActionResult.Succedded && hasObneroPaint)
            {
                Melbetia.Translator.Query.Message(Translator, 24, "Zabepieczono konstruckję farbą. Sprawdź parametry elementu.");
            }

            insertObneroStructuralProtectionInstancesAction.UserActionResult = userActionResult_Temp;
        }

        /// <summary>
        /// Makes sure each compartmentation instance has a family type in the project, then inserts
        /// its casings with that type. When every type is already in the project, it only inserts
        /// casings. Otherwise it opens the compartmentation family file, copies the missing types,
        /// names and comments them, inserts their casings and closes the file without saving.
        /// </summary>
        private void InsertObneroCompartmentationInstances(UIApplication uIApplication, InsertObneroCompartmentationInstancesAction insertObneroCompartmentationInstancesAction)
        {
            if (uIApplication == null || insertObneroCompartmentationInstancesAction == null)
            {
                if (insertObneroCompartmentationInstancesAction != null)
                {
                    insertObneroCompartmentationInstancesAction.UserActionResult = UserActionResult.Failed;
                }
                return;
            }

            List<ObneroCompartmentationInstance> obneroCompartmentationInstances = insertObneroCompartmentationInstancesAction.ObneroCompartmentationInstances;
            if (obneroCompartmentationInstances == null || obneroCompartmentationInstances.Count == 0)
            {
                insertObneroCompartmentationInstancesAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            Document document = uIApplication.ActiveUIDocument.Document;

            Dictionary<ObneroCompartmentationInstance, ElementId> dictionary = new Dictionary<ObneroCompartmentationInstance, ElementId>();

            // Each instance is mapped to the first element id that Query.ElementIds finds for it
            // in the project, or to null when it finds none.
            foreach (ObneroCompartmentationInstance obneroCompartmentationInstance in obneroCompartmentationInstances)
            {
                List<ElementId> elementIds = Query.ElementIds(document, obneroCompartmentationInstance);
                dictionary[obneroCompartmentationInstance] = elementIds == null || elementIds.Count == 0 ? null : elementIds[0];
            }

            string text = null;
            // Fast path: when no instance maps to null, casings are inserted with the existing
            // types and nothing is loaded from file.
            if (!dictionary.Values.Contains(null))
            {
                text = Melbetia.Translator.Query.TranslateOther(Translator, "Transaction.Load", "Załaduj");
                using (Transaction transaction = new Transaction(document, text))
                {
                    transaction.Start();

                    foreach (KeyValuePair<ObneroCompartmentationInstance, ElementId> keyValuePair in dictionary)
                    {
                        // The mapped id must resolve to a FamilySymbol. If it does not, that
                        // instance's casings are not inserted.
                        FamilySymbol familySymbol = document.GetElement(keyValuePair.Value) as FamilySymbol;
                        if (keyValuePair.Key?.ObneroCasingInstances != null && familySymbol != null)
                        {
                            foreach (ObneroCasingInstance obneroCasingInstance in keyValuePair.Key.ObneroCasingInstances)
                            {
                                if (obneroCasingInstance == null)
                                {
                                    continue;
                                }

                                Modify.InsertCasing(obneroCasingInstance, familySymbol);
                            }
                        }
                    }

                    transaction.Commit();
                }

                insertObneroCompartmentationInstancesAction.UserActionResult = UserActionResult.Succedded;
                return;
            }

            // At least one type is missing, so the family file is needed. A path that doesn't
            // exist fails before any document is opened.
            string path = Query.FamilyPath(ObneroSystemType.Compartmentation, Translator);
            if (!File.Exists(path))
            {
                insertObneroCompartmentationInstancesAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            Document document_Temp = null;
            try
            {
                document_Temp = uIApplication.Application.OpenDocumentFile(path);
            }
            catch
            {
                if (document_Temp != null)
                {
                    document_Temp.Close(false);
                }

                insertObneroCompartmentationInstancesAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            CopyPasteOptions copyPasteOptions = new CopyPasteOptions();
            copyPasteOptions.SetDuplicateTypeNamesHandler(new DestinationDuplicateTypeNamesHandler_UseDestinatonTypes());

            List<ElementId> elementIds_Rename = new List<ElementId>();

            text = Melbetia.Translator.Query.TranslateOther(Translator, "Transaction.Load", "Załaduj");
            using (Transaction transaction = new Transaction(document, text))
            {
                transaction.Start();

                foreach (KeyValuePair<ObneroCompartmentationInstance, ElementId> keyValuePair in dictionary)
                {

                    // Instances whose type already exists in the project are skipped in this path.
                    // Only newly copied types get their casings inserted here.
                    if (keyValuePair.Value != null && keyValuePair.Value != ElementId.InvalidElementId)
                    {
                        continue;
                    }

                    List<ElementId> elementIds = Query.ElementIds(document_Temp, keyValuePair.Key);
                    if (elementIds == null || elementIds.Count == 0)
                    {
                        continue;
                    }

                    // Copies the instance's elements from the family document into the project,
                    // using the duplicate-type-name handler configured above. An empty result
                    // skips the instance.
                    ICollection<ElementId> elementIds_Copy = ElementTransformUtils.CopyElements(document_Temp, elementIds, document, null, copyPasteOptions);
                    if (elementIds_Copy == null || elementIds_Copy.Count() == 0)
                    {
                        continue;
                    }

                    Element element = null;

                    // Picks the copied element to keep. The first element whose name equals the
                    // instance Name, or starts with its base name, is taken and renamed to Name
                    // when it differs. Failing that, a FamilySymbol qualifies when its family name
                    // matches the same way and its trimmed type name equals the trimmed
                    // DisplayName. Elements with blank names are ignored.
                    foreach (ElementId elementId_Copy in elementIds_Copy)
                    {
                        Element element_Temp = document.GetElement(elementId_Copy);

                        string text_1 = element_Temp?.Name;
                        if (string.IsNullOrWhiteSpace(text_1))
                        {
                            continue;
                        }


                        if (text_1.Equals(keyValuePair.Key.Name) || text_1.StartsWith(keyValuePair.Key.GetBaseName()))
                        {
                            element = element_Temp;

                            if(element.Name == keyValuePair.Key.Name)
                            {
                                break;
                            }

                            element.Name = keyValuePair.Key.Name;
                            break;


                        }

                        if (element_Temp is FamilySymbol)
                        {
                            FamilySymbol familySymbol_Temp = (FamilySymbol)element_Temp;
                            if(!familySymbol_Temp.FamilyName.Equals(keyValuePair.Key.Name) && !familySymbol_Temp.FamilyName.StartsWith(keyValuePair.Key.GetBaseName()))
                            {
                                continue;
                            }

                            if (familySymbol_Temp.Name?.Trim() != keyValuePair.Key.DisplayName?.Trim())
                            {
                                continue;
                            }

                            element = element_Temp;

                            break;
                        }
                    }

                    if (element != null)
                    {
                        elementIds_Rename.Add(element.Id);

                        Parameter parameter = null;

                        // The instance Description is written into the element's Comments
                        // parameter when that parameter is a writable string.
                        parameter = element.get_Parameter(BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS);
                        if (parameter != null && parameter.StorageType == StorageType.String && !parameter.IsReadOnly)
                        {
                            parameter.Set(keyValuePair.Key.Description);
                        }

                        // Casings are inserted only when the kept element is a FamilySymbol, since
                        // InsertCasing takes a FamilySymbol.
                        if (keyValuePair.Key?.ObneroCasingInstances != null && element is FamilySymbol)
                        {
                            foreach (ObneroCasingInstance obneroCasingInstance in keyValuePair.Key.ObneroCasingInstances)
                            {
                                if (obneroCasingInstance == null)
                                {
                                    continue;
                                }

                                Modify.InsertCasing(obneroCasingInstance, (FamilySymbol)element);
                            }
                        }
                    }

                }

                transaction.Commit();
            }

            // The source document is closed without saving only after the commit, because
            // CopyElements reads from it during the transaction.
            if (document_Temp != null)
            {
                document_Temp.Close(false);
            }

            insertObneroCompartmentationInstancesAction.UserActionResult = UserActionResult.Succedded;
        }

        /// <summary>
        /// Loads one piece of compartmentation equipment from the compartmentation family file,
        /// unless the project already has it. The copied elements' names get the equipment's
        /// fire-performance text appended.
        /// </summary>
        private void InsertObneroCompartmentationEquipment(UIApplication uIApplication, InsertObneroCompartmentationEquipmentAction insertObneroCompartmentationEquipmentAction)
        {
            if (uIApplication == null || insertObneroCompartmentationEquipmentAction == null)
            {
                if (insertObneroCompartmentationEquipmentAction != null)
                {
                    insertObneroCompartmentationEquipmentAction.UserActionResult = UserActionResult.Failed;
                }
                return;
            }

            ObneroCompartmentationEquipment obneroCompartmentationEquipment = insertObneroCompartmentationEquipmentAction.ObneroCompartmentationEquipment;
            if(obneroCompartmentationEquipment == null)
            {
                insertObneroCompartmentationEquipmentAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            Document document = uIApplication.ActiveUIDocument.Document;
            // Found in the project with the true flag means there is nothing to load, so the
            // action succeeds at once.
            List<ElementId> elementIds = Query.ElementIds(document, obneroCompartmentationEquipment, true);
            if(elementIds != null && elementIds.Count != 0)
            {
                insertObneroCompartmentationEquipmentAction.UserActionResult = UserActionResult.Succedded;
                return;
            }

            string path = Query.FamilyPath(ObneroSystemType.Compartmentation, Translator);
            if (!System.IO.File.Exists(path))
            {
                insertObneroCompartmentationEquipmentAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            Document document_Temp = null;
            try
            {
                document_Temp = uIApplication.Application.OpenDocumentFile(path);
            }
            catch
            {
                if (document_Temp != null)
                {
                    document_Temp.Close(false);
                }

                insertObneroCompartmentationEquipmentAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            CopyPasteOptions copyPasteOptions = new CopyPasteOptions();
            copyPasteOptions.SetDuplicateTypeNamesHandler(new DestinationDuplicateTypeNamesHandler_UseDestinatonTypes());

            string text = Melbetia.Translator.Query.TranslateOther(Translator, "Transaction.Load", "Załaduj");
            using (Transaction transaction = new Transaction(document, text))
            {
                transaction.Start();

                // In the family document the lookup is tried with true first. If that finds
                // nothing, it is tried again with false.
                elementIds = Query.ElementIds(document_Temp, obneroCompartmentationEquipment, true);
                if(elementIds == null || elementIds.Count == 0)
                {
                    elementIds = Query.ElementIds(document_Temp, obneroCompartmentationEquipment, false);
                }

                // Returning here leaves the using block without a Commit, so disposing the started
                // transaction rolls it back.
                if(elementIds == null || elementIds.Count == 0)
                {
                    insertObneroCompartmentationEquipmentAction.UserActionResult = UserActionResult.Failed;
                    return;
                }

                ICollection<ElementId> elementIds_Copy = ElementTransformUtils.CopyElements(document_Temp, elementIds, document, null, copyPasteOptions);
                if (elementIds_Copy == null || elementIds_Copy.Count() == 0)
                {
                    insertObneroCompartmentationEquipmentAction.UserActionResult = UserActionResult.Failed;
                    return;
                }

                foreach (ElementId elementId_Copy in elementIds_Copy)
                {
                    Element element = document.GetElement(elementId_Copy);
                    if(element == null)
                    {
                        continue;
                    }

                    // Each copied element gets the fire-performance text appended after a space
                    // unless its name already ends with it. A name "X" with text "T" becomes "X
                    // T", and a later run leaves "X T" unchanged.
                    string text_1 = obneroCompartmentationEquipment.GetFirePerformanceText();
                    if(element.Name.EndsWith(text_1))
                    {
                        continue;
                    }

                    element.Name = string.Format("{0} {1}", element.Name, text_1);

                }


                transaction.Commit();
            }

            if (document_Temp != null)
            {
                document_Temp.Close(false);
            }

            insertObneroCompartmentationEquipmentAction.UserActionResult = UserActionResult.Succedded;
            return;
        }

        /// <summary>
        /// Places one dilatation (joint) family instance between two compartments, taking the
        /// compartments from the action or from an interactive pick. The family type is updated and
        /// activated, the gap face between the compartments is measured, and the instance is placed
        /// according to the dilatation type. The instance's thickness, width, height or length
        /// parameters are then set. The transaction is committed only when one of the three handled
        /// cases succeeded; otherwise it is rolled back.
        /// </summary>
        private void InsertObneroDilatationSystemAction(UIApplication uIApplication, InsertObneroDilatationSystemAction insertObneroDilatationSystemAction)
        {
            if (uIApplication == null || insertObneroDilatationSystemAction == null)
            {
                if (insertObneroDilatationSystemAction != null)
                {
                    insertObneroDilatationSystemAction.UserActionResult = UserActionResult.Failed;
                }
                return;
            }

            ObneroDilatationSystem obneroDilatationSystem = insertObneroDilatationSystemAction.ObneroDilatationSystem;
            if (obneroDilatationSystem == null)
            {
                insertObneroDilatationSystemAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            Document document = uIApplication.ActiveUIDocument.Document;
            if (document == null)
            {
                insertObneroDilatationSystemAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            ObneroDilatationInstance obneroDilatationInstance = insertObneroDilatationSystemAction.ObneroDilatationInstance;
            // Without a prepared instance, the user picks the two compartments now, through a
            // fresh SelectObneroDilatationInstanceAction for the system's dilatation type. Any
            // result other than success from that pick is passed on unchanged.
            if (obneroDilatationInstance == null)
            {
                SelectObneroDilatationInstanceAction selectObneroDilatationInstanceAction = new SelectObneroDilatationInstanceAction(obneroDilatationSystem.ObneroDilatationType);
                SelectObneroDilatationInstance(uIApplication, selectObneroDilatationInstanceAction);

                if (selectObneroDilatationInstanceAction.UserActionResult != UserActionResult.Succedded)
                {
                    insertObneroDilatationSystemAction.UserActionResult = selectObneroDilatationInstanceAction.UserActionResult;
                    return;
                }

                obneroDilatationInstance = selectObneroDilatationInstanceAction.ObneroDilatationInstance;
            }

            if (obneroDilatationInstance == null)
            {
                insertObneroDilatationSystemAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            // Starts as Failed and becomes Succedded only in a switch case that placed an
            // instance. This flag alone chooses between Commit and RollBack.
            UserActionResult userActionResult_Temp = UserActionResult.Failed;

            string text = Melbetia.Translator.Query.TranslateOther(Translator, "Transaction.Insert", "Wstaw");
            using (Transaction transaction = new Transaction(document, text))
            {
                transaction.Start();

                // UpdateFamilySymbol runs inside the transaction, so any document changes it makes
                // are undone as well if the transaction is rolled back.
                FamilySymbol familySymbol = Modify.UpdateFamilySymbol(uIApplication, document, obneroDilatationSystem, Translator);
                if (familySymbol != null)
                {
                    if (!familySymbol.IsActive)
                    {
                        familySymbol.Activate();
                    }

                    // This overload also returns a face Reference and its Face3D. The face becomes
                    // a rectangle, with tolerance 1e-06, that gives the placement point and the
                    // joint's width and height.
                    double thickness = Query.Thickness(obneroDilatationInstance.ObneroCompartment_1, obneroDilatationInstance.ObneroCompartment_2, document, out Autodesk.Revit.DB.Reference reference, out Face3D face3D);
                    if (!double.IsNaN(thickness) && face3D != null)
                    {

                        Rectangle3D rectangle3D = SAM.Geometry.Spatial.Create.Rectangle3D(face3D, 1e-06);
                        if(rectangle3D != null)
                        {
                            Point3D point3D = null;
                            Autodesk.Revit.DB.XYZ xYZ = null;
                            FamilyInstance familyInstance = null;

                            Parameter parameter = null;

                            // The parameter names are translated once and shared by all three
                            // cases.
                            string parameterName_Thickness = Melbetia.Translator.Query.TranslateOther(Translator, "RevitParameter.DilatationThickness", ParameterName.DilatationThickness);
                            string parameterName_Width = Melbetia.Translator.Query.TranslateOther(Translator, "RevitParameter.DilatationWidth", ParameterName.DilatationWidth);
                            string parameterName_Height = Melbetia.Translator.Query.TranslateOther(Translator, "RevitParameter.DilatationHeight", ParameterName.DilatationHeight);
                            string parameterName_Length = Melbetia.Translator.Query.TranslateOther(Translator, "RevitParameter.DilatationLength", ParameterName.DilatationLength);

                            switch(obneroDilatationInstance.ObneroDilatationType)
                            {
                                case ObneroDilatationType.WallToWall:

                                    // Among the midpoints of the rectangle's edges, the one with
                                    // the smallest Z is taken, which is the middle of the bottom
                                    // edge.
                                    point3D = rectangle3D.GetSegments().ConvertAll(x => x.Mid()).OrderBy(x => x.Z).FirstOrDefault();
                                    if (point3D == null)
                                    {
                                        break;
                                    }

                                    xYZ = point3D.ToRevit(true);
                                    // The reference direction is BasisZ crossed with the face
                                    // normal, a horizontal vector lying in the face. For a normal
                                    // along +X it is +Y.
                                    Autodesk.Revit.DB.XYZ xYZ_WidthDirection = face3D.GetPlane().Normal.ToRevit(false);
                                    xYZ_WidthDirection = Autodesk.Revit.DB.XYZ.BasisZ.CrossProduct(xYZ_WidthDirection);

                                    familyInstance = null;
                                    try
                                    {
                                        familyInstance = document.Create.NewFamilyInstance(reference, xYZ, xYZ_WidthDirection, familySymbol);
                                    }
                                    catch (Exception exception)
                                    {

                                    }

                                    if (familyInstance == null)
                                    {
                                        break;
                                    }

                                    // Thickness and the rectangle's width and height are taken as
                                    // metres when converted. In the wall case, width and height go
                                    // straight to the width and height parameters.
                                    thickness = UnitUtils.ConvertToInternalUnits(thickness, UnitTypeId.Meters);

                                    parameter = familyInstance.LookupParameter(parameterName_Thickness);
                                    if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.Double)
                                    {
                                        parameter.Set(thickness);
                                    }

                                    parameter = familyInstance.LookupParameter(parameterName_Width);
                                    if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.Double)
                                    {
                                        double width_Temp = rectangle3D.Width;
                                        width_Temp = UnitUtils.ConvertToInternalUnits(width_Temp, UnitTypeId.Meters);

                                        parameter.Set(width_Temp);
                                    }

                                    parameter = familyInstance.LookupParameter(parameterName_Height);
                                    if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.Double)
                                    {
                                        double height_Temp = rectangle3D.Height;
                                        height_Temp = UnitUtils.ConvertToInternalUnits(height_Temp, UnitTypeId.Meters);

                                        parameter.Set(height_Temp);
                                    }

                                    userActionResult_Temp = UserActionResult.Succedded;
                                    break;

                                case ObneroDilatationType.FloorToFloor:

                                    point3D = rectangle3D.GetSegments().ConvertAll(x => x.Mid()).OrderBy(x => x.Z).FirstOrDefault();
                                    if (point3D == null)
                                    {
                                        break;
                                    }

                                    xYZ = point3D.ToRevit(true);

                                    familyInstance = null;
                                    try
                                    {
                                        // The joint is placed with its reference direction up
                                        // and then turned a quarter turn about the face normal. Its
                                        // length takes the rectangle width and its width takes the
                                        // rectangle height.
                                        familyInstance = document.Create.NewFamilyInstance(reference, xYZ, Autodesk.Revit.DB.XYZ.BasisZ, familySymbol);
                                    }
                                    catch (Exception exception)
                                    {

                                    }

                                    if (familyInstance == null)
                                    {
                                        break;
                                    }

                                    {
                                        Autodesk.Revit.DB.XYZ xYZ_1 = face3D.GetPlane().Normal.ToRevit(false);
                                        familyInstance.Location.Rotate(Line.CreateUnbound(xYZ, xYZ_1), Math.PI / 2);
                                    }

                                    // Thickness is converted as metres, as in the wall case.
                                    thickness = UnitUtils.ConvertToInternalUnits(thickness, UnitTypeId.Meters);
                                    parameter = familyInstance.LookupParameter(parameterName_Thickness);
                                    if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.Double)
                                    {
                                        parameter.Set(thickness);
                                    }

                                    {
                                        double width_Temp = rectangle3D.Width;
                                        width_Temp = UnitUtils.ConvertToInternalUnits(width_Temp, UnitTypeId.Meters);

                                        parameter = familyInstance.LookupParameter(parameterName_Length);
                                        if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.Double)
                                        {
                                            parameter.Set(width_Temp);
                                        }

                                    }

                                    {
                                        double height_Temp = rectangle3D.Height;
                                        height_Temp = UnitUtils.ConvertToInternalUnits(height_Temp, UnitTypeId.Meters);

                                        parameter = familyInstance.LookupParameter(parameterName_Width);
                                        if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.Double)
                                        {
                                            parameter.Set(height_Temp);
                                        }
                                    }

                                    userActionResult_Temp = UserActionResult.Succedded;
                                    break;


                                case ObneroDilatationType.WallToFloor:

                                    // The height is read from the measured face before the
                                    // reference and rectangle are replaced. The width parameter
                                    // later takes this original height.
                                    double height = rectangle3D.Height;

                                    // The instance is hosted on the exterior side face of the host
                                    // element behind the measured reference. When GetSideFaces
                                    // returns several faces, the first is used.
                                    HostObject hostObject = document.GetElement(reference) as HostObject;
                                    reference = HostObjectUtils.GetSideFaces(hostObject, ShellLayerType.Exterior)?.FirstOrDefault();
                                    rectangle3D = SAM.Geometry.Spatial.Create.Rectangle3D(Convert.ToSAM(hostObject.GetGeometryObjectFromReference(reference) as Autodesk.Revit.DB.PlanarFace).FirstOrDefault(), 1e-06);

                                    // This case uses the highest edge midpoint, the middle of the
                                    // side face's top edge. The reference direction is BasisZ
                                    // crossed with that face's normal.
                                    point3D = rectangle3D.GetSegments().ConvertAll(x => x.Mid()).OrderByDescending(x => x.Z).FirstOrDefault();
                                    xYZ = point3D.ToRevit(true);

                                    familyInstance = null;
                                    try
                                    {
                                        familyInstance = document.Create.NewFamilyInstance(reference, xYZ, Autodesk.Revit.DB.XYZ.BasisZ.CrossProduct(rectangle3D.GetPlane().Normal.ToRevit(false)), familySymbol);
                                    }
                                    catch (Exception exception)
                                    {

                                    }

                                    // The length parameter takes the side-face rectangle width,
                                    // and the width parameter takes the height of the originally
                                    // measured face.
                                    if (familyInstance != null)
                                    {

                                        thickness = UnitUtils.ConvertToInternalUnits(thickness, UnitTypeId.Meters);

                                        parameter = familyInstance.LookupParameter(parameterName_Thickness);
                                        if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.Double)
                                        {
                                            parameter.Set(thickness);
                                        }

                                        {
                                            double width_Temp = rectangle3D.Width;
                                            width_Temp = UnitUtils.ConvertToInternalUnits(width_Temp, UnitTypeId.Meters);

                                            parameter = familyInstance.LookupParameter(parameterName_Length);
                                            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.Double)
                                            {
                                                parameter.Set(width_Temp);
                                            }

                                        }

                                        height = UnitUtils.ConvertToInternalUnits(height, UnitTypeId.Meters);

                                        parameter = familyInstance.LookupParameter(parameterName_Width);
                                        if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.Double)
                                        {
                                            parameter.Set(height);
                                        }

                                        userActionResult_Temp = UserActionResult.Succedded;
                                    }

                                    break;
                            }
                        }
                    }
                }

                // Any dilatation type the switch doesn't handle, or any case that broke off early,
                // rolls back the whole transaction, including the family type update.
                if (userActionResult_Temp != UserActionResult.Succedded)
                {
                    transaction.RollBack();
                }
                else
                {
                    transaction.Commit();
                }
            }

            insertObneroDilatationSystemAction.UserActionResult = userActionResult_Temp;
        }

        /// <summary>
        /// Loads duct, duct fitting and duct accessory types from a product family file into the
        /// project. It works out the file path and the requested family names, drops names already
        /// present, and matches the rest to element types in the opened file. It then copies them
        /// in one transaction, or one by one after a failed batch. Message and result are written
        /// to the action, and the opened file is closed without saving.
        /// </summary>
        private void Load(UIApplication uIApplication, LoadAction loadAction)
        {
            if (loadAction == null || uIApplication == null)
            {
                loadAction.Message = Melbetia.Translator.Query.TranslateMessage(Translator, 11, "Rodziny nie mogły zostać załadowane do projektu");
                loadAction.UserActionResult = UserActionResult.Failed;
                return;
            }


            // Every precondition failure writes message 11 as well as Failed, so the dialog always
            // has text to show.
            if (loadAction.ObneroSmokeExtractionAndVentilationCategory == ObneroSmokeExtractionAndVentilationCategory.Undefined)
            {
                loadAction.Message = Melbetia.Translator.Query.TranslateMessage(Translator, 11, "Rodziny nie mogły zostać załadowane do projektu");
                loadAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            // The family file path depends on category and product. A blank or missing path fails
            // here.
            string path = Query.FamilyPath(loadAction.ObneroSmokeExtractionAndVentilationCategory, loadAction.ObneroSmokeExtractionAndVentilationProduct, Translator);
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
            {
                loadAction.Message = Melbetia.Translator.Query.TranslateMessage(Translator, 11, "Rodziny nie mogły zostać załadowane do projektu");
                loadAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            List<string> familyNames = null;

            // With both orientation and type defined, names come from the accessory manager
            // filtered by type and orientation. Otherwise the action's own FamilyNames are used,
            // or, when those are empty, names for the category, product and duct type.
            if(loadAction.ObneroOrientation != ObneroOrientation.Undefined && loadAction.ObneroSmokeExtractionAndVentilationType != ObneroSmokeExtractionAndVentilationType.Undefined)
            {

                familyNames = Windows.Obnero.Query.FamilyNames(obneroRevitManager?.ObneroSystemManager?.ObneroAccessoryManager, loadAction.ObneroSmokeExtractionAndVentilationCategory, loadAction.ObneroSmokeExtractionAndVentilationProduct, loadAction.ObneroDuctType, loadAction.ObneroSmokeExtractionAndVentilationType, loadAction.ObneroOrientation, obneroRevitManager?.Translator?.Language);
                // For the CasingKC090 product the file is taken from the Accessory category
                // instead. In the other branch this applies only when explicit names were given.
                // The path is checked again below either way.
                if (loadAction.ObneroSmokeExtractionAndVentilationProduct == ObneroSmokeExtractionAndVentilationProduct.CasingKC090)
                {
                    path = Query.FamilyPath(ObneroSmokeExtractionAndVentilationCategory.Accessory, loadAction.ObneroSmokeExtractionAndVentilationProduct, Translator);
                }
            }
            else
            {
                familyNames = loadAction.FamilyNames;
                if (familyNames == null || familyNames.Count == 0)
                {
                    familyNames = Windows.Obnero.Query.FamilyNames(obneroRevitManager?.ObneroSystemManager?.ObneroAccessoryManager, loadAction.ObneroSmokeExtractionAndVentilationCategory, loadAction.ObneroSmokeExtractionAndVentilationProduct, loadAction.ObneroDuctType, obneroRevitManager?.Translator?.Language);
                }
                else
                {
                    if (loadAction.ObneroSmokeExtractionAndVentilationProduct == ObneroSmokeExtractionAndVentilationProduct.CasingKC090)
                    {
                        path = Query.FamilyPath(ObneroSmokeExtractionAndVentilationCategory.Accessory, loadAction.ObneroSmokeExtractionAndVentilationProduct, Translator);
                    }
                }
            }

            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
            {
                loadAction.Message = Melbetia.Translator.Query.TranslateMessage(Translator, 11, "Rodziny nie mogły zostać załadowane do projektu");
                loadAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            if(familyNames == null || familyNames.Count == 0)
            {
                loadAction.Message = Melbetia.Translator.Query.TranslateMessage(Translator, 11, "Rodziny nie mogły zostać załadowane do projektu");
                loadAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            Document document = uIApplication.ActiveUIDocument?.Document;
            if (document == null)
            {
                loadAction.Message = Melbetia.Translator.Query.TranslateMessage(Translator, 11, "Rodziny nie mogły zostać załadowane do projektu");
                loadAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            // Names on both sides are trimmed and lower-cased, so the comparisons below ignore
            // case and surrounding spaces.
            List<string> familyNames_Duct = Query.FamilyNames(document, BuiltInCategory.OST_DuctCurves)?.ConvertAll(x => x?.Trim()?.ToLower());

            List<string> familyNames_Accessory = Query.FamilyNames(document, BuiltInCategory.OST_DuctAccessory)?.ConvertAll(x => x?.Trim()?.ToLower());
            List<string> familyNames_DuctFitting = Query.FamilyNames(document, BuiltInCategory.OST_DuctFitting)?.ConvertAll(x => x?.Trim()?.ToLower());

            familyNames = familyNames?.ConvertAll(x => x?.Trim()?.ToLower());
            // Requested names already in the project are removed. For fittings and accessories, a
            // project family name that starts with the requested name counts; for the duct
            // category, a project name that ends with it. A requested "abc" is dropped if a
            // fitting family "abc 2" exists.
            familyNames.RemoveAll(x => familyNames_DuctFitting.Find(y => y.StartsWith(x)) != null);
            familyNames.RemoveAll(x => familyNames_Accessory.Find(y => y.StartsWith(x)) != null);
            familyNames.RemoveAll(x => familyNames_Duct.Find(y => y.EndsWith(x)) != null);

            if (familyNames == null || familyNames.Count == 0)
            {
                // If every requested name is already loaded, message 26 is shown and the action is
                // Cancelled.
                loadAction.Message = Melbetia.Translator.Query.TranslateMessage(Translator, 26, "Wybrane rodziny istnieją już w projekcie");
                loadAction.UserActionResult = UserActionResult.Cancelled;
                return;
            }

            Document document_Temp = null;
            try
            {
                document_Temp = uIApplication.Application.OpenDocumentFile(path);
            }
            catch
            {
                if (document_Temp != null)
                {
                    document_Temp.Close(false);
                }
                loadAction.Message = Melbetia.Translator.Query.TranslateMessage(Translator, 11, "Rodziny nie mogły zostać załadowane do projektu");
                loadAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            CopyPasteOptions copyPasteOptions = new CopyPasteOptions();
            copyPasteOptions.SetDuplicateTypeNamesHandler(new DestinationDuplicateTypeNamesHandler_UseDestinatonTypes());

            List<ElementId> elementIds = new List<ElementId>();

            List<ElementFilter> elementFilters = new List<ElementFilter>();

            elementFilters.Add(new ElementCategoryFilter(BuiltInCategory.OST_DuctCurves));
            elementFilters.Add(new ElementCategoryFilter(BuiltInCategory.OST_DuctFitting));
            elementFilters.Add(new ElementCategoryFilter(BuiltInCategory.OST_DuctAccessory));

            // Only element types in the duct, duct fitting or duct accessory categories of the
            // family document are candidates.
            List<ElementType> elementTypes = new FilteredElementCollector(document_Temp)
                .OfClass(typeof(ElementType))
                .WherePasses(new LogicalOrFilter(elementFilters))
                .Cast<ElementType>()
                .ToList();

            foreach (string familyName in familyNames)
            {
                if(string.IsNullOrEmpty(familyName))
                {
                    continue;
                }

                string familyName_Temp = familyName;

                string typeName = null;
                // A name may carry a type after a colon, as in "family:type". Any text after a
                // second colon is ignored.
                if (familyName_Temp.Contains(":"))
                {
                    string[] values = familyName_Temp.Split(':');
                    familyName_Temp = values[0]?.Trim()?.ToLower();
                    typeName = values[1]?.Trim()?.ToLower();
                }

                List<ElementId> elementIds_Temp = null;
                foreach (ElementType elementType in elementTypes)
                {
                    string text_1 = elementType?.FamilyName?.Trim()?.ToLower();
                    string text_2 = elementType?.Name?.Trim()?.ToLower();

                    if (string.IsNullOrWhiteSpace(text_1) || string.IsNullOrWhiteSpace(text_2))
                    {
                        continue;
                    }

                    // Duct types match on their type name alone, compared with the whole name
                    // part. The enum's GetHashCode yields its integer value, so this compares the
                    // category id with OST_DuctCurves.
                    if (elementType.Category.Id.Value == BuiltInCategory.OST_DuctCurves.GetHashCode())
                    {
                        if (text_2 != familyName_Temp)
                        {
                            continue;
                        }

                        elementIds_Temp = new List<ElementId>() { elementType.Id };
                        break;
                    }

                    // With no type part, every type of the matching family is taken. With a type
                    // part, only the type whose family and type names both match is taken. The
                    // first matching element type ends the search for that name.
                    if (string.IsNullOrWhiteSpace(typeName))
                    {
                        if (text_1 != familyName_Temp)
                        {
                            continue;
                        }

                        FamilySymbol familySymbol = elementType as FamilySymbol;
                        if (familySymbol == null)
                        {
                            continue;
                        }

                        elementIds_Temp = new List<ElementId>(familySymbol.Family.GetFamilySymbolIds());
                        break;
                    }

                    if(text_2 != typeName || text_1 != familyName_Temp)
                    {
                        continue;
                    }

                    elementIds_Temp = new List<ElementId>() { elementType.Id };
                    break;
                }


                if(elementIds_Temp != null && elementIds_Temp.Count != 0)
                {
                    elementIds.AddRange(elementIds_Temp);
                }
            }

            // If no type in the file matches, message 11 is shown and the action is Cancelled.
            if(elementIds == null || elementIds.Count == 0)
            {
                loadAction.Message = Melbetia.Translator.Query.TranslateMessage(Translator, 11, "Rodziny nie mogły zostać załadowane do projektu");
                loadAction.UserActionResult = UserActionResult.Cancelled;
                return;
            }

            // This value is written to the action at the end, and no path below changes it.
            UserActionResult userActionResult_Temp = UserActionResult.Succedded;

            try
            {
                ICollection<ElementId> elementIds_Copy = null;

                string text = Melbetia.Translator.Query.TranslateOther(Translator, "Transaction.Insert", "Wstaw");
                using (Transaction transaction = new Transaction(document, text))
                {
                    transaction.Start();

                    // All types are copied in one transaction. ObneroFailuresPreprocessor is
                    // attached before Commit to handle failures raised when committing.
                    elementIds_Copy = ElementTransformUtils.CopyElements(document_Temp, elementIds, document, null, copyPasteOptions);

                    FailureHandlingOptions failureHandlingOptions = transaction.GetFailureHandlingOptions();
                    failureHandlingOptions.SetFailuresPreprocessor(new ObneroFailuresPreprocessor());
                    transaction.SetFailureHandlingOptions(failureHandlingOptions);

                    transaction.Commit();
                }

                elementIds = new List<ElementId>();
                if (elementIds_Copy != null)
                {
                    elementIds.AddRange(elementIds_Copy);
                }

                loadAction.Message = Melbetia.Translator.Query.TranslateMessage(Translator, 10, "Wybrane rodziny pomyślnie załadowane do projektu");
            }
            catch (Exception exception)
            {
                // If the batch copy throws, each id is tried alone in its own transaction that is
                // always rolled back. Ids whose trial copy didn't throw are then copied together
                // in one committed transaction, so one type that can't be copied doesn't block the
                // rest.
                string text = Melbetia.Translator.Query.TranslateOther(Translator, "Transaction.Insert", "Wstaw");

                List<ElementId> elementIds_1 = new List<ElementId>();
                foreach (ElementId elementId in elementIds)
                {
                    try
                    {
                        using (Transaction transaction = new Transaction(document, text))
                        {
                            transaction.Start();

                            FailureHandlingOptions failureHandlingOptions = transaction.GetFailureHandlingOptions();
                            failureHandlingOptions.SetClearAfterRollback(true);
                            transaction.SetFailureHandlingOptions(failureHandlingOptions);

                            ElementTransformUtils.CopyElements(document_Temp, new ElementId[] { elementId }, document, null, copyPasteOptions);
                            transaction.RollBack();
                        }

                        elementIds_1.Add(elementId);
                    }
                    catch (Exception exception_1)
                    {
                    }
                }

                if (elementIds_1 != null && elementIds_1.Count != 0)
                {
                    try
                    {
                        IEnumerable<ElementId> elementIds_Copy_1 = null;
                        using (Transaction transaction = new Transaction(document, text))
                        {
                            transaction.Start();

                            elementIds_Copy_1 = ElementTransformUtils.CopyElements(document_Temp, elementIds_1, document, null, copyPasteOptions);
                            transaction.Commit();
                        }

                        elementIds = new List<ElementId>();
                        if (elementIds_Copy_1 != null)
                        {
                            elementIds.AddRange(elementIds_Copy_1);
                        }

                        loadAction.Message = Melbetia.Translator.Query.TranslateMessage(Translator, 10, "Wybrane rodziny pomyślnie załadowane do projektu");
                    }
                    catch (Exception exception_1)
                    {
                    }
                }
            }

            // The family document is closed without saving once copying is over.
            if (document_Temp != null)
            {
                document_Temp.Close(false);
            }

            loadAction.UserActionResult = userActionResult_Temp;
        }

        /// <summary>
        /// Lets the user pick faces of ducts that are already on the action and records each face,
        /// as a stable reference string, on the matching duct instance. SplitDucts later uses these
        /// to orient the pieces.
        /// </summary>
        private void SelectDuctSurface(UIApplication uIApplication, SelectDuctSurfaceAction selectDuctSurfaceAction)
        {
            if (uIApplication == null || selectDuctSurfaceAction == null)
            {
                if (selectDuctSurfaceAction != null)
                {
                    selectDuctSurfaceAction.UserActionResult = UserActionResult.Failed;
                }
                return;
            }

            Document document = uIApplication?.ActiveUIDocument?.Document;
            if (document == null)
            {
                selectDuctSurfaceAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            List<ObneroDuctInstance> obneroDuctInstances = selectDuctSurfaceAction.ObneroDuctInstances;
            if (obneroDuctInstances == null || obneroDuctInstances.Count() == 0)
            {
                selectDuctSurfaceAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            IEnumerable<Reference> references = null;
            try
            {
                string text = Melbetia.Translator.Query.TranslateText(Translator, "Wybierz powierzchnie", "Wybierz powierzchnie");

                // The face filter receives the document, the action itself and the language.
                references = uIApplication.ActiveUIDocument.Selection.PickObjects(ObjectType.Face, new ObneroDuctSurfaceFilter(document, selectDuctSurfaceAction, Translator?.Language), text);
            }
            catch
            {
                selectDuctSurfaceAction.UserActionResult = UserActionResult.Cancelled;
                return;
            }

            if (references == null || references.Count() == 0)
            {
                selectDuctSurfaceAction.UserActionResult = UserActionResult.Cancelled;
                return;
            }

            foreach (Reference reference_Temp in references)
            {
                // Faces that aren't on a Duct, or are on a duct not listed on the action, are
                // ignored. A duct is matched by the stable form of a reference to the whole duct.
                Autodesk.Revit.DB.Mechanical.Duct duct = document.GetElement(reference_Temp) as Autodesk.Revit.DB.Mechanical.Duct;
                if (duct == null)
                {
                    continue;
                }

                string ductReference = new Reference(duct).ConvertToStableRepresentation(document);
                if (string.IsNullOrWhiteSpace(ductReference))
                {
                    continue;
                }

                ObneroDuctInstance obneroDuctInstance = obneroDuctInstances.Find(x => x.Reference == ductReference);
                if (obneroDuctInstance == null)
                {
                    continue;
                }

                // The face's own stable reference string is stored on the duct instance.
                obneroDuctInstance.AddSurfaceReference(reference_Temp.ConvertToStableRepresentation(document));
            }

            selectDuctSurfaceAction.UserActionResult = UserActionResult.Succedded;
        }

        /// <summary>
        /// Lets the user pick planar faces and attaches each one, as a stable reference plus its
        /// largest Face3D, to the action's casing instances. These surface instances are what
        /// casings are later built around.
        /// </summary>
        private void SelectCasingSurface(UIApplication uIApplication, SelectCasingSurfaceAction selectCasingSurfaceAction)
        {
            if (uIApplication == null || selectCasingSurfaceAction == null)
            {
                if (selectCasingSurfaceAction != null)
                {
                    selectCasingSurfaceAction.UserActionResult = UserActionResult.Failed;
                }
                return;
            }

            Document document = uIApplication?.ActiveUIDocument?.Document;
            if (document == null)
            {
                selectCasingSurfaceAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            List<ObneroCasingInstance> obneroCasingInstances = selectCasingSurfaceAction.ObneroCasingInstances;
            if (obneroCasingInstances == null || obneroCasingInstances.Count() == 0)
            {
                selectCasingSurfaceAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            IEnumerable<Reference> references = null;

            // Both branches show the same face pick. The second runs only when the first did not,
            // which happens when there is more than one casing instance.
            if (obneroCasingInstances.Count == 1)
            {
                ObneroCasingInstance obneroCasingInstance = obneroCasingInstances[0];
                FamilyInstance familyInstance = Query.Element<FamilyInstance>(obneroCasingInstance, document);

                string text;
                try
                {
                    text = Melbetia.Translator.Query.TranslateText(Translator, "Wybierz powierzchnie", "Wybierz powierzchnie");
                    references = uIApplication.ActiveUIDocument.Selection.PickObjects(ObjectType.Face, new ObneroCasingSurfaceFilter(document, selectCasingSurfaceAction), text);
                }
                catch
                {
                    selectCasingSurfaceAction.UserActionResult = UserActionResult.Cancelled;
                    return;
                }
            }

            if(references == null)
            {
                string text;
                try
                {
                    text = Melbetia.Translator.Query.TranslateText(Translator, "Wybierz powierzchnie", "Wybierz powierzchnie");
                    references = uIApplication.ActiveUIDocument.Selection.PickObjects(ObjectType.Face, new ObneroCasingSurfaceFilter(document, selectCasingSurfaceAction), text);
                }
                catch
                {
                    selectCasingSurfaceAction.UserActionResult = UserActionResult.Cancelled;
                    return;
                }
            }

            if(references == null || references.Count() == 0)
            {
                selectCasingSurfaceAction.UserActionResult = UserActionResult.Cancelled;
                return;
            }

            foreach(Reference reference_Temp in references)
            {
                Element element = document.GetElement(reference_Temp);
                if (element == null)
                {
                    continue;
                }

                PlanarFace planarFace = element.GetGeometryObjectFromReference(reference_Temp) as PlanarFace;
                if(planarFace == null)
                {
                    continue;
                }

                // A planar face may convert to several Face3Ds. They are sorted by area, largest
                // first, and only the largest is kept: for areas 2, 5 and 1, the 5 is taken.
                List<Face3D> face3Ds = Convert.ToSAM(planarFace);
                if(face3Ds == null || face3Ds.Count == 0)
                {
                    continue;
                }

                if(face3Ds.Count > 1)
                {
                    face3Ds.Sort((x, y) => y.GetArea().CompareTo(x.GetArea()));
                }

                Face3D face3D = face3Ds.First();

                // The stable reference of the whole element serves only as a check here. Elements
                // without one are skipped.
                string reference_Temp_Stable = new Reference(element).ConvertToStableRepresentation(document);
                if (string.IsNullOrWhiteSpace(reference_Temp_Stable))
                {
                    continue;
                }

                // Every picked face is added to every casing instance on the action, not only to
                // the one it lies on.
                foreach(ObneroCasingInstance obneroCasingInstance_Temp in obneroCasingInstances)
                {
                    obneroCasingInstance_Temp.AddObneroSurfaceInstance(new ObneroSurfaceInstance(reference_Temp.ConvertToStableRepresentation(document), face3D));
                }
            }

            selectCasingSurfaceAction.UserActionResult = UserActionResult.Succedded;
        }

        /// <summary>
        /// Lets the user pick elements through CasingSelectionFilter and adds a casing instance
        /// built by Create.ObneroCasingInstance for each. Elements it can't describe are skipped,
        /// and the action succeeds even if nothing was added.
        /// </summary>
        private void SelectCasing(UIApplication uIApplication, SelectCasingAction selectCasingAction)
        {
            if (uIApplication == null || selectCasingAction == null)
            {
                if (selectCasingAction != null)
                {
                    selectCasingAction.UserActionResult = UserActionResult.Failed;
                }
                return;
            }
            IEnumerable<Reference> references = null;

            try
            {
                string text = Melbetia.Translator.Query.TranslateText(Translator, "Wybierz słup lub belkę", "Wybierz słup lub belkę");
                references = uIApplication.ActiveUIDocument.Selection.PickObjects(ObjectType.Element, new CasingSelectionFilter(), text);
            }
            catch
            {
                selectCasingAction.UserActionResult = UserActionResult.Cancelled;
                return;
            }

            Document document = uIApplication.ActiveUIDocument.Document;

            foreach (Reference reference in references)
            {
                if (reference == null)
                {
                    continue;
                }

                Element element = document.GetElement(reference);
                if (element == null)
                {
                    continue;
                }

                ObneroCasingInstance obneroCasingInstance = Create.ObneroCasingInstance(element);
                if (obneroCasingInstance == null)
                {
                    continue;
                }

                selectCasingAction.Add(obneroCasingInstance);
            }

            selectCasingAction.UserActionResult = UserActionResult.Succedded;
        }

        /// <summary>
        /// Lets the user pick ducts through ObneroDuctFilter and adds an ObneroDuctInstance for
        /// each, holding its stable reference, its name and whether it has connector managers.
        /// </summary>
        private void SelectDucts(UIApplication uIApplication, SelectDuctsAction selectDuctsAction)
        {
            if (uIApplication == null || selectDuctsAction == null)
            {
                if (selectDuctsAction != null)
                {
                    selectDuctsAction.UserActionResult = UserActionResult.Failed;
                }
                return;
            }

            IEnumerable<Reference> references = null;

            try
            {
                string text = Melbetia.Translator.Query.TranslateText(Translator, "Wybierz przewody", "Wybierz przewody");
                references = uIApplication.ActiveUIDocument.Selection.PickObjects(ObjectType.Element, new ObneroDuctFilter(selectDuctsAction.ObneroDuctManager, Translator?.Language), text);
            }
            catch
            {
                selectDuctsAction.UserActionResult = UserActionResult.Cancelled;
                return;
            }

            Document document = uIApplication.ActiveUIDocument.Document;

            foreach (Reference reference in references)
            {
                if (reference == null)
                {
                    continue;
                }

                Element element = document.GetElement(reference);
                if (element == null)
                {
                    continue;
                }

                // Only elements in the duct category are kept. The category id is compared with
                // the enum's integer value from GetHashCode.
                if (element.Category.Id.Value != BuiltInCategory.OST_DuctCurves.GetHashCode())
                {
                    continue;
                }

                List<ConnectorManager> connectorManagers = Melbetia.Revit.Query.ConnectorManagers(((Autodesk.Revit.DB.Mechanical.Duct)element)?.ConnectorManager);

                // The flag is true when Query.ConnectorManagers finds at least one manager for the
                // duct's connector manager.
                ObneroDuctInstance obneroDuctInstance = new ObneroDuctInstance(reference.ConvertToStableRepresentation(document), element.Name, connectorManagers == null || connectorManagers.Count == 0 ? false : true);
                if (obneroDuctInstance == null)
                {
                    continue;
                }

                selectDuctsAction.Add(obneroDuctInstance);
            }

            selectDuctsAction.UserActionResult = UserActionResult.Succedded;
        }

        /// <summary>
        /// Replaces each straight selected duct with a chain of family instances of fixed length,
        /// one transaction per duct. Each piece is placed and gets band, suspension and size
        /// parameters. It is then rotated, or mirrored to chosen faces, and connected to the
        /// previous piece. The chain is joined to the duct's neighbours at both ends, and the
        /// original duct may be deleted. A final transaction restores the names of the duct systems
        /// the new pieces joined.
        /// </summary>
        private void SplitDucts(UIApplication uIApplication, SplitDuctsAction splitDuctsAction)
        {
            Core.Modify.Log("SplitDucts method started");

            if (splitDuctsAction == null || uIApplication == null || splitDuctsAction.ObneroDuctManager == null)
            {
                splitDuctsAction.UserActionResult = UserActionResult.Failed;
                Core.Modify.Log("Could not get valid object. SplitDuctAction: {0}, uIApplication: {1}, ObneroDuctManager {2}", splitDuctsAction != null, uIApplication != null, splitDuctsAction.ObneroDuctManager != null);
                return;
            }

            // Length is the piece length passed to Segment3Ds. NaN fails the action.
            double length = splitDuctsAction.Length;
            if (double.IsNaN(length))
            {
                Core.Modify.Log("Could not get valid length parameter for SplitDuctAction");
                splitDuctsAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            Core.Modify.Log("SplitDuctAction length parameter value: {0}", length);

            List<ObneroDuctInstance> obneroDuctInstances = splitDuctsAction.ObneroDuctInstances;
            if (obneroDuctInstances == null || obneroDuctInstances.Count == 0)
            {
                Core.Modify.Log("SplitDuctAction ObneroDuctInstances are not valid");
                splitDuctsAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            bool remove = splitDuctsAction.Remove;
            Core.Modify.Log("SplitDuctAction remove parameter value: {0}", remove);

            Document document = uIApplication.ActiveUIDocument.Document;
            if(document == null)
            {
                Core.Modify.Log("Could not get valid Reviy document");
                splitDuctsAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            string name = null;

            Core.Modify.Log("Processing ObneroDuctInstances starting. Number of items: {0}", obneroDuctInstances.Count);
            // Maps each resolved duct to its parsed surface references, or to null when it has
            // none. A duct listed twice keeps its last entry.
            Dictionary<Autodesk.Revit.DB.Mechanical.Duct, List<Autodesk.Revit.DB.Reference>> dictionary = new Dictionary<Autodesk.Revit.DB.Mechanical.Duct, List<Autodesk.Revit.DB.Reference>>();
            foreach (ObneroDuctInstance obneroDuctInstance in obneroDuctInstances)
            {
                Core.Modify.Log("Processing ObneroDuctInstance starting");

                if (string.IsNullOrWhiteSpace(obneroDuctInstance?.Reference))
                {
                    Core.Modify.Log("ObneroDuctInstance has invalid reference");
                    continue;
                }

                Autodesk.Revit.DB.Reference reference = Autodesk.Revit.DB.Reference.ParseFromStableRepresentation(document, obneroDuctInstance.Reference);
                if(reference == null)
                {
                    Core.Modify.Log("ObneroDuctInstance referenced element could not be processed. Reference: {0}", obneroDuctInstance.Reference);
                    continue;
                }

                Autodesk.Revit.DB.Mechanical.Duct duct = document.GetElement(reference) as Autodesk.Revit.DB.Mechanical.Duct;
                if(duct == null)
                {
                    Core.Modify.Log("ObneroDuctInstance reference cannot be converted to duct. Reference: {0}", obneroDuctInstance.Reference);
                    continue;
                }

                List<Reference> references = null;

                Core.Modify.Log("Extracting surface references starting");
                List<string> list = obneroDuctInstance.SurfaceReferences;
                if(list != null && list.Count != 0)
                {
                    references = new List<Reference>();
                    foreach(string surfaceReference in list)
                    {
                        if(!string.IsNullOrWhiteSpace(surfaceReference))
                        {
                            Core.Modify.Log("Surface reference found. Surface Reference: {0}", surfaceReference);
                            Autodesk.Revit.DB.Reference reference_Surface = Autodesk.Revit.DB.Reference.ParseFromStableRepresentation(document, surfaceReference);
                            references.Add(reference_Surface);
                        }
                    }
                }
                Core.Modify.Log("Extracting surface references ended");

                // name ends up as the Name of the last instance processed. That single name picks
                // the family types used for every duct.
                name = obneroDuctInstance.Name;

                dictionary[duct] = references;
            }
            Core.Modify.Log("Processing ObneroDuctInstances ended");

            if (dictionary == null || dictionary.Count == 0)
            {
                Core.Modify.Log("No surface references found");
                splitDuctsAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            Core.Modify.Log("Searching for valid family symbols starting");
            // Family types are looked up per alignment, horizontal and vertical, for the duct
            // manager, that name and the language.
            Dictionary<SAM.Geometry.Alignment, FamilySymbol> dictionary_FamilySymbol = Modify.UpdateFamilySymbols(uIApplication, splitDuctsAction.ObneroDuctManager, name, Translator?.Language);
            if (dictionary_FamilySymbol == null || dictionary_FamilySymbol.Count == 0)
            {
                Core.Modify.Log("Valid family symbols could not be founded");
                splitDuctsAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            List<Tuple<ElementId, string>> list_Tuple= new List<Tuple<ElementId, string>>();

            Core.Modify.Log("Processing ducts with references stating");
            foreach (var kvp in dictionary)
            {
                Core.Modify.Log("Processing duct with reference stating");

                Autodesk.Revit.DB.Mechanical.Duct duct = kvp.Key;
                // Only ducts located by a straight line are split, and the others are skipped.
                // Each split duct gets its own transaction, so earlier ducts stay split if a later
                // one fails.
                if (duct.Location is LocationCurve locationCurve && locationCurve.Curve is Autodesk.Revit.DB.Line line)
                {
                    Core.Modify.Log("Duct with reference data found. Id: {0}", duct.Id.Value);
                    Core.Modify.Log("Duct division starting");

                    Segment3D segment3D = new Segment3D(line.GetEndPoint(0).ToSAM(), line.GetEndPoint(1).ToSAM());
                    // The line becomes a segment that Segment3Ds cuts into pieces of the requested
                    // length. No pieces means the duct is left unchanged.
                    List<Segment3D> segment3Ds = Core.Obnero.Query.Segment3Ds(segment3D, length);
                    if (segment3Ds == null || segment3Ds.Count == 0)
                    {
                        Core.Modify.Log("Could not divide duct");
                        continue;
                    }
                    Core.Modify.Log("Division finished. Number of segments: {0}", segment3Ds.Count);

                    Connector connector_TempStart = null;

                    string transactionName = Melbetia.Translator.Query.TranslateOther(Translator, "Transaction.SplitDucts", "Podziel kanały");
                    using (Transaction transaction = new Transaction(document, transactionName))
                    {
                        transaction.Start();
                        Core.Modify.Log("Revit transaction started");

                        // The start connector is found before any piece is placed. Among the
                        // connector managers reported for the duct, or the duct's own manager if
                        // none are reported, the first one with an end connector within 0.001 of
                        // the line's start point supplies it.
                        List<ConnectorManager> connectorManagers = duct.ConnectorManager.ConnectorManagers();
                        if (connectorManagers == null || connectorManagers.Count == 0)
                        {
                            connectorManagers = new List<ConnectorManager>() { duct.ConnectorManager };
                        }

                        if (connectorManagers != null)
                        {
                            foreach (ConnectorManager connectorManager in connectorManagers)
                            {
                                connector_TempStart = connectorManager.Connector(line.GetEndPoint(0), ConnectorType.End, 0.001);
                                if (connector_TempStart != null)
                                {
                                    break;
                                }
                            }
                        }

                        Core.Modify.Log("Processing segments starting");
                        for (int i = 0; i < segment3Ds.Count; i++)
                        {
                            Segment3D segment3D_Temp = segment3Ds[i];

                            // A piece is vertical when its direction is almost WorldZ within
                            // 1e-06, otherwise horizontal. Indexing the type dictionary throws if
                            // the chosen alignment has no entry.
                            SAM.Geometry.Alignment alignment = SAM.Geometry.Spatial.Query.AlmostSimilar(SAM.Geometry.Spatial.Vector3D.WorldZ, segment3D_Temp.Direction, 1e-06) ? SAM.Geometry.Alignment.Vertical : SAM.Geometry.Alignment.Horizontal;

                            FamilySymbol familySymbol = dictionary_FamilySymbol[alignment];

                            if (!familySymbol.IsActive)
                            {
                                familySymbol.Activate();
                            }

                            Autodesk.Revit.DB.XYZ startPoint_Temp = segment3D_Temp[0].ToRevit(true);
                            Autodesk.Revit.DB.XYZ endPoint_Temp = segment3D_Temp[1].ToRevit(true);

                            Autodesk.Revit.DB.XYZ startPoint_Temp_Temp = startPoint_Temp;
                            // For vertical pieces whose family is not in the fixed list of names,
                            // the placement point moves along −X by half the duct height, or by
                            // half the width for one named family. A duct 0.5 ft high shifts the
                            // point 0.25 ft.
                            if (alignment == SAM.Geometry.Alignment.Vertical && (familySymbol.FamilyName != "Obnero_PROMADUCT®500 Kanał prosty oddymianie_czterościenny_pionowy" && familySymbol.FamilyName != "Obnero_PROMADUCT®500 Kanał prosty wentylacja_czterościenny_pionowy" && familySymbol.FamilyName != "Obnero_PROMADUCT®500 Kanał prosty wentylacja_pionowy" && familySymbol.FamilyName != "Obnero_PROMADUCT®500 Kanał prosty oddymianie_pionowy" && familySymbol.FamilyName != "Obnero_477.40_PROMATECT®-AD_Entrauchungsleitungen_Standard_vertical" && familySymbol.FamilyName != "Obnero_472.50_PROMATECT®-L500_Lüftungsleitung_Standard_vertical" && familySymbol.FamilyName != "Obnero_472.25_PROMATECT®-AD_Lüftungsleitung_Standard_vertical" && familySymbol.FamilyName != "Obnero_472.40_PROMATECT®-AD_Lüftungsleitung_Standard_vertical" && familySymbol.FamilyName != "Obnero_471_PROMATECT®-AD_Lüftungsleitung_Standard_vertical" && familySymbol.FamilyName != "Obnero_PROMADUCT®500 Straight duct_smoke extr_foursided_vertical" && familySymbol.FamilyName != "Obnero_PROMADUCT®500 Straight duct_ventilation_vertical"))
                            {
                                if (familySymbol.FamilyName == "Obnero_472.90_PROMATECT®-AD_Lüftungsleitung_Standard_vertical")
                                {
                                    startPoint_Temp_Temp = startPoint_Temp_Temp + (-Autodesk.Revit.DB.XYZ.BasisX * duct.Width / 2);
                                }
                                else
                                {
                                    startPoint_Temp_Temp = startPoint_Temp_Temp + (-Autodesk.Revit.DB.XYZ.BasisX * duct.Height / 2);
                                }
                            }

                            // Pieces are placed as free-standing non-structural instances at the
                            // start point and oriented afterwards.
                            FamilyInstance familyInstance_Temp = document.Create.NewFamilyInstance(startPoint_Temp_Temp, familySymbol, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);

                            Parameter parameter = null;


                            // Band and suspension flags: with one piece all are 0. With several
                            // pieces, every piece except the last gets end flags 1, while start
                            // flags stay 0 throughout. For three pieces the end flags are 1, 1, 0.
                            int indexEnd = 0;
                            int indexStart = 0;
                            int suspensionEnd = 0;
                            int suspensionStart = 0;

                            if (segment3Ds.Count != 1)
                            {
                                if (i == 0)
                                {
                                    indexEnd = 1;
                                    indexStart = 0;
                                    suspensionEnd = 1;
                                    suspensionStart = 0;
                                }
                                else if (i == segment3Ds.Count - 1)
                                {
                                    indexEnd = 0;
                                    suspensionEnd = 0;
                                }
                                else
                                {
                                    indexEnd = 1;
                                    suspensionEnd = 1;
                                }
                            }

                            string parameterName = Melbetia.Translator.Query.TranslateOther(Translator, "RevitParameter.DuctEndBand", ParameterName.DuctEndBand);
                            if (!string.IsNullOrWhiteSpace(parameterName))
                            {
                                parameter = familyInstance_Temp.LookupParameter(parameterName);
                                if (parameter != null && parameter.StorageType == StorageType.Integer && !parameter.IsReadOnly)
                                {
                                    parameter.Set(indexEnd);
                                }
                            }

                            parameterName = Melbetia.Translator.Query.TranslateOther(Translator, "RevitParameter.DuctStartBand", ParameterName.DuctStartBand);
                            if (!string.IsNullOrWhiteSpace(parameterName))
                            {
                                parameter = familyInstance_Temp.LookupParameter(parameterName);
                                if (parameter != null && parameter.StorageType == StorageType.Integer && !parameter.IsReadOnly)
                                {
                                    parameter.Set(indexStart);
                                }
                            }

                            parameterName = Melbetia.Translator.Query.TranslateOther(Translator, "RevitParameter.DuctEndSuspension", ParameterName.DuctEndSuspension);
                            if (!string.IsNullOrWhiteSpace(parameterName))
                            {
                                parameter = familyInstance_Temp.LookupParameter(parameterName);
                                if (parameter != null && parameter.StorageType == StorageType.Integer && !parameter.IsReadOnly)
                                {
                                    parameter.Set(suspensionEnd);
                                }
                            }

                            parameterName = Melbetia.Translator.Query.TranslateOther(Translator, "RevitParameter.DuctStartSuspension", ParameterName.DuctStartSuspension);
                            if (!string.IsNullOrWhiteSpace(parameterName))
                            {
                                parameter = familyInstance_Temp.LookupParameter(parameterName);
                                if (parameter != null && parameter.StorageType == StorageType.Integer && !parameter.IsReadOnly)
                                {
                                    parameter.Set(suspensionStart);
                                }
                            }

                            // Width and height are copied from the duct's parameters by CopyValue.
                            // The length is the piece's own start-to-end distance in internal
                            // units.
                            parameterName = Melbetia.Translator.Query.TranslateOther(Translator, "RevitParameter.DuctWidth", ParameterName.DuctWidth);
                            if (!string.IsNullOrWhiteSpace(parameterName))
                            {
                                Parameter parameter_Duct = duct.get_Parameter(BuiltInParameter.RBS_CURVE_WIDTH_PARAM);

                                parameter = familyInstance_Temp.LookupParameter(parameterName);

                                Melbetia.Revit.Modify.CopyValue(parameter_Duct, parameter);
                            }

                            parameterName = Melbetia.Translator.Query.TranslateOther(Translator, "RevitParameter.DuctHeight", ParameterName.DuctHeight);
                            if (!string.IsNullOrWhiteSpace(parameterName))
                            {
                                Parameter parameter_Duct = duct.get_Parameter(BuiltInParameter.RBS_CURVE_HEIGHT_PARAM);

                                parameter = familyInstance_Temp.LookupParameter(parameterName);

                                Melbetia.Revit.Modify.CopyValue(parameter_Duct, parameter);
                            }

                            parameterName = Melbetia.Translator.Query.TranslateOther(Translator, "RevitParameter.DuctLength", ParameterName.DuctLength);
                            if (!string.IsNullOrWhiteSpace(parameterName))
                            {
                                parameter = familyInstance_Temp.LookupParameter(parameterName);
                                if (parameter != null && parameter.StorageType == StorageType.Double && !parameter.IsReadOnly)
                                {
                                    parameter.Set(startPoint_Temp.DistanceTo(endPoint_Temp));
                                }
                            }

                            // Rotate is retried up to five times, with a sleep before each try
                            // that starts at 500 ms and doubles after each failure: 500, 1000,
                            // 2000, 4000, 8000. Even a first-try success waits 500 ms, and after
                            // five failures the piece stays unrotated.
                            int integer_Temp = 500;
                            for (int j = 0; j < 5; j++)
                            {
                                System.Threading.Thread.Sleep(integer_Temp);

                                try
                                {
                                    Modify.Rotate(familyInstance_Temp, duct, segment3D_Temp, alignment);

                                    break;
                                }
                                catch
                                {
                                    integer_Temp = integer_Temp + integer_Temp;
                                }
                            }

                            // When faces were chosen, the document is regenerated so the new
                            // geometry is current before RotateAndMirror reads the references, and
                            // again afterwards.
                            if (kvp.Value != null && kvp.Value.Count() != 0)
                            {
                                document.Regenerate();
                                Melbetia.Revit.Modify.RotateAndMirror(familyInstance_Temp, kvp.Value, segment3D_Temp.Direction, startPoint_Temp);
                                document.Regenerate();
                            }

                            // Pieces are chained. The previous end connector, at first the duct's
                            // start connector, is connected to this piece's connector at its start
                            // point. This piece's connector at its end point then becomes the next
                            // start.
                            ConnectorManager connectorManager_FamilyInstance = familyInstance_Temp.MEPModel?.ConnectorManager;
                            if (connectorManager_FamilyInstance != null)
                            {
                                if (connector_TempStart != null)
                                {
                                    Connector connector_TempEnd = connectorManager_FamilyInstance.Connector(startPoint_Temp, ConnectorType.End, 0.001);
                                    if (connector_TempEnd != null)
                                    {
                                        connector_TempStart.ConnectTo(connector_TempEnd);
                                    }
                                }

                                connector_TempStart = connectorManager_FamilyInstance.Connector(endPoint_Temp, ConnectorType.End, 0.001);
                            }
                        }
                        Core.Modify.Log("Processing segments ended");

                        Core.Modify.Log("Connecting connectors starting");
                        // After the last piece, its end connector is joined to an end connector at
                        // the line's end point from the duct's connector managers. The first
                        // manager that has one is used.
                        if (connectorManagers != null && connectorManagers.Count != 0 && connector_TempStart != null)
                        {
                            foreach (ConnectorManager connectorManager in connectorManagers)
                            {
                                Connector connector_Temp = connectorManager.Connector(line.GetEndPoint(1), ConnectorType.End, 0.001);
                                if (connector_Temp == null)
                                {
                                    connectorManager.Connector(line.GetEndPoint(0), ConnectorType.End, 0.001);
                                }

                                if (connector_Temp != null)
                                {
                                    connector_TempStart.ConnectTo(connector_Temp);
                                    // The connected system's name is recorded with the last
                                    // piece's id, once per system id, so it can be restored after
                                    // the split.
                                    string text = connector_Temp.MEPSystem.Name;
                                    if(!string.IsNullOrWhiteSpace(text) && list_Tuple.Find(x => x.Item1 == connector_Temp.MEPSystem.Id) == null)
                                    {
                                        list_Tuple.Add(new Tuple<ElementId, string>(connector_TempStart.Owner.Id, text));
                                    }

                                    break;
                                }
                            }
                        }
                        Core.Modify.Log("Connecting connectors ended");

                        // With Remove set, the original duct is deleted in the same transaction,
                        // after all pieces are connected.
                        if (remove == true)
                        {
                            Core.Modify.Log("Removing exising duct");
                            document.Delete(duct.Id);
                        }

                        Core.Modify.Log("Revit transaction commit starting");
                        transaction.Commit();
                    }
                }
            }

            if(list_Tuple != null && list_Tuple.Count != 0)
            {
                // Renaming runs in its own transaction after all splits, walking the records in
                // reverse order.
                list_Tuple.Reverse();
                string transactionName = Melbetia.Translator.Query.TranslateOther(Translator, "Transaction.RenameSystems", "Zmień nazwę systemów");
                using (Transaction transaction = new Transaction(document, transactionName))
                {
                    transaction.Start();

                    foreach (Tuple<ElementId, string> tuple in list_Tuple)
                    {
                        List<Autodesk.Revit.DB.MEPSystem> mEPSystems = new FilteredElementCollector(document)
                            .OfCategory(BuiltInCategory.OST_DuctSystem)
                            .WhereElementIsNotElementType()
                            .Cast<Autodesk.Revit.DB.MEPSystem>()
                            .ToList();

                        // The list of mechanical duct systems is rebuilt for each record, so names
                        // given earlier in this loop are seen.
                        mEPSystems.RemoveAll(x => !(x is Autodesk.Revit.DB.Mechanical.MechanicalSystem));

                        if (!(document.GetElement(tuple.Item1) is Autodesk.Revit.DB.FamilyInstance familyInstance))
                        {
                            continue;
                        }

                        // The piece's current system is read from its first connector. If that
                        // system already has the recorded name, nothing changes.
                        Autodesk.Revit.DB.MEPSystem mEPSystem = familyInstance.MEPModel?.ConnectorManager?.Connectors?.Cast<Autodesk.Revit.DB.Connector>()?.ElementAt(0)?.MEPSystem;
                        if (mEPSystem == null)
                        {
                            continue;
                        }

                        if (mEPSystem.Name == tuple.Item2)
                        {
                            continue;
                        }

                        Autodesk.Revit.DB.MEPSystem mEPSystem_2 = mEPSystems.Find(x => x.Name == tuple.Item2);
                        // If another system holds the name, that system is first renamed with the
                        // lowest free number suffix: with "S" and "S 1" taken, it becomes "S 2".
                        // The piece's system then takes the name.
                        if(mEPSystem_2 != null)
                        {
                            int count = 1;
                            while(mEPSystems.Find(x => x.Name == string.Format("{0} {1}", tuple.Item2, count)) != null)
                            {
                                count++;
                            }

                            mEPSystem_2.Name = string.Format("{0} {1}", tuple.Item2, count);
                        }

                        mEPSystem.Name = tuple.Item2;
                    }

                    transaction.Commit();
                }
            }

            Core.Modify.Log("SplitDuctAcrtion finished with success");
            splitDuctsAction.UserActionResult = UserActionResult.Succedded;
        }

        /// <summary>
        /// Lets the user pick suspension elements through ObneroSuspensionInstanceFilter and adds
        /// an ObneroSuspensionInstance for each, holding its stable reference and name.
        /// </summary>
        private void SelectSuspensionInstances(UIApplication uIApplication, SelectSuspensionInstancesAction selectSuspensionInstancesAction)
        {
            if (uIApplication == null || selectSuspensionInstancesAction == null)
            {
                if (selectSuspensionInstancesAction != null)
                {
                    selectSuspensionInstancesAction.UserActionResult = UserActionResult.Failed;
                }
                return;
            }

            IEnumerable<Reference> references = null;

            try
            {
                string text = Melbetia.Translator.Query.TranslateText(Translator, "Wybierz przewody", "Wybierz przewody");
                references = uIApplication.ActiveUIDocument.Selection.PickObjects(ObjectType.Element, new ObneroSuspensionInstanceFilter(Translator), text);
            }
            catch
            {
                selectSuspensionInstancesAction.UserActionResult = UserActionResult.Cancelled;
                return;
            }

            Document document = uIApplication.ActiveUIDocument.Document;

            foreach (Reference reference in references)
            {
                if (reference == null)
                {
                    continue;
                }

                Element element = document.GetElement(reference);
                if (element == null)
                {
                    continue;
                }


                ObneroSuspensionInstance obneroDuctInstance = new ObneroSuspensionInstance(reference.ConvertToStableRepresentation(document), element.Name);
                if (obneroDuctInstance == null)
                {
                    continue;
                }

                selectSuspensionInstancesAction.Add(obneroDuctInstance);
            }

            selectSuspensionInstancesAction.UserActionResult = UserActionResult.Succedded;
        }

        /// <summary>
        /// Shows or hides suspensions by setting integer suspension parameters on duct-fitting
        /// elements, either the chosen ones or all in the document. The Ducts and Fittings flags
        /// decide which of these elements are touched.
        /// </summary>
        private void ChangeSuspension(UIApplication uIApplication, ChangeSuspensionAction changeSuspensionAction)
        {
            if (changeSuspensionAction == null)
            {
                return;
            }

            Document document = uIApplication?.ActiveUIDocument?.Document;
            if (document == null)
            {
                changeSuspensionAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            List<string> parameterNames = Query.SuspensionParameterNames(Translator);
            if (parameterNames == null || parameterNames.Count == 0)
            {
                changeSuspensionAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            List<ElementId> elementIds = null;

            List<ObneroSuspensionInstance> obneroSuspensionInstances = changeSuspensionAction.ObneroSuspensionInstances;
            if(obneroSuspensionInstances != null && obneroSuspensionInstances.Count != 0)
            {
                elementIds = new List<ElementId>();
                foreach(ObneroSuspensionInstance obneroSuspensionInstance in obneroSuspensionInstances)
                {
                    string reference_Stable = obneroSuspensionInstance?.Reference;
                    if(string.IsNullOrWhiteSpace(reference_Stable))
                    {
                        continue;
                    }

                    Reference reference = Reference.ParseFromStableRepresentation(document, reference_Stable);
                    Element element = document.GetElement(reference);
                    if(element == null)
                    {
                        continue;
                    }

                    elementIds.Add(element.Id);
                }

            }

            // When no selected element resolves, the whole document is scanned. Either way only
            // elements of the duct fitting category are changed, and finding none fails the
            // action.
            IEnumerable<Element> elements = (elementIds == null || elementIds.Count == 0 ? new FilteredElementCollector(document) : new FilteredElementCollector(document, elementIds)).OfCategory(BuiltInCategory.OST_DuctFitting).ToElements();
            if (elements == null || elements.Count() == 0)
            {
                changeSuspensionAction.UserActionResult = UserActionResult.Failed;
                return;
            }

            ObneroDuctManager obneroDuctManager = changeSuspensionAction.ObneroDuctManager;

            string transactionName = Melbetia.Translator.Query.TranslateOther(Translator, "Transaction.UpdateSuspensions", "Zawiesia");
            using (Transaction transaction = new Transaction(document, transactionName))
            {
                transaction.Start();

                foreach (Element element in elements)
                {
                    // Ducts and Fittings split elements by whether the duct manager accepts their
                    // name. Ducts false skips accepted names, and Fittings false skips the rest,
                    // or every element when there is no manager. With Ducts true and Fittings
                    // false, only accepted names are changed.
                    if (!changeSuspensionAction.Ducts && obneroDuctManager != null && Windows.Obnero.Query.IsValid(obneroDuctManager, Translator, element.Name))
                    {
                        continue;
                    }

                    if (!changeSuspensionAction.Fittings && !(obneroDuctManager != null && Windows.Obnero.Query.IsValid(obneroDuctManager, Translator, element.Name)))
                    {
                        continue;
                    }

                    foreach (string parameterName in parameterNames)
                    {
                        Parameter parameter = element.LookupParameter(parameterName);

                        if (parameter == null || parameter.StorageType != StorageType.Integer || parameter.IsReadOnly)
                        {
                            continue;
                        }

                        // Visible true writes 1 and false writes 0 to every writable integer
                        // suspension parameter. A parameter already holding that value is left
                        // alone.
                        int integer = (changeSuspensionAction.Visible == false ? 0 : 1);

                        if (!parameter.HasValue || parameter.AsInteger() != integer)
                        {
                            parameter.Set(integer);
                        }

                    }

                }

                transaction.Commit();
            }

            changeSuspensionAction.UserActionResult = UserActionResult.Succedded;

        }

        /// <summary>
        /// Name reported to Revit for this external event handler.
        /// </summary>
        public string GetName()
        {
            return "Obnero External Event Handler";
        }
    }
}
