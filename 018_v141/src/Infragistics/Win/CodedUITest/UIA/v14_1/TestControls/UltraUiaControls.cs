using Microsoft.VisualStudio.TestTools.UITesting;

namespace Infragistics.Win.CodedUITest.UIA.v14_1.TestControls
{
    // The v14.1 test controls: each wraps an element as the main version's (part 057) does, and
    // carries this version's technology name.

    public class UltraUiaCell : v18_2.TestControls.UltraUiaCell
    {
        /// <summary>
        /// Every class in this file has this same shape and differs only in its v18_2 base, so a
        /// change to one applies to all.
        /// </summary>
        public UltraUiaCell(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            // Runs only after the base constructor has finished wrapping the element. The name set
            // here therefore follows anything the base set during construction.
            SupportedControls.SetTechnologyName(this);
        }
    }

    public class UltraUiaCheckBox : v18_2.TestControls.UltraUiaCheckBox
    {
        public UltraUiaCheckBox(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            SupportedControls.SetTechnologyName(this);
        }
    }

    public class UltraUiaComboBox : v18_2.TestControls.UltraUiaComboBox
    {
        public UltraUiaComboBox(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            SupportedControls.SetTechnologyName(this);
        }
    }

    public class UltraUiaControl : v18_2.TestControls.UltraUiaControl
    {
        public UltraUiaControl(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            SupportedControls.SetTechnologyName(this);
        }
    }

    public class UltraUiaCustom : v18_2.TestControls.UltraUiaCustom
    {
        public UltraUiaCustom(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            SupportedControls.SetTechnologyName(this);
        }
    }

    public class UltraUiaDatePicker : v18_2.TestControls.UltraUiaDatePicker
    {
        public UltraUiaDatePicker(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            SupportedControls.SetTechnologyName(this);
        }
    }

    public class UltraUiaEdit : v18_2.TestControls.UltraUiaEdit
    {
        public UltraUiaEdit(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            SupportedControls.SetTechnologyName(this);
        }
    }

    public class UltraUiaExpander : v18_2.TestControls.UltraUiaExpander
    {
        public UltraUiaExpander(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            SupportedControls.SetTechnologyName(this);
        }
    }

    public class UltraUiaGroup : v18_2.TestControls.UltraUiaGroup
    {
        public UltraUiaGroup(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            SupportedControls.SetTechnologyName(this);
        }
    }

    public class UltraUiaHyperlink : v18_2.TestControls.UltraUiaHyperlink
    {
        public UltraUiaHyperlink(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            SupportedControls.SetTechnologyName(this);
        }
    }

    public class UltraUiaImage : v18_2.TestControls.UltraUiaImage
    {
        public UltraUiaImage(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            SupportedControls.SetTechnologyName(this);
        }
    }

    public class UltraUiaList : v18_2.TestControls.UltraUiaList
    {
        public UltraUiaList(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            SupportedControls.SetTechnologyName(this);
        }
    }

    public class UltraUiaListItem : v18_2.TestControls.UltraUiaListItem
    {
        public UltraUiaListItem(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            SupportedControls.SetTechnologyName(this);
        }
    }

    public class UltraUiaMenu : v18_2.TestControls.UltraUiaMenu
    {
        public UltraUiaMenu(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            SupportedControls.SetTechnologyName(this);
        }
    }

    public class UltraUiaMenuItem : v18_2.TestControls.UltraUiaMenuItem
    {
        public UltraUiaMenuItem(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            SupportedControls.SetTechnologyName(this);
        }
    }

    public class UltraUiaPane : v18_2.TestControls.UltraUiaPane
    {
        public UltraUiaPane(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            SupportedControls.SetTechnologyName(this);
        }
    }

    public class UltraUiaProgressBar : v18_2.TestControls.UltraUiaProgressBar
    {
        public UltraUiaProgressBar(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            SupportedControls.SetTechnologyName(this);
        }
    }

    public class UltraUiaRadioButton : v18_2.TestControls.UltraUiaRadioButton
    {
        public UltraUiaRadioButton(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            SupportedControls.SetTechnologyName(this);
        }
    }

    public class UltraUiaRow : v18_2.TestControls.UltraUiaRow
    {
        public UltraUiaRow(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            SupportedControls.SetTechnologyName(this);
        }
    }

    public class UltraUiaScrollBar : v18_2.TestControls.UltraUiaScrollBar
    {
        public UltraUiaScrollBar(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            SupportedControls.SetTechnologyName(this);
        }
    }

    public class UltraUiaSeparator : v18_2.TestControls.UltraUiaSeparator
    {
        public UltraUiaSeparator(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            SupportedControls.SetTechnologyName(this);
        }
    }

    public class UltraUiaSlider : v18_2.TestControls.UltraUiaSlider
    {
        public UltraUiaSlider(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            SupportedControls.SetTechnologyName(this);
        }
    }

    public class UltraUiaStatusBar : v18_2.TestControls.UltraUiaStatusBar
    {
        public UltraUiaStatusBar(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            SupportedControls.SetTechnologyName(this);
        }
    }

    public class UltraUiaTabList : v18_2.TestControls.UltraUiaTabList
    {
        public UltraUiaTabList(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            SupportedControls.SetTechnologyName(this);
        }
    }

    public class UltraUiaTabPage : v18_2.TestControls.UltraUiaTabPage
    {
        public UltraUiaTabPage(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            SupportedControls.SetTechnologyName(this);
        }
    }

    public class UltraUiaTable : v18_2.TestControls.UltraUiaTable
    {
        public UltraUiaTable(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            SupportedControls.SetTechnologyName(this);
        }
    }

    public class UltraUiaText : v18_2.TestControls.UltraUiaText
    {
        public UltraUiaText(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            SupportedControls.SetTechnologyName(this);
        }
    }

    public class UltraUiaTitleBar : v18_2.TestControls.UltraUiaTitleBar
    {
        public UltraUiaTitleBar(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            SupportedControls.SetTechnologyName(this);
        }
    }

    public class UltraUiaToolBar : v18_2.TestControls.UltraUiaToolBar
    {
        public UltraUiaToolBar(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            SupportedControls.SetTechnologyName(this);
        }
    }

    public class UltraUiaToolTip : v18_2.TestControls.UltraUiaToolTip
    {
        public UltraUiaToolTip(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            SupportedControls.SetTechnologyName(this);
        }
    }

    public class UltraUiaTree : v18_2.TestControls.UltraUiaTree
    {
        public UltraUiaTree(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            SupportedControls.SetTechnologyName(this);
        }
    }

    public class UltraUiaTreeItem : v18_2.TestControls.UltraUiaTreeItem
    {
        public UltraUiaTreeItem(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            SupportedControls.SetTechnologyName(this);
        }
    }

    public class UltraUiaWindow : v18_2.TestControls.UltraUiaWindow
    {
        public UltraUiaWindow(UITestControl container, UITestControl originalTestControl)
            : base(container, originalTestControl)
        {
            SupportedControls.SetTechnologyName(this);
        }
    }
}
