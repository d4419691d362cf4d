// Stand-in for the Coded UI Test host's WPF/UIA test controls
// (Microsoft.VisualStudio.TestTools.UITesting.WpfControls), not served on NuGet. Each control
// searches by its control type in the "UIA" technology; only what part 057 uses is here.
namespace Microsoft.VisualStudio.TestTools.UITesting.WpfControls
{
    public class WpfControl : UITestControl
    {
        public WpfControl()
            : this(null)
        {
        }

        public WpfControl(UITestControl parent)
            : base(parent)
        {
            this.TechnologyName = "UIA";
        }

        public new abstract class PropertyNames : UITestControl.PropertyNames
        {
            public const string AutomationId = "AutomationId";
            public const string FrameworkId = "FrameworkId";
            public const string HelpText = "HelpText";
            public const string ItemStatus = "ItemStatus";
        }
    }

    public class WpfButton : WpfControl
    {
        public WpfButton() : this(null) { }

        public WpfButton(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.Button.Name;
        }
    }

    public class WpfCalendar : WpfControl
    {
        public WpfCalendar() : this(null) { }

        public WpfCalendar(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.Calendar.Name;
        }
    }

    public class WpfCell : WpfControl
    {
        public WpfCell() : this(null) { }

        public WpfCell(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.Cell.Name;
        }
    }

    public class WpfCheckBox : WpfControl
    {
        public WpfCheckBox() : this(null) { }

        public WpfCheckBox(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.CheckBox.Name;
        }
    }

    public class WpfComboBox : WpfControl
    {
        public WpfComboBox() : this(null) { }

        public WpfComboBox(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.ComboBox.Name;
        }
    }

    public class WpfCustom : WpfControl
    {
        public WpfCustom() : this(null) { }

        public WpfCustom(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.Custom.Name;
        }
    }

    public class WpfDatePicker : WpfControl
    {
        public WpfDatePicker() : this(null) { }

        public WpfDatePicker(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.DatePicker.Name;
        }
    }

    public class WpfEdit : WpfControl
    {
        public WpfEdit() : this(null) { }

        public WpfEdit(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.Edit.Name;
        }
    }

    public class WpfExpander : WpfControl
    {
        public WpfExpander() : this(null) { }

        public WpfExpander(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.Expander.Name;
        }
    }

    public class WpfGroup : WpfControl
    {
        public WpfGroup() : this(null) { }

        public WpfGroup(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.Group.Name;
        }
    }

    public class WpfHyperlink : WpfControl
    {
        public WpfHyperlink() : this(null) { }

        public WpfHyperlink(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.Hyperlink.Name;
        }
    }

    public class WpfImage : WpfControl
    {
        public WpfImage() : this(null) { }

        public WpfImage(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.Image.Name;
        }
    }

    public class WpfList : WpfControl
    {
        public WpfList() : this(null) { }

        public WpfList(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.List.Name;
        }
    }

    public class WpfListItem : WpfControl
    {
        public WpfListItem() : this(null) { }

        public WpfListItem(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.ListItem.Name;
        }
    }

    public class WpfMenu : WpfControl
    {
        public WpfMenu() : this(null) { }

        public WpfMenu(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.Menu.Name;
        }
    }

    public class WpfMenuItem : WpfControl
    {
        public WpfMenuItem() : this(null) { }

        public WpfMenuItem(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.MenuItem.Name;
        }
    }

    public class WpfPane : WpfControl
    {
        public WpfPane() : this(null) { }

        public WpfPane(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.Pane.Name;
        }
    }

    public class WpfProgressBar : WpfControl
    {
        public WpfProgressBar() : this(null) { }

        public WpfProgressBar(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.ProgressBar.Name;
        }
    }

    public class WpfRadioButton : WpfControl
    {
        public WpfRadioButton() : this(null) { }

        public WpfRadioButton(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.RadioButton.Name;
        }
    }

    public class WpfRow : WpfControl
    {
        public WpfRow() : this(null) { }

        public WpfRow(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.Row.Name;
        }
    }

    public class WpfScrollBar : WpfControl
    {
        public WpfScrollBar() : this(null) { }

        public WpfScrollBar(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.ScrollBar.Name;
        }
    }

    public class WpfSeparator : WpfControl
    {
        public WpfSeparator() : this(null) { }

        public WpfSeparator(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.Separator.Name;
        }
    }

    public class WpfSlider : WpfControl
    {
        public WpfSlider() : this(null) { }

        public WpfSlider(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.Slider.Name;
        }
    }

    public class WpfStatusBar : WpfControl
    {
        public WpfStatusBar() : this(null) { }

        public WpfStatusBar(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.StatusBar.Name;
        }
    }

    public class WpfTabList : WpfControl
    {
        public WpfTabList() : this(null) { }

        public WpfTabList(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.TabList.Name;
        }
    }

    public class WpfTabPage : WpfControl
    {
        public WpfTabPage() : this(null) { }

        public WpfTabPage(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.TabPage.Name;
        }
    }

    public class WpfTable : WpfControl
    {
        public WpfTable() : this(null) { }

        public WpfTable(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.Table.Name;
        }
    }

    public class WpfText : WpfControl
    {
        public WpfText() : this(null) { }

        public WpfText(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.Text.Name;
        }
    }

    public class WpfTitleBar : WpfControl
    {
        public WpfTitleBar() : this(null) { }

        public WpfTitleBar(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.TitleBar.Name;
        }
    }

    public class WpfToolBar : WpfControl
    {
        public WpfToolBar() : this(null) { }

        public WpfToolBar(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.ToolBar.Name;
        }
    }

    public class WpfToolTip : WpfControl
    {
        public WpfToolTip() : this(null) { }

        public WpfToolTip(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.ToolTip.Name;
        }
    }

    public class WpfTree : WpfControl
    {
        public WpfTree() : this(null) { }

        public WpfTree(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.Tree.Name;
        }
    }

    public class WpfTreeItem : WpfControl
    {
        public WpfTreeItem() : this(null) { }

        public WpfTreeItem(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.TreeItem.Name;
        }
    }

    public class WpfWindow : WpfControl
    {
        public WpfWindow() : this(null) { }

        public WpfWindow(UITestControl parent)
            : base(parent)
        {
            this.SearchProperties[UITestControl.PropertyNames.ControlType] = ControlType.Window.Name;
        }
    }
}
