using System;
using System.Drawing;
using System.ComponentModel;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinEditors;

using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
	/// <summary>
	/// Class that represents the spin button image around the spin button.
	/// </summary>
	public class SpinButtonUIElement : Infragistics.Win.SpinButtonUIElement
	{
		/// <summary>
		/// This field stays null when the element sits in neither the calendar combo control nor a
		/// CalendarComboEditor element. In that case clicks do nothing and CanSpin defers to the
		/// base class.
		/// </summary>
		private	UltraCalendarCombo	calendarCombo;

		/// <summary>
		/// Creates a new instance of the spin button element.
		/// </summary>
		public SpinButtonUIElement( UIElement parent, int autoRepeatDelay, int initialDelay )
			: base( Orientation.Vertical, parent, autoRepeatDelay, initialDelay )
		{
			// Inside the control itself, the owning control is the calendar combo.
			this.calendarCombo	= this.Control as UltraCalendarCombo;

			if ( this.calendarCombo == null )
			{
				// Get the owning CalendarCombo if we're not in a control element
                
                if (this.Parent is EmbeddableUIElementBase)
                {
                    // When embedded, for example in a grid cell, the owning combo is reached
                    // through the editor instead. A parent with any other editor leaves the field
                    // null.
                    if ((this.Parent as EmbeddableUIElementBase).Editor is Infragistics.Win.UltraWinSchedule.CalendarCombo.CalendarComboEditor)
                    {
                        this.calendarCombo = (((EmbeddableUIElementBase)this.Parent).Editor as Infragistics.Win.UltraWinSchedule.CalendarCombo.CalendarComboEditor).CalendarComboControl;
                    }
                }
            }

			// Set after resolving the owner so it applies whichever way the element was hosted.
			this.AlwaysDrawHorizontalInTouchMode = true;
		}

		#region Protected overrides

		#region SpinButtonClick

		/// <summary>
		/// Invoked when a spin button is clicked.
		/// </summary>
		/// <param name="direction">Direction of the spin</param>
		protected override void SpinButtonClick(ScrollButton direction)
		{

			// With no owning combo there is nothing to spin.
			if ( this.calendarCombo == null )
				return;
			
			// Get the parent SpinButton (if any) and check editor and control for
			// IsReadOnly and Enabled properties of the owner and parent (owner) context
			//
            if ( this.Parent is EmbeddableUIElementBase )
            {
                // A read-only or disabled owner context swallows the click before it reaches the
                // combo. This repeats the CanSpin test because a click can arrive without CanSpin
                // having been asked.
                EmbeddableUIElementBase parent = (EmbeddableUIElementBase)this.Parent as EmbeddableUIElementBase;

                if (parent.Owner.IsReadOnly(parent.OwnerContext)
                    || !parent.Owner.IsEnabled(parent.OwnerContext))
                    return;
            }
				
			this.calendarCombo.Spin( direction );
		}
		#endregion //SpinButtonClick

		#region CanSpin

		/// <summary>
		/// Determines if a spin is allowed
		/// </summary>
		protected override bool CanSpin(ScrollButton direction)
		{
			// Get the parent SpinButton (if any) and check editor and control for
			// IsReadOnly and Enabled properties of the owner and parent (owner) context
			//
            if ( this.Parent is EmbeddableUIElementBase )
            {
                EmbeddableUIElementBase parent = (EmbeddableUIElementBase)this.Parent as EmbeddableUIElementBase;

                // Read-only or disabled owner contexts disable both directions, whether or not a
                // combo was found.
                if (parent.Owner.IsReadOnly(parent.OwnerContext)
                    || !parent.Owner.IsEnabled(parent.OwnerContext))
                    return false;
            }
			
			// This fallback only runs when no combo was resolved; otherwise the combo decides per
			// direction.
			if ( this.calendarCombo == null )
				return base.CanSpin( direction );

			return this.calendarCombo.CanSpin( direction );
		}
		#endregion //CanSpin

		#region ButtonStyle
		/// <summary>
		/// Retrieves the style of the button based on what is being displayed in the combo
		/// </summary>
		protected override UIElementButtonStyle ButtonStyle 
		{
			get
			{
				// Only an editor element of the calendar combo supplies a style. Any other host
				// gets Default.
				EmbeddableUIElementBase ancestor = this.GetAncestor( typeof( CalendarComboEditorUIElement ) ) as CalendarComboEditorUIElement;
				if ( ancestor == null )
					return UIElementButtonStyle.Default;

				UIElementButtonStyle style = UIElementButtonStyle.Default;

				ancestor.Owner.GetButtonStyle(ancestor.OwnerContext, out style);

				// Default from the owner is turned into Button, so an embedded spin button is
				// never drawn with the base default style.
				if ( style == UIElementButtonStyle.Default )
					style = UIElementButtonStyle.Button;

				return style;
			}
		}
		#endregion //ButtonStyle

		#region ButtonStyleInternal
		/// <summary>
		/// Exposes the protected style to the child scroll buttons, which draw with their parent's
		/// style.
		/// </summary>
		internal UIElementButtonStyle ButtonStyleInternal
		{
			get
			{
				return this.ButtonStyle;
			}
		}
		#endregion //ButtonStyleInternal

		#region InitAppearance

		/// <summary>
		/// Initializes an <see cref="Infragistics.Win.AppearanceData"/> structure with
		/// the element's resolved appearance properties.
		/// </summary>
		/// <param name="appearance">An <see cref="AppearanceData"/> (passed by reference) structure to be initialized with the element's resolved appearance.</param>
		/// <param name="requestedProps">Specifies the properties for which values are required.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			EmbeddableUIElementBase ancestor = this.GetAncestor( typeof( CalendarComboEditorUIElement ) ) as CalendarComboEditorUIElement;
			if ( ancestor == null )
			{
				base.InitAppearance( ref appearance, ref requestedProps );
				return;
			}

			// The owner resolves the Button area appearance first. Only properties it left unset
			// receive the fallbacks below.
			ancestor.Owner.ResolveAppearance( ancestor.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Button, ancestor.IsHotTracking );
			
			// If the BackColor and ForeColor prop hasn't been set, set it to its
			// old default.
			// 
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				// Clearing the flag after assigning the colour keeps the base InitAppearance from
				// overwriting it.
				appearance.BackColor = System.Drawing.SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				bool isDisabled = false;
				bool isReadOnly = false;
				CalendarComboEditorUIElement calendarComboElement =
					this.GetAncestor(typeof(CalendarComboEditorUIElement)) as CalendarComboEditorUIElement;
				if (calendarComboElement != null)
				{
					// When the ancestor is missing, both flags stay false and the normal text
					// colour is used. In practice the ancestor exists here, since a missing one
					// returned earlier.
					isDisabled = !calendarComboElement.Owner.IsEnabled(calendarComboElement.OwnerContext);
					isReadOnly = calendarComboElement.Owner.IsReadOnly(calendarComboElement.OwnerContext);
				}

				// Disabled and read-only both dim the arrows, matching the spin refusal in
				// CanSpin.
				if (isDisabled || isReadOnly)
					appearance.ForeColor = SystemColors.ControlDark;
				else
                    appearance.ForeColor = SystemColors.ControlText;
				
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion InitAppearance
		
		#region OnMouseDown

		/// <summary>
		/// Gives the element a chance to handle pre mouse down.
		/// </summary>
		/// <param name="e">The mouse arguments</param>
		/// <param name="adjustableArea">If the mouse down event occurs in an area which has a resizing cursor this will be true.</param>
		/// <param name="captureMouseForElement">The element that should receive the mouse capture</param>
		/// <returns>Returns true if the element needs to cancel this mouse down.</returns>
		/// <remarks>
		/// <p class="body">The <see cref="Infragistics.Win.EmbeddableElementBase.OnMouseDown"/> method is called when a mouse down is about to occur. This method  
		/// performed two key actions. The first is to facilitate cancelling the mouse event. By  
		/// returning false the default actions (such as routing the message on) are cancelled. In  
		/// addition this method performs setting the capture of the mouse to a specific element so that  
		/// it will continue to receive these events. The <b>captureMouseForElement</b> should be set to  
		/// the element to receive the mouse events. By default this will be the element which the mouse  
		/// down occurred on.</p>
		/// </remarks>
		protected override bool OnMouseDown ( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// The mouse-down event is only raised when the direct parent is the calendar combo
			// editor element. A deeper nesting goes straight to the base class.
			CalendarComboEditorUIElement calendarComboEditorUIElement = this.Parent as CalendarComboEditorUIElement;
            
            if ( calendarComboEditorUIElement == null )
				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			// The editor's mouse-down event is raised before the enabled check, so listeners see
			// clicks even on a disabled owner.
			bool baseRetVal = calendarComboEditorUIElement.RaiseMouseDownEvent( calendarComboEditorUIElement, e, e.Button == MouseButtons.Left );

			if ( !calendarComboEditorUIElement.Owner.IsEnabled( calendarComboEditorUIElement.OwnerContext ) )
				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			if ( e.Button == MouseButtons.Left )
			{
				// A left click outside edit mode enters edit mode when the owner asks for it.
				if ( !calendarComboEditorUIElement.Editor.IsInEditMode && 
					calendarComboEditorUIElement.Owner.EnterEditModeOnClick(calendarComboEditorUIElement.OwnerContext ) )
				{
					calendarComboEditorUIElement.Editor.EnterEditMode( calendarComboEditorUIElement );
				}

				// If edit mode could not be entered, the base handling, including spin and
				// capture, is skipped, and the event's result is returned instead.
				if ( !calendarComboEditorUIElement.Editor.IsInEditMode )
					return baseRetVal;
			}

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		#endregion OnMouseDown


		#region CreateSpinScrollButton

		/// <summary>
		/// Virtual method called from the constructor to create a spin scroll button.
		/// </summary>
		/// <param name="direction">Scroll direction for the spin scroll button.</param>
		/// <param name="autoRepeatDelay">Amount of time between auto repeat events.</param>
		/// <param name="initialDelay">Amount of time between initial mouse down and first auto repeat event.</param>
		/// <param name="buttonType">The type of the spin button.</param>
		/// <returns>A newly created <see cref="Infragistics.Win.SpinScrollButtonUIElement"/>.</returns>
		protected override SpinScrollButtonUIElement CreateSpinScrollButton(ScrollButton direction, int autoRepeatDelay, int initialDelay, SpinButtonTypes buttonType)
		{
			// The buttonType argument is passed on so the button is drawn and behaves with the
			// requested type.
			return new CalendarComboSpinScrollButtonUIElement(this, direction, autoRepeatDelay, initialDelay, buttonType);
		}

		#endregion // CreateSpinScrollButton

		#endregion //Protected overrides
	}
}
namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
	/// <summary>
	/// Spin scroll button element used by the calendar combo's spin buttons.
	/// </summary>
	public class CalendarComboSpinScrollButtonUIElement : EditorButtonSpinScrollButtonUIElementBase
	{
		/// <summary>
		/// Component constructor
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="direction"></param>
		/// <param name="autoRepeatDelay"></param>
		/// <param name="initialDelay"></param>
		/// <param name="buttonType"></param>
		/// <remarks>
		/// <para class="note"><b>Note:</b>&nbsp;This is the overload that the framework uses to create a spin scroll button. 
		/// If you want to create spin scroll button instance without having to call any virtual methods, 
		/// use the overload that doesn't take in buttonType parameter.</para>
		/// </remarks>
		public CalendarComboSpinScrollButtonUIElement( SpinButtonUIElement parent, ScrollButton direction, int autoRepeatDelay, int initialDelay, SpinButtonTypes buttonType )
			: base( parent, direction, autoRepeatDelay, initialDelay, buttonType ) {}

		/// <summary>
		/// Component constructor that sets its explicit parent
		/// </summary>
		/// <param name="parent">The parent UI element.</param>
		/// <param name="direction">The ScrollButton direction to display</param>
		/// <param name="autoRepeatDelay">The interval at which the AutoSpin event is fired.</param>
		/// <param name="initialDelay">The amount of time the spin button must be pressed before the control begins incrementing.</param>
		/// <remarks>
		/// <para class="note"><b>Note:</b>&nbsp;This is the overload that the spin framework uses to create a spin scroll button. 
		/// If you want to create spin scroll button instance without having to call any virtual methods, 
		/// use the overload that takes in the button type as well.</para>
		/// </remarks>
		public CalendarComboSpinScrollButtonUIElement( SpinButtonUIElement parent, ScrollButton direction, int autoRepeatDelay, int initialDelay )
			: base( parent, direction, autoRepeatDelay, initialDelay )
		{
		}

		#region GetButtonStyle

		/// <summary>
		/// Returns the button style that is used to draw the border of the buttons.
		/// </summary>
		/// <returns>A UIElementButtonStyle instance representing the border style of this button.</returns>
		protected override UIElementButtonStyle GetButtonStyle()
		{
			// This assumes the parent is always the calendar combo's SpinButtonUIElement, which
			// CreateSpinScrollButton guarantees. Under any other parent this dereferences null.
			SpinButtonUIElement parent = Parent as SpinButtonUIElement;
			return parent.ButtonStyleInternal;
		}
		#endregion //GetButtonStyle
	}
}
namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
	/// <summary>
	/// Summary description for UltraCalendarComboUIElement.
	/// </summary>
	public class UltraCalendarComboUIElement : ControlUIElementBase
	{
		/// <summary>
		/// Created lazily on first layout and then reused across every PositionChildElements call.
		/// </summary>
		private CalendarComboEditorUIElement calendarComboElement;

		/// <summary>
		/// Creates a new instance of the UltraCalendarComboUIElement
		/// </summary>
		/// <param name="owningControl"></param>
		public UltraCalendarComboUIElement( UltraCalendarCombo owningControl )
			: base( owningControl, owningControl )
		{
		}

		/// <summary>
		/// The <see cref="UltraCalendarCombo"/> instance
		/// </summary>
		public UltraCalendarCombo UltraCalendarCombo
		{
			get
			{
				return (UltraCalendarCombo)this.UltraControl;
			}
		}

		#region CalendarComboElement

		private CalendarComboEditorUIElement CalendarComboElement
		{
			get
			{
				if ( this.calendarComboElement == null )
				{
					// Built once against the control's current embeddable owner and editor.
					// Replacing either on the control later is not picked up by this cached
					// element.
					this.calendarComboElement = new CalendarComboEditorUIElement(
						this,
						this.UltraCalendarCombo.EmbeddableOwner,
						this.UltraCalendarCombo.Editor,
						null,
						true,
						false,
                        true,false);
				}

				return this.calendarComboElement;
			}
		}

		#endregion //CalendarComboElement
		
		#region BorderStyle

		/// <summary>
		/// Returns the style of the border
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.None;
			}
		}
		#endregion BorderStyle

		#region InitAppearance
		/// <summary>
		/// Initializes an <see cref="Infragistics.Win.AppearanceData"/> 
		/// structure with the element's resolved appearance properties.
		/// </summary>
		/// <param name="appearance">An <see cref="AppearanceData"/> (passed by reference) structure to be initialized with the element's resolved appearance.</param>
		/// <param name="requestedProps">Specifies the properties for which values are required.</param>
		/// <remarks>
		/// <p class="body">For performance reasons, only the specified properties are initialized in the appearance.</p>
		/// <p class="body">Note that properties not requested in the <paramref name="requestedProps"/> parameter may or may not be initialized.</p>
		/// <seealso cref="Infragistics.Win.EmbeddableElementBase.InitAppearance" />
		/// </remarks>
		protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			this.UltraCalendarCombo.ResolveAppearance(ref appearance, ref requestedProps);
			base.InitAppearance (ref appearance, ref requestedProps);
		}
		#endregion //InitAppearance	
        
		#region PositionChildElements

		/// <summary>
		/// Positions the child elements of this element
		/// </summary>
		protected override void PositionChildElements()
		{
			// The single child is re-added on every layout and sized to the area inside the
			// borders. With the border style None, this is the whole element.
			this.ChildElements.Clear( );
			
			UIElement embeddableElement = this.CalendarComboElement;
			embeddableElement.Rect = this.RectInsideBorders;

			this.ChildElements.Add( embeddableElement );
						
		}
		#endregion // PositionChildElements

		#region KeyActionMappings

		/// <summary>
		/// The KeyActionMappings for this control
		/// </summary>
		protected override KeyActionMappingsBase KeyActionMappings
		{
			get
			{
				return this.UltraCalendarCombo.KeyActionMappings;
			}
		}

		#endregion KeyActionMappings
		
		#region CurrentState

		/// <summary>
		/// Returns the current state of the control
		/// </summary>
		protected override long CurrentState
		{
			get
			{
				// The state flags go through int before widening to long, so any flag above bit 31
				// would be lost.
				return (int)this.UltraCalendarCombo.CurrentState;
			}
		}

		#endregion CurrentState

		#region PerformKeyAction

		/// <summary>
		/// Performs the specified key action
		/// </summary>
		/// <param name="actionCode">The code of action to perform</param>
		/// <param name="shift">True if the user is holding the shift key</param>
		/// <param name="control">True if the user is holding the control key</param>
		protected override bool PerformKeyAction( Enum actionCode , bool shift, bool control )
		{
            // The base class passes only values from this control's own mappings, so the cast to
            // CalendarComboAction holds.
            return this.UltraCalendarCombo.PerformAction((CalendarComboAction)actionCode, shift, control);
		}
		#endregion PerformKeyAction
		
		#region DrawBackColor

		/// <summary>
		/// Overridable method invoked to do the background drawing. In the base class we draw the background
		/// gradient if one exists
		/// </summary>
		/// <param name="drawParams">The draw parameters</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// don't allow base level fills so we don't overwrite the dropdown UIElement
			return;
		}
		#endregion DrawBackColor

        #region OnPreMouseDown

        /// <summary>
        /// Invoked when the mouse button is pressed.
        /// </summary>
        /// <param name="msgInfo">Message information.</param>
        /// <remarks> This method will be invoked prior to label being clicked on the element.</remarks>
        /// <returns></returns>
        protected override bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
        {
            // do the standard click handling if the form is already active. otherwise let the click
            // get by on the control and then do stand click handling afterwards since we
            // want the mouse down to get all of the way through before we handling it
            System.Windows.Forms.Control control = this.Control;
            // Focusing on pre-mouse-down lets the click reach the child elements with the control
            // already focused.
            if (control.Enabled == true &&
                control.ContainsFocus == false)
            {
                // If focusing did not give the control focus, as when the click activates the
                // application, the click is consumed rather than passed on.
                ScheduleUtilities.FocusIGControl(control);

                // if the call to FocusIGControl is the one that activated the app then eat the click.
                // this is compatible with the way that windows inputs do it
                if (control.ContainsFocus == false)
                    return true;
            }
            
            return base.OnPreMouseDown(ref msgInfo);
        }
        #endregion //OnPreMouseDown

        #region UIRole

        /// <summary>
        /// Returns the role associated with the element
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                // Both casts are unchecked. A control that is not an UltraCalendarCombo, or a role
                // of another type, throws here.
                UltraCalendarCombo ultraCalendarCombo = this.Control as UltraCalendarCombo;
                UltraCalendarComboRole role = ultraCalendarCombo.ComponentRole as UltraCalendarComboRole;

                return role.GetRole(UltraWinSchedule.CalendarCombo.CalendarComboApplicationStylingRole.CalendarComboControlArea);
            }
        }
        #endregion //UIRole

        #region RightToLeft

        /// <summary>
        /// Returns the RightToLeft property of the control
        /// </summary>
        public override RightToLeft RightToLeft
        {
            get
            {
                // Taken straight from the hosting control, so the layout follows its RightToLeft
                // setting.
                return this.Control.RightToLeft;
            }
        }
        #endregion //RightToLeft
    }
}
