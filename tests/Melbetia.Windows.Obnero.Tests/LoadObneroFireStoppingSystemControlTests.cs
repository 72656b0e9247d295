/*
 * Tests that LoadObneroFireStoppingSystemControl lists fire stopping systems and narrows them by
 * the values chosen in its combo boxes. The control is hosted in a shown form with a Polish
 * translator. Setting the combo box text selects the compartmentation and penetration-material
 * filters. The panel should then hold only the matching systems.
 */
using Melbetia.Core.Obnero;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Melbetia.Windows.Obnero.Tests
{
    public class LoadObneroFireStoppingSystemControlTests
    {
        [Fact]
        public void Filters_ListOnlyTheSystemsThatFit()
        {
            // The translator's path comes from Query.TranslatorPath instead of a folder next to
            // the test assembly.
            Translator.Translator translator = Melbetia.Translator.Create.Translator(Core.Obnero.Query.TranslatorPath());
            translator.Language = "Polish";

            using (Form form = new Form())
            {
                LoadObneroFireStoppingSystemControl loadObneroFireStoppingSystemControl = new LoadObneroFireStoppingSystemControl(Core.Obnero.Create.ObneroSystemManager()) { Translator = translator };
                form.Controls.Add(loadObneroFireStoppingSystemControl);
                // The form is shown so that the hosted control gets created and fills its panel.
                form.Show();

                Control flowLayoutPanel = form.Controls.Find("FlowLayoutPanel_FireStoppingSystem", true)[0];
                // Before any filter is set, the panel holds three system entries.
                Assert.Equal(3, flowLayoutPanel.Controls.Count);

                // The combo box text must match the displayed item exactly, so the enum is
                // translated the same way the control does it.
                form.Controls.Find("ComboBox_SystemCompartmentationType", true)[0].Text = Melbetia.Translator.Query.TranslateEnum(translator, ObneroSystemCompartmentationType.RigidWall);
                // The penetration material is matched by its description text, not by a translated
                // name.
                form.Controls.Find("ComboBox_PenetrationMaterial", true)[0].Text = SAM.Core.Query.Description(ObneroSystemPenetrationMaterial.Steel);

                // Each panel entry keeps its ObneroFireStoppingSystem in Tag. Here the order of
                // the entries is checked as well as their names.
                Assert.Equal(new[] { "PROMASTOP®-CC", "PROMASTOP®-MG III" }, flowLayoutPanel.Controls.Cast<Control>().Select(x => ((ObneroFireStoppingSystem)x.Tag).Name));
            }
        }
    }
}
