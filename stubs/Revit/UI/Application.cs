// Stand-in for the Revit API user interface (Autodesk.Revit.UI.UIApplication, UIDocument, UIControlledApplication,
// ExternalCommandData and the add-in interfaces). A host program creates the applications and runs commands.
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.UI
{
    public enum Result
    {
        Failed = -1,
        Succeeded = 0,
        Cancelled = 1
    }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);

        Result OnShutdown(UIControlledApplication application);
    }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public interface IExternalCommandAvailability
    {
        bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories);
    }

    public class ExternalCommandData
    {
        public ExternalCommandData(UIApplication application)
        {
            Application = application;
        }

        public UIApplication Application { get; }
    }

    public class UIApplication
    {
        /// <summary>
        /// The last application made; external events run their handlers with it.
        /// </summary>
        internal static UIApplication Current { get; private set; }

        public UIApplication(ApplicationServices.Application application)
        {
            Application = application;
            Current = this;
        }

        public ApplicationServices.Application Application { get; }

        /// <summary>
        /// The document the user works in; the host sets it (or opens one with OpenAndActivateDocument).
        /// </summary>
        public UIDocument ActiveUIDocument { get; set; }

        public UIDocument OpenAndActivateDocument(string fileName)
        {
            ActiveUIDocument = new UIDocument(Application.OpenDocumentFile(fileName));
            return ActiveUIDocument;
        }
    }

    public class UIDocument
    {
        public UIDocument(Document document)
        {
            Document = document;
            Selection = new Selection.Selection(this);
        }

        public Document Document { get; }

        public Selection.Selection Selection { get; }
    }

    /// <summary>
    /// What an add-in sees at start-up; the host lists the panels it made.
    /// </summary>
    public class UIControlledApplication
    {
        private readonly List<RibbonPanel> ribbonPanels = new List<RibbonPanel>();

        public UIControlledApplication(ApplicationServices.Application application)
        {
            ControlledApplication = application;
        }

        public ApplicationServices.Application ControlledApplication { get; }

        public RibbonPanel CreateRibbonPanel(string panelName) => CreateRibbonPanel(string.Empty, panelName);

        public RibbonPanel CreateRibbonPanel(string tabName, string panelName)
        {
            if (ribbonPanels.Exists(x => x.Name == panelName && x.TabName == tabName))
            {
                throw new ArgumentException("A panel with this name already exists: " + panelName);
            }

            RibbonPanel result = new RibbonPanel(tabName, panelName);
            ribbonPanels.Add(result);
            return result;
        }

        public List<RibbonPanel> GetRibbonPanels() => new List<RibbonPanel>(ribbonPanels);
    }
}
