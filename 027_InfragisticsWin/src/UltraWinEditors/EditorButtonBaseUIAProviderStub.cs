/*
 * Provides the UI Automation provider stubs that expose editor buttons to UIA clients.
 * EditorButtonBaseUIAProviderStub holds a weak reference to its button and derives the automation
 * id, enabled state and owning editor stub from it. EditorButtonUIAProviderStub adds Invoke, and
 * its subclasses add Toggle or ExpandCollapse, all forwarding to the button.
 * SpinEditorButtonUIAProviderStub presents up to six child stubs, one per SpinButtonItem in a
 * fixed order from First to Last, creating each on demand and skipping items the button's
 * SpinButtonType lacks. Each child stub finds its own UI element and routes Invoke back through
 * the parent spin stub to the button.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UIAutomation.Stubs;
using Infragistics.Win.UIAutomation;

namespace Infragistics.Win.UltraWinEditors
{


	abstract public partial class EditorButtonBase
	{
        #region UIAProvider stub classes (internal class EditorButtonUIAProviderStub, internal class SpinEditoButtonUIAProvider,...)

        /// <summary>
        /// <b>Supported Patterns: </b>IInvokeProvider<br />
        /// <b>Supported Properties:</b> none<br />
        /// <b>Supported Control type:</b> Button
        /// </summary>
        public abstract class EditorButtonBaseUIAProviderStub : EmbeddableEditorBase.EmbeddableEditorUIAProviderStub.EditorChildUIAProviderStub
        {
            /// <summary>
            /// A weak reference, so the stub does not keep the button alive. Every member below
            /// reads the target through Button.
            /// </summary>
            private WeakReference btnReference;

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="button"><see cref="EditorButtonBase"/> instance.</param>
            /// <param name="parent">Parent provider object.</param>
            /// <param name="fragmentRoot">Fragment root stub.</param>
            public EditorButtonBaseUIAProviderStub(EditorButtonBase button, FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot)
                : base(button, parent, fragmentRoot)
            {
                btnReference = new WeakReference(button);
            }

            #region Button

            /// <summary>
            /// Returns the <see cref="EditorButtonBase"/> instance represented by this stub.
            /// </summary>
            protected internal EditorButtonBase Button
            {
                get
                {
                    return Infragistics.Win.Utilities.GetWeakReferenceTarget(btnReference) as EditorButtonBase;
                }
            }

            #endregion // Button


            #region Editor

            /// <summary>
            /// Null when the button's editor is missing or is not an EmbeddableEditorButtonBase.
            /// </summary>
            internal EmbeddableEditorButtonBase Editor
            {
                get
                {
                    return this.Button.Editor as EmbeddableEditorButtonBase;
                }
            }

            #endregion // Editor

            #region Inde

            internal int Index
            {
                get
                {
                    EditorButtonBase button = this.Button;
                    // The button's position in its primary collection. CreateAutomationId uses it
                    // when the key is empty.
                    return button.PrimaryCollection.IndexOf(button);
                }
            }
            #endregion //Inde

            #region GetChildProviderFromUIElement

            protected internal virtual FragmentUIAProviderStub GetChildProviderFromUIElement(UIElement element)
            {
                // A plain button has no sub-parts, so any element inside it maps to this stub. The
                // spin stub overrides this to return per-item children.
                return this;
            }
            #endregion //GetChildProviderFromUIElement

            #region ChildType

            protected override EmbeddableEditorBase.EmbeddableEditorUIAProviderStub.EditorChildType ChildType
            {
                get
                {
                    return EmbeddableEditorBase.EmbeddableEditorUIAProviderStub.EditorChildType.EditorButton;
                }
            }
            #endregion //ChildType

            #region CreateAutomationId

            protected override string CreateAutomationId()
            {
                EditorButtonBase button = this.Button;
                string str = button.Key;
                string keyOrIndex = "Key";
                // A null or empty key falls back to the index. Example: key "Clear" gives "Key :
                // Clear", and an unkeyed button at position 2 gives "Index : 2".
                if (string.IsNullOrEmpty(str))
                {
                    keyOrIndex = "Index";
                    str = this.Index.ToString();
                }

                return string.Format("{0} : {1}", keyOrIndex, str);
            }
            #endregion //CreateAutomationId

            #region EditorStub

            protected override EmbeddableEditorBase.EmbeddableEditorUIAProviderStub EditorStub
            {
                get
                {
                    // The parent stub must be the buttons collection stub. Otherwise the as-cast
                    // yields null and GetEditorStub cannot be reached.
                    return (this.GetParentStub() as EditorButtonsCollection.EditorButtonsCollectionUIAProviderStub).GetEditorStub();
                }
            }
            #endregion //EditorStub

            #region GetControlType

            public override System.Windows.Automation.ControlType GetControlType()
            {
                return System.Windows.Automation.ControlType.Button;
            }
            #endregion //GetControlType

            #region GetIsEnabled

            protected override bool GetIsEnabled()
            {
                // Reports only the button's own Enabled value. Unlike the accessible object's
                // State, it does not fold in the parent editor's state.
                return this.Button.Enabled;
            }
            #endregion //GetIsEnabled

            #region GetIsKeyboardFocusable
            protected override bool GetIsKeyboardFocusable()
            {
                return true;
            }
            #endregion //GetIsKeyboardFocusable
        }

        /// <summary>
        /// <b>Supported Patterns: </b>IInvokeProvider<br />
        /// <b>Supported Properties:</b> none<br />
        /// <b>Supported Control type:</b> Button
        /// </summary>
        public class EditorButtonUIAProviderStub : EditorButtonBaseUIAProviderStub, IInvokeProvider
        {
            public EditorButtonUIAProviderStub(EditorButtonBase button, FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot)
                : base(button, parent, fragmentRoot)
            {
            }

            void IInvokeProvider.Invoke()
            {
                // Passes both this stub and the editor stub to the button, so the button's
                // DoDefaultAction override decides what invoking means. The base implementation
                // does nothing.
                this.Button.DoDefaultAction(this, this.EditorStub);
            }

        }

        /// <summary>
        /// <b>Supported Patterns: </b>IInvokeProvider<br />
        /// <b>Supported Properties:</b> none<br />
        /// <b>Supported Control type:</b> Button
        /// </summary>
        public class StateEditorButtonUIAProviderStub : EditorButtonUIAProviderStub, IToggleProvider
        {
            /// <summary>
            /// Constructor.
            /// </summary>
            public StateEditorButtonUIAProviderStub(EditorButtonBase button, FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot)
                : base(button, parent, fragmentRoot)
            {
            }

            void IToggleProvider.Toggle()
            {

                // Toggling runs the same default action as Invoke, and ToggleState then reads the
                // result back from the button's CheckState.
                this.Button.DoDefaultAction(this, this.EditorStub);
            }

            ToggleState IToggleProvider.ToggleState
            {
                get
                {
                    // The wrapped button must be a StateEditorButton for this cast to yield a
                    // usable button.
                    StateEditorButton button = this.Button as StateEditorButton;
                    switch (button.CheckState)
                    {
                        case CheckState.Checked:
                            return ToggleState.On;

                        case CheckState.Unchecked:
                            return ToggleState.Off;
                    }


                    // Any CheckState other than Checked or Unchecked maps to Indeterminate.
                    return ToggleState.Indeterminate;
                }
            }
        }

        /// <summary>
        /// <b>Supported Patterns: </b>IInvokeProvider<br />
        /// <b>Supported Properties:</b> none<br />
        /// <b>Supported Control type:</b> Button
        /// </summary>
        public class DropDownEditorButtonUIAProviderStub : EditorButtonUIAProviderStub, IExpandCollapseProvider
        {
            /// <summary>
            /// Constructor.
            /// </summary>
            public DropDownEditorButtonUIAProviderStub(EditorButtonBase button, FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot)
                : base(button, parent, fragmentRoot)
            {
            }

            void IExpandCollapseProvider.Collapse()
            {
                DropDownEditorButtonBase button = this.Button as DropDownEditorButtonBase;
                // Collapse and Expand call straight into the drop-down button, so this stub must
                // wrap a DropDownEditorButtonBase.
                button.CloseUp();
            }

            void IExpandCollapseProvider.Expand()
            {
                DropDownEditorButtonBase button = this.Button as DropDownEditorButtonBase;
                button.DropDown();
            }

            ExpandCollapseState IExpandCollapseProvider.ExpandCollapseState
            {
                get
                {
                    DropDownEditorButtonBase button = this.Button as DropDownEditorButtonBase;
                    // There is no partial state: IsDroppedDown false means Collapsed, and anything
                    // else means Expanded.
                    if (false == button.IsDroppedDown)
                    {
                        return ExpandCollapseState.Collapsed;
                    }

                    return ExpandCollapseState.Expanded;
                }
            }
        }

        internal class SpinEditorButtonUIAProviderStub : EditorButtonBaseUIAProviderStub
        {
            #region SpinButtonItemUIAProviderStub Class


            /// <summary>
            /// Child stub for one spin action. It keeps no button reference of its own and reaches
            /// the button, its element and the editor stub through its parent spin stub.
            /// </summary>
            internal class SpinButtonItemUIAProviderStub : EmbeddableEditorBase.EmbeddableEditorUIAProviderStub.EditorChildUIAProviderStub, IInvokeProvider
            {
                #region Member Variables

                /// <summary>
                /// The spin action this child stands for, fixed at construction. It also keys the
                /// child's slot in the parent's cache.
                /// </summary>
                private SpinButtonItem item;
                
                #endregion // Member Variables

                #region Constructor

                public SpinButtonItemUIAProviderStub(SpinButtonItem item, FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot)
                    : base(item, parent, fragmentRoot)
                {
                    this.item = item;
                }

                #endregion // Constructor
                
                #region Base Overrides

                #region ChildType

                protected override EmbeddableEditorBase.EmbeddableEditorUIAProviderStub.EditorChildType ChildType
                {
                    get 
                    { 
                        return EmbeddableEditorBase.EmbeddableEditorUIAProviderStub.EditorChildType.SpinButtonItem;
                    }
                }

                #endregion // ChildType

                #region CreateAutomationId

                protected override string CreateAutomationId()
                {
                    // The automation id is the item's enum name, for example "NextPage".
                    return this.item.ToString();
                }

                #endregion // CreateAutomationId

                #region GetBoundingRectangle

                public override System.Drawing.Rectangle GetBoundingRectangle()
                {
                    // Uses the matching scroll button element found by the parent, converted from
                    // control coordinates to screen coordinates. Returns Empty when there is no
                    // element, or its control is missing, disposed or being disposed.
                    UIElement el = this.ParentSpinButtonStub.GetSpinItemElement(this.item);

                    if (el != null)
                    {
                        Control control = el.Control;

                        if (control != null && false == control.IsDisposed && false == control.Disposing)
                        {
                            return control.RectangleToScreen(el.Rect);
                        }
                    }

                    return System.Drawing.Rectangle.Empty;
                }

                #endregion //GetBoundingRectangle

                #region GetControlType

                public override System.Windows.Automation.ControlType GetControlType()
                {
                    return System.Windows.Automation.ControlType.Button;
                }

                #endregion // GetControlType

                #region GetDefaultName

                internal protected override string GetDefaultName()
                {
                    // Each known item gets a localized name by its resource key. Any other value
                    // falls back to the base name.
                    switch (this.item)
                    {
                        case SpinButtonItem.First:
                            return SR.GetString("AccessibleActionSpinFirst");

                        case SpinButtonItem.Last:
                            return SR.GetString("AccessibleActionSpinLast");

                        case SpinButtonItem.NextItem:
                            return SR.GetString("AccessibleActionSpinNextItem");

                        case SpinButtonItem.NextPage:
                            return SR.GetString("AccessibleActionSpinNextPage");

                        case SpinButtonItem.PreviousItem:
                            return SR.GetString("AccessibleActionSpinPreviousItem");

                        case SpinButtonItem.PreviousPage:
                            return SR.GetString("AccessibleActionSpinPreviousPage");
                    }

                    return base.GetDefaultName();
                }

                #endregion // GetDefaultName

                #region GetIsKeyboardFocusable

                protected override bool GetIsKeyboardFocusable()
                {
                    return true;
                }

                #endregion // GetIsKeyboardFocusable



                #region EditorStub

                protected override EmbeddableEditorBase.EmbeddableEditorUIAProviderStub EditorStub
                {
                    get
                    {
                        // Uses the parent spin stub's editor stub, which that stub in turn finds
                        // through the buttons collection stub.
                        return this.ParentSpinButtonStub.EditorStub;
                    }
                }

                #endregion // EditorStub
                
                #endregion // Base Overrides

                #region Properties

                #region Id

                internal SpinButtonItem Id
                {
                    get
                    {
                        return this.item;
                    }
                }

                #endregion // Id

                #region ParentSpinButtonStub

                internal SpinEditorButtonUIAProviderStub ParentSpinButtonStub
                {
                    get
                    {
                        // The parent given at construction must be the spin stub, which GetButton
                        // ensures by passing itself.
                        return this.GetParentStub() as SpinEditorButtonUIAProviderStub;
                    }
                }

                #endregion // ParentSpinButtonStub

                #endregion // Properties

                #region Methods

                #region DoDefaultAction

                public void DoDefaultAction()
                {
                    // Invoke ends in SpinEditorButton.DoDefaultAction, which receives the editor
                    // stub and this item.
                    this.ParentSpinButtonStub.DoDefaultAction(this.item);
                }

                #endregion // DoDefaultAction

                #endregion // Methods

                #region IInvokeProvider Members

                void IInvokeProvider.Invoke()
                {
                    this.DoDefaultAction();
                }

                #endregion
            }

            #endregion // SpinButtonItemUIAProviderStub Class

            #region Memeber Variables

            /// <summary>
            /// Cache indexed 0 to 5 in ConvertIndexToSpinButtonItem order and created on first use.
            /// Each child stub is built once and reused, so repeated navigation returns the same
            /// objects.
            /// </summary>
            private SpinButtonItemUIAProviderStub[] buttons;

            // Count of spin buttons, one for each spin button item.
            //
            private const int ButtonCount = 6;

            #endregion // Memeber Variables

            #region Constructor

            public SpinEditorButtonUIAProviderStub(EditorButtonBase button, FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot)
                : base(button, parent, fragmentRoot)
            {
            }

            #endregion // Constructor

            #region Base Overrides

            #region GetChildProviderFromUIElement

            protected internal override FragmentUIAProviderStub GetChildProviderFromUIElement(UIElement element)
            {
                // Any element inside a spin scroll button maps to the child for that button's
                // direction and type; for example, a Down arrow of FirstOrLast type maps to First.
                // Other elements map to this stub.
                if (element.GetAncestor(typeof(EditorButtonSpinScrollButtonUIElement)) is EditorButtonSpinScrollButtonUIElement spinScrollButtonUIElem)
                {
                    SpinButtonItem item = SpinEditorButtonUIAProviderStub.GetSpinButtonItem(
                        spinScrollButtonUIElem.Direction,
                        spinScrollButtonUIElem.SpinButtonType);

                    return this.GetButton(item);
                }

                return base.GetChildProviderFromUIElement(element);
            }
            #endregion //GetChildProviderFromUIElement

            #region GetFirstChild

            public override IRawElementProviderFragment GetFirstChild()
            {
                // Returns the provider of the first supported item, or null when the button type
                // includes none.
                SpinButtonItemUIAProviderStub child = this.PerformChildNavigation(null,
                    AccessibleNavigation.FirstChild);

                if (null != child)
                    return child.Provider;
                return null;
            }
            #endregion //GetFirstChild

            #region GetLastChild

            public override IRawElementProviderFragment GetLastChild()
            {
                // Returns the provider of the last supported item, or null when the button type
                // includes none.
                SpinButtonItemUIAProviderStub child = this.PerformChildNavigation(null,
                    AccessibleNavigation.LastChild);

                if (null != child)
                    return child.Provider;
                return null;
            }
            #endregion //GetLastChild

            #region IsDelegatingProvider

            public override bool IsDelegatingProvider
            {
                get
                {
                    return true;
                }
            }

            #endregion // IsDelegatingProvider

            #region NavigateChildren

            public override IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
            {
                // Moves among the spin item siblings. A childStub that is not a spin item stub
                // yields null.
                SpinButtonItemUIAProviderStub child = this.PerformChildNavigation(childStub as SpinButtonItemUIAProviderStub,
                    forward ? AccessibleNavigation.Next : AccessibleNavigation.Previous);

                if (null != child)
                    return child.Provider;
                return null;
            }
            #endregion //NavigateChildren

            #region PerformChildNavigation

            internal SpinButtonItemUIAProviderStub PerformChildNavigation(SpinButtonItemUIAProviderStub child, AccessibleNavigation direction)
            {

                // FirstChild returns index 0 when First is supported, otherwise the next supported
                // item after it; LastChild does the same from index 5 backward. Example: with only
                // NextOrPreviousItem set, FirstChild lands on index 2 (PreviousItem) and LastChild
                // on index 3 (NextItem).
                switch (direction)
                {
                    case AccessibleNavigation.FirstChild:
                        if (this.IsSpinButtonItemSupported(SpinButtonItem.First))
                            return this.GetButton(0);

                        return this.GetNextValidChild(0, true);
                    case AccessibleNavigation.LastChild:
                        if (this.IsSpinButtonItemSupported(SpinButtonItem.Last))
                            return this.GetButton(ButtonCount - 1);

                        return this.GetNextValidChild(ButtonCount - 1, false);

                    case AccessibleNavigation.Next:
                    case AccessibleNavigation.Previous:
                        if (null != child)
                        {
                            int index = SpinEditorButtonUIAProviderStub.ConvertSpinButtonItemToIndex(child.Id);
                            return this.GetNextValidChild(index, direction == AccessibleNavigation.Next);
                        }
                        // Next or Previous without a current child, and any other direction,
                        // return null.
                        break;
                }

                return null;

            }
            #endregion //PerformChildNavigation
            #endregion // Base Overrides

            #region Properties

            #region SpinButton

            internal SpinEditorButton SpinButton
            {
                get
                {
                    return this.Button as SpinEditorButton;
                }
            }

            #endregion // SpinButton

            #endregion // Properties

            #region Methods

            #region DoDefaultAction

            public void DoDefaultAction(SpinButtonItem spinButtonItem)
            {
                SpinEditorButton spinButton = this.SpinButton;
                // Does nothing when the button is gone or is not a SpinEditorButton.
                if (null == spinButton)
                    return;

                spinButton.DoDefaultAction(this.EditorStub, spinButtonItem);
            }

            #endregion // DoDefaultAction

            #region GetButton
            private SpinButtonItemUIAProviderStub GetButton(int index)
            {
                if (null == this.buttons)
                    this.buttons = new SpinButtonItemUIAProviderStub[ButtonCount];

                // Indexes past the end return null. Callers only pass 0 to 5, because the
                // conversion helpers and the bounds in GetNextValidChild keep indexes in range.
                if (index >= this.buttons.Length)
                    return null;

                if (null == this.buttons[index])
                {
                    SpinButtonItem type = SpinEditorButtonUIAProviderStub.ConvertIndexToSpinButtonItem(index);

                    // All children share the editor's fragment root, which is looked up through
                    // the editor stub.
                    this.buttons[index] = new SpinButtonItemUIAProviderStub(type, this,
                        UIAutomation.Utilities.GetStub(this.EditorStub.GetFragmentRoot()) as FragmentRootUIAProviderStub);
                }

                return this.buttons[index];
            }

            internal SpinButtonItemUIAProviderStub GetButton(SpinButtonItem item)
            {
                return this.GetButton(SpinEditorButtonUIAProviderStub.ConvertSpinButtonItemToIndex(item));
            }
            #endregion //GetButton

            #region GetSpinItemElement

            internal UIElement GetSpinItemElement(SpinButtonItem item)
            {
                // Returns null when this stub's element is not a SpinButtonUIElement.
                SpinButtonUIElement spinUIElem = this.UIElement as SpinButtonUIElement;
                if (null == spinUIElem)
                    return null;

                // Only direct children are scanned, and the first scroll button whose direction
                // and type map to the item is returned.
                foreach (UIElement elem in spinUIElem.ChildElements)
                {
                    if (elem is SpinScrollButtonUIElement spinScrollUIElem)
                    {
                        SpinButtonItem spinItem = SpinEditorButtonUIAProviderStub.GetSpinButtonItem(
                            spinScrollUIElem.Direction,
                            spinScrollUIElem.SpinButtonType);

                        if (item == spinItem)
                            return elem;
                    }
                }

                return null;
            }
            #endregion //GetSpinItemElement

            #region GetSpinButtonItem


            internal static SpinButtonItem GetSpinButtonItem(ScrollButton direction, SpinButtonTypes buttonType)
            {
                // Down and Left select the backward item of a pair, and any other direction
                // selects the forward one. Any type value other than FirstOrLast or
                // NextOrPreviousPage falls to the item pair; for example, FirstOrLast with Up
                // gives Last.
                switch (buttonType)
                {
                    case SpinButtonTypes.FirstOrLast:
                        if (direction == ScrollButton.Down || direction == ScrollButton.Left)
                            return SpinButtonItem.First;

                        return SpinButtonItem.Last;

                    default:
                    case SpinButtonTypes.NextOrPreviousItem:

                        if (direction == ScrollButton.Down || direction == ScrollButton.Left)
                            return SpinButtonItem.PreviousItem;

                        return SpinButtonItem.NextItem;

                    case SpinButtonTypes.NextOrPreviousPage:

                        if (direction == ScrollButton.Down || direction == ScrollButton.Left)
                            return SpinButtonItem.PreviousPage;

                        return SpinButtonItem.NextPage;
                }
            }

            #endregion //GetSpinButtonItem

            #region ConvertSpinButtonItemToIndex

            private static int ConvertSpinButtonItemToIndex(SpinButtonItem item)
            {
                // Fixed order: First, PreviousPage, PreviousItem, NextItem, NextPage, Last.
                // Unknown values map to 2. ConvertIndexToSpinButtonItem is the inverse mapping,
                // and the two must stay in step for the cache and navigation to agree.
                switch (item)
                {
                    case SpinButtonItem.First:
                        return 0;
                    case SpinButtonItem.PreviousPage:
                        return 1;
                    default:
                    case SpinButtonItem.PreviousItem:
                        return 2;
                    case SpinButtonItem.NextItem:
                        return 3;
                    case SpinButtonItem.NextPage:
                        return 4;
                    case SpinButtonItem.Last:
                        return 5;
                }
            }
            #endregion //ConvertSpinButtonItemToIndex

            #region ConvertIndexToSpinButtonItem

            private static SpinButtonItem ConvertIndexToSpinButtonItem(int index)
            {
                // Any index outside 0 to 5 yields PreviousItem.
                switch (index)
                {
                    case 0:
                        return SpinButtonItem.First;
                    case 1:
                        return SpinButtonItem.PreviousPage;
                    default:
                    case 2:
                        return SpinButtonItem.PreviousItem;
                    case 3:
                        return SpinButtonItem.NextItem;
                    case 4:
                        return SpinButtonItem.NextPage;
                    case 5:
                        return SpinButtonItem.Last;
                }
            }
            #endregion //ConvertIndexToSpinButtonItem

            #region IsSpinButtonItemSupported

            private bool IsSpinButtonItemSupported(SpinButtonItem spinButtonItem)
            {
                switch (spinButtonItem)
                {
                    case SpinButtonItem.First:
                    case SpinButtonItem.Last:
                        // Each pair is supported only when its flag is set in the button's
                        // SpinButtonType. For example, a type with FirstOrLast and
                        // NextOrPreviousItem hides PreviousPage and NextPage from navigation.
                        return (this.SpinButton.SpinButtonType & SpinButtonTypes.FirstOrLast) == SpinButtonTypes.FirstOrLast;
                    case SpinButtonItem.PreviousItem:
                    case SpinButtonItem.NextItem:
                        return (this.SpinButton.SpinButtonType & SpinButtonTypes.NextOrPreviousItem) == SpinButtonTypes.NextOrPreviousItem;
                    case SpinButtonItem.PreviousPage:
                    case SpinButtonItem.NextPage:
                        return (this.SpinButton.SpinButtonType & SpinButtonTypes.NextOrPreviousPage) == SpinButtonTypes.NextOrPreviousPage;
                }

                return false;
            }


            #endregion //IsSpinButtonItemSupported

            #region GetNextValidChild


            private SpinButtonItemUIAProviderStub GetNextValidChild(int index, bool forward)
            {
                // Starts one step away from index, never returning index itself, and walks until
                // it finds a supported item or leaves the range. Example: forward from 2 with only
                // page buttons, index 3 fails and 4 (NextPage) is returned; forward from 5 returns
                // null at once.
                int add = forward ? 1 : -1;

                index += add;
                while (index >= 0 && index < ButtonCount)
                {
                    if (this.IsSpinButtonItemSupported(SpinEditorButtonUIAProviderStub.ConvertIndexToSpinButtonItem(index)))
                        return this.GetButton(index);

                    index += add;
                }

                return null;
            }
            #endregion //GetNextValidChild

            #endregion // Methods
        }

        #endregion //UIAProvider stub classes (internal class EditorButtonUIAProviderStub, internal class SpinEditoButtonUIAProvider,...)
    }
}
