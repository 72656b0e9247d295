/*
 * Drives the add-in's startup and its fire-stopping workflow against a model whose wall lies in a
 * linked model. The fire-stopping helpers chain three actions: compartment selection, installation
 * selection, then creation of fire-stopping instances from both results. The multiple flag decides
 * whether one instance is made per pipe or one instance covers both. Insert picks the same named
 * system on every instance, runs the insertion and reads back every family instance in the
 * document. One test sends an action through the form's request handler instead of Run, showing
 * that it is queued and runs only once the message loop turns.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.UI;
using Melbetia.Core.Obnero;
using Melbetia.Windows.Obnero;
using Melbetia.Windows;
using System.Collections.Generic;
using System.Linq;
using System;
using Xunit;

namespace Melbetia.Revit.Obnero.Tests
{
    /// <summary>
    /// Runs the add-in's start and the fire-stopping actions through its ExternalEventHandler on a
    /// stand-in model: two pipes crossing a concrete wall of a linked model. Picks take every
    /// candidate the selection filter offers.
    /// </summary>
    public class InsertObneroSystemTests : ExternalEventHandlerTests
    {
        public InsertObneroSystemTests() : base("Installations.json")
        {
        }

        /// <summary>
        /// With multiple false this yields one instance per pipe (two here); with true, one
        /// instance holding both pipes.
        /// </summary>
        private List<ObneroFireStoppingSystemInstance> FireStoppingSystemInstances(bool multiple)
        {
            // The default picker from the base constructor takes every candidate, so both the
            // linked wall and both pipes are picked.
            SelectCompartmentAction selectCompartmentAction = Run(new SelectCompartmentAction(false, false, true));
            SelectInstallationAction selectInstallationAction = Run(new SelectInstallationAction());

            // The compartments and installations read off the two earlier actions are passed in as
            // they are.
            return Run(new CreateObneroFireStoppingSystemInstancesAction(ObneroSystemManager, multiple, selectCompartmentAction.ObneroCompartments, selectInstallationAction.ObneroInstallations)).ObneroFireStoppingSystemInstances;
        }

        private List<FamilyInstance> Insert(List<ObneroFireStoppingSystemInstance> obneroFireStoppingSystemInstances)
        {
            InsertObneroFireStoppingSystemInstancesAction insertObneroFireStoppingSystemInstancesAction = new InsertObneroFireStoppingSystemInstancesAction();
            foreach (ObneroFireStoppingSystemInstance obneroFireStoppingSystemInstance in obneroFireStoppingSystemInstances)
            {
                // The index points into each instance's own candidate list, so it is looked up per
                // instance; FindIndex gives -1 when no candidate has that name.
                obneroFireStoppingSystemInstance.ObneroFireStoppingSystemIndex = obneroFireStoppingSystemInstance.ObneroFireStoppingSystems.FindIndex(x => x.Name == "PROMASTOP®-CC");
                insertObneroFireStoppingSystemInstancesAction.Add(obneroFireStoppingSystemInstance);
            }

            Assert.Equal(UserActionResult.Succedded, Run(insertObneroFireStoppingSystemInstancesAction).UserActionResult);

            // Every family instance in the document is returned, so the counts below include any
            // that the model held beforehand.
            return new FilteredElementCollector(Document).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>().ToList();
        }

        private static double Millimetres(FamilyInstance familyInstance, string name)
        {
            // Converts from Revit's internal feet to millimetres and rounds to whole millimetres.
            return Math.Round(UnitUtils.ConvertFromInternalUnits(familyInstance.LookupParameter(name).AsDouble(), UnitTypeId.Millimeters));
        }

        [Fact]
        public void OnStartup_BuildsObneroPanelWithButtonsNamingItsCommands()
        {
            // A separate controlled application, apart from the base class's UIApplication, is all
            // OnStartup needs to build its ribbon.
            UIControlledApplication uIControlledApplication = new UIControlledApplication(new Application());

            Assert.Equal(Result.Succeeded, new ExternalApplication().OnStartup(uIControlledApplication));

            RibbonPanel ribbonPanel = Assert.Single(uIControlledApplication.GetRibbonPanels());
            Assert.Equal("Obnero", ribbonPanel.Name);

            // Top-level push buttons and the push buttons inside pulldowns are gathered; other
            // ribbon item kinds are not counted.
            List<PushButton> pushButtons = ribbonPanel.GetItems().OfType<PushButton>().Concat(ribbonPanel.GetItems().OfType<PulldownButton>().SelectMany(x => x.GetItems())).ToList();
            // Only the class name after the last dot is compared, sorted, against the four command
            // names.
            Assert.Equal(new string[] { "DuctsSuspension", "InsertObneroSystem", "ObneroMaterialsQuantities", "SplitDucts" }, pushButtons.ConvertAll(x => x.ClassName.Split('.').Last()).OrderBy(x => x));
            // Each button's assembly is loaded from its path. GetType returns null for a missing
            // class and IsAssignableFrom(null) is false, so a wrong class name fails here.
            Assert.All(pushButtons, x => Assert.True(typeof(IExternalCommand).IsAssignableFrom(System.Reflection.Assembly.LoadFrom(x.AssemblyName).GetType(x.ClassName))));
        }

        [Fact]
        public void FireStopping_PickedWallAndPipes_PlacesOneSealPerPipe()
        {
            List<ObneroFireStoppingSystemInstance> obneroFireStoppingSystemInstances = FireStoppingSystemInstances(false);
            // Two pipes give two instances when multiple is false.
            Assert.Equal(2, obneroFireStoppingSystemInstances.Count);

            List<FamilyInstance> familyInstances = Insert(obneroFireStoppingSystemInstances);

            Assert.Equal(2, familyInstances.Count);
            Assert.All(familyInstances, x => Assert.Equal("PROMASTOP®-CC", x.Symbol.Family.Name));
            Assert.All(familyInstances, x => Assert.Equal(200, Millimetres(x, ParameterName.Thickness)));
            Assert.All(familyInstances, x => Assert.Equal(110, Millimetres(x, ParameterName.Width)));
            // Location points are in feet, so the seals sit at X = 5 and 6 ft, one on each pipe.
            Assert.Equal(new double[] { 5, 6 }, familyInstances.ConvertAll(x => Math.Round(((LocationPoint)x.Location).Point.X, 3)).OrderBy(x => x));
        }

        [Fact]
        public void FireStopping_Multiple_PlacesOneSealAroundBothPipes()
        {
            ObneroFireStoppingSystemInstance obneroFireStoppingSystemInstance = Assert.Single(FireStoppingSystemInstances(true));
            // The single instance carries both pipes.
            Assert.Equal(2, obneroFireStoppingSystemInstance.ObneroInstallations.Count);

            FamilyInstance familyInstance = Assert.Single(Insert(new List<ObneroFireStoppingSystemInstance>() { obneroFireStoppingSystemInstance }));

            // Both pipes (110 mm, 305 mm apart) and 50 mm round them.
            Assert.Equal(515, Millimetres(familyInstance, ParameterName.Width));
            // 110 mm pipe plus 50 mm on each side gives 210; the width likewise is 305 + 110 + 2 ×
            // 50 = 515.
            Assert.Equal(210, Millimetres(familyInstance, ParameterName.Height));
        }

        [Fact]
        public void RequestedAction_RunsThroughExternalEventAfterTheFormsCallReturns()
        {
            System.Windows.Forms.Form form = new System.Windows.Forms.Form();
            SelectCompartmentAction selectCompartmentAction = new SelectCompartmentAction(false, false, true);

            // Invoking the handler directly, as a form button would, only requests the action.
            Create.UserActionRequestedEventHandler(obneroRevitManager, form).Invoke(form, new UserActionRequestedEventArgs(selectCompartmentAction));
            // Still Undefined right after the call, so the action has not run synchronously inside
            // it.
            Assert.Equal(UserActionResult.Undefined, selectCompartmentAction.UserActionResult);

            // The loop gives up after ten seconds so that a request which never runs fails the
            // test rather than hanging it.
            DateTime dateTime = DateTime.Now.AddSeconds(10);
            while (selectCompartmentAction.UserActionResult == UserActionResult.Undefined && DateTime.Now < dateTime)
            {
                // DoEvents pumps Windows messages, which lets the queued external event run on
                // this thread.
                System.Windows.Forms.Application.DoEvents();
            }

            // The default picker offers every candidate, yet exactly one compartment must result.
            Assert.Single(selectCompartmentAction.ObneroCompartments);
        }

        [Fact]
        public void FireStopping_CancelledPick_ReportsCancelled()
        {
            // A picker returning null acts as a cancelled pick.
            Selection.Picker = (prompt, references, multiple) => null;

            Assert.Equal(UserActionResult.Cancelled, Run(new SelectCompartmentAction(false, false, true)).UserActionResult);
        }
    }
}
