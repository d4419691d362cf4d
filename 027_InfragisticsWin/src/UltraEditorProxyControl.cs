using System;
using System.Collections.Generic;
using Infragistics.Shared;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{

    #region UltraEditorProxyBase
    /// <summary>
    /// Base control for an editor based control.
    /// </summary>
    public abstract class UltraEditorProxyBase : UltraControlBase
    {
        #region Private Variables
        /// <summary>
        /// Built lazily by the ControlUIElement getter.
        /// </summary>
        private UltraEditorProxyUIElement mainElement = null;
        /// <summary>
        /// True only while Focus is running; it changes what Focused reports.
        /// </summary>
        private bool useBaseFocused = false;        
        // Some editors like the mask editor use focus to indicate that the full value 
        // should be displayed. When this was called from the OnLeave it shouldn't
        // attempt to re-enter the edit and restore focus.
        private bool isInOnLeave = false;	
        // This is needed in order for a CheckEditor being used as an
        // ultragrid editor to be unselected after displaying an
        // exit-edit-mode failure dialog. Otherwise, after clicking OK
        // the checkEdit would be highlighted. 
        private bool didExitEditModeFailOnLeave = false;
        /// <summary>
        /// Set in OnEnter and consumed in OnGotFocus.
        /// </summary>
        private bool didEnterEditModeFailOnEnter = false;

        private const int DefaultControlWidth = 120;
        private const int DefaultControlHeight = 20;
		#endregion //Private Variables

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the UltraEditorProxyBase control.
		/// </summary>
		public UltraEditorProxyBase()
        {
            // Lets the control use a transparent BackColor.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }
        #endregion //Constructor

        #region Base Class Overrides
        internal bool IsDesignMode { get { return this.DesignMode; } }

        /// <summary>
        /// Reports only this control's own focus, without the text box check done in Focused.
        /// </summary>
        internal bool IsFocused { get { return base.Focused; } }

        /// <summary>
        /// {Newly Exposed} Returns the owner of the embeddable editor.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public abstract EmbeddableEditorOwnerBase BaseOwner
        {
            get;
        }

        /// <summary>
        /// {Newly Exposed} Returns the UI Element containing this control's child elements.
        /// </summary>
        internal ControlUIElementBase MainElement { get { return this.ControlUIElement; } }

        // Queue the calls to enter/exit edit mode and focus. This optimize a lot of redundant
        // delayed focus invocations and the attempts to enter/exit edit mode from the OnGotFocus
        // and OnLeave. UltraGrid has its own mechanism of delaying focus so this only affects
        // the readonly editors such as the DateTimePicker.
        //
        private void DelayedInvokeEditorFocus( )
        {
            // This runs later through BeginInvoke, so the control may have been disposed or lost
            // focus in between.
            if ( this.IsDisposed || this.Disposing || null == this.Editor )
                return;

            // Focus may have moved elsewhere since the call was queued; taking it back then would
            // steal focus.
            if ( !this.ContainsFocus )
                return;

            if ( !this.Editor.IsInEditMode )
            {
                EmbeddableUIElementBase embeddableElement = 
                    this.ControlUIElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;

                // With no embeddable element yet there is nothing to enter edit mode on, so
                // nothing happens.
                if ( null != embeddableElement )
                    this.Editor.EnterEditMode( embeddableElement );
            }
            else
            {
                // Focus is moved only if the editor can take it and does not already have it,
                // avoiding redundant focus changes.
                if ( this.Editor.CanFocus && !this.Editor.Focused )
                    this.Editor.Focus( );
            }
        }				

        /// <summary>
        /// Returns the main UIElement associated with the control.
        /// </summary>
        protected override ControlUIElementBase ControlUIElement
        {
            get
            {
                // Created lazily on first access, after which the same element is always returned.
                if ( null == mainElement )
                    mainElement = new UltraEditorProxyUIElement( this );
				
                return mainElement;
            }
        }			

        /// <summary>
		/// Returns the default size for this control.
		/// </summary>
		protected override Size DefaultSize 
		{ 
			// 120 by 20 pixels when the designer or code gives no size.
			get { return new Size(DefaultControlWidth, DefaultControlHeight); }
		}
        #endregion //Base Class Overrides

        #region Focus

        /// <summary>
		/// Moves the input focus to this control.
		/// </summary>
		/// <returns>A boolean indicating if the control received input focus</returns>
		public bool Focus( )
		{
			// The previous value is restored in finally rather than set to false, so nested Focus
			// calls leave the outer call's state intact.
			bool oldValue = this.useBaseFocused;
			this.useBaseFocused = true;

			try
			{
				return base.Focus( );
			}
			finally
			{
				this.useBaseFocused = oldValue;
			}
		}        

		
        /// <summary>
		/// Returns a boolean indicating if this control has input focus.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This is part of the base WindowsForms.Control class. Returns true if the control 
		/// has focus, false otherwise.
		/// </para>
		/// <para class="note"><b>Note: </b> This function could be overridden in derived editor controls to return true 
		/// even when the control or any of its child controls do not have focus. For e.g. a DateTimePicker is a composite 
		/// control and has multiple constituents besides itself. If focus is placed within the calendar the
		/// Focused function should still return true, since the calendar is really a part of the DateTimePicker. 
		/// Besides, when the dropdown is closed, the DateTimePicker hides the calendar and makes itself 
		/// visible. We thus avoid a flicker when when the dropdown is opened or closed. This is also true of the 
		/// other composite controls like the MaskedEdit control, SuperCombo, etc.</para>
		/// </remarks>
		public override bool Focused 
		{
			get
			{
				// While Focus is running, only the control's own focus counts, so base.Focus sees
				// the true state rather than the text box's.
				if ( this.useBaseFocused )
                    return base.Focused;

                if ( base.Focused ) 
                    return true;

                // A focused text box inside an EditorWithText counts as focus on this control.
                if ( ( null != this.Editor ) && ( this.Editor is EditorWithText ) && 
                    ( null != ((EditorWithText)this.Editor).TextBox ) && ((EditorWithText)this.Editor).TextBox.Focused )
                    return true;

                return false;
			}
        }

		/// <summary>
		/// Attempts to move the input focus to the control.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected internal override bool FocusInternal( )
		{
                // Goes through Focus so the useBaseFocused guard applies.
                return this.Focus( );
		}       

		/// <summary>
		/// Overridden. Indicates whether the control should handle the charCode argument as an input character.
		/// </summary>
		/// <param name="charCode">The input character to evaluate.</param>
		/// <returns>False if the Shift key is pressed. Otherwise true.</returns>
		protected override bool IsInputChar( char charCode )
		{
			// Characters typed with Shift held are not treated as input characters here.
			if( ( Control.ModifierKeys & Keys.Shift ) == Keys.Shift )
				return false;

			return true;
		}

		#endregion Focus

		#region Events

		#region OnEnabledChanged

		/// <summary>
		/// OnEnabledChanged event handler, enables/disables the child elements.
		/// </summary>
		/// <param name="e">EventArgs object containing event information.</param>
		protected override void OnEnabledChanged( EventArgs e )
		{
			// Only child appearances change when enabled state changes, so child elements are not
			// repositioned.
			base.OnEnabledChanged( e );
			// Call DirtyChildElements instead of DirtyChildElements( true ) since we don't want to 
			// reposition child elements at this point.
			// 
			if ( null != this.ControlUIElement )
				this.ControlUIElement.DirtyChildElements( );
		}
		#endregion //OnEnabledChanged

		#region OnEnter

		/// <summary>
		/// Called when control is entered (i.e. gets focus).
		/// </summary>
		/// <param name="e">EventArgs object containing event information.</param>
		protected override void OnEnter( EventArgs e )
		{
			base.OnEnter( e );

			if ( null != this.ControlUIElement )
			{
				// Child elements are built first; the embeddable element searched for below may
				// not exist yet.
				this.ControlUIElement.VerifyChildElements( true );

				if ( ( null != this.Editor ) && !this.Editor.IsInEditMode && !this.Editor.IsEnteringEditMode )
				{
					EmbeddableUIElementBase embeddableElement = 
						this.ControlUIElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;
					if ( null != embeddableElement )
					{
                        // Track if we entered edit mode by interacting with the EnterEditMode result.
                        // 
                        this.didEnterEditModeFailOnEnter = !this.Editor.EnterEditMode( embeddableElement );
					}
				}
                // Handle case when we subsequently re-enter the proxy but wanted to make sure we
                // try the enter edit mode again.
                //
                else
                {
                    // Reset when no enter attempt is made, so a stale failure does not suppress
                    // the next GotFocus attempt.
                    this.didEnterEditModeFailOnEnter = false;
                }
			}
		}

		#endregion // OnEnter

		#region OnGotFocus
		/// <summary>
		/// GotFocus event handler, Enters Edit Mode. 
		/// </summary>
		/// <param name="e">EventArgs object containing event information.</param>
		protected override void OnGotFocus( EventArgs e )
		{
            // Some editors like the mask editor use focus to indicate that the full value 
            // should be displayed. When this was called from the OnLeave it shouldn't
            // attempt to re-enter the edit and restore focus.
            //
            if ( this.isInOnLeave )
                return;

            // Exit if we don't have the editor or editor is currently entering/exiting edit mode
            if (null == this.Editor ||
                 this.Editor.IsEnteringEditMode ||
                 this.Editor.IsExitingEditMode)
                return;

            // If we already tried to enter edit mode and it failed then we shouldn't
            // try again here. This should only occur if this proxy did not have focus
            // when the enter edit mode was first tried.
            //
            if (this.didEnterEditModeFailOnEnter)
            {
                // The failed attempt from OnEnter is consumed once: this focus event makes no
                // second attempt, and the next one will try again.
                this.didEnterEditModeFailOnEnter = false;
            }
            else
            { 
                if (this.Editor.IsInEditMode)
                {
                    if (this.Editor.CanFocus && !this.Editor.Focused)
                        this.Editor.Focus();
                }
                else
                {
                    if (null != this.ControlUIElement)
                    {
                        this.ControlUIElement.VerifyChildElements(true);

                        EmbeddableUIElementBase embeddableElement =
                            this.ControlUIElement.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;

                        if (null != embeddableElement)
                        {
                            // Prevent the control getting focus if enterEditMode fails.
                            if (!this.Editor.EnterEditMode(embeddableElement))
                                return;
                        }

                        // If the editor can take focus but still does not have it right after
                        // entering edit mode, edit mode is ended again.
                        if (this.Editor.CanFocus && !this.Editor.Focused)
                        {
                            // When the control receives focus and the editor cannot take focus
                            // we exit edit mode. Otherwise the editor might try to bring up dialog
                            // messages when the control isn't even visible.
                            //
                            this.Editor.ExitEditMode(false, true);
                        }
                    }
                }

				// The following is needed in order to for example to focus the calendar
				// when the calendar is shown and one of the controls in the calendar are
				// clicked on. For any control clicked on to receive focus, the focus has to
				// be placed on the dropdown control of the DateTimePicker otherwise we 
				// will receive an OnLostFocus on the DateTimePicker because the whole picker
				// does not have focus any more.
				//
                // Must not call when the useBaseFocused flag is true.  Focus will immediately
                // return to the proxy, and the original calling code will think that the proxy is
                // not focused.
                if (this.Editor is EditorWithText && this.IsFocused && !this.useBaseFocused)
					this.BeginInvoke( new MethodInvoker( this.DelayedInvokeEditorFocus ) );
            }

			base.OnGotFocus( e );
		}

		#endregion // OnGotFocus

		#region OnKeyDown
		/// <summary>
		/// Handles KeyDown event.
		/// </summary>
		/// <param name="e">Contains Event Information.</param>
		protected override void OnKeyDown( KeyEventArgs e )
		{
			// The base call raises the control's own event first; handling it there keeps the key
			// from the owner.
			base.OnKeyDown( e );

			// If the KeyDown event is handled, then return.
			if ( e.Handled )
				return;

			// Only keys the editor treats as input keys go to the owner; others stay with this
			// control.
			if ( null != this.Editor && this.Editor.IsInputKey( e.KeyData ) )
			{
                this.Owner.RaiseKeyDown( e );
            }
        }
		#endregion // OnKeyDown

		#region OnKeyPress
		/// <summary>
		/// Handles KeyPress event.
		/// </summary>
		/// <param name="e">Contains Event Information.</param>
		protected override void OnKeyPress( KeyPressEventArgs e )
		{
			base.OnKeyPress( e );

			// If the KeyPress event is handled, then return.
			if ( e.Handled )
				return;

            // Every unhandled character is sent to the owner, without the input-key check used for
            // KeyDown and KeyUp.
            this.Owner.RaiseKeyPress( e );
        }
		#endregion // OnKeyPress

		#region OnKeyUp
		/// <summary>
		/// Handles KeyUp event.
		/// </summary>
		/// <param name="e">Contains Event Information.</param>
		protected override void OnKeyUp( KeyEventArgs e )
		{
			base.OnKeyUp( e );

			// If the keyup event is handled then return.
			if ( e.Handled )
				return;

			if ( null != this.Editor && this.Editor.IsInputKey( e.KeyData ) )
			{
                this.Owner.RaiseKeyUp( e );
            }
        }
		#endregion // OnKeyUp

		#region OnLeave
		/// <summary>
		/// Leave event handler, exits Edit Mode if we are going to loose focus, 
		/// redraws the control appropriately when control loses focus.
		/// </summary>
		/// <param name="e">EventArgs object containing event information.</param>
		protected override void OnLeave( System.EventArgs e )
		{
            // Due to the delayed OnLeave for validation, it is possible to get a GotFocus
            // while waiting to process the OnLeave. When an exit edit mode occurs because 
            // of display of a dialog, the behavior is undefined because the proxy may still
            // have Focus. Here we'll ignore this.
            //
            if (this.isInOnLeave)
                return;

            try
            {
                // Set before any exit attempt so a GotFocus raised while the editor exits (for
                // example when it shows a dialog) returns early instead of re-entering edit mode.
                this.isInOnLeave = true;

                // Editors the owner keeps always in edit mode are left in edit mode when focus
                // leaves.
                if (null != this.Editor && this.Editor.IsInEditMode && !this.Owner.IsEditorAlwaysInEditMode(this.Editor))
			{
				// Track if we succeeded in exiting edit mode.
				//
				this.didExitEditModeFailOnLeave = !this.Editor.ExitEditMode( false, true );
				// Returning here skips base.OnLeave and the child repositioning, so the control
				// stays as it was; the finally block still clears isInOnLeave.
				if ( this.didExitEditModeFailOnLeave )
					return;
			}
			else
			{
				// Cleared when no exit was needed, so a failure from an earlier leave cannot go on
				// cancelling later validation.
				this.didExitEditModeFailOnLeave = false;
			}

            // Make sure all child elements get repositioned.
            this.ControlUIElement.DirtyChildElements(true);

			base.OnLeave( e );
            }
            finally
            {
                // Always cleared, including on the early return and on exceptions, or every later
                // GotFocus and OnLeave would be ignored.
                this.isInOnLeave = false;
		}
		}
		#endregion // OnLeave

		#region OnValidating

		/// <summary>
		/// Called when the control is validated.
		/// </summary>
		/// <param name="e">Event parameters.</param>
		protected override void OnValidating( CancelEventArgs e )
		{
			// A failed exit on leave cancels validation before the base handler runs, so
			// Validating subscribers never see a value the editor refused to commit. The flag is
			// only set by OnLeave and is cleared there on the next leave that needs no exit.
			if (this.didExitEditModeFailOnLeave)
			{
				e.Cancel = true;
				return;
			}

			base.OnValidating( e );

			if ( e.Cancel )
				return;

            // Check if editor is null
            if (null != this.Editor && this.Editor.IsInEditMode)
            {
                // Validation is cancelled whenever the editor refuses to leave edit mode, keeping
                // focus on the control until the value can be committed.
                e.Cancel = !this.Editor.ExitEditMode(false, true );
            }
        }		
		#endregion

		#endregion //Events

		#region Properties

		#region Protected

		#region Editor

		/// <summary>
		/// The embeddable editor object.
		/// </summary>
		public abstract EmbeddableEditorBase Editor
		{
			get;
		}
		#endregion //Editor

		#region Owner

		/// <summary>
		/// Returns the EmbeddableEditorOwnerBase object that's hosting the editor.
		/// </summary>
		protected internal abstract UltraEditorProxyOwnerBase Owner
		{
			get;
		}
		#endregion //Owner

		#region OwnerContext

		/// <summary>
		/// Returns the owner context.
		/// </summary>
		protected internal abstract object OwnerContext
		{
			get;
		}
		#endregion //OwnerContext

		#endregion //Protected

		#endregion //Properties
	}
	#endregion //UltraEditorProxyBase

	#region UltraEditorProxyUIElement

	/// <summary>
	/// Main UIElement for the control.
	/// </summary>
	public class UltraEditorProxyUIElement : ControlUIElementBase
	{
		#region Private Variables

		/// <summary>
		/// EmbeddableUIElementBase object associated with the control.
		/// </summary>
		protected EmbeddableUIElementBase lastElement;

		#endregion //Private Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the UltraEditorProxyUIElement control.
		/// </summary>
		/// <param name="editorProxy">A UltraEditorProxyBase control.</param>
		public UltraEditorProxyUIElement( UltraEditorProxyBase editorProxy ) : base( editorProxy, editorProxy )
		{
		}
		#endregion //Constructor

        #region Methods

        #region Private

        private UltraEditorProxyBase EditorProxy
        {
            // The element is constructed with the proxy as its control, so this cast holds for
            // elements made by the proxy.
            get { return (UltraEditorProxyBase)this.Control; }
        }

        #endregion

        #region Protected

        #region QueryEditElements

        /// <summary>
        /// Indicate if edit elements should be generated.
        /// </summary>
        /// <param name="includeEditElements">true to include the edit elements</param>
        /// <param name="reserveSpaceForEditElements">true if the element should try to allocate space for edit elements</param>
        protected virtual void QueryEditElements(out bool includeEditElements, out bool reserveSpaceForEditElements)
        {
            // By default edit elements are both included and given space; derived elements may
            // turn either off.
            includeEditElements = reserveSpaceForEditElements = true;
        }

        #endregion //QueryEditElements

        #region OnMouseEnter
        /// <summary>
        /// Called when the mouse enters the element
        /// </summary>
		protected override void OnMouseEnter()
		{
			// call base class first.
			//
            base.OnMouseEnter();

			// now dirty our child element so it updates the appearances of
			// the elements it manages.
			//
            if ( !this.EditorProxy.Owner.SuppressEnterLeaveInvalidation( this.EditorProxy.OwnerContext ) )
                this.DirtyChildElements();
		}
		#endregion //OnMouseEnter

		#region OnMouseLeave
        /// <summary>
        /// Called when the mouse leaves the element
        /// </summary>
		protected override void OnMouseLeave()
		{
			// call base class first.
			//
            base.OnMouseLeave();

			// now dirty our child element so it updates the appearances of
			// the elements it manages.
			//
            if ( !this.EditorProxy.Owner.SuppressEnterLeaveInvalidation( this.EditorProxy.OwnerContext ) )
                this.DirtyChildElements();
		}
		#endregion //OnMouseLeave

        #region PositionChildElements
        /// <summary>
        /// Reposition child elements of the element.
        /// </summary>
        protected override void PositionChildElements()
		{
            UltraEditorProxyBase editorProxy = this.EditorProxy;
            // Without an editor there is nothing to lay out, and existing child elements are left
            // as they are.
            if (editorProxy == null || editorProxy.Editor == null)
				return;

            // The previous collection is passed to PositionChildElementsHelper after being
            // cleared, so overrides receive it empty.
            UIElementsCollection oldChildElements = this.childElementsCollection;

            if (this.childElementsCollection != null)
                this.childElementsCollection.Clear();

			bool includeEditElements, reserveSpaceForEditElements;
            this.QueryEditElements(out includeEditElements, out reserveSpaceForEditElements);

            // The previous element is passed in so the editor can reuse it instead of building a
            // new one each layout.
            EmbeddableUIElementBase newLastElement = editorProxy.Editor.GetEmbeddableElement(this, editorProxy.Owner, editorProxy.OwnerContext, includeEditElements, reserveSpaceForEditElements, false, this.lastElement);
            this.lastElement = newLastElement;

			// Set the rect to be the rect insides the borders instead.
			//
			newLastElement.Rect = this.RectInsideBorders;

			// Make sure we add it last.
			//
			this.ChildElements.Add( newLastElement );

			// Runs after the editor element is added, so overrides can lay out further elements
			// around it.
			this.PositionChildElementsHelper( oldChildElements );
        }

        /// <summary>
        /// Used to position child elements. 
        /// </summary>
        /// <param name="oldChildElements">Original child element collection before the ClearUndisplayed( ) call.</param>
        protected virtual void PositionChildElementsHelper( UIElementsCollection oldChildElements )
		{
		}
        #endregion //PositionChildElements
        #endregion //Protected

        #endregion //Methods
    }
	#endregion //UltraEditorProxyUIElement
}
