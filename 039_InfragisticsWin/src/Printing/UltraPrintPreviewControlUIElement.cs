using System;
using System.Security;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.Printing;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.UltraWinScrollBar;
// One Win assembly holds both the misc controls' and the app styling's StyleUtils: the misc controls read theirs.
using StyleUtils = Infragistics.Win.Misc.StyleUtils;


namespace Infragistics.Win.Printing
{
    /// <summary>
    /// UI Element for the PreviewControl
    /// </summary>
    public class UltraPrintPreviewControlUIElement : ControlUIElementBase
    {
        // Scrollbar UI elements which are resolved with the proper appearances
        // and used for every scrollbar.
        private ScrollBarUIElement vertScrollBarElement;
        private ScrollBarUIElement horzScrollBarElement;
        private PreviewPageAreaUIElement pageAreaElement;
        private ScrollbarIntersectionUIElement scrollBarIntersectionElement;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="control">The preview control whose properties are to be initialized.</param>
        public UltraPrintPreviewControlUIElement(UltraPrintPreviewControlBase control)
            : base(control, control)
        {
        }

        internal ScrollBarUIElement VerticalScrollBar
        {
            get
            {
                // The scroll bar element is created on first use and then kept, so each layout
                // pass reuses the same instance and its state instead of building a new one.
                if (vertScrollBarElement == null)
                    vertScrollBarElement =
                        new ScrollBarUIElement(this, PreviewControl.Metrics.VerticalScrollInfo);

                return vertScrollBarElement;
            }
        }

        internal ScrollBarUIElement HorizontalScrollBar
        {
            get
            {
                // The element is created once, on first use, from the control's horizontal scroll
                // info and reused on every later layout pass.
                if (horzScrollBarElement == null)
                    horzScrollBarElement =
                        new ScrollBarUIElement(this, PreviewControl.Metrics.HorizontalScrollInfo);

                return horzScrollBarElement;
            }
        }

        private UltraPrintPreviewControlBase PreviewControl
        {
            // This is null if the owning control is not an UltraPrintPreviewControlBase. The
            // constructor only accepts that type, so the cast holds for elements built through it.
            get { return this.Control as UltraPrintPreviewControlBase; }
        }

        private PreviewPageAreaUIElement PageAreaElement
        {
            get
            {
                // The page area element is created lazily and reused, so it keeps its state
                // between layout passes.
                if (pageAreaElement == null)
                    pageAreaElement = new PreviewPageAreaUIElement(this);

                return pageAreaElement;
            }
        }

        private ScrollbarIntersectionUIElement ScrollbarIntersectionElement
        {
            get
            {
                // The corner piece is created lazily. It is only added to the child list when both
                // scroll bars are shown.
                if (scrollBarIntersectionElement == null)
                    scrollBarIntersectionElement = new ScrollbarIntersectionUIElement(this);

                return scrollBarIntersectionElement;
            }
        }

        /// <summary>
        /// Returns or sets the 'BorderStyle' value.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            // The getter reads the resolved border style, while the setter writes the raw setting.
            // A value that is set may therefore read back differently once it is resolved.
            get { return this.PreviewControl.BorderStyleResolved; }
            set { this.PreviewControl.Settings.BorderStyle = value; }
        }

        /// <summary>
        /// Positions the child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Later steps carve the scroll bars out of this rectangle. What remains after both
            // cuts becomes the page area.
            Rectangle rect = this.RectInsideBorders;

            // The child list is rebuilt from scratch on every pass, so only elements added below
            // are part of the layout afterwards.
            UltraPrintPreviewControlBase pvcontrol = this.PreviewControl;

            // Clear the childelements. 
            this.ChildElements.Clear();

            bool showVert = pvcontrol.IsVerticalScrollBarVisible;
            bool showHoriz = pvcontrol.IsHorizontalScrollBarVisible;
            // When both bars show, the vertical bar is shortened and the corner piece fills the
            // bottom-right square between them.
            bool showBoth = showVert && showHoriz;

            // These sizes are the vertical bar's width and the horizontal bar's height. Both are
            // subtracted from the available space below.
            int vertScrollSize = pvcontrol.VerticalScrollBarWidth;
            int horzScrollSize = pvcontrol.HorizontalScrollBarHeight;

            if (showVert)
            {
                // With both bars shown, the vertical bar stops above the horizontal bar. For
                // example, a 200x100 area with 17-pixel bars gives a vertical bar of 17x83 at
                // x=183.
                int height = showBoth ? ( rect.Height - horzScrollSize ) : rect.Height;

                Rectangle vertRect = new Rectangle(
                    rect.Right - vertScrollSize,
                    rect.Y,
                    vertScrollSize,
                    height);

                this.VerticalScrollBar.Rect = vertRect;
                this.ChildElements.Add(this.VerticalScrollBar);

                // The corner fills the square left by the two shortened bars. In the 200x100
                // example with 17-pixel bars it sits at (183, 83) with a size of 17x17.
                if (showBoth)
                {
                    Rectangle intersectionRect = new Rectangle(
                        rect.Right - vertScrollSize,
                        rect.Bottom - horzScrollSize,
                        vertScrollSize,
                        horzScrollSize );

                    this.ScrollbarIntersectionElement.Rect = intersectionRect;
                    this.ChildElements.Add( this.ScrollbarIntersectionElement );
                }

                // The width is reduced before the horizontal bar is laid out, so that bar ends at
                // the vertical bar's left edge. In the 200x100 example it becomes 183 wide at (0,
                // 83). Moving this step after the horizontal block would make the bars overlap.
                rect.Width -= vertScrollSize;
            }

            // The horizontal bar takes the full remaining width only when no vertical bar is
            // shown.
            if (showHoriz)
            {
                Rectangle horzRect = new Rectangle(
                    rect.X,
                    rect.Bottom - horzScrollSize,
                    rect.Width,
                    horzScrollSize);

                this.HorizontalScrollBar.Rect = horzRect;
                this.ChildElements.Add(this.HorizontalScrollBar);

                // After both cuts, the 200x100 example leaves a page area of 183x83 at (0, 0).
                rect.Height -= horzScrollSize;
            }

            // If there is nothing left for the page area element, then just return.
            if ( rect.Width <= 0 || rect.Height <= 0 )
                return;

            // The page area is only reached when both dimensions are positive. If it was skipped,
            // it is left out of the child list for this pass.
            this.PageAreaElement.Rect = rect;
            this.ChildElements.Add(this.PageAreaElement);
        }

        /// <summary>
        /// Called before the mouse down logic is processed.
        /// </summary>
        /// <param name="msgInfo">The MouseMessageInfo.</param>
        protected override bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
        {
            // Don't set focus to the control if we are in design mode or the control doesn't accept focus.
            if (this.PreviewControl.IsDesignMode == false
                && this.PreviewControl.CanFocus
                && this.PreviewControl.CanSelect
                && this.PreviewControl.Focused == false
                && this.PreviewControl.Settings.AcceptsFocus)
            {
                // Setting focus can throw a SecurityException when permissions are restricted. The
                // exception is swallowed, so a mouse down never fails just because focus could not
                // be taken.
                try
                {
                    // Only use the Utilities.FocusControl method when the control's type shares our public key.
                    if (DisposableObject.HasSamePublicKey(PreviewControl.GetType()))
                        Utilities.FocusControl(this.PreviewControl);
                    else
                        this.PreviewControl.Focus();
                }
                catch (SecurityException)
                {
                }
            }

            // Returning false lets the normal mouse down processing continue after focus has been
            // handled.
            return false;
        }

        /// <summary>
        /// Initializes the appearance structure for this element.
        /// </summary>
        /// <param name="appearance">The appearance structure to be initialized.</param>
        /// <param name="requestedProps">Requested properties during resolution.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Resolve the main element props.
            //
            this.PreviewControl.ResolveMainElemAppearance(ref appearance, ref requestedProps);

            // The control's main appearance is resolved first so that it takes precedence. The
            // base class then only fills in the properties that are still requested.
            base.InitAppearance(ref appearance, ref requestedProps);

            // This check only applies while the disabled back color is still being requested.
            if (Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled))
            {
                // When the back color is ControlDark, the 3D border base is set to Control.
                // Removing the flag keeps later resolution from overriding this choice.
                if (appearance.BackColor == SystemColors.ControlDark)
                {
                    appearance.BorderColor3DBase = SystemColors.Control;
                    requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
                }
            }
        }

        /// <summary>
        /// Used to get the current state of the control.
        /// </summary>
        protected override long CurrentState
        {
            get
            {
                // The state is returned as a long bit set. The key action mappings compare it
                // against each mapping's required and disallowed states.
                if (this.Control is UltraPrintPreviewControl)
                    return (long)((UltraPrintPreviewControl)this.Control).CurrentState;

                if (this.Control is UltraPrintPreviewThumbnail)
                    return (long)((UltraPrintPreviewThumbnail)this.Control).CurrentState;

                // Any other control type falls back to the base state.
                return base.CurrentState;
            }
        }

        /// <summary>
        /// Property that returns the object that maps action codes to key down events.
        /// </summary>
        protected override KeyActionMappingsBase KeyActionMappings
        {
            get
            {
                // The mappings come from the owning control. Keys are only routed to actions when
                // the control is one of the preview types.
                if (this.Control is UltraPrintPreviewControl)
                    return ((UltraPrintPreviewControl)this.Control).KeyActionMappings;

                if (this.Control is UltraPrintPreviewThumbnail)
                    return ((UltraPrintPreviewThumbnail)this.Control).KeyActionMappings;
                
                return base.KeyActionMappings;
            }
        }

        /// <summary>
        /// Called when a UI Element owned by this control receives a key down event and the specified action can be performed.
        /// </summary>
        /// <param name="actionCode">The action to be performed. This value must exist in the key action mapping table.</param>
        /// <param name="shiftKeyDown">Indicator of whether the shift key is pressed.</param>
        /// <param name="ctlKeyDown">Indicator of whether the control key is pressed.</param>
        /// <returns>True to indicate that the key was handled; false otherwise.</returns>
        protected override bool PerformKeyAction(Enum actionCode, bool shiftKeyDown, bool ctlKeyDown)
        {
            // The action code is cast to the enum of the matching control type. An action from the
            // other enum would be misread as whatever value it shares.
            if (this.Control is UltraPrintPreviewControl)
                return ((UltraPrintPreviewControl)this.Control).PerformAction((UltraPrintPreviewControlAction)actionCode);

            if (this.Control is UltraPrintPreviewThumbnail)
                return ((UltraPrintPreviewThumbnail)this.Control).PerformAction((UltraPrintPreviewThumbnailAction)actionCode);

            // Control types that are not preview types get the base handling.
            return base.PerformKeyAction(actionCode, shiftKeyDown, ctlKeyDown);
        }

        /// <summary>
        /// Returns the main role of the preview control.
        /// </summary>
        public override UIRole UIRole
        {
            // The role is resolved from the control through the app styling utilities.
            get { return StyleUtils.GetMainRole(this.PreviewControl); }
        }
    }

    /// <summary>
    /// A specialized derivative of the KeyActionMappingBase class 
    /// for the PreviewThumbnail
    /// </summary>
    public class PreviewThumbnailKeyActionMapping
        : KeyActionMappingBase
    {
        /// <summary>
        /// Creates an instance of the key action mapping whose key, actionCode, required states and prohibited states 
        /// are initialized with the specified values
        /// </summary>
        /// <param name="keyCode">The Key whose key-state value has changed.</param>
        /// <param name="actionCode">The action to be requested when the <paramref name="keyCode"/> value changes.</param>
        /// <param name="stateDisallowed">The control states that can't be in effect when the key/sKey combination is pressed.</param>
        /// <param name="stateRequired">The control states that must be in effect when the key/sKey combination is pressed.</param>
        /// <param name="specialKeysDisallowed">The special keys that can't be in effect when the key/sKey combination is pressed.</param>
        /// <param name="specialKeysRequired">The special keys that must be in effect when the key/sKey combination is pressed.</param>
        public PreviewThumbnailKeyActionMapping( Keys keyCode, UltraPrintPreviewThumbnailAction actionCode, UltraPrintPreviewThumbnailStates stateDisallowed, UltraPrintPreviewThumbnailStates stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired )
            : base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired )
        {
        }

        /// <summary>
        /// Returns or sets the action code. Can be one of the following settings: 
        /// </summary>
        public UltraPrintPreviewThumbnailAction ActionCode
        {
            // The base class stores the action as an Enum. This property gives the strongly typed
            // view for thumbnail actions.
            get { return (UltraPrintPreviewThumbnailAction)base.ActionCode; }
            set
            {
                // The value is checked before it is stored, so values that are not defined in the
                // enum are rejected.
                Utilities.VerifyIsValidEnum( typeof(UltraPrintPreviewThumbnailAction), (int)value );
                base.ActionCode = value;
            }
        }

        /// <summary>
        /// Returns or sets the states that are not allowed when the key/sKey combination is pressed.
        /// </summary>
        public UltraPrintPreviewThumbnailStates StateDisallowed
        {
            // The state flags are stored as a long in the base class and are cast back to the
            // thumbnail state enum here.
            get { return (UltraPrintPreviewThumbnailStates)base.StateDisallowed; }
            set { base.StateDisallowed = (long)value; }
        }

        /// <summary>
        /// Returns or sets the states that must be in effect when the key/sKey combination is pressed. 
        /// </summary>
        public UltraPrintPreviewThumbnailStates StateRequired
        {
            // Every flag set here must be present in the current control state for the mapping to
            // apply.
            get { return (UltraPrintPreviewThumbnailStates)base.StateRequired; }
            set { base.StateRequired = (long)value; }
        }
    }

    /// <summary>
    /// A specialized derivative of the KeyActionMappingBase class 
    /// for the PrintPreviewControlUIElement
    /// </summary>
    public class PreviewControlKeyActionMapping
        : KeyActionMappingBase
    {
        /// <summary>
        /// Creates an instance of the key action mapping whose key, actionCode, required states and prohibited states 
        /// are initialized with the specified values
        /// </summary>
        /// <param name="keyCode">The Key whose key-state value has changed.</param>
        /// <param name="actionCode">The action to be requested when the <paramref name="keyCode"/> value changes.</param>
        /// <param name="stateDisallowed">The control states that can't be in effect when the key/sKey combination is pressed.</param>
        /// <param name="stateRequired">The control states that must be in effect when the key/sKey combination is pressed.</param>
        /// <param name="specialKeysDisallowed">The special keys that can't be in effect when the key/sKey combination is pressed.</param>
        /// <param name="specialKeysRequired">The special keys that must be in effect when the key/sKey combination is pressed.</param>
        public PreviewControlKeyActionMapping(Keys keyCode, UltraPrintPreviewControlAction actionCode, UltraPrintPreviewControlStates stateDisallowed, UltraPrintPreviewControlStates stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired)
            : base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired )
        {
        }

        /// <summary>
        /// Returns or sets the action code. Can be one of the following settings: 
        /// </summary>
        public UltraPrintPreviewControlAction ActionCode
        {
            // This is the strongly typed view of the base class's Enum action code, for preview
            // control actions.
            get { return (UltraPrintPreviewControlAction)base.ActionCode; }
            set
            {
                // The value is checked before it is stored, so values that are not defined in the
                // enum are rejected.
                Utilities.VerifyIsValidEnum(typeof(UltraPrintPreviewControlAction), (int)value);
                base.ActionCode = value;
            }
        }

        /// <summary>
        /// Returns or sets the states that are not allowed when the key/sKey combination is pressed.
        /// </summary>
        public UltraPrintPreviewControlStates StateDisallowed
        {
            // The state flags are stored as a long in the base class and are cast back to the
            // preview control state enum here.
            get { return (UltraPrintPreviewControlStates)base.StateDisallowed; }
            set { base.StateDisallowed = (long)value; }
        }

        /// <summary>
        /// Returns or sets the states that must be in effect when the key/sKey combination is pressed. 
        /// </summary>
        public UltraPrintPreviewControlStates StateRequired
        {
            // Every flag set here must be present in the current control state for the mapping to
            // apply.
            get { return (UltraPrintPreviewControlStates)base.StateRequired; }
            set { base.StateRequired = (long)value; }
        }
    }

    /// <summary>
    /// A specialized derivative of the KeyActionMappingsBase class 
    /// for the PreviewThumbnail
    /// </summary>
    public class PreviewThumbnailKeyActionMappingsCollection 
        : KeyActionMappingsBase
    {
        /// <summary>
        /// Initializes a new <see cref="PreviewThumbnailKeyActionMappingsCollection"/>.
        /// </summary>
        public PreviewThumbnailKeyActionMappingsCollection()
            : base( 10 )
        {
        }

        /// <summary>
        /// Loads the default key action mappings.
        /// </summary>
        public override void LoadDefaultMappings( )
        {
            // Pairs that share a key are told apart by modifiers. Entries with SpecialKeys.All
            // disallowed fire only with no modifier held, while entries requiring Shift|Ctrl fire
            // only with both held. For example, Up scrolls one step, and Ctrl+Shift+Up jumps to
            // the top. Home and End allow and require no modifiers, so they work with any modifier
            // combination. Every entry requires the Pages state.
            PreviewThumbnailKeyActionMapping[] mappings = new PreviewThumbnailKeyActionMapping[]	{
                new PreviewThumbnailKeyActionMapping(Keys.PageUp, UltraPrintPreviewThumbnailAction.ScrollPageUp, UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages, SpecialKeys.All, SpecialKeys.None ),
                new PreviewThumbnailKeyActionMapping(Keys.PageUp, UltraPrintPreviewThumbnailAction.ScrollToTop, UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages, SpecialKeys.None, SpecialKeys.Shift | SpecialKeys.Ctrl ),
                new PreviewThumbnailKeyActionMapping(Keys.PageDown, UltraPrintPreviewThumbnailAction.ScrollPageDown, UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages, SpecialKeys.All, SpecialKeys.None ),
                new PreviewThumbnailKeyActionMapping(Keys.PageDown, UltraPrintPreviewThumbnailAction.ScrollToBottom, UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages, SpecialKeys.None, SpecialKeys.Shift | SpecialKeys.Ctrl ),
                new PreviewThumbnailKeyActionMapping(Keys.Home, UltraPrintPreviewThumbnailAction.ScrollToTop, UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages, SpecialKeys.None, SpecialKeys.None ),
                new PreviewThumbnailKeyActionMapping(Keys.End, UltraPrintPreviewThumbnailAction.ScrollToBottom, UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages, SpecialKeys.None, SpecialKeys.None ),
				new PreviewThumbnailKeyActionMapping(Keys.Up, UltraPrintPreviewThumbnailAction.ScrollUp, UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages, SpecialKeys.All, SpecialKeys.None ),
                new PreviewThumbnailKeyActionMapping(Keys.Up, UltraPrintPreviewThumbnailAction.ScrollToTop, UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages, SpecialKeys.None, SpecialKeys.Shift | SpecialKeys.Ctrl ),
                new PreviewThumbnailKeyActionMapping(Keys.Down, UltraPrintPreviewThumbnailAction.ScrollDown, UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages, SpecialKeys.All, SpecialKeys.None ),
                new PreviewThumbnailKeyActionMapping(Keys.Down, UltraPrintPreviewThumbnailAction.ScrollToBottom, UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages, SpecialKeys.None, SpecialKeys.Shift | SpecialKeys.Ctrl ),
                new PreviewThumbnailKeyActionMapping(Keys.Left, UltraPrintPreviewThumbnailAction.ScrollToPreviousPage, UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages, SpecialKeys.All, SpecialKeys.None ),
                new PreviewThumbnailKeyActionMapping(Keys.Right,  UltraPrintPreviewThumbnailAction.ScrollToNextPage, UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages, SpecialKeys.All, SpecialKeys.None )
            };

            // Entries are added in array order. When several mappings match one key press, that
            // order may decide which one is tried first.
            for (int i = 0; i < mappings.Length; i++)
                this.Add( mappings[i] );
        }

        /// <summary>
        /// Returns or sets the KeyActionMapping at the specified index.
        /// (default property)
        /// </summary>
        public PreviewThumbnailKeyActionMapping this[ int index ]
        {
            get
            {
                // Default mappings are loaded on first access, so the indexer never reads an empty
                // list simply because it has not been filled yet.
                this.VerifyMappingsAreLoaded();
                return (PreviewThumbnailKeyActionMapping)this.GetItem( index );
            }
            set
            {
                this.VerifyMappingsAreLoaded();
                // The slot is replaced directly in the list. An index outside the loaded range
                // throws.
                this.List[ index ] = value;
            }
        }

        /// <summary>
        /// Returns an enumerator that can iterate through the <see cref="PreviewThumbnailKeyActionMappingsCollection"/>.
        /// </summary>
        public PreviewThumbnailKeyActionMappingEnumerator GetEnumerator()
        {
            // The mappings are loaded before enumerating, so the defaults are included.
            this.VerifyMappingsAreLoaded();
            return new PreviewThumbnailKeyActionMappingEnumerator( this );
        }

        /// <summary>
        /// Indicates whether a particular action can be performed given the current control state.
        /// </summary>
        /// <param name="actionCode">The action code being requested.</param>
        /// <param name="currentState">The current state</param>
        /// <returns>True if the action is possible given the specified state, false otherwise.</returns>
        public bool IsActionAllowed( UltraPrintPreviewThumbnailAction actionCode, UltraPrintPreviewThumbnailStates currentState)
        {
            // The state is widened to a long to match the base class's state bit set.
            return base.IsActionAllowed( actionCode, (long)currentState );
        }

        /// <summary>
        /// Copies the contents of the <see cref="PreviewThumbnailKeyActionMappingsCollection"/> into an existing array.
        /// </summary>
        /// <param name="array">The array into which the contents of the collection is to be copied.</param>
        /// <param name="index">The zero-based index in the array at which copying begins.</param>
        public void CopyTo( PreviewThumbnailKeyActionMapping[] array, int index )
        {
            // The mappings are loaded first so that the copy includes the defaults.
            this.VerifyMappingsAreLoaded();
            base.CopyTo( array, index );
        }

        /// <summary>
        /// Creates the bitwise combinations of actions and states that allow each action to be invoked.
        /// </summary>
        protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection()
        {
            // An action is allowed only when all of its required flags are set in the current
            // state. Every action needs Pages. First-page and previous-page also need
            // HasPreviousPage, and last-page and next-page also need HasNextPage, so these actions
            // are refused at either end of the document.
            KeyActionMappingsBase.ActionStateMapping[] mappings = new KeyActionMappingsBase.ActionStateMapping[] {
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollPageUp, (long)UltraPrintPreviewThumbnailStates.None, (long)UltraPrintPreviewThumbnailStates.Pages ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollPageDown, (long)UltraPrintPreviewThumbnailStates.None, (long)UltraPrintPreviewThumbnailStates.Pages ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollToTop, (long)UltraPrintPreviewThumbnailStates.None, (long)UltraPrintPreviewThumbnailStates.Pages ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollToBottom, (long)UltraPrintPreviewThumbnailStates.None, (long)UltraPrintPreviewThumbnailStates.Pages ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollUp, (long)UltraPrintPreviewThumbnailStates.None, (long)UltraPrintPreviewThumbnailStates.Pages ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollDown, (long)UltraPrintPreviewThumbnailStates.None, (long)UltraPrintPreviewThumbnailStates.Pages ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollPageLeft, (long)UltraPrintPreviewThumbnailStates.None, (long)UltraPrintPreviewThumbnailStates.Pages ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollPageRight, (long)UltraPrintPreviewThumbnailStates.None, (long)UltraPrintPreviewThumbnailStates.Pages ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollToLeft, (long)UltraPrintPreviewThumbnailStates.None, (long)UltraPrintPreviewThumbnailStates.Pages ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollToRight, (long)UltraPrintPreviewThumbnailStates.None, (long)UltraPrintPreviewThumbnailStates.Pages ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollLeft, (long)UltraPrintPreviewThumbnailStates.None, (long)UltraPrintPreviewThumbnailStates.Pages ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollRight, (long)UltraPrintPreviewThumbnailStates.None, (long)UltraPrintPreviewThumbnailStates.Pages ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollToFirstPage, (long)UltraPrintPreviewThumbnailStates.None, (long)(UltraPrintPreviewThumbnailStates.Pages | UltraPrintPreviewThumbnailStates.HasPreviousPage ) ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollToLastPage, (long)UltraPrintPreviewThumbnailStates.None, (long)(UltraPrintPreviewThumbnailStates.Pages | UltraPrintPreviewThumbnailStates.HasNextPage) ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollToPreviousPage, (long)UltraPrintPreviewThumbnailStates.None, (long)(UltraPrintPreviewThumbnailStates.Pages | UltraPrintPreviewThumbnailStates.HasPreviousPage) ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollToNextPage, (long)UltraPrintPreviewThumbnailStates.None, (long)(UltraPrintPreviewThumbnailStates.Pages | UltraPrintPreviewThumbnailStates.HasNextPage) ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ZoomIn, (long)UltraPrintPreviewThumbnailStates.None, (long)UltraPrintPreviewThumbnailStates.Pages ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ZoomOut, (long)UltraPrintPreviewThumbnailStates.None, (long)UltraPrintPreviewThumbnailStates.Pages )
            };

            // This table governs whether an action is allowed. It applies both to key presses and
            // to direct calls that check IsActionAllowed.
            return new KeyActionMappingsBase.ActionStateMappingsCollection( mappings );
        }

        #region PreviewThumbnailKeyActionMappingEnumerator class

        /// <summary>
        /// Enumerator class for the <see cref="PreviewThumbnailKeyActionMappingsCollection"/>
        /// </summary>
        public class PreviewThumbnailKeyActionMappingEnumerator
            : DisposableObjectEnumeratorBase
        {
            /// <summary>
            /// Initializes a new <see cref="PreviewThumbnailKeyActionMappingEnumerator"/>
            /// </summary>
            /// <param name="mappings">The mappings to enumerate.</param>
            public PreviewThumbnailKeyActionMappingEnumerator( PreviewThumbnailKeyActionMappingsCollection mappings )
                : base( mappings )
            {
            }

            /// <summary>
            /// Gets the current element in the collection.
            /// </summary>
            public PreviewThumbnailKeyActionMapping Current
            {
                // This casts the untyped current item to the mapping type. An item of any other
                // type would throw.
                get { return (PreviewThumbnailKeyActionMapping)((System.Collections.IEnumerator)this).Current; }
            }
        }

        #endregion //PreviewThumbnailKeyActionMappingEnumerator class
    }

    /// <summary>
    /// A specialized derivative of the KeyActionMappingsBase class 
    /// for the PrintPreviewControlUIElement
    /// </summary>
    public class PreviewControlKeyActionMappingsCollection 
        : KeyActionMappingsBase
    {
        /// <summary>
        /// Initializes a new <see cref="PreviewControlKeyActionMappingsCollection"/>.
        /// </summary>
        public PreviewControlKeyActionMappingsCollection()
            : base(10)
	    {
	    }
          
        /// <summary>
        /// Loads the default key action mappings.
        /// </summary>
        public override void LoadDefaultMappings( )
        {
            // Ctrl+Add and Ctrl+Subtract zoom the view. Space pages down only when the
            // MouseActionHand state is also set, and it must be pressed without modifiers. Keys
            // that share an entry are told apart by modifiers, in the same way as in the thumbnail
            // defaults.
            PreviewControlKeyActionMapping[] mappings = new PreviewControlKeyActionMapping[]	{
				new PreviewControlKeyActionMapping(Keys.PageUp, UltraPrintPreviewControlAction.ScrollPageUp, UltraPrintPreviewControlStates.None, UltraPrintPreviewControlStates.Pages, SpecialKeys.All, SpecialKeys.None ),
				new PreviewControlKeyActionMapping(Keys.PageUp, UltraPrintPreviewControlAction.ScrollToTop, UltraPrintPreviewControlStates.None, UltraPrintPreviewControlStates.Pages, SpecialKeys.None, SpecialKeys.Shift | SpecialKeys.Ctrl ),
				new PreviewControlKeyActionMapping(Keys.PageDown, UltraPrintPreviewControlAction.ScrollPageDown, UltraPrintPreviewControlStates.None, UltraPrintPreviewControlStates.Pages, SpecialKeys.All, SpecialKeys.None ),
                new PreviewControlKeyActionMapping(Keys.PageDown, UltraPrintPreviewControlAction.ScrollToBottom, UltraPrintPreviewControlStates.None, UltraPrintPreviewControlStates.Pages, SpecialKeys.None, SpecialKeys.Shift | SpecialKeys.Ctrl ),
                new PreviewControlKeyActionMapping(Keys.Home, UltraPrintPreviewControlAction.ScrollToTop, UltraPrintPreviewControlStates.None, UltraPrintPreviewControlStates.Pages, SpecialKeys.None, SpecialKeys.None ),
				new PreviewControlKeyActionMapping(Keys.End, UltraPrintPreviewControlAction.ScrollToBottom, UltraPrintPreviewControlStates.None, UltraPrintPreviewControlStates.Pages, SpecialKeys.None, SpecialKeys.None ),
                new PreviewControlKeyActionMapping(Keys.Up, UltraPrintPreviewControlAction.ScrollUp, UltraPrintPreviewControlStates.None, UltraPrintPreviewControlStates.Pages, SpecialKeys.All, SpecialKeys.None ),
                new PreviewControlKeyActionMapping(Keys.Up, UltraPrintPreviewControlAction.ScrollToTop, UltraPrintPreviewControlStates.None, UltraPrintPreviewControlStates.Pages, SpecialKeys.None, SpecialKeys.Shift | SpecialKeys.Ctrl ),
                new PreviewControlKeyActionMapping(Keys.Down, UltraPrintPreviewControlAction.ScrollDown, UltraPrintPreviewControlStates.None, UltraPrintPreviewControlStates.Pages, SpecialKeys.All, SpecialKeys.None ),
                new PreviewControlKeyActionMapping(Keys.Down, UltraPrintPreviewControlAction.ScrollToBottom, UltraPrintPreviewControlStates.None, UltraPrintPreviewControlStates.Pages, SpecialKeys.None, SpecialKeys.Shift | SpecialKeys.Ctrl ),
                new PreviewControlKeyActionMapping(Keys.Add, UltraPrintPreviewControlAction.ZoomIn, UltraPrintPreviewControlStates.None, UltraPrintPreviewControlStates.Pages, SpecialKeys.None, SpecialKeys.Ctrl ),
                new PreviewControlKeyActionMapping(Keys.Subtract, UltraPrintPreviewControlAction.ZoomOut, UltraPrintPreviewControlStates.None, UltraPrintPreviewControlStates.Pages, SpecialKeys.None, SpecialKeys.Ctrl ),
                new PreviewControlKeyActionMapping(Keys.Space, UltraPrintPreviewControlAction.ScrollPageDown, UltraPrintPreviewControlStates.None, UltraPrintPreviewControlStates.Pages | UltraPrintPreviewControlStates.MouseActionHand, SpecialKeys.All, SpecialKeys.None ),
                new PreviewControlKeyActionMapping(Keys.Left, UltraPrintPreviewControlAction.ScrollToPreviousPage, UltraPrintPreviewControlStates.None, UltraPrintPreviewControlStates.Pages, SpecialKeys.All, SpecialKeys.None ),
                new PreviewControlKeyActionMapping(Keys.Right, UltraPrintPreviewControlAction.ScrollToNextPage, UltraPrintPreviewControlStates.None, UltraPrintPreviewControlStates.Pages, SpecialKeys.All, SpecialKeys.None )
			};

			// Entries are added in the same order as they appear in the array above.
			for (int i = 0; i < mappings.Length; i++)
				this.Add( mappings[i] );
        }
      
        /// <summary>
        /// Returns or sets the KeyActionMapping at the specified index.
        /// (default property)
        /// </summary>
        public PreviewControlKeyActionMapping this[ int index ]
        {
            get
            {
                // Default mappings are loaded lazily on first access through the indexer.
                this.VerifyMappingsAreLoaded();
                return (PreviewControlKeyActionMapping)this.GetItem( index );
            }
            set
            {
                this.VerifyMappingsAreLoaded();
                // The slot is replaced directly in the list. An index outside the loaded range
                // throws.
                this.List[ index ] = value;
            }
        }

        /// <summary>
        /// Returns an enumerator that can iterate through the <see cref="PreviewControlKeyActionMappingsCollection"/>.
        /// </summary>
        public PreviewControlKeyActionMappingEnumerator GetEnumerator()
        {
            // The mappings are loaded before enumerating, so the defaults are included.
            this.VerifyMappingsAreLoaded();
            return new PreviewControlKeyActionMappingEnumerator( this );
        }

        /// <summary>
        /// Indicates whether a particular action can be performed given the current control state.
        /// </summary>
        /// <param name="actionCode">The action code being requested.</param>
        /// <param name="currentState">The current state</param>
        /// <returns>True if the action is possible given the specified state, false otherwise.</returns>
        public bool IsActionAllowed( UltraPrintPreviewControlAction actionCode, UltraPrintPreviewControlStates currentState)
        {
            // The state is widened to a long to match the base class's state bit set.
            return base.IsActionAllowed( actionCode, (long)currentState );
        }

        /// <summary>
        /// Copies the contents of the <see cref="PreviewControlKeyActionMappingsCollection"/> into an existing array.
        /// </summary>
        /// <param name="array">The array into which the contents of the collection is to be copied.</param>
        /// <param name="index">The zero-based index in the array at which copying begins.</param>
        public void CopyTo( PreviewControlKeyActionMapping[] array, int index )
        {
            // The mappings are loaded first so that the copy includes the defaults.
            this.VerifyMappingsAreLoaded();
            base.CopyTo( array, index );
        }

        /// <summary>
        /// Creates the bitwise combinations of actions and states that allow each action to be invoked.
        /// </summary>
        protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection()
        {
            // PreviousView requires ViewHistory and NextView requires ViewFuture, so history
            // navigation is refused when there is nothing to move to. ClearViewHistory only needs
            // Pages.
            KeyActionMappingsBase.ActionStateMapping[] mappings = new KeyActionMappingsBase.ActionStateMapping[] {
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ScrollPageUp, (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ScrollPageDown, (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ScrollToTop, (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ScrollToBottom, (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ScrollUp, (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ScrollDown, (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ScrollPageLeft, (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ScrollPageRight, (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ScrollToLeft, (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ScrollToRight, (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ScrollLeft, (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ScrollRight, (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ZoomIn, (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ZoomOut, (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.PreviousView, (long)UltraPrintPreviewControlStates.None, (long)(UltraPrintPreviewControlStates.Pages | UltraPrintPreviewControlStates.ViewHistory ) ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.NextView, (long)UltraPrintPreviewControlStates.None, (long)(UltraPrintPreviewControlStates.Pages | UltraPrintPreviewControlStates.ViewFuture ) ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ClearViewHistory, (long)UltraPrintPreviewControlStates.None, (long)UltraPrintPreviewControlStates.Pages ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ScrollToFirstPage, (long)UltraPrintPreviewControlStates.None, (long)(UltraPrintPreviewControlStates.Pages | UltraPrintPreviewControlStates.HasPreviousPage) ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ScrollToLastPage, (long)UltraPrintPreviewControlStates.None, (long)(UltraPrintPreviewControlStates.Pages | UltraPrintPreviewControlStates.HasNextPage) ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ScrollToPreviousPage, (long)UltraPrintPreviewControlStates.None, (long)(UltraPrintPreviewControlStates.Pages | UltraPrintPreviewControlStates.HasPreviousPage) ),
                new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ScrollToNextPage, (long)UltraPrintPreviewControlStates.None, (long)(UltraPrintPreviewControlStates.Pages | UltraPrintPreviewControlStates.HasNextPage) )
            };

            // This table decides whether each preview control action may run in the current state.
            return new KeyActionMappingsBase.ActionStateMappingsCollection( mappings );
        }

        #region PreviewControlKeyActionMappingEnumerator class

        
        /// <summary>
        /// Enumerator class for the <see cref="PreviewControlKeyActionMappingsCollection"/>
        /// </summary>
        public class PreviewControlKeyActionMappingEnumerator
            : DisposableObjectEnumeratorBase
        {
            /// <summary>
            /// Initializes a new <see cref="PreviewControlKeyActionMappingEnumerator"/>
            /// </summary>
            /// <param name="mappings">The mappings to enumerate.</param>
            public PreviewControlKeyActionMappingEnumerator( PreviewControlKeyActionMappingsCollection mappings )
                : base( mappings )
            {
            }

            /// <summary>
            /// Gets the current element in the collection.
            /// </summary>
            public PreviewControlKeyActionMapping Current
            {
                // This casts the untyped current item to the mapping type. An item of any other
                // type would throw.
                get { return (PreviewControlKeyActionMapping)((System.Collections.IEnumerator)this).Current; }
            }
        }



        #endregion //PreviewControlKeyActionMappingEnumerator class
    }
}
