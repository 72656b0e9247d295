/*
 * Shows one ObneroSystem, passed to the constructor and exposed read-only through the ObneroSystem
 * property. Its name reaches the heading label only when the Load event fires, and clicking the
 * website picture opens a link looked up through Translator.
 */
using Melbetia.Core.Obnero;
using System;
using System.Windows.Forms;
using Melbetia.Core;
using Melbetia.Windows;
using SAM.Core.Windows;
using SAM.Geometry.Planar;
using SAM.Core;
using System.Diagnostics;
using Melbetia.Translator;

namespace Melbetia.Windows.Obnero
{
    public partial class ObneroSystemControl : UserControl
    {
        private ObneroSystem obneroSystem;
        public Melbetia.Translator.Translator Translator { get; set; }

        public ObneroSystemControl()
        {
            InitializeComponent();
        }

        public ObneroSystemControl(ObneroSystem obneroSystem)
        {
            this.obneroSystem = obneroSystem;
            InitializeComponent();
        }

        private void LoadObneroSystem()
        {

            // With the parameterless constructor the field stays null, so the heading keeps its
            // designer text.
            if (obneroSystem == null) 
            {
                return;
            }

            Label_Name.Text = obneroSystem.Name;
        
       
        }

        public ObneroSystem ObneroSystem
        {
            get
            {
                return obneroSystem;
            }

        }

        private void ObneroSystemControl_Load(object sender, EventArgs e)
        {
            LoadObneroSystem();
        }

        private void HoverablePictureControl_Website_Click(object sender, EventArgs e)
        {
            // The address given here is only the fallback if Translator yields nothing for
            // "Link.Obnero".
            string link = Melbetia.Translator.Query.TranslateOther(Translator, "Link.Obnero", "https://www.vendor.example/pl-pl/");
            // UseShellExecute lets the shell open the link in its default handler.
            Process.Start(new ProcessStartInfo(link) { UseShellExecute = true });
        }
    }
}
