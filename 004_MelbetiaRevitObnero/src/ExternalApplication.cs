/*
 * Registers the Obnero add-in with Revit. On startup it creates a shared ObneroRevitManager, then
 * each private helper adds buttons to the "Obnero" ribbon panel. Each helper takes its labels and
 * tooltips from that manager's translator and binds every button to a command class in this same
 * assembly. The manager must be assigned before the helpers run, because they read it through the
 * static property. A temporary directory is set up at the end of startup and deleted again on
 * shutdown.
 */
using Autodesk.Revit.UI;
using Melbetia.Core;
using Melbetia.Revit.Obnero.Properties;
using Melbetia.Translator;
using Melbetia.Windows;
using SAM.Core.Windows;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Media.Imaging;

namespace Melbetia.Revit.Obnero
{
    /// <summary>
    /// Revit entry point that builds the Obnero ribbon panel at startup and removes the temporary
    /// directory at shutdown.
    /// </summary>
    public class ExternalApplication : IExternalApplication
    {
        /// <summary>
        /// Fixed at "English" by its initializer and never reassigned, so OnStartup takes the
        /// pull-down branch for split ducts.
        /// </summary>
        public static string Language { get; } = "English";

        /// <summary>
        /// When true, startup creates a second, "Melbetia Group - Admin" panel; no buttons are
        /// added to it here.
        /// </summary>
        public static bool Admin { get; } = false;

        /// <summary>
        /// Set once in OnStartup. The ribbon helpers read its Translator with ?., so a null manager
        /// yields a null translator instead of throwing.
        /// </summary>
        public static ObneroRevitManager ObneroRevitManager { get; private set; }

        /// <summary>
        /// Full path of this add-in DLL, passed to each PushButtonData so Revit loads the command
        /// classes from it.
        /// </summary>
        public static string AssemblyPath { get; } = System.Reflection.Assembly.GetExecutingAssembly().Location;

        /// <summary>
        /// Captured when the class is first initialized, from the main window handle of the hosting
        /// process.
        /// </summary>
        public static WindowHandle WindowHandle { get; } = new WindowHandle(Process.GetCurrentProcess().MainWindowHandle);

        public Result OnShutdown(UIControlledApplication uIControlledApplication)
        {
            // Any failure deleting the temporary directory is swallowed so shutdown still reports
            // success to Revit.
            try
            {
                Core.Modify.DeleteTemporaryDirectory();
            }
            catch (System.Exception)
            {

            }
            return Result.Succeeded;
        }   

        public Result OnStartup(UIControlledApplication uIControlledApplication)
        {
            // Must come before the ribbon helpers, which take their translator from this static
            // property.
            ObneroRevitManager = new ObneroRevitManager(Language);

            #region Obnero
            RibbonPanel ribbonPanel = null;
            ribbonPanel = uIControlledApplication.CreateRibbonPanel("Obnero");

            // Buttons appear on the panel in the order they are added here.
            InsertObneroSystem(ribbonPanel);
            ObneroMaterialsQuantities(ribbonPanel);

            if(Language == "English")
            {
                SplitDucts_PullDown(ribbonPanel);
            }
            else
            {
                SplitDucts(ribbonPanel);
            }

            #endregion

            #region Admin
            if (Admin)
            {
                // Reassigns ribbonPanel; the Obnero panel already holds its buttons, so they stay
                // in place.
                ribbonPanel = uIControlledApplication.CreateRibbonPanel("Melbetia Group - Admin");
            }
            #endregion

            //Create temp directory
            Core.Query.TemporaryDirectory(true);

            return Result.Succeeded;
        }

        private static void SplitDucts(RibbonPanel ribbonPanel)
        {
            System.Windows.Media.Imaging.BitmapSource bitmapSource;
            // The same 32x32 bitmap is later assigned to both the large and the small button
            // image.
            bitmapSource = SAM.Core.Windows.Convert.ToBitmapSource(Resources.Obnero_podzial_kanalu, 32, 32);

            Translator.Translator translator = ObneroRevitManager?.Translator;

            string text = null;
            string toolTip = null;

            // The \n breaks the label over two lines on the large button; the Polish literal is
            // passed to the translator together with the key.
            text = Translator.Query.TranslateRibbonItem(translator, "PushButton_SplitDucts", "Podziel\nKanał");

            // The name identifies the button within the panel, while the assembly path plus the
            // full class name tell Revit which command to create when it is clicked.
            PushButton pushButton = (PushButton)ribbonPanel.AddItem(new PushButtonData("PushButton_SplitDucts", text, AssemblyPath, typeof(Melbetia.Revit.Obnero.SplitDucts).FullName));

            toolTip = Translator.Query.TranslateOther(translator, "ToolTip.SplitDucts", "Podziel Kanał");
            pushButton.ToolTip = toolTip;
            pushButton.LargeImage = bitmapSource;
            pushButton.Image = bitmapSource;

        }

        private static void InsertObneroSystem(RibbonPanel ribbonPanel)
        {
            System.Windows.Media.Imaging.BitmapSource bitmapSource;
            bitmapSource = SAM.Core.Windows.Convert.ToBitmapSource(Resources.Obnero_20x20, 32, 32);

            Translator.Translator translator = ObneroRevitManager?.Translator;

            string text = null;
            string toolTip = null;

            text = Translator.Query.TranslateRibbonItem(translator, "PushButton_InsertObneroSystem", "System\nObnero");

            // Bound to the InsertObneroSystem command class under the internal name
            // "PushButton_InsertObneroSystem".
            PushButton pushButton = (PushButton)ribbonPanel.AddItem(new PushButtonData("PushButton_InsertObneroSystem", text, AssemblyPath, typeof(Melbetia.Revit.Obnero.InsertObneroSystem).FullName));

            toolTip = Translator.Query.TranslateOther(translator, "ToolTip.InsertObneroSystem", "Wstaw System Obnero");
            pushButton.ToolTip = toolTip;
            pushButton.LargeImage = bitmapSource;
            pushButton.Image = bitmapSource;
        }

        private static void ObneroMaterialsQuantities(RibbonPanel ribbonPanel)
        {
            System.Windows.Media.Imaging.BitmapSource bitmapSource;
            bitmapSource = SAM.Core.Windows.Convert.ToBitmapSource(Resources.ikonka_zuzycie_materialow_obnero, 32, 32);

            Translator.Translator translator = ObneroRevitManager?.Translator;

            string text = null;
            string toolTip = null;
            text = Translator.Query.TranslateRibbonItem(translator, "PushButton_ObneroMaterialsQuantities", "Zużycie\nMateriałów");
            // Unlike the other buttons, its internal name is the command type's full name rather
            // than a "PushButton_" key.
            PushButton pushButton = (PushButton)ribbonPanel.AddItem(new PushButtonData(typeof(ObneroMaterialsQuantities).FullName, text, AssemblyPath, typeof(ObneroMaterialsQuantities).FullName));
            toolTip = Translator.Query.TranslateOther(translator, "ToolTip.ObneroMaterialsQuantities", "Zużycie Materiałów dla Systemów Obnero");

            pushButton.ToolTip = toolTip;
            pushButton.LargeImage = bitmapSource;
            pushButton.Image = bitmapSource;
        }

        /// <summary>
        /// Groups split ducts and ducts suspension under one pull-down that shares the split ducts
        /// icon and label; OnStartup calls it instead of SplitDucts when Language is English.
        /// </summary>
        private static void SplitDucts_PullDown(RibbonPanel ribbonPanel)
        {
            System.Windows.Media.Imaging.BitmapSource largeImage = SAM.Core.Windows.Convert.ToBitmapSource(Resources.Obnero_podzial_kanalu, 32, 32);

            Translator.Translator translator = ObneroRevitManager?.Translator;

            string text = null;
            string toolTip = null;

            text = Translator.Query.TranslateRibbonItem(translator, "PushButton_SplitDucts", "Podziel\nKanał");

            // The pull-down reuses the split ducts label, but its name "PulldownButton_SplitDucts"
            // differs from the inner button's name, so each name stays unique.
            PulldownButton pulldownButton = (PulldownButton)ribbonPanel.AddItem(new PulldownButtonData("PulldownButton_SplitDucts", text));
            pulldownButton.LargeImage = largeImage;
            pulldownButton.Image = largeImage;

            toolTip = Translator.Query.TranslateOther(translator, "ToolTip.SplitDucts", "Podziel Kanał");
            PushButton pushButton = pulldownButton.AddPushButton(new PushButtonData("PushButton_SplitDucts", text, AssemblyPath, typeof(Melbetia.Revit.Obnero.SplitDucts).FullName));
            pushButton.LargeImage = largeImage;
            pushButton.Image = largeImage;
            pushButton.ToolTip = toolTip;

            // text and toolTip are reused for the second item, so both are overwritten before the
            // next AddPushButton.
            text = Translator.Query.TranslateRibbonItem(translator, "PushButton_DuctsSuspension", "Zawiesia");

            toolTip = Translator.Query.TranslateOther(translator, "ToolTip.DuctsSuspension", "Włącz/Wyłącz zawiesia");
            // Shows the same icon as the split ducts item.
            pushButton = pulldownButton.AddPushButton(new PushButtonData("PushButton_DuctsSuspension", text, AssemblyPath, typeof(Melbetia.Revit.Obnero.DuctsSuspension).FullName));
            pushButton.LargeImage = largeImage;
            pushButton.Image = largeImage;
            pushButton.ToolTip = toolTip;

        }
    }
}
