using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraMessageBox
{
    /// <summary>
    /// Displays a message, with message box-specific buttons and an optional icon.
    /// </summary>
    [ToolboxItem( false )]
    public class MessageBoxControl : UltraControlBase
    {
        #region InstanceStructures

        /// <summary>
        /// Defines various aspects of what a <see cref="MessageBoxControl"/> looks like. 
        /// </summary>
        protected class MessageBoxControlAccessibleObject : UltraControlAccessibleObject
        {
            #region Instance Variables

            MessageBoxControl messageBoxControl;

            #endregion Instance Variables

            #region Constructor

            /// <summary>
            /// Initializes a new instance of the <see cref="MessageBoxControl.MessageBoxControlAccessibleObject"/> class.
            /// </summary>
            /// <param name="messageBoxControl">The <see cref="MessageBoxControl"/> object for which a <see cref="AccessibleObject"/> is being created.</param>
            public MessageBoxControlAccessibleObject( MessageBoxControl messageBoxControl )
                : base( messageBoxControl )
            {
                this.messageBoxControl = messageBoxControl;
            }

            #endregion Constructor

            #region Properties

            /// <summary>
            /// Gets action description that is supported by an object.
            /// </summary>
            public override string DefaultAction
            {
                get
                {
                    // Assumes the active index is within the button list; with no buttons this
                    // indexer throws rather than returning an empty action.
                    int activeIndex = this.messageBoxControl.ActiveButtonIndex;
                    return this.messageBoxControl.MessageBoxInfo.Metrics.Buttons[activeIndex].Text;
                }
            }

            /// <summary>
            /// Gets or sets the name of an accessible object.
            /// </summary>
            public override string Name
            {
                get
                {
                    // An explicitly set accessible name wins; otherwise the message text itself is
                    // read out, so changing MessageBoxInfo.Text changes what screen readers
                    // announce.
                    if ( this.messageBoxControl.AccessibleName != null )
                        return this.messageBoxControl.AccessibleName;

                    return this.messageBoxControl.MessageBoxInfo.Text;
                }
            }

            /// <summary>
            /// Gets the role of accessible object.
            /// </summary>
            public override AccessibleRole Role
            {
                get
                {
                    // Only when no role has been set explicitly does the control report itself as
                    // a client area.
                    if ( this.messageBoxControl.AccessibleRole != AccessibleRole.Default )
                        return base.Role;

                    return AccessibleRole.Client;
                }
            }      

            #endregion Properties

            #region Methods

            #region Public methods

            /// <summary>
            /// Performs the object's default action.
            /// </summary>
            public override void DoDefaultAction()
            {
                // Invoking the default action acts like pressing the focused button, so it follows
                // the same path as Enter or Space.
                MessageBoxButtonType buttonType =
                    this.messageBoxControl.MessageBoxInfo.Metrics.Buttons[this.messageBoxControl.ActiveButtonIndex].Type;

                this.messageBoxControl.PerformButtonClick( buttonType );
            }

            /// <summary>
            /// Returns the child object at the specified index.
            /// </summary>
            /// <param name="index">Index of the child object.</param>
            /// <returns>An <see cref="AccessibleObject"/> object.</returns>
            public override AccessibleObject GetChild( int index )
            {
                // Children come from the root UI element's accessible list; when the element is
                // not a MessageBoxUIElement there are no children.
                MessageBoxUIElement rootElement = this.messageBoxControl.ControlUIElement as MessageBoxUIElement;
                List<UIElement> accessibleElements = rootElement != null ? rootElement.AccessibleElements : null;
                // Out-of-range indexes return null instead of throwing, which is what
                // accessibility clients expect from GetChild.
                if ( accessibleElements == null || index < 0 || index >= accessibleElements.Count )
                    return null;

                return accessibleElements[index].AccessibilityInstance;
            }

            /// <summary>
            /// Gets the number of children belonging to an accessible object.
            /// </summary>
            public override int GetChildCount()
            {
                MessageBoxUIElement rootElement = this.messageBoxControl.ControlUIElement as MessageBoxUIElement;
                List<UIElement> accessibleElements = rootElement != null ? rootElement.AccessibleElements : null;
                if ( accessibleElements == null )
                    return 0;

                return accessibleElements.Count;
            }

            /// <summary>
            /// Gets the currently focused child.
            /// </summary>
            /// <returns>An <see cref="AccessibleObject"/> object.</returns>
            public override AccessibleObject GetFocused()
            {
                // Focus and selection both map to the active button, so keyboard navigation is
                // what moves the accessible focus.
                return this.messageBoxControl.MessageBoxInfo.Metrics.Buttons[this.messageBoxControl.ActiveButtonIndex].AccessibleObjectInstance;
            }

            /// <summary>
            /// Gets the currently selected child.
            /// </summary>
            /// <returns>An <see cref="AccessibleObject"/> object.</returns>
            public override AccessibleObject GetSelected()
            {
                return GetFocused();
            }

            /// <summary>
            /// Gets the <see cref="AccessibleObject"/> that is located at the given point.
            /// </summary>
            /// <param name="x">The horizontal screen coordinate.</param>
            /// <param name="y">The vertical screen coordinate.</param>
            /// <returns>An <see cref="AccessibleObject"/> object.</returns>
            public override AccessibleObject HitTest( int x, int y )
            {
                var rectBounds = this.messageBoxControl.Bounds;
                // Bounds is in parent coordinates but is converted as if it were client
                // coordinates, so the control is returned whenever the point lands in that
                // converted rectangle; only otherwise is the UI element tree searched.
                if ( this.messageBoxControl.RectangleToScreen(rectBounds).Contains(x, y) )
                    return this.messageBoxControl.AccessibilityObject;

                var root = this.messageBoxControl.ControlUIElement;

                return root == null ? null : root.HitTest(x, y);
            }


            #endregion Public methods

            #endregion Methods
        }

        #endregion InstanceStructures

        #region Constants

        /// <summary>
        /// Sentinel meaning the active button has not been resolved yet; -1 is avoided because
        /// FocusPreviousButton can produce it briefly before wrapping.
        /// </summary>
        private const int DEFAULT_ACTIVEBUTTONINDEX = -2;

        internal const string DEFAULT_CAPTION = "";

        internal const MessageBoxButtons DEFAULT_MESSAGEBOXBUTTONS = MessageBoxButtons.OK;

        internal const MessageBoxDefaultButton DEFAULT_MESSAGEBOXDEFAULTBUTTON = MessageBoxDefaultButton.Button1;

        internal const MessageBoxIcon DEFAULT_MESSAGEBOXICON = MessageBoxIcon.None;

        internal const MessageBoxOptions DEFAULT_MESSAGEBOXOPTIONS = 0;

        #endregion Constants

        #region Instance Variables

        private MessageBoxUIElement controlUIElement;

        private int activeButtonIndex = DEFAULT_ACTIVEBUTTONINDEX;

        private UltraMessageBoxInfo messageBoxInfo;

        private bool allowClose = true;

        private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler;

        /// <summary>
        /// Remembers that a key went down inside this control, so a KeyUp whose KeyDown happened
        /// elsewhere (for example the Enter that opened the dialog) does not click a button.
        /// </summary>
        private Nullable<Keys> lastKeyDownKeyData;

        #endregion Instance Variables

        #region Constructor

        /// <summary>
        /// Initializes a new instance of <see cref="MessageBoxControl"/>.
        /// </summary>
        public MessageBoxControl()
        {
        }

        #endregion Constructor

        #region Base Class Overrides

        #region ControlUIElement

        /// <summary>
        /// (Overrides <see cref="UltraControlBase.ControlUIElement"/>)
        /// </summary>
        protected override ControlUIElementBase ControlUIElement
        {
            get
            {
                // Recreated lazily after disposal so the control always has a live root element to
                // draw and hit-test.
                if ( this.controlUIElement == null || controlUIElement.Disposed )
                    this.controlUIElement = new MessageBoxUIElement( this, this );

                return this.controlUIElement;
            }
        }

        #endregion ControlUIElement

        #region CreateComponentRole

        /// <summary>
        /// (Overrides <see cref="UltraControlBase.CreateComponentRole()"/>)
        /// </summary>
        protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
        {
            // Uses the manager's role when one is attached, so app styling resolves the same way
            // for every message box shown by that manager.
            if ( this.MessageBoxInfo != null && this.MessageBoxInfo.Manager != null )
                return this.MessageBoxInfo.Manager.ComponentRole;

            return new Infragistics.Win.AppStyling.UltraControlRole( this, "UltraMessageBoxManager" );
        }

        #endregion CreateComponentRole

        #region Dispose

        /// <summary>
        /// (Overrides <see cref="Control.Dispose(System.Boolean)"/>)
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ( disposing )
            {
                // remove the draw filter
                this.DrawFilter = null;
                this.CreationFilter = null;
                this.CursorFilter = null;

                // Dropping the info reference lets the next MessageBoxInfo access build a fresh
                // one instead of reusing the released object.
                this.messageBoxInfo = null;
            }

            base.Dispose( disposing );
        }

        #endregion Dispose

        #region OnChangeUICues

        /// <summary>
        /// Dirties the cached focus decorations.
        /// </summary>
        /// <param name="e">A <see cref="UICuesEventArgs"/> object that contains the event data.</param>
        protected override void OnChangeUICues( UICuesEventArgs e )
        {
            base.OnChangeUICues( e );

            // Only keyboard-cue changes matter here; the buttons redraw so focus rectangles and
            // mnemonic underlines appear or disappear.
            if ( e.ChangeKeyboard && this.ControlUIElement != null )
                this.ControlUIElement.DirtyChildElements( true );
        }

        #endregion OnChangeUICues

        #region OnKeyDown

        /// <summary>
        /// Called after the <see cref="Control.KeyDown"/> event has been fired.
        /// </summary>
        /// <param name="e">A <see cref="KeyEventArgs"/> that contains the event data.</param>
        protected override void OnKeyDown( KeyEventArgs e )
        {
            base.OnKeyDown( e );

            this.lastKeyDownKeyData = e.KeyData;
        }

        #endregion OnKeyDown

        #region OnKeyUp

        /// <summary>
        /// Called after the <see cref="Control.KeyUp"/> event has been fired.
        /// </summary>
        /// <param name="e">A <see cref="KeyEventArgs"/> that contains the event data.</param>
        protected override void OnKeyUp( KeyEventArgs e )
        {
            // Ignores a KeyUp with no matching KeyDown seen by this control.
            if ( this.lastKeyDownKeyData == null )
                return;

            // Clicking on key release rather than press matches standard button behaviour.
            switch ( e.KeyData )
            {
                case Keys.Space:
                case Keys.Enter:

                    if ( this.ClickActiveButton() )
                        e.Handled = true;

                    break;
            }

            base.OnKeyUp( e );
        }

        #endregion OnKeyUp

        #region ProcessDialogKey

        /// <summary>
        /// Processes a dialog box key.
        /// </summary>
        /// <param name="keyData">One of the <see cref="System.Windows.Forms.Keys"/> values that represents the key to process.</param>
        /// <returns><b>true</b> if the key was processed by the control, it should not perform default processing; otherwise, <b>false</b>.</returns>
        protected override bool ProcessDialogKey( Keys keyData )
        {
            switch ( keyData )
            {
                // Move between the buttons of the message box with the arrow keys.
                case Keys.Left:
                case Keys.Up:
                // Previous-button keys return false so the base dialog processing still runs after
                // the focus moves.
                case Keys.Tab | Keys.Control:
                    {
                        this.FocusPreviousButton();
                        return false;
                    }

                case Keys.Down:
                case Keys.Right:
                case Keys.Tab:
                    {
                        // Forward movement is consumed here so Tab cycles among the message box
                        // buttons instead of leaving the control.
                        this.FocusNextButton();
                        return true;
                    }

                case Keys.Escape:
                    {
                        // Escape maps to Cancel only when closing is permitted; otherwise it is
                        // still consumed so nothing else reacts to it.
                        if ( this.AllowClose )
                            this.PerformButtonClick( MessageBoxButtonType.CANCEL );

                        return true;
                    }

                default:
                    return false;
            }
        }

        #endregion ProcessDialogKey

        #region ProcessMnemonic

        /// <summary>
        /// Processes a mnemonic character.
        /// </summary>
        /// <param name="charCode">The character to process for mnemonic.</param>
        /// <returns><b>true</b> if the character was processed for mnemonic; otherwise, <b>false</b>.</returns>
        protected override bool ProcessMnemonic( char charCode )
        {
            // The first button whose text carries the pressed mnemonic is clicked; the order of
            // the button list decides ties.
            if ( this.HasButtons )
            {
                IList<MessageBoxButton> buttons = this.MessageBoxInfo.Metrics.Buttons;
                MessageBoxButton button = null;
                for ( int i = 0; i < buttons.Count; ++i )
                {
                    button = buttons[i];
                    if ( IsMnemonic( charCode, button.Text ) )
                    {
                        this.PerformButtonClick( button.Type );

                        return true;
                    }
                }
            }

            // An unmatched mnemonic beeps only when sounds resolve to enabled, and false is
            // returned so normal processing continues.
            if ( this.MessageBoxInfo.EnableSoundsResolved == DefaultableBoolean.True )
                System.Media.SystemSounds.Beep.Play();

            return false;
        }

        #endregion ProcessMnemonic

        #endregion Base Class Overrides

        #region Public Properties

        #region MessageBoxInfo

        /// <summary>
        /// Gets or sets the <see cref="UltraMessageBoxInfo"/> object used to define the message box display parameters.
        /// </summary>
        [DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
        public UltraMessageBoxInfo MessageBoxInfo
        {
            get
            {
                if ( this.messageBoxInfo == null )
                {
                    // Set the message box info only if in the design mode so in the wyswiyg window,
                    // users can have something to place their screen shot under.
                    //
                    if ( this.DesignMode )
                    {
                        // The design-time sample gives the designer surface a populated box with
                        // buttons and an icon to show.
                        this.MessageBoxInfo = new UltraMessageBoxInfo(
                            Infragistics.Win.UltraMessageBox.MessageBoxStyle.Default,
                            null,
                            String.Empty,
#region Text used in Message box in the design-time
"<span style=\"font-weight:bold;\">Name: Infragistics Ultimate UI for Windows Forms</span> <br/>Publisher: Infragistics",
"Do you want to run this software?",
null,
String.Empty,
"While files from the Internet can be useful, this file type can potentially harm your computer. Only run software from publishers you trust. <a href=\"http://www.publisher.example\">Infragistics Website</a>",
String.Empty,
#endregion // Text used in Message box in the design-time
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Hand,
                            MessageBoxDefaultButton.Button1,
                            DefaultableBoolean.False,
                            null
                            );
                    }
                    else
                    {
                        // At run time an unset info is replaced with defaults, so this getter
                        // never returns null.
                        this.MessageBoxInfo = new UltraMessageBoxInfo( );
                    }
                }

                return this.messageBoxInfo;
            }

            set
            {
                // Assigning the same instance again does nothing, which avoids a duplicate event
                // subscription.
                if ( this.messageBoxInfo != value )
                {
                    // Unhook change events.
                    if ( this.messageBoxInfo != null )
                        this.messageBoxInfo.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                    this.messageBoxInfo = value;

                    // Hook and process change events.
                    if ( this.messageBoxInfo != null )
                    {
                        // The back-reference is set before metrics are generated, since measuring
                        // may need the hosting control.
                        this.messageBoxInfo.MessageBoxControl = this;
                        this.messageBoxInfo.Metrics.GenerateMetricsData();
                        // The cached delegate is reused so the earlier unsubscribe removes exactly
                        // the same handler instance.
                        this.messageBoxInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }
                }
            }
        }

        #endregion MessageBoxInfo

        #region PreferredControlSize

        /// <summary>
        /// Gets the size of the <see cref="MessageBoxControl"/> which will be displayed, based on the settings of the <see cref="MessageBoxInfo"/>.
        /// </summary>
        public Size PreferredControlSize
        {
            // The size is taken from the precomputed metrics, so it reflects the last
            // GenerateMetricsData call.
            get { return this.MessageBoxInfo.Metrics.MessageBoxControl_Size; }
        }

        #endregion  // PreferredControlSize

        #endregion Public Properties

        #region Private Properties

        #region HasButtons

        private bool HasButtons
        {
            get
            {
                // Reads the field, not the property, so checking for buttons never creates a
                // default info.
                return this.messageBoxInfo != null &&
                    this.messageBoxInfo.Metrics != null &&
                    this.messageBoxInfo.Metrics.HasButtons;
            }
        }

        #endregion // HasButtons

        #region SubObjectPropChangeHandler

        private Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
        {
            get
            {
                if ( this.subObjectPropChangeHandler == null )
                    this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( OnSubObjectPropChange );

                return this.subObjectPropChangeHandler;
            }
        }

        #endregion SubObjectPropChangeHandler

        #endregion Private Properties

        #region Internal Properties

        #region ActiveButtonIndex

        [DefaultValue(DEFAULT_ACTIVEBUTTONINDEX)]
        internal int ActiveButtonIndex
        {
            get
            {
                // Resolved lazily from DefaultButton, whose values step by 256; for example
                // Button3 (512) gives index 2.
                if ( this.activeButtonIndex == DEFAULT_ACTIVEBUTTONINDEX )
                {
                    // Get the index of the active button.
                    this.activeButtonIndex = (int)this.messageBoxInfo.DefaultButton / 256;

                    // Fall back to the first button when the default button is out of range.
                    if ( this.activeButtonIndex >= messageBoxInfo.Metrics.Buttons.Count )
                        this.activeButtonIndex = 0;
                }

                return this.activeButtonIndex;
            }
            set
            {
                // No range check is done here; callers wrap or validate the value themselves.
                this.activeButtonIndex = value;
            }
        }
        #endregion ActiveButtonIndex

        #region AllowClose

        [DefaultValue( true )]
        internal bool AllowClose
        {
            get
            {
                return this.allowClose;
            }
            set
            {
                // Only a real change updates the caption bar's Close button, and only once the
                // control sits on a form.
                if ( this.allowClose != value )
                {
                    this.allowClose = value;

                    // Enable or disable the form Close button.
                    Form form = this.FindForm();
                    if ( form != null )
                        Utilities.EnableFormCloseButton( form, allowClose );
                }
            }
        }
        #endregion AllowClose

        #region ShowKeyboardCues

        internal bool ShowKeyboardCuesInternal
        {
            get
            {
                return this.ShowKeyboardCues;
            }
        }

        #endregion ShowKeyboardCues

        #endregion Internal Properties

        #region Private Methods

        #region ClickActiveButton

        /// <summary>
        /// If the control has buttons, "clicks" on the active one.
        /// </summary>
        /// <returns>True if the active button exists. Otherwise, false.</returns>
        private bool ClickActiveButton( )
        {
            if ( !this.HasButtons )
                return false;

            // The active index is checked against the button list because it is settable and could
            // be stale after the buttons change.
            if ( this.ActiveButtonIndex < 0 || ActiveButtonIndex >= messageBoxInfo.Metrics.Buttons.Count )
                return false;

            this.PerformButtonClick( messageBoxInfo.Metrics.Buttons[activeButtonIndex].Type );

            return true;
        }

        #endregion ClickActiveButton

        #region FocusNextButton

        private void FocusNextButton( )
        {
            if ( !this.HasButtons )
                return;

            // Wraps from the last button back to the first.
            this.ActiveButtonIndex++;			
            if ( this.ActiveButtonIndex >= messageBoxInfo.Metrics.Buttons.Count )
                this.ActiveButtonIndex = 0;

            // Redraws so the focus cue moves to the newly active button.
            this.ControlUIElement.DirtyChildElements( true );
        }

        #endregion FocusNextButton

        #region FocusPreviousButton

        private void FocusPreviousButton( )
        {
            if ( !this.HasButtons )
                return;

            // Wraps from the first button to the last; this passes through -1, which is why the
            // unresolved sentinel is -2.
            this.ActiveButtonIndex--;			
            if ( this.ActiveButtonIndex < 0 )
                this.ActiveButtonIndex = messageBoxInfo.Metrics.Buttons.Count - 1;

            this.ControlUIElement.DirtyChildElements( true );
        }

        #endregion FocusPreviousButton

        #endregion Private Methods

        #region Internal Methods

        #region PerformButtonClick

        internal void PerformButtonClick( MessageBoxButtonType buttonType )
        {
            // Outside a MessageBoxDialog, such as when the control is hosted directly, a click
            // only moves the active button and the form is never closed.
            Form form = Utilities.FindForm( this );

            // Only a control hosted in a MessageBoxDialog closes its form with the button type.
            // Otherwise the clicked button just becomes the active button.
            if( form == null || form is MessageBoxDialog == false )
            {
                List<MessageBoxButton> buttons = this.MessageBoxInfo.Metrics.Buttons;

                for( int i = 0; i < buttons.Count; ++i )
                {
                    if ( buttons[i].Type == buttonType )
                    {
                        this.activeButtonIndex = i;

                        this.ControlUIElement.DirtyChildElements();

                        return;
                    }
                }

                // A button type that is not shown is ignored.
                return;
            }

            // Every button except Help sets the dialog result and closes the form; Help keeps the
            // dialog open.
            if ( buttonType != MessageBoxButtonType.HELP )
            {
                form.DialogResult = MessageBoxButton.DialogResultFromButtonType( buttonType );
                form.Close();
                return;
            }

            UltraMessageBoxInfo info = this.MessageBoxInfo;

            if ( null != info )
            {
                // fire event from manager so it can subscribe to this
                if ( null != info.Manager )
                    info.Manager.OnHelpButtonClicked();

                HelpInfo helpInfo = info.HelpInfo;
                if (null != helpInfo)
                {
                    helpInfo.ShowHelp();
                }
            }
        }
        #endregion PerformButtonClick

        #endregion Internal Methods

        #region Event Handlers

        #region OnSubObjectPropChange

        /// <summary>
        /// Invoked when a sub-object's property change notification is received.
        /// </summary>
        /// <param name="propChangeInfo">A <see cref="Infragistics.Shared.PropChangeInfo"/> object that contains information about the state change in the sub object.</param>
        protected virtual void OnSubObjectPropChange( Infragistics.Shared.PropChangeInfo propChangeInfo )
        {
            // We can skip message box properties we've already handled.
            if ( propChangeInfo.PropId is MessageBoxPropertyIds )
            {
                switch ((MessageBoxPropertyIds)propChangeInfo.PropId )
                {
                    case MessageBoxPropertyIds.Owner:
                    case MessageBoxPropertyIds.Caption:
                    case MessageBoxPropertyIds.EnableSounds:
                        return;
                }

                // We need to generate new metrics.
                this.MessageBoxInfo.Metrics.GenerateMetricsData();

                // Make sure tha the buttons are still in the display rect.
                this.ControlUIElement.DirtyChildElements();
            }
        }

        #endregion OnSubObjectPropChange

        #region CreateAccessibilityInstance

        /// <summary>
        /// Returns an instance of the control's accessible object.
        /// </summary>
        /// <returns>An <see cref="AccessibleObject"/>.</returns>
        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new MessageBoxControlAccessibleObject( this );
        }

        #endregion CreateAccessibilityInstance

        #endregion Event Handlers
    }
}
