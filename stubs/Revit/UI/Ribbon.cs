// Stand-in for the Revit API ribbon (Autodesk.Revit.UI.RibbonPanel, PushButton, PulldownButton and their data): plain
// objects a host reads to show buttons and run the named command classes.
using System.Collections.Generic;
using System.Windows.Media;

namespace Autodesk.Revit.UI
{
    public abstract class RibbonItemData
    {
        protected RibbonItemData(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public string Text { get; set; }

        public string ToolTip { get; set; }
    }

    public abstract class ButtonData : RibbonItemData
    {
        protected ButtonData(string name, string text) : base(name)
        {
            Text = text;
        }

        public ImageSource Image { get; set; }

        public ImageSource LargeImage { get; set; }
    }

    public class PushButtonData : ButtonData
    {
        public PushButtonData(string name, string text, string assemblyName, string className) : base(name, text)
        {
            AssemblyName = assemblyName;
            ClassName = className;
        }

        public string AssemblyName { get; set; }

        public string ClassName { get; set; }

        public string AvailabilityClassName { get; set; }
    }

    public class PulldownButtonData : ButtonData
    {
        public PulldownButtonData(string name, string text) : base(name, text)
        {
        }
    }

    public abstract class RibbonItem
    {
        internal RibbonItem(RibbonItemData ribbonItemData)
        {
            Name = ribbonItemData.Name;
            ItemText = ribbonItemData.Text;
            ToolTip = ribbonItemData.ToolTip;
        }

        public string Name { get; }

        public string ItemText { get; set; }

        public string ToolTip { get; set; }

        public bool Enabled { get; set; } = true;

        public bool Visible { get; set; } = true;
    }

    public abstract class RibbonButton : RibbonItem
    {
        internal RibbonButton(ButtonData buttonData) : base(buttonData)
        {
            Image = buttonData.Image;
            LargeImage = buttonData.LargeImage;
        }

        public ImageSource Image { get; set; }

        public ImageSource LargeImage { get; set; }
    }

    public class PushButton : RibbonButton
    {
        internal PushButton(PushButtonData pushButtonData) : base(pushButtonData)
        {
            AssemblyName = pushButtonData.AssemblyName;
            ClassName = pushButtonData.ClassName;
            AvailabilityClassName = pushButtonData.AvailabilityClassName;
        }

        public string AssemblyName { get; set; }

        public string ClassName { get; set; }

        public string AvailabilityClassName { get; set; }
    }

    public class PulldownButton : RibbonButton
    {
        private readonly List<PushButton> pushButtons = new List<PushButton>();

        internal PulldownButton(PulldownButtonData pulldownButtonData) : base(pulldownButtonData)
        {
        }

        public PushButton AddPushButton(PushButtonData buttonData)
        {
            PushButton result = new PushButton(buttonData);
            pushButtons.Add(result);
            return result;
        }

        public IList<PushButton> GetItems() => new List<PushButton>(pushButtons);
    }

    public class RibbonPanel
    {
        private readonly List<RibbonItem> ribbonItems = new List<RibbonItem>();

        internal RibbonPanel(string tabName, string name)
        {
            TabName = tabName;
            Name = name;
            Title = name;
        }

        internal string TabName { get; }

        public string Name { get; }

        public string Title { get; set; }

        public bool Enabled { get; set; } = true;

        public bool Visible { get; set; } = true;

        public RibbonItem AddItem(RibbonItemData itemData)
        {
            // An item whose name is already in the panel is added again here, unlike Revit, which
            // throws an ArgumentException for a duplicate name.
            RibbonItem result = itemData is PushButtonData pushButtonData ? (RibbonItem)new PushButton(pushButtonData) : new PulldownButton((PulldownButtonData)itemData);
            ribbonItems.Add(result);
            return result;
        }

        public IList<RibbonItem> GetItems() => new List<RibbonItem>(ribbonItems);
    }
}
