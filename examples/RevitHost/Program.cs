/*
 * Main builds the application and a UI application around one document, starts the add-ins, and
 * turns the ribbon panels they register into a row of WinForms buttons above a list of the
 * document's elements. Clicking a button goes through Run, which creates the command class by name
 * through reflection and executes it; the list is then rebuilt. The static uIApplication is the
 * state Main and Pick share: Main sets it before Pick is installed, and Pick reads the active
 * document from it. When the window closes, every started add-in gets OnShutdown.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace RevitHost
{
    /// <summary>
    /// Plays the host's part: loads the add-ins beside this program, shows their ribbon panels as
    /// buttons, runs a clicked command by class name over the open model, answers picks with a
    /// list of what the selection filter allows, lists the elements and saves the model.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Each name is looked for as name plus ".dll" in the program's base directory, and a
        /// missing file is skipped without a message.
        /// </summary>
        private static readonly string[] addInNames = new string[] { "Melbetia.Revit.Obnero", "Melbetia.Revit.Fentedor" };

        /// <summary>
        /// Pick reaches the open document only through this field, so it must be set before any
        /// command can ask for a pick.
        /// </summary>
        private static UIApplication uIApplication;

        /// <summary>
        /// WinForms needs a single-threaded apartment here, and SaveFileDialog throws a
        /// ThreadStateException without one.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();

            Autodesk.Revit.ApplicationServices.Application application = new Autodesk.Revit.ApplicationServices.Application();
            uIApplication = new UIApplication(application);
            // With no arguments a new metric project is made; otherwise the first argument names
            // the file, resolved against the current directory.
            Document document = args.Length > 0 ? application.OpenDocumentFile(Path.GetFullPath(args[0])) : application.NewProjectDocument(UnitSystem.Metric);
            uIApplication.ActiveUIDocument = new UIDocument(document);

            // This is installed before the add-ins start, so any pick a command asks for is
            // answered by Pick.
            Autodesk.Revit.UI.Selection.Selection.Picker = Pick;

            // All add-ins share one controlled application, so their panels end up in the single
            // list read by the loop that builds the buttons.
            UIControlledApplication uIControlledApplication = new UIControlledApplication(application);
            List<IExternalApplication> externalApplications = new List<IExternalApplication>();
            foreach (string addInName in addInNames)
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, addInName + ".dll");
                if (!File.Exists(path))
                    continue;

                foreach (Type type in Assembly.LoadFrom(path).GetTypes().Where(x => typeof(IExternalApplication).IsAssignableFrom(x) && !x.IsAbstract))
                {
                    // Each type needs a public parameterless constructor, or
                    // Activator.CreateInstance throws.
                    IExternalApplication externalApplication = (IExternalApplication)Activator.CreateInstance(type);
                    externalApplication.OnStartup(uIControlledApplication);
                    // The same instances are kept so that OnShutdown reaches them when the window
                    // closes.
                    externalApplications.Add(externalApplication);
                }
            }

            Form form = new Form() { Text = "Revit host - " + document.Title, Width = 900, Height = 600 };
            FlowLayoutPanel flowLayoutPanel = new FlowLayoutPanel() { Dock = DockStyle.Top, AutoSize = true };
            ListBox listBox = new ListBox() { Dock = DockStyle.Fill };
            // The filling list is added before the top-docked button row, so the row is laid out
            // first and the list takes the space that is left.
            form.Controls.Add(listBox);
            form.Controls.Add(flowLayoutPanel);

            // This re-reads ActiveUIDocument on every call and lists every element as its id,
            // runtime type name and name.
            Action refresh = () =>
            {
                listBox.Items.Clear();
                foreach (Element element in new FilteredElementCollector(uIApplication.ActiveUIDocument.Document))
                    listBox.Items.Add(string.Format("{0}  {1}  {2}", element.Id, element.GetType().Name, element.Name));
            };

            foreach (RibbonPanel ribbonPanel in uIControlledApplication.GetRibbonPanels())
            {
                flowLayoutPanel.Controls.Add(new Label() { Text = ribbonPanel.Name + ":", AutoSize = true, Padding = new Padding(0, 8, 0, 0) });
                foreach (RibbonItem ribbonItem in ribbonPanel.GetItems())
                {
                    // A pulldown contributes each of its push buttons, and any other item is cast
                    // with "as", so a kind other than a push button becomes null and is dropped by
                    // the next filter. For example, a pulldown of two buttons plus one push button
                    // gives three host buttons.
                    IEnumerable<PushButton> pushButtons = ribbonItem is PulldownButton pulldownButton ? pulldownButton.GetItems() : new List<PushButton>() { ribbonItem as PushButton };
                    foreach (PushButton pushButton in pushButtons.Where(x => x != null))
                    {
                        // Line breaks in the ribbon text become spaces, so "Line one\r\nLine two"
                        // reads "Line one Line two"; a null ItemText leaves the button blank.
                        Button button = new Button() { Text = pushButton.ItemText?.Replace("\r", string.Empty).Replace('\n', ' '), Name = pushButton.Name, AutoSize = true };
                        // Each foreach iteration has its own pushButton variable, so every handler
                        // runs the command of its own button.
                        button.Click += (sender, e) =>
                        {
                            Run(pushButton, uIApplication);
                            // The list is rebuilt whatever the command returned, including failure
                            // and cancel.
                            refresh();
                        };
                        flowLayoutPanel.Controls.Add(button);
                    }
                }
            }

            Button button_Save = new Button() { Text = "Save as...", AutoSize = true };
            button_Save.Click += (sender, e) =>
            {
                using (SaveFileDialog saveFileDialog = new SaveFileDialog() { Filter = "Model (*.json)|*.json|All files|*.*" })
                {
                    if (saveFileDialog.ShowDialog(form) != DialogResult.OK)
                        return;

                    // The dialog has asked before overwriting; the document itself refuses to.
                    File.Delete(saveFileDialog.FileName);
                    uIApplication.ActiveUIDocument.Document.SaveAs(saveFileDialog.FileName);
                }
            };
            flowLayoutPanel.Controls.Add(button_Save);

            Button button_Refresh = new Button() { Text = "Elements", AutoSize = true };
            button_Refresh.Click += (sender, e) => refresh();
            flowLayoutPanel.Controls.Add(button_Refresh);

            // OnShutdown runs in load order, after the window is already closed.
            form.FormClosed += (sender, e) => externalApplications.ForEach(x => x.OnShutdown(uIControlledApplication));
            // The list is filled once before the window shows, and later only after a command or a
            // click on Elements.
            refresh();
            // This blocks until the form closes.
            Application.Run(form);
        }

        /// <summary>
        /// Runs the command class that the button names, from the assembly it names.
        /// </summary>
        private static void Run(PushButton pushButton, UIApplication uIApplication)
        {
            // The assembly path and the full class name come from the button;
            // Assembly.CreateInstance gives null when no such type exists, which the next check
            // reports.
            IExternalCommand externalCommand = (IExternalCommand)Assembly.LoadFrom(pushButton.AssemblyName).CreateInstance(pushButton.ClassName);
            if (externalCommand == null)
            {
                MessageBox.Show("No command " + pushButton.ClassName);
                return;
            }

            string message = null;
            // The element set is empty and the message starts null, so a failure that sets no
            // message shows "Failed"; Succeeded and Cancelled show nothing.
            Result result = externalCommand.Execute(new ExternalCommandData(uIApplication), ref message, new ElementSet());
            if (result == Result.Failed)
                MessageBox.Show(message ?? "Failed", pushButton.ClassName);
        }

        /// <summary>
        /// Lists what may be picked; OK returns the ticked ones (the selected one when only one may
        /// be picked), Cancel returns null.
        /// </summary>
        private static IList<Reference> Pick(string prompt, IList<Reference> references, bool multiple)
        {
            // This relies on Main having set uIApplication.
            Document document = uIApplication.ActiveUIDocument.Document;
            using (Form form = new Form() { Text = prompt ?? "Pick", Width = 500, Height = 400 })
            {
                CheckedListBox checkedListBox = new CheckedListBox() { Dock = DockStyle.Fill, CheckOnClick = true };
                foreach (Reference reference in references)
                    checkedListBox.Items.Add(reference.ConvertToStableRepresentation(document));

                // Only this button gives OK; closing the window another way gives Cancel, and the
                // method returns null.
                Button button_OK = new Button() { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                form.Controls.Add(checkedListBox);
                form.Controls.Add(button_OK);
                form.AcceptButton = button_OK;
                if (form.ShowDialog() != DialogResult.OK)
                    return null;

                // In multiple mode the ticked rows are taken in ascending order, so ticking rows 2
                // and 0 of three gives references[0] and then references[2]. In single mode only
                // the highlighted row counts, and with nothing highlighted SelectedIndex is -1,
                // which is filtered out, giving an empty list rather than null.
                IEnumerable<int> indexes = multiple ? checkedListBox.CheckedIndices.Cast<int>() : new int[] { checkedListBox.SelectedIndex }.Where(x => x != -1);
                return indexes.Select(x => references[x]).ToList();
            }
        }
    }
}
