// Stand-in for the Coded UI Test host's Windows Forms/MSAA test controls
// (Microsoft.VisualStudio.TestTools.UITesting.WinControls), not served on NuGet. Only the
// property names part 057 uses are here.
namespace Microsoft.VisualStudio.TestTools.UITesting.WinControls
{
    public class WinControl : UITestControl
    {
        public WinControl()
            : this(null)
        {
        }

        public WinControl(UITestControl parent)
            : base(parent)
        {
            this.TechnologyName = "MSAA";
        }

        public new abstract class PropertyNames : UITestControl.PropertyNames
        {
            public const string AccessibleName = "AccessibleName";
            public const string ControlName = "ControlName";
        }
    }

    public class WinWindow : WinControl
    {
        public WinWindow() : this(null) { }

        public WinWindow(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.Window.Name;
        }
    }
}
