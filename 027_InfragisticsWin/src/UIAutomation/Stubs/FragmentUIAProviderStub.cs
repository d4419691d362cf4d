using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;

namespace Infragistics.Win.UIAutomation.Stubs
{
    /// <summary>
    /// A type of ProviderStub for a UI Fragment. A UI Fragment is usually a small piece of a
    /// UI and is used to provide information about a part of the UI tree to assistive technology.
    /// </summary>
    public abstract class FragmentUIAProviderStub
    {
        #region Private Members

        private Int32[] runtimeId;
        private IRawElementProviderFragment provider;
        private Control marshallingControl;
        /// <summary>
        /// Raw provider option value combined with ServerSideProvider in GetProviderOptions; it is
        /// cast to ProviderOptions rather than named through the enum.
        /// </summary>
        private const int ProviderOptionUseComThreading = 32;
        private string automationId;
        private string name;
        private string helpText;
        private string localizedControlType;
        private CustomProperties customProperties;
        private object context;

        #endregion Private Members


        #region Constructor

        // This stub representation of a UI fragment will be used for inheritance only and the
        // constructor is thus only allowed to be called from subclasses.  It will be the
        // responsibility of the client providing the context to ensure that the provided object
        // will be suitable to pass on to subclasses.
        protected FragmentUIAProviderStub(Object context)
        {
            // Every stub must carry a context; a null context is rejected here so subclasses can
            // rely on Context never being null.
            if (null == context)
            {
                throw new ArgumentNullException("context");
            }

            this.context = context;
        }

        #endregion      // Constructor


        #region Abstract Methods

        public abstract ControlType GetControlType();

        protected abstract bool GetIsEnabled();

        protected abstract bool GetIsKeyboardFocusable();

        protected abstract Control GetMarshallingControl();

        public abstract IRawElementProviderFragment GetParent();

        public abstract Rectangle GetBoundingRectangle();

        public abstract IRawElementProviderFragmentRoot GetFragmentRoot();

        #endregion Abstract Methods


        #region Properties

        /// <summary>
        /// The context object this stub was created for.
        /// </summary>
        public object Context
        {
            get { return this.context; }
        }

        /// <summary>
        /// The help text of the element; when null the default help text is used.
        /// </summary>
        public string HelpText
        {
            get { return this.helpText; }
            set { this.helpText = value; }
        }

        /// <summary>
        /// The localized control type of the element; when null the default localized control type is used.
        /// </summary>
        public string LocalizedControlType
        {
            get { return this.localizedControlType; }
            set { this.localizedControlType = value; }
        }

        /// <summary>
        /// The name of the element; when null the default name is used.
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        #endregion Properties


        #region CreateProviderInstance
        // Creates and returns an IRawElementProviderFragment instance from the implementing class
        protected virtual IRawElementProviderFragment CreateProviderInstance()
        {
            return new Proxies.FragmentUIAProviderProxy(this);
        }

        /// <summary>
        /// The associated IRawElementProviderFragment instanace .
        /// </summary>
        /// <remarks>
        /// The IRawElementProviderFragment instance will only be created the first time this
        /// will be requested.
        /// </remarks>
        public IRawElementProviderFragment Provider
        {
            get
            {
                if (provider == null)
                {
                    // The provider is created lazily and then reused, so every request returns the
                    // same instance; clients and events that compare providers depend on this
                    // identity.
                    provider = CreateProviderInstance();
                }

                return provider;
            }
        }

        /// <summary>
        /// Returns true if this object is a stub for a multiplexing provider
        /// </summary>
        public virtual bool IsDelegatingProvider
        {
            get { return false; }
        }
        #endregion CreateProviderInstance


        #region Element Properties

        // Clears the cached automation id so that it will be created again on the next request.
        public void ClearCachedAutomationId()
        {
            this.automationId = null;
        }

        protected virtual string CreateAutomationId()
        {
            return null;
        }

        protected virtual string GetAcceleratorKey()
        {
            return null;
        }

        protected virtual string GetAccessKey()
        {
            return null;
        }

        protected virtual string GetAutomationId()
        {
            // The formatted id is cached, and it is cached only when CreateAutomationId returns a
            // non-empty string, so a null or empty result is asked for again on each call until
            // one is produced or ClearCachedAutomationId resets it.
            if (this.automationId == null)
            {
                // The id of a delegating provider is enclosed in brackets
                string format = this.IsDelegatingProvider ? "[{0}] " : "{0}";
                string createdId = this.CreateAutomationId();

                if (!string.IsNullOrEmpty(createdId))
                    this.automationId = string.Format(format, createdId);
            }

            if (this.automationId != null)
            {
                // Prefix the id with the id of a delegating parent
                FragmentUIAProviderStub parent = this.GetParentStub();
                // The parent prefix is added on every call instead of being cached, so a change in
                // the delegating parent's id shows up without clearing this stub's cache. For
                // example, a parent id "[Grid] " and an own id "Row1" give "[Grid] Row1".
                if (parent != null && parent.IsDelegatingProvider)
                    return string.Format("{0}{1}", parent.GetAutomationId(), this.automationId);
            }

            return this.automationId;
        }

        protected internal virtual string GetClassName()
        {
            return null;
        }

        protected internal virtual bool GetClickablePointInScreenCoords(out System.Windows.Point point)
        {
            // The point (-1, -1) is only a placeholder; the false return makes GetPropertyValue
            // return null instead of this point.
            point = new System.Windows.Point(-1d, -1d);
            return false;
        }

        protected internal virtual string GetDefaultLocalizedControlType()
        {
            // Used when no LocalizedControlType has been set explicitly.
            return this.GetControlType().LocalizedControlType;
        }

        protected internal virtual string GetDefaultName()
        {
            // Used when no Name has been set; the resolved name passes through StripMnemonics
            // before it is reported.
            return string.Empty;
        }

        protected virtual string GetDefaultHelpText()
        {
            return null;
        }

        protected virtual bool GetHasKeyboardFocus()
        {
            return false;
        }

        private string GetHelpTextResolved()
        {
            if (this.helpText != null)
                return this.helpText;

            return this.GetDefaultHelpText();
        }

        protected virtual bool GetIsOffscreen(out bool isOffScreen)
        {
            isOffScreen = false;
            return false;
        }

        public virtual bool GetIsPassword()
        {
            return false;
        }

        private string GetItemStatus()
        {
            // Subclasses refresh the shared CustomProperties instance just before it is read, so
            // the item status always reflects the latest values rather than those from the time of
            // creation.
            this.RefreshCustomProperties(this.CustomProperties);
            return this.CustomProperties.TokenizedString;
        }

        private string GetLocalizedControlTypeResolved()
        {
            if (this.localizedControlType != null)
                return this.localizedControlType;

            return this.GetDefaultLocalizedControlType();
        }

        private string GetNameResolved()
        {
            if (this.name != null)
                return this.name;

            return this.GetDefaultName();
        }

        protected virtual string GetObjectIdentifier()
        {
            return this.GetType().ToString();
        }

        protected virtual List<FragmentUIAProviderStub> GetOrderedChildStubList()
        {
            return null;
        }

        protected internal virtual OrientationType GetOrientation()
        {
            return OrientationType.None;
        }

        protected internal virtual FragmentUIAProviderStub GetParentStub()
        {
            IRawElementProviderFragment parent = this.GetParent();
            // The parent's stub is resolved from its provider; a null result means the parent is
            // not a stub of this kind, and sibling navigation then returns null.
            FragmentUIAProviderStub parentStub = Utilities.GetStub(parent);
            return parentStub;
        }

        protected virtual IntPtr GetWindowHandle()
        {
            return IntPtr.Zero;
        }

        protected virtual bool GetIsContentElement()
        {
            return true;
        }

        protected virtual bool GetIsControlElement()
        {
            return true;
        }

        #endregion Element Properties


        #region GetHostRawElementProvider
        // This method gets the host's provider through AutomationInteropProvider functionality
        public IRawElementProviderSimple GetHostRawElementProvider()
        {
            // AutomationInteropProvider is used to get the IProviderRawElementSimple interface for
            // the host Window
            IntPtr hwnd = GetWindowHandle();

            if (hwnd != IntPtr.Zero)
            {
                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }

            return null;
        }
        #endregion GetHostRawElementProvider
        

        #region GetProviderOptions
        internal ProviderOptions GetProviderOptions()
        {
            // Providers are always reported as server side, together with the extra COM threading
            // flag.
            return (ProviderOptions)ProviderOptionUseComThreading | ProviderOptions.ServerSideProvider;
        }
        #endregion


        #region GetFirstChild/GetLastChild

        // Implements the logic for retrieving the first child in the UI Fragment tree.  This is
        // usually the Provider of the first object in the ordered list of ProviderStubs returned
        // by GetOrderedChildStubList.
        // Returns null if the first child or a Provider cannot be found.
        public virtual IRawElementProviderFragment GetFirstChild()
        {
            // The default implementation returns the first object in GetOrderedChildStubList()
            // This method may be overridden if the implementing object will not return an ordered
            // list of children.
            List<FragmentUIAProviderStub> orderedChildStubList = this.GetOrderedChildStubList();

            if (orderedChildStubList != null)
            {
                for (int i = 0; i < orderedChildStubList.Count; i++)
                {
                    FragmentUIAProviderStub stub = orderedChildStubList[i];

                    // Null entries in the ordered child list are skipped, not treated as the end
                    // of the list.
                    if (stub != null)
                    {
                        // If the stub is a multiplexer stub then we need to ask it for its first child since
                        // we cannot return the multiplexer
                        if (stub.IsDelegatingProvider)
                        {
                            // Handle the case on a multiplexer where it has no children
                            IRawElementProviderFragment childProvider = stub.Provider.Navigate(NavigateDirection.FirstChild);
                            if (childProvider != null)
                                return childProvider;
                        }
                        else
                            return stub.Provider;
                    }
                }
            }

            return null;
        }
        
        // Implements the logic for retrieving the last child in the UI Fragment tree.  This is
        // usually the Provider of the last object in the ordered list of ProviderStubs returned
        // by GetOrderedChildStubList
        // Returns null if the last child or a Provider cannot be found.
        public virtual IRawElementProviderFragment GetLastChild()
        {
            // The default implementation returns the last object in GetOrderedChildStubList()
            // This method may be overridden if the implementing object will not return an ordered
            // list of children.
            List<FragmentUIAProviderStub> orderedChildStubList = this.GetOrderedChildStubList();

            if (orderedChildStubList != null)
            {
                // Walks the list from the end so that empty delegating stubs and null entries at
                // the tail are passed over in the same way as in GetFirstChild.
                for (int i = orderedChildStubList.Count - 1; i >= 0; i--)
                {
                    FragmentUIAProviderStub stub = orderedChildStubList[i];

                    if (stub != null)
                    {
                        // If the stub is a multiplexer stub then we need to ask it for its last child since
                        // we cannot return the multiplexer
                        if (stub.IsDelegatingProvider)
                        {
                            // Handle the case on a multiplexer where it has no children
                            IRawElementProviderFragment childProvider = stub.Provider.Navigate(NavigateDirection.LastChild);
                            if (childProvider != null)
                                return childProvider;
                        }
                        else
                            return stub.Provider;
                    }
                }
            }

            return null;
        }

        #endregion GetFirstChild/GetLastChild


        #region GetNextSibling/GetPreviousSibling

        // Uses NavigateChildren() to return the right sibling Provider or null if it cannot
        // be found.  The default implementation attempts to find the current stub in the
        // result of the parent stub's GetOrderedChildStubList() and returns the next child.
        // Returns null if a next sibling or a Provider for one cannot be found.
        public IRawElementProviderFragment GetNextSibling()
        {
            FragmentUIAProviderStub parent = this.GetParentStub();

            if (parent != null)
            {
                // Ask our parent for our sibling
                return parent.NavigateChildren(this, true);
            }

            return null;
        }

        // Uses NavigateChildren() to return the left sibling Provider or null if it cannot
        // be found.  The default implementation attempts to find the current stub in the
        // result of the parent stub's GetOrderedChildStubList() and returns the previous child.
        // Returns null if a previous sibling or a Provider for one cannot be found.
        public IRawElementProviderFragment GetPreviousSibling()
        {
            FragmentUIAProviderStub parent = this.GetParentStub();

            if (parent != null)
            {
                // Ask our parent for our sibling
                return parent.NavigateChildren(this, false);
            }

            return null;
        }

        // Returns the Provider of the child following (forward) or preceding the specified child
        // stub in GetOrderedChildStubList().  Delegating children are entered rather than returned.
        public virtual IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
        {
            List<FragmentUIAProviderStub> orderedChildStubList = this.GetOrderedChildStubList();

            if (orderedChildStubList != null)
            {
                // A stub that is not in its parent's current list, for example one that was
                // removed, has no siblings and yields null.
                int index = orderedChildStubList.IndexOf(childStub);

                if (index < 0)
                    return null;

                if (forward)
                {
                    for (int i = index + 1; i < orderedChildStubList.Count; i++)
                    {
                        FragmentUIAProviderStub stub = orderedChildStubList[i];

                        if (stub != null)
                        {
                            // A delegating sibling is entered at its first child when moving
                            // forward and at its last child when moving backward, so the flattened
                            // order stays continuous in both directions.
                            if (stub.IsDelegatingProvider)
                            {
                                IRawElementProviderFragment childProvider = stub.Provider.Navigate(NavigateDirection.FirstChild);
                                if (childProvider != null)
                                    return childProvider;
                            }
                            else
                                return stub.Provider;
                        }
                    }
                }
                else
                {
                    for (int i = index - 1; i >= 0; i--)
                    {
                        FragmentUIAProviderStub stub = orderedChildStubList[i];

                        if (stub != null)
                        {
                            if (stub.IsDelegatingProvider)
                            {
                                IRawElementProviderFragment childProvider = stub.Provider.Navigate(NavigateDirection.LastChild);
                                if (childProvider != null)
                                    return childProvider;
                            }
                            else
                                return stub.Provider;
                        }
                    }
                }
            }

            return null;
        }
        #endregion GetNextSibling/GetPreviousSibling


        #region GetRuntimeId

        // Returns a unique runtime identifier for the UI fragment represented by this provider.
        // IMPORTANT: This value must be unique on the current desktop for this process.
        // The value is cached, as Automation events rely on it being the same valid value
        // between successive calls.
        //
        // Return null if the root of the fragment does not support GetRuntimeId.
        internal Int32[] GetRuntimeId()
        {
            // Root fragments SHALL return null for GetRuntimeId
            if (this is FragmentRootUIAProviderStub)
                return null;

            // The id is generated once per stub and then reused; regenerating it would break
            // events that identify the element by its runtime id between calls.
            if (this.runtimeId == null)
            {
                // The first element is a fixed base marker and the second is a value unique within
                // this process, taken from the shared generator.
                this.runtimeId = new Int32[]{
                    3, // RuntimeIdBase
                    Utilities.GenerateNextRuntimeId()
                };
            }

            return this.runtimeId;
        }
        #endregion GetRuntimeId


        #region GetBoundingRect

        // Returns the bounding rectangle for the represented UI fragment in screen coordinates.
        internal System.Windows.Rect GetBoundingRect()
        {
            return Utilities.RectFromRectangle(GetBoundingRectangle());
        }
        #endregion GetBoundingRect


        #region GetEmbeddedFragmentRoots

        // This provider should return the root node of an embedded UI fragment.
        // This method should be overridden if any embedded UI fragments exist.
        public virtual IRawElementProviderFragment[] GetEmbeddedFragmentRoots()
        {
            // Customized implementations should be able to return this list of root nodes of any
            // embedded UI Automation fragments located in children of this node. This is normally
            // null since fragments are usually self-contained within the Win32 control they are
            // concerned with.
            return null;
        }
        #endregion GetEmbeddedFragmentRoots


        #region SetFocus

        // The default implementation does nothing.
        public virtual void SetFocus()
        {
            // This method is to be implemented in any derivative of this base class who wishes to
            // implement the IRawElementProviderFragment.SetFocus() pattern.
        }
        #endregion SetFocus


        #region Navigate

        // Navigates through the tree of UI Fragment representing a part of an AutomationElement Tree.
        // by returning an IRawElementProviderFragment after calling the appropriate method
        // in the context object.
        public IRawElementProviderFragment Navigate(NavigateDirection direction)
        {
            //-Procedure------------------------------------------------//
            // 1. Get the destination element to be returned             //
            // 2. Handle delegating providers (sibling specific)         //
            // 3. Return the destination object                          //
            //---Procedure-End---------------------------------------------//

            IRawElementProviderFragment destination = null;

            switch (direction)
            {
                case NavigateDirection.Parent:
                    destination = this.GetParent();
                    break;
                case NavigateDirection.FirstChild:
                    destination = this.GetFirstChild();
                    break;
                case NavigateDirection.LastChild:
                    destination = this.GetLastChild();
                    break;
                case NavigateDirection.NextSibling:
                    destination = this.GetNextSibling();
                    break;
                case NavigateDirection.PreviousSibling:
                    destination = this.GetPreviousSibling();
                    break;
            }

            Proxies.FragmentUIAProviderProxy proxy = destination as Proxies.FragmentUIAProviderProxy;

            // Sibling moves may have to leave a delegating parent when its children run out, or
            // enter a delegating sibling, so they get their own handling.
            if (direction == NavigateDirection.PreviousSibling || direction == NavigateDirection.NextSibling)
            {
                // Continue sibling traversal through the siblings of a delegating parent and
                // enter delegating siblings instead of returning them

                if (proxy == null)
                {
                    FragmentUIAProviderStub parent = this.GetParentStub();
                    if (parent != null && parent.IsDelegatingProvider)
                        return parent.Navigate(direction);
                }
                else if (proxy.IsDelegatingProvider)
                    return proxy.Navigate(direction == NavigateDirection.NextSibling ? NavigateDirection.FirstChild : NavigateDirection.LastChild);

                return destination;
            }
            else if (proxy != null && proxy.IsDelegatingProvider)
                return destination.Navigate(direction);
            else
                return destination;
        }       
        #endregion Navigate


        #region GetPropertyValue

        // This method is used by the interfaces like AutomationElement to query the properties
        // that the Provider object supports.
        public object GetPropertyValue(AutomationPropertyIds propertyId)
        {
            switch (propertyId)
            {
                // the following represent simple, non-pattern related, properties of the automation
                // element.
                case AutomationPropertyIds.AcceleratorKeyPropertyId:
                    return this.GetAcceleratorKey();
                case AutomationPropertyIds.AccessKeyPropertyId:
                    return this.GetAccessKey();
                case AutomationPropertyIds.AutomationIdPropertyId:
                    return this.GetAutomationId();
                case AutomationPropertyIds.ClassNamePropertyId:
                    return this.GetClassName();
                case AutomationPropertyIds.ClickablePointPropertyId:
                    // Clickable point and off-screen state only answer when the subclass reports a
                    // value; otherwise the switch falls through to return null, which leaves the
                    // value unset.
                    System.Windows.Point point;
                    bool haveClickablePoint = GetClickablePointInScreenCoords(out point);
                    if (haveClickablePoint)
                        return point;
                    break;
                case AutomationPropertyIds.ControlTypePropertyId:
                    return GetControlType().Id;
                case AutomationPropertyIds.FrameworkIdPropertyId:
                    return "WinForm";
                case AutomationPropertyIds.HasKeyboardFocusPropertyId:
                    return this.GetHasKeyboardFocus();
                case AutomationPropertyIds.HelpTextPropertyId:
                    return this.GetHelpTextResolved();
                case AutomationPropertyIds.IsContentElementPropertyId:
                    return GetIsContentElement();
                case AutomationPropertyIds.IsControlElementPropertyId:
                    return GetIsControlElement();
                case AutomationPropertyIds.IsEnabledPropertyId:
                    return GetIsEnabled();
                case AutomationPropertyIds.IsKeyboardFocusablePropertyId:
                    return this.GetIsKeyboardFocusable();
                case AutomationPropertyIds.IsOffscreenPropertyId:
                    bool isOffScreen;
                    bool haveOffScreen = GetIsOffscreen(out isOffScreen);
                    if (haveOffScreen)
                        return isOffScreen;
                    break;
                case AutomationPropertyIds.IsPasswordPropertyId:
                    return this.GetIsPassword();
                case AutomationPropertyIds.LocalizedControlTypePropertyId:
                    return this.GetLocalizedControlTypeResolved();
                case AutomationPropertyIds.OrientationPropertyId:
                    return this.GetOrientation();

                case AutomationPropertyIds.NamePropertyId:
                    // Mnemonic markers are removed from the name before it is reported, whether
                    // the name was set explicitly or comes from GetDefaultName.
                    return Infragistics.Win.Utilities.StripMnemonics(this.GetNameResolved());
                case AutomationPropertyIds.ItemStatusPropertyId:
                    return this.GetItemStatus();

                    // the following are properties of control pattern providers.  When a pattern is
                    // supported, the associated properties of the IRawElementProviderFragment should be returned
                    // otherwise null was returned.
                
                // AutomationPatternIds.DockPatternId
                case AutomationPropertyIds.DockPatternDockPositionPropertyId:
                    // Each pattern property returns null unless this stub supplies the matching
                    // pattern provider.
                    return QueryPatternProperty(AutomationPatternIds.DockPatternId, propertyId);

                // AutomationPatternIds.ExpandCollapsePatternId
                case AutomationPropertyIds.ExpandCollapsePatternExpandCollapseStatePropertyId:
                    return QueryPatternProperty(AutomationPatternIds.ExpandCollapsePatternId, propertyId);

                // AutomationPatternIds.GridItemPatternId
                case AutomationPropertyIds.GridItemPatternRowPropertyId:
                case AutomationPropertyIds.GridItemPatternColumnPropertyId:
                case AutomationPropertyIds.GridItemPatternRowSpanPropertyId:
                case AutomationPropertyIds.GridItemPatternColumnSpanPropertyId:
                case AutomationPropertyIds.GridItemPatternContainingGridPropertyId:
                    return QueryPatternProperty(AutomationPatternIds.GridItemPatternId, propertyId);

                // AutomationPatternIds.GridPatternId
                case AutomationPropertyIds.GridPatternRowCountPropertyId:
                case AutomationPropertyIds.GridPatternColumnCountPropertyId:
                    return QueryPatternProperty(AutomationPatternIds.GridPatternId, propertyId);

                // AutomationPatternIds.MultipleViewPatternId
                case AutomationPropertyIds.MultipleViewPatternCurrentViewPropertyId:
                case AutomationPropertyIds.MultipleViewPatternSupportedViewsPropertyId:
                    return QueryPatternProperty(AutomationPatternIds.MultipleViewPatternId, propertyId);

                // AutomationPatternIds.RangeValuePatternId
                case AutomationPropertyIds.RangeValuePatternValuePropertyId:
                case AutomationPropertyIds.RangeValuePatternIsReadOnlyPropertyId:
                case AutomationPropertyIds.RangeValuePatternMinimumPropertyId:
                case AutomationPropertyIds.RangeValuePatternMaximumPropertyId:
                case AutomationPropertyIds.RangeValuePatternLargeChangePropertyId:
                case AutomationPropertyIds.RangeValuePatternSmallChangePropertyId:
                    return QueryPatternProperty(AutomationPatternIds.RangeValuePatternId, propertyId);

                // AutomationPatternIds.ScrollPatternId
                case AutomationPropertyIds.ScrollPatternHorizontalScrollPercentPropertyId:
                case AutomationPropertyIds.ScrollPatternHorizontalViewSizePropertyId:
                case AutomationPropertyIds.ScrollPatternVerticalScrollPercentPropertyId:
                case AutomationPropertyIds.ScrollPatternVerticalViewSizePropertyId:
                case AutomationPropertyIds.ScrollPatternHorizontallyScrollablePropertyId:
                case AutomationPropertyIds.ScrollPatternVerticallyScrollablePropertyId:
                    return QueryPatternProperty(AutomationPatternIds.ScrollPatternId, propertyId);

                // AutomationPatternIds.SelectionItemPatternId
                case AutomationPropertyIds.SelectionItemPatternIsSelectedPropertyId:
                case AutomationPropertyIds.SelectionItemPatternSelectionContainerPropertyId:
                    return QueryPatternProperty(AutomationPatternIds.SelectionItemPatternId, propertyId);

                // AutomationPatternIds.SelectionPatternId
                case AutomationPropertyIds.SelectionPatternSelectionPropertyId:
                case AutomationPropertyIds.SelectionPatternCanSelectMultiplePropertyId:
                case AutomationPropertyIds.SelectionPatternIsSelectionRequiredPropertyId:
                    return QueryPatternProperty(AutomationPatternIds.SelectionPatternId, propertyId);

                // AutomationPatternIds.TableItemPatternId
                case AutomationPropertyIds.TableItemPatternRowHeaderItemsPropertyId:
                case AutomationPropertyIds.TableItemPatternColumnHeaderItemsPropertyId:
                    return QueryPatternProperty(AutomationPatternIds.TableItemPatternId, propertyId);

                // AutomationPatternIds.TablePatternId
                case AutomationPropertyIds.TablePatternRowHeadersPropertyId:
                case AutomationPropertyIds.TablePatternColumnHeadersPropertyId:
                case AutomationPropertyIds.TablePatternRowOrColumnMajorPropertyId:
                    return QueryPatternProperty(AutomationPatternIds.TablePatternId, propertyId);

                // AutomationPatternIds.TogglePatternId
                case AutomationPropertyIds.TogglePatternToggleStatePropertyId:
                    return QueryPatternProperty(AutomationPatternIds.TogglePatternId, propertyId);

                // AutomationPatternIds.TransformPatternId
                case AutomationPropertyIds.TransformPatternCanMovePropertyId:
                case AutomationPropertyIds.TransformPatternCanResizePropertyId:
                case AutomationPropertyIds.TransformPatternCanRotatePropertyId:
                    return QueryPatternProperty(AutomationPatternIds.TransformPatternId, propertyId);

                // AutomationPatternIds.ValuePatternId
                case AutomationPropertyIds.ValuePatternValuePropertyId:
                case AutomationPropertyIds.ValuePatternIsReadOnlyPropertyId:
                    return QueryPatternProperty(AutomationPatternIds.ValuePatternId, propertyId);

                // AutomationPatternIds.WindowPatternId
                case AutomationPropertyIds.WindowPatternCanMaximizePropertyId:
                case AutomationPropertyIds.WindowPatternCanMinimizePropertyId:
                case AutomationPropertyIds.WindowPatternWindowVisualStatePropertyId:
                case AutomationPropertyIds.WindowPatternWindowInteractionStatePropertyId:
                case AutomationPropertyIds.WindowPatternIsModalPropertyId:
                case AutomationPropertyIds.WindowPatternIsTopmostPropertyId:
                    return QueryPatternProperty(AutomationPatternIds.WindowPatternId, propertyId);
            }

            return null;
        }
        #endregion GetPropertyValue

        #region Wrappers for Provider Methods

        public virtual void RaiseUIAutomationEvent(AutomationEventIds automationEventId)
        {
            Utilities.RaiseUIAutomationEvent(automationEventId, this.Provider);
        }

        public virtual void RaiseUIAutomationPropertyChangedEvent(AutomationPropertyIds propertyId, Object oldValue, Object newValue)
        {
            Utilities.RaiseAutomationPropertyChangedEvent(this.Provider, propertyId, oldValue, newValue);
        }
        #endregion Wrappers for Provider Methods


        #region CustomProperties

        private CustomProperties CustomProperties
        {
            get
            {
                if (this.customProperties == null)
                    this.customProperties = new CustomProperties(this.GetObjectIdentifier(), this is FragmentRootUIAProviderStub);

                return this.customProperties;
            }
        }

        protected virtual void RefreshCustomProperties(CustomProperties customProperties)
        {
        }
        #endregion CustomProperties


        #region Patterns

        internal Control MarshallingControl
        {
            get
            {
                // The cached control is fetched again once it has been disposed, so a recreated
                // control replaces the stale one; a null result is asked for again on every
                // access.
                if (this.marshallingControl == null || this.marshallingControl.IsDisposed)
                    this.marshallingControl = this.GetMarshallingControl();

                return this.marshallingControl;
            }
        }

        // This method returns the pattern object associated with the specified patternId.
        // See the documentation in the other GetPatternProvider overload.
        internal object GetPatternProvider(int patternId)
        {
            // Raw ids that are not members of the enum are rejected before the cast, so unknown
            // patterns return null instead of being looked up.
            if (!Enum.IsDefined(typeof(AutomationPatternIds), patternId))
            {
                return null;
            }

            return this.GetPatternProvider((AutomationPatternIds)patternId);
        }

        // This method provides the ability to access control specific patterns that this object
        // can implement directly
        public virtual object GetPatternProvider(AutomationPatternIds patternId)
        {
            // We can provide the Provider implementation from this class if this class is declaring
            // it as one of its type
            Type patternInterface = Utilities.GetInterfaceType(patternId);

            // By default a pattern is supported only when this stub's own type implements the
            // pattern interface; subclasses override this to return a separate pattern object.
            if (patternInterface != null && patternInterface.IsAssignableFrom(this.GetType()))
                return this;

            return null; //patterns which are not supported must return null
        }

        // This is a helper method to query the associated pattern for a specific property
        // This method will call GetPatternProvider() with the specified pattern id and
        // then read the specified property from it.
        private object QueryPatternProperty(AutomationPatternIds patternId, AutomationPropertyIds propertyId)
        {
            // A pattern and property pair that does not match any case here returns null, the same
            // result as an unsupported pattern.
            switch (patternId)
            {
                // AutomationPatternIds.DockPatternId
                case AutomationPatternIds.DockPatternId:
                    IDockProvider dockProvider = GetPatternProvider(patternId) as IDockProvider;
                    if (dockProvider != null)
                    {
                        if (propertyId == AutomationPropertyIds.DockPatternDockPositionPropertyId)
                            return dockProvider.DockPosition;
                    }
                    break;
                // AutomationPatternIds.ExpandCollapsePatternId
                case AutomationPatternIds.ExpandCollapsePatternId:
                    IExpandCollapseProvider expandCollapseProvider = GetPatternProvider(patternId) as IExpandCollapseProvider;
                    if (expandCollapseProvider != null)
                    {
                        if (propertyId == AutomationPropertyIds.ExpandCollapsePatternExpandCollapseStatePropertyId)
                            return expandCollapseProvider.ExpandCollapseState;
                    }
                    break;
                // AutomationPatternIds.GridItemPatternId
                case AutomationPatternIds.GridItemPatternId:
                    IGridItemProvider gridItemProvider = GetPatternProvider(patternId) as IGridItemProvider;
                    if (gridItemProvider != null)
                    {
                        switch (propertyId)
                        {
                            case AutomationPropertyIds.GridItemPatternColumnPropertyId:
                                return gridItemProvider.Column;
                            case AutomationPropertyIds.GridItemPatternColumnSpanPropertyId:
                                return gridItemProvider.ColumnSpan;
                            case AutomationPropertyIds.GridItemPatternContainingGridPropertyId:
                                return gridItemProvider.ContainingGrid;
                            case AutomationPropertyIds.GridItemPatternRowPropertyId:
                                return gridItemProvider.Row;
                            case AutomationPropertyIds.GridItemPatternRowSpanPropertyId:
                                return gridItemProvider.RowSpan;
                        }
                    }
                    break;

                // AutomationPatternIds.GridPatternId
                case AutomationPatternIds.GridPatternId:
                    IGridProvider gridProvider = GetPatternProvider(patternId) as IGridProvider;
                    if (gridProvider != null)
                    {
                        if (propertyId == AutomationPropertyIds.GridPatternRowCountPropertyId)
                        {
                            return gridProvider.RowCount;
                        }
                        else if (propertyId == AutomationPropertyIds.GridPatternColumnCountPropertyId)
                        {
                            return gridProvider.ColumnCount;
                        }
                    }
                    break;

                // AutomationPatternIds.MultipleViewPatternId
                case AutomationPatternIds.MultipleViewPatternId:
                    IMultipleViewProvider multipleViewProvider = GetPatternProvider(patternId) as IMultipleViewProvider;
                    if (multipleViewProvider != null)
                    {
                        switch (propertyId)
                        {
                            case AutomationPropertyIds.MultipleViewPatternCurrentViewPropertyId:
                                return multipleViewProvider.CurrentView;
                            case AutomationPropertyIds.MultipleViewPatternSupportedViewsPropertyId:
                                return multipleViewProvider.GetSupportedViews();
                        }
                    }
                    break;

                // AutomationPatternIds.RangeValuePatternId
                case AutomationPatternIds.RangeValuePatternId:
                    IRangeValueProvider rangeValueProvider = GetPatternProvider(patternId) as IRangeValueProvider;
                    if (rangeValueProvider != null)
                    {
                        switch (propertyId)
                        {
                            case AutomationPropertyIds.RangeValuePatternIsReadOnlyPropertyId:
                                return rangeValueProvider.IsReadOnly;
                            case AutomationPropertyIds.RangeValuePatternLargeChangePropertyId:
                                return rangeValueProvider.LargeChange;
                            case AutomationPropertyIds.RangeValuePatternMaximumPropertyId:
                                return rangeValueProvider.Maximum;
                            case AutomationPropertyIds.RangeValuePatternMinimumPropertyId:
                                return rangeValueProvider.Minimum;
                            case AutomationPropertyIds.RangeValuePatternSmallChangePropertyId:
                                return rangeValueProvider.SmallChange;
                            case AutomationPropertyIds.RangeValuePatternValuePropertyId:
                                return rangeValueProvider.Value;
                        }
                    }
                    break;

                // AutomationPatternIds.ScrollPatternId
                case AutomationPatternIds.ScrollPatternId:
                    IScrollProvider scrollProvider = GetPatternProvider(patternId) as IScrollProvider;
                    if (scrollProvider != null)
                    {
                        switch (propertyId)
                        {
                            case AutomationPropertyIds.ScrollPatternHorizontallyScrollablePropertyId:
                                return scrollProvider.HorizontallyScrollable;
                            case AutomationPropertyIds.ScrollPatternHorizontalScrollPercentPropertyId:
                                return scrollProvider.HorizontalScrollPercent;
                            case AutomationPropertyIds.ScrollPatternHorizontalViewSizePropertyId:
                                return scrollProvider.HorizontalViewSize;

                            case AutomationPropertyIds.ScrollPatternVerticallyScrollablePropertyId:
                                return scrollProvider.VerticallyScrollable;
                            case AutomationPropertyIds.ScrollPatternVerticalScrollPercentPropertyId:
                                return scrollProvider.VerticalScrollPercent;
                            case AutomationPropertyIds.ScrollPatternVerticalViewSizePropertyId:
                                return scrollProvider.VerticalViewSize;
                        }
                    }
                    break;

                // AutomationPatternIds.SelectionItemPatternId
                case AutomationPatternIds.SelectionItemPatternId:
                    ISelectionItemProvider selectionItemProvider = GetPatternProvider(patternId) as ISelectionItemProvider;
                    if (selectionItemProvider != null)
                    {
                        switch (propertyId)
                        {
                            case AutomationPropertyIds.SelectionItemPatternIsSelectedPropertyId:
                                return selectionItemProvider.IsSelected;
                            case AutomationPropertyIds.SelectionItemPatternSelectionContainerPropertyId:
                                return selectionItemProvider.SelectionContainer;
                        }
                    }
                    break;

                // AutomationPatternIds.SelectionPatternId
                case AutomationPatternIds.SelectionPatternId:
                    ISelectionProvider selectionProvider = GetPatternProvider(patternId) as ISelectionProvider;
                    if (selectionProvider != null)
                    {
                        switch (propertyId)
                        {
                            case AutomationPropertyIds.SelectionPatternCanSelectMultiplePropertyId:
                                return selectionProvider.CanSelectMultiple;
                            case AutomationPropertyIds.SelectionPatternIsSelectionRequiredPropertyId:
                                return selectionProvider.IsSelectionRequired;
                            case AutomationPropertyIds.SelectionPatternSelectionPropertyId:
                                return selectionProvider.GetSelection();
                        }
                    }
                    break;

                // AutomationPatternIds.TableItemPatternId
                case AutomationPatternIds.TableItemPatternId:
                    ITableItemProvider tableItemProvider = GetPatternProvider(patternId) as ITableItemProvider;
                    if (tableItemProvider != null)
                    {
                        switch (propertyId)
                        {
                            case AutomationPropertyIds.TableItemPatternRowHeaderItemsPropertyId:
                                return tableItemProvider.GetRowHeaderItems();

                            case AutomationPropertyIds.TableItemPatternColumnHeaderItemsPropertyId:
                                return tableItemProvider.GetColumnHeaderItems();
                        }
                    }
                    break;

                // AutomationPatternIds.TablePatternId
                case AutomationPatternIds.TablePatternId:
                    ITableProvider tableProvider = GetPatternProvider(patternId) as ITableProvider;
                    if (tableProvider != null)
                    {
                        switch (propertyId)
                        {
                            case AutomationPropertyIds.TablePatternRowHeadersPropertyId:
                                return tableProvider.GetRowHeaders();

                            case AutomationPropertyIds.TablePatternColumnHeadersPropertyId:
                                return tableProvider.GetColumnHeaders();
                        }
                    }
                    break;

                // AutomationPatternIds.TogglePatternId
                case AutomationPatternIds.TogglePatternId:
                    IToggleProvider toggleProvider = GetPatternProvider(patternId) as IToggleProvider;
                    if (toggleProvider != null)
                    {
                        if (propertyId == AutomationPropertyIds.TogglePatternToggleStatePropertyId)
                            return toggleProvider.ToggleState;
                    }
                    break;

                // AutomationPatternIds.TransformPatternId
                case AutomationPatternIds.TransformPatternId:
                    ITransformProvider transformProvider = GetPatternProvider(patternId) as ITransformProvider;
                    if (transformProvider != null)
                    {
                        switch (propertyId)
                        {
                            case AutomationPropertyIds.TransformPatternCanMovePropertyId:
                                return transformProvider.CanMove;
                            case AutomationPropertyIds.TransformPatternCanResizePropertyId:
                                return transformProvider.CanResize;
                            case AutomationPropertyIds.TransformPatternCanRotatePropertyId:
                                return transformProvider.CanRotate;
                        }
                    }
                    break;

                // AutomationPatternIds.ValuePatternId
                case AutomationPatternIds.ValuePatternId:
                    IValueProvider valueProvider = GetPatternProvider(patternId) as IValueProvider;
                    if (valueProvider != null)
                    {
                        switch (propertyId)
                        {
                            case AutomationPropertyIds.ValuePatternValuePropertyId:
                                return valueProvider.Value;
                            case AutomationPropertyIds.ValuePatternIsReadOnlyPropertyId:
                                return valueProvider.IsReadOnly;
                        }
                    }
                    break;

                // AutomationPatternIds.WindowPatternId
                case AutomationPatternIds.WindowPatternId:
                    IWindowProvider windowProvider = GetPatternProvider(patternId) as IWindowProvider;
                    if (windowProvider != null)
                    {
                        switch (propertyId)
                        {
                            case AutomationPropertyIds.WindowPatternCanMaximizePropertyId:
                                return windowProvider.Maximizable;
                            case AutomationPropertyIds.WindowPatternCanMinimizePropertyId:
                                return windowProvider.Minimizable;
                            case AutomationPropertyIds.WindowPatternIsModalPropertyId:
                                return windowProvider.IsModal;
                            case AutomationPropertyIds.WindowPatternIsTopmostPropertyId:
                                return windowProvider.IsTopmost;
                            case AutomationPropertyIds.WindowPatternWindowInteractionStatePropertyId:
                                return windowProvider.InteractionState;
                            case AutomationPropertyIds.WindowPatternWindowVisualStatePropertyId:
                                return windowProvider.VisualState;
                        }
                    }
                    break;
            }

            return null;
        }
        #endregion Patterns
    }
}
