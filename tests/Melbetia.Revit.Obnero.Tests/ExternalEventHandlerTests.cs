using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.UI;
using Melbetia.Core.Obnero;
using Melbetia.Windows;
using System.IO;

namespace Melbetia.Revit.Obnero.Tests
{
    /// <summary>
    /// Runs user actions through the add-in's ExternalEventHandler on the stand-in model of the given name in Models/
    /// (an empty project where none is given); picks take every candidate unless a test says otherwise.
    /// </summary>
    public abstract class ExternalEventHandlerTests
    {
        protected readonly ObneroRevitManager obneroRevitManager = new ObneroRevitManager("English");
        private readonly UIApplication uIApplication = new UIApplication(new Application());
        private readonly ExternalEventHandler externalEventHandler;

        protected ExternalEventHandlerTests(string modelFileName)
        {
            if (modelFileName == null)
            {
                uIApplication.ActiveUIDocument = new UIDocument(uIApplication.Application.NewProjectDocument(UnitSystem.Metric));
            }
            else
            {
                uIApplication.OpenAndActivateDocument(Path.Combine(Path.GetDirectoryName(typeof(ExternalEventHandlerTests).Assembly.Location), "Models", modelFileName));
            }

            externalEventHandler = new ExternalEventHandler(obneroRevitManager, new System.Windows.Forms.Form());
            Selection.Picker = (prompt, references, multiple) => references;
        }

        protected Document Document => uIApplication.ActiveUIDocument.Document;

        protected ObneroSystemManager ObneroSystemManager => obneroRevitManager.ObneroSystemManager;

        protected T Run<T>(T userAction) where T : UserAction
        {
            externalEventHandler.UserInterfaceAction = userAction;
            externalEventHandler.Execute(uIApplication);
            return userAction;
        }
    }
}
