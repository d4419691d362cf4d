namespace Infragistics.Win.SupportDialogs.RibbonCustomizationProvider
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using Infragistics.Win.AppStyling;
    using Infragistics.Win.UltraWinTree;

    #region PropertyIds

    /// <summary>
    /// The properties of the customization controls named in their change notifications.
    /// </summary>
    public enum PropertyIds
    {
        /// <summary>ShowApplicationMenuCommands.</summary>
        ShowApplicationMenuCommands,
        /// <summary>StockItemModificationOptions.</summary>
        StockItemModificationOptions,
        /// <summary>ToolbarsManager.</summary>
        ToolbarsManager,
    }

    #endregion //PropertyIds

    #region StyleUtils

    /// <summary>
    /// The customization controls' resolved style values, cached on their component role.
    /// </summary>
    internal static class StyleUtils
    {
        internal enum CustomProperty
        {
            AddButtonImage,
            MoveDownButtonImage,
            MoveUpButtonImage,
            HeaderImage,
        }

        internal static bool GetCachedPropertyVal(ComponentRole role, CustomProperty property, out object value)
        {
            value = null;
            // With no role, this answers false and value stays null.
            return role != null && role.GetCachedProperty(property, out value);
        }

        internal static object CachePropertyValue(ComponentRole role, CustomProperty property, object styleValue, object controlValue, object defaultValue, object fallback)
        {
            // Without a role, nothing is cached, and the style and default values are ignored: the
            // control value wins, otherwise the fallback.
            if (role == null)
                return controlValue ?? fallback;

            return role.CachePropertyValue(styleValue, controlValue, defaultValue, fallback, property);
        }
    }

    #endregion //StyleUtils

    #region IRibbonCustomizationProvider

    /// <summary>
    /// A component that hosts a ribbon customization control.
    /// </summary>
    public interface IRibbonCustomizationProvider
    {
    }

    #endregion //IRibbonCustomizationProvider

    #region UltraRibbonCustomizationProvider

    /// <summary>
    /// The ribbon customization provider: its app styling component role.
    /// </summary>
    public class UltraRibbonCustomizationProvider
    {
        /// <summary>
        /// The component role of a ribbon customization control that no provider styles.
        /// </summary>
        public class RibbonCustomizationComponentRole : ComponentRole
        {
            /// <summary>
            /// Creates the role of the control.
            /// </summary>
            public RibbonCustomizationComponentRole(object component)
                : base(component, "UltraRibbonCustomizationProvider")
            {
            }
        }
    }

    #endregion //UltraRibbonCustomizationProvider

    #region SupportDialogsAssemblyStyleInfo

    /// <summary>
    /// The type the toolbox bitmaps of the support dialogs' controls are looked up from.
    /// </summary>
    internal class SupportDialogsAssemblyStyleInfo
    {
    }

    #endregion //SupportDialogsAssemblyStyleInfo

    #region FlagsEnumUITypeEditor

    /// <summary>
    /// Edits a flags enumeration in the property grid as a list of check boxes.
    /// </summary>
    internal class FlagsEnumUITypeEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService service = provider == null ? null :
                provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

            // Without an editor service or a value there is nowhere to drop the list, so the value
            // is returned unchanged.
            if (service == null || value == null)
                return value;

            Type enumType = value.GetType();
            long current = Convert.ToInt64(value);

            CheckedListBox list = new CheckedListBox();
            list.CheckOnClick = true;

            foreach (object item in Enum.GetValues(enumType))
            {
                long flag = Convert.ToInt64(item);

                // A zero member is left out: it would always appear ticked, since x & 0 == 0, and
                // adding it to the result changes nothing. A combined member is ticked only when
                // all of its bits are set.
                if (flag != 0)
                    list.Items.Add(item, (current & flag) == flag);
            }

            // Blocks until the drop-down closes; the ticks are read only after that.
            service.DropDownControl(list);

            // The result is built only from the ticked items, so bits of the incoming value that
            // no listed member covers are dropped. For example, 13 with members 1, 4 and 8 comes
            // back as 13, but with members 1 and 4 only it comes back as 5.
            long result = 0;

            foreach (object item in list.CheckedItems)
                result |= Convert.ToInt64(item);

            return Enum.ToObject(enumType, result);
        }
    }

    #endregion //FlagsEnumUITypeEditor

    #region NoMnemonicsTreeNodeSortComparer

    /// <summary>
    /// Sorts tree nodes by their text, ignoring the mnemonic ampersands.
    /// </summary>
    internal class NoMnemonicsTreeNodeSortComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            UltraTreeNode nodeX = x as UltraTreeNode;
            UltraTreeNode nodeY = y as UltraTreeNode;

            // A null node or null text sorts as empty. Every ampersand is removed, including a
            // doubled one.
            string textX = nodeX == null ? string.Empty : (nodeX.Text ?? string.Empty).Replace("&", string.Empty);
            string textY = nodeY == null ? string.Empty : (nodeY.Text ?? string.Empty).Replace("&", string.Empty);

            // Compares by the current culture and ignores case.
            return string.Compare(textX, textY, StringComparison.CurrentCultureIgnoreCase);
        }
    }

    #endregion //NoMnemonicsTreeNodeSortComparer

    #region CustomizationControlUIElement

    /// <summary>
    /// The main element of a customization control.
    /// </summary>
    internal class CustomizationControlUIElement : ControlUIElementBase
    {
        private CustomizationControlBase control;

        internal CustomizationControlUIElement(CustomizationControlBase control)
            : base(control, control)
        {
            this.control = control;
        }

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.control.ResolveAppearance(ref appearance, ref requestedProps);
        }
    }

    #endregion //CustomizationControlUIElement

    #region RibbonCustomizationViewCreationFilter

    /// <summary>
    /// Adds the action buttons of the ribbon item nodes on the layout view, greys the hidden items,
    /// and passes everything on to the filters the user set.
    /// </summary>
    internal class RibbonCustomizationViewCreationFilter : IUIElementCreationFilter, IUIElementDrawFilter
    {
        private const int ButtonSize = 16;
        private const int ButtonSpacing = 2;

        private IUIElementCreationFilter userCreationFilter;
        private IUIElementDrawFilter userDrawFilter;

        internal IUIElementCreationFilter UserCreationFilter
        {
            get { return this.userCreationFilter; }
            set { this.userCreationFilter = value; }
        }

        internal IUIElementDrawFilter UserDrawFilter
        {
            get { return this.userDrawFilter; }
            set { this.userDrawFilter = value; }
        }

        public void AfterCreateChildElements(UIElement parent)
        {
            UltraTreeNodeUIElement nodeElement = parent as UltraTreeNodeUIElement;
            RibbonItemTreeNodeBase node = nodeElement == null ? null : nodeElement.Node as RibbonItemTreeNodeBase;

            if (node != null && node.IsOnLayoutView)
            {
                Rectangle rect = parent.Rect;
                // Buttons are placed right to left, the first in ActionButtons being rightmost.
                // With Right = 200, the first spans 182 to 198 and the second 164 to 180.
                int right = rect.Right - ButtonSpacing;

                foreach (ActiveRibbonActionButton button in node.ActionButtons)
                {
                    RibbonItemAction action = RibbonCustomizerTreeNodeButtonUIElement.GetAction(node, button);
                    RibbonCustomizerTreeNodeButtonUIElement buttonElement = new RibbonCustomizerTreeNodeButtonUIElement(parent, node, action, button);
                    right -= ButtonSize;
                    // Centred vertically. Max keeps the offset from going negative, and Min clips
                    // the height, when the row is shorter than 16.
                    buttonElement.Rect = new Rectangle(right, rect.Top + Math.Max(0, (rect.Height - ButtonSize) / 2), ButtonSize, Math.Min(ButtonSize, rect.Height));
                    right -= ButtonSpacing;
                    parent.ChildElements.Add(buttonElement);
                }
            }

            // Runs after the action buttons are added, so the user's filter sees them and can
            // change them.
            if (this.userCreationFilter != null)
                this.userCreationFilter.AfterCreateChildElements(parent);
        }

        public bool BeforeCreateChildElements(UIElement parent)
        {
            // This filter does its own work only after creation, so only the user filter can
            // answer true here.
            return this.userCreationFilter != null && this.userCreationFilter.BeforeCreateChildElements(parent);
        }

        public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            DrawPhase phases = DrawPhase.None;

            // Node elements always ask for the foreground phase, even with no user filter, so
            // hidden items can be greyed.
            if (drawParams.Element is UltraTreeNodeUIElement)
                phases |= DrawPhase.BeforeDrawForeground;

            if (this.userDrawFilter != null)
                phases |= this.userDrawFilter.GetPhasesToFilter(ref drawParams);

            return phases;
        }

        public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            UltraTreeNodeUIElement nodeElement = drawParams.Element as UltraTreeNodeUIElement;

            if (nodeElement != null && drawPhase == DrawPhase.BeforeDrawForeground)
            {
                // A ribbon item that is hidden is shown greyed.
                RibbonItemTreeNodeBase node = nodeElement.Node as RibbonItemTreeNodeBase;

                // Only the fore colour in the draw params changes. Drawing still goes ahead, and
                // the user filter below sees the grey colour.
                if (node != null && !node.IsRibbonItemVisible)
                    drawParams.AppearanceData.ForeColor = SystemColors.GrayText;
            }

            if (this.userDrawFilter != null)
                return this.userDrawFilter.DrawElement(drawPhase, ref drawParams);

            // False lets the default drawing go on.
            return false;
        }
    }

    #endregion //RibbonCustomizationViewCreationFilter

    #region RibbonCustomizerTreeNodeButtonUIElement

    /// <summary>
    /// An action button (show/hide, modify, remove, new group) on a ribbon item node.
    /// </summary>
    internal class RibbonCustomizerTreeNodeButtonUIElement : ButtonUIElementBase
    {
        private RibbonItemTreeNodeBase node;
        private RibbonItemAction action;
        private ActiveRibbonActionButton button;

        internal RibbonCustomizerTreeNodeButtonUIElement(UIElement parent, RibbonItemTreeNodeBase node, RibbonItemAction action, ActiveRibbonActionButton button)
            : base(parent)
        {
            this.node = node;
            this.action = action;
            this.button = button;
        }

        internal static RibbonItemAction GetAction(RibbonItemTreeNodeBase node, ActiveRibbonActionButton button)
        {
            switch (button)
            {
                case ActiveRibbonActionButton.Modify:
                    return RibbonItemAction.Modify;
                case ActiveRibbonActionButton.Remove:
                    return RibbonItemAction.Remove;
                case ActiveRibbonActionButton.NewGroup:
                    return RibbonItemAction.NewGroup;
            }

            // Any other button is the show/hide one. Its action follows the node's visibility at
            // the moment the element is created.
            return node.IsRibbonItemVisible ? RibbonItemAction.Hide : RibbonItemAction.Show;
        }

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The image comes from the customization control. Clearing the flag keeps the base
            // from resolving it again; with no control, the base resolves it.
            if ((requestedProps & AppearancePropFlags.Image) != 0 && this.node.CustomizationControl != null)
            {
                appearance.Image = this.node.CustomizationControl.GetButtonImageFromResource(this.action, Color.Empty);
                requestedProps &= ~AppearancePropFlags.Image;
            }

            // Only the node's active button gets the highlight border.
            if (this.node.ActiveRibbonActionButton == this.button && (requestedProps & AppearancePropFlags.BorderColor) != 0)
            {
                appearance.BorderColor = SystemColors.Highlight;
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }

            base.InitAppearance(ref appearance, ref requestedProps);
        }

        protected override void FireClickEvent()
        {
            // Performs the action fixed when the element was made, not one read at click time.
            this.node.PerformAction(this.action);
        }
    }

    #endregion //RibbonCustomizerTreeNodeButtonUIElement
}
