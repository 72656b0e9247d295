/*
 * Acts as the Revit add-in entry point. On startup it builds the shared FentedorRevitManager, then
 * creates a Fentedor ribbon panel with buttons for inserting a system and showing material
 * quantities, plus a pulldown for casings. On shutdown it deletes the temporary directory. The
 * manager sits in a static property and must exist before the button helpers run, because each
 * helper reads its Translator for labels and tooltips. Each button binds to a command class by
 * full type name and to this assembly's path, which is how Revit finds the command to run when it
 * is clicked.
 */
using Autodesk.Revit.UI;

using Melbetia.Core;
using Melbetia.Translator;

using SAM.Core.Windows;

using System.Reflection;
using System.Windows.Media.Imaging;

namespace Melbetia.Revit.Fentedor
{
    public class ExternalApplication : IExternalApplication
    {
        /// <summary>
        /// This language is handed to the manager, which sets it on the translator used for every
        /// ribbon label.
        /// </summary>
        public static string Language { get; } = "Polish";

        public static bool Admin { get; } = false;

        public static FentedorRevitManager FentedorRevitManager { get; private set; }

        /// <summary>
        /// Every PushButtonData below points Revit at this assembly file to load its command class.
        /// </summary>
        public static string AssemblyPath { get; } = Assembly.GetExecutingAssembly().Location;

        /// <summary>
        /// Captures the handle of the host process's main window once, at static initialisation.
        /// </summary>
        public static WindowHandle WindowHandle { get; } = new WindowHandle(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);

        public Result OnShutdown(UIControlledApplication uIControlledApplication)
        {
            // Failure to delete the temporary directory is swallowed so that shutdown still
            // reports success.
            try
            {
                Melbetia.Core.Modify.DeleteTemporaryDirectory();
            }
            catch (System.Exception)
            {
                
            }

            return Result.Succeeded;
        }

        public Result OnStartup(UIControlledApplication uIControlledApplication)
        {
            // This must run before the ribbon helpers, which dereference
            // FentedorRevitManager.Translator.
            FentedorRevitManager = new FentedorRevitManager(Language);

            RibbonPanel ribbonPanel_Fentedor = uIControlledApplication.CreateRibbonPanel("Fentedor");

            InsertFentedorSystem(ribbonPanel_Fentedor);
            FentedorMaterialsQuantities(ribbonPanel_Fentedor);
            InsertCasing(ribbonPanel_Fentedor);

            // The admin materials panel is created only when Admin is true.
            if (Admin)
                CreateMaterials(uIControlledApplication.CreateRibbonPanel("Melbetia Group - Admin"));

            Melbetia.Core.Query.TemporaryDirectory(true, null);
            
            return Result.Succeeded;
        }

        /// <summary>
        /// The admin button uses fixed Polish text rather than the translator. Its availability
        /// class keeps it enabled in every context.
        /// </summary>
        private static void CreateMaterials(RibbonPanel ribbonPanel)
        {
            // The icon resource is rendered at 32 by 32 and used for both the large and small
            // image.
            BitmapSource bitmapSource = Properties.Resources.Fentedor_20x20.ToBitmapSource(32, 32);

            PushButton pushButton = ribbonPanel.AddItem(new PushButtonData(typeof(CreateMaterials).FullName, "Stwórz\nMateriały", AssemblyPath, typeof(CreateMaterials).FullName)) as PushButton;
            pushButton.ToolTip = "Stwórz Materiały";
            pushButton.LargeImage = bitmapSource;
            pushButton.Image = bitmapSource;
            pushButton.AvailabilityClassName = typeof(AlwaysAvailableExternalCommandAvailability).FullName;
        }

        /// <summary>
        /// Builds a pulldown with no command of its own, holding Steel and Wood casing buttons,
        /// each named by its command type's full name.
        /// </summary>
        private static void InsertCasing(RibbonPanel ribbonPanel)
        {
            BitmapSource bitmapSource = null;
            bitmapSource = Properties.Resources.Fentedor_KonstrukcjaStalowa.ToBitmapSource(32, 32);

            Translator.Translator translator = FentedorRevitManager.Translator;

            string text = null;
            string tooltip = null;

            text = translator.TranslateRibbonItem("PulldownButton_InsertCasing", "Wstaw\nObudowę");
            tooltip = translator.TranslateOther("ToolTip.InsertCasing", "Wstaw obudowę konstrukcji");

            PulldownButton pulldownButton = ribbonPanel.AddItem(new PulldownButtonData("PulldownButton_InsertCasing", text)) as PulldownButton;
            pulldownButton.ToolTip = tooltip;
            pulldownButton.LargeImage = bitmapSource;
            pulldownButton.Image = bitmapSource;

            text = translator.TranslateRibbonItem("PushButton_Steel", "Stalowa");
            pulldownButton.AddPushButton(new PushButtonData(typeof(InsertSteelCasing).FullName, text, AssemblyPath, typeof(InsertSteelCasing).FullName));

            text = translator.TranslateRibbonItem("PushButton_Wood", "Drewniana");
            pulldownButton.AddPushButton(new PushButtonData(typeof(InsertWoodCasing).FullName, text, AssemblyPath, typeof(InsertWoodCasing).FullName));
        }

        /// <summary>
        /// Adds the insert-system button, whose id is a fixed string while its command is given by
        /// type name.
        /// </summary>
        private static void InsertFentedorSystem(RibbonPanel ribbonPanel)
        {
            BitmapSource bitmapSource = Properties.Resources.Fentedor_20x20.ToBitmapSource(32, 32);

            Translator.Translator translator = FentedorRevitManager.Translator;

            string text = translator.TranslateRibbonItem("PushButton_InsertFentedorSystem", "System\nFentedor");
            string tooltip = translator.TranslateOther("ToolTip.InsertFentedorSystem", "Wstaw System Fentedor");

            PushButton pushButton = ribbonPanel.AddItem(new PushButtonData("PushButton_InsertFentedorSystem", text, AssemblyPath, typeof(InsertFentedorSystem).FullName)) as PushButton;
            pushButton.ToolTip = tooltip;
            pushButton.LargeImage = bitmapSource;
            pushButton.Image = bitmapSource;
        }
        /// <summary>
        /// Adds the materials-quantities button with its own icon and translated label and tooltip.
        /// </summary>
        private static void FentedorMaterialsQuantities(RibbonPanel ribbonPanel)
        {
            BitmapSource bitmapSource = Properties.Resources.ikonka_zuzycie_materialow_fentedor.ToBitmapSource(32, 32);

            Translator.Translator translator = FentedorRevitManager.Translator;

            string text = translator.TranslateRibbonItem("PushButton_FentedorMaterialsQuantities", "Zużycie\nMateriałów");
            string tooltip = translator.TranslateOther("ToolTip.FentedorMaterialsQuantities", "Zużycie Materiałów dla Systemów Fentedor");

            PushButton pushButton = ribbonPanel.AddItem(new PushButtonData("PushButton_FentedorMaterialsQuantities", text, AssemblyPath, typeof(FentedorMaterialsQuantities).FullName)) as PushButton;
            pushButton.ToolTip = tooltip;
            pushButton.LargeImage = bitmapSource;
            pushButton.Image = bitmapSource;
        }

    }
}
