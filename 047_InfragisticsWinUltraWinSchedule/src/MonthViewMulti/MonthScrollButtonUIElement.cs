#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	/// <summary>
	/// UI Element that represents a scroll button used to scroll the selection in the specified directions.
	/// </summary>
	public class MonthScrollButtonUIElement : MonthViewMultiScrollButtonUIElementBase
	{
		/// <summary>
		/// Initializes a new <see cref="MonthScrollButtonUIElement"/>
		/// </summary>
		/// <param name="parent">The parent element</param>
		/// <param name="scrollButtonType">Indicates that it will be used to scroll in the specified direction</param>
		public MonthScrollButtonUIElement( UIElement parent, ScrollButton scrollButtonType )
			: base( parent, scrollButtonType )
		{
		}

		/// <summary>
		/// Initalizes the appearance.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedPropFlags"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags )
		{
			// The application style has the last word
			this.MonthViewMulti.ResolveScrollButtonAppearanceHelper( MonthViewMultiScrollButtonType.Month,
				this.ScrollButtonType,  ref appearance, ref requestedPropFlags );

			// Now call the base implementation
			//
			base.InitAppearance( ref appearance, ref requestedPropFlags );
		}

		/// <summary>
		/// Called when the button has been clicked.  Processes the scroll actions.
		/// </summary>
		protected override void OnButtonClick()
		{
			// We want to delegate this to the UltraMonthViewMulti since thats the one
			// with the SelectedDate logic and only the one that knows which unit should
			// be used (month, week, year, etc.).
			//
			this.MonthViewMulti.ScrollMonths(this.ScrollButtonType);

            // When we reach the end of the months, we should disable the scroll buttons.
            // 
            if (!this.MonthViewMulti.CanScroll( MonthViewMultiScrollButtonType.Month, this.ScrollButtonType ))
            {
                // Scrolling has already happened, so the check asks whether a further scroll in
                // the same direction is still possible; when it is not, the button is switched off
                // right after the click that reached the end.
                this.Enabled = false;
                // A disabled element would otherwise keep the pressed and captured state from this
                // click, so the flags are cleared together with the disable.
                this.ResetCaptureFlags();
            }
		}
		
		#region ApplicationStylingRole

		/// <summary>
		/// Maps the scroll direction to the styling role used to resolve the application style; any
		/// value other than Left or Right falls back to the generic month scroll button role.
		/// </summary>
		internal override MonthViewMultiBaseApplicationStylingRole ApplicationStylingRole
		{
			get
			{
				ScrollButton button = this.ScrollButtonType;

				switch (button)
				{
					case ScrollButton.Left:
						return MonthViewMultiBaseApplicationStylingRole.MonthViewMultiMonthScrollButtonPrevious;
					case ScrollButton.Right:
						return MonthViewMultiBaseApplicationStylingRole.MonthViewMultiMonthScrollButtonNext;
					default:
						return MonthViewMultiBaseApplicationStylingRole.MonthViewMultiMonthScrollButton;
				}
			}
		}
		#endregion //ApplicationStylingRole

		#region Accessibility

		/// <summary>
		/// Returns an <see cref="AccessibleObject"/> for this button. For internal use only.
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				// The accessible object is created once and cached, so later calls return the same
				// instance.
				if (null == this.accessibleObject)
				{
					// Ensure accessibility instance is created for the right owner
					if (this.MonthViewMulti != null)
						this.accessibleObject = this.MonthViewMulti.CreateAccessibilityInstance(this);
					else
						this.accessibleObject = new MonthScrollButtonAccessibleObject(this).AccessibleObject;
				}

				return this.accessibleObject;
			}
		}


		/// <summary>
		/// Internal <see cref="AccessibleObject"/> implementation for this <see cref="UIElement"/>
		/// </summary>
		public class MonthScrollButtonAccessibleObject : AccessibleObjectWrapper
		{
			#region Private vars

			/// <summary>
			/// The element is kept so the accessible object can read its bounds, enabled state and
			/// owning control on each query.
			/// </summary>
			private MonthScrollButtonUIElement	monthScrollButtonUIElement;
			private ScrollButton				scrollButtonType;

			#endregion Private vars
			#region Constructor

			/// <summary>
			/// Constructor
			/// </summary>
			public MonthScrollButtonAccessibleObject( MonthScrollButtonUIElement monthScrollButtonUIElement ) 
			{
                // The parameter name passed to the exception differs from the actual parameter
                // name.
                if (null == monthScrollButtonUIElement)
                    throw new ArgumentNullException("scrollButton");


				this.monthScrollButtonUIElement = monthScrollButtonUIElement;

				// The direction is captured once here and is not re-read from the element later.
				this.scrollButtonType = monthScrollButtonUIElement.ScrollButtonType;
			}
			#endregion //Constructor

			#region MonthScrollButtonUIElement

			internal MonthScrollButtonUIElement MonthScrollButtonUIElement
			{
				get
				{
					return this.monthScrollButtonUIElement;
				}
			}
			#endregion //MonthScrollButtonUIElement

			#region ScrollButtonType

			internal System.Windows.Forms.ScrollButton ScrollButtonType
			{
				get
				{
					return this.scrollButtonType;
				}
			}

			#endregion // ScrollButtonType

			#region AccessibleObject implementation

			#region Bounds

			/// <summary>
			/// Gets the bounds of the accessible object, in screen coordinates.
			/// </summary>
			public override Rectangle Bounds
			{
				get 
				{
					UIElement element = this.MonthScrollButtonUIElement;
					// Without a control or its window handle there is nothing to map to screen
					// coordinates, so an empty rectangle is reported.
					Control control = element.Control;
					if( control == null || !control.IsHandleCreated )
						return Rectangle.Empty;

					// The clip rectangle is in control client coordinates; it is converted to
					// screen coordinates as the accessibility contract requires.
					return control.RectangleToScreen( element.ClipRect );
				}
			}

			#endregion Bounds

			#region DefaultAction

			/// <summary>
			/// Gets a string that describes the default action for the calendar
			/// </summary>
			public override string DefaultAction
			{
				get 
				{
					// Only Left and Right have an action text; any other direction yields an empty
					// string.
					switch ( this.ScrollButtonType )
					{
						case ScrollButton.Left:
							return Shared.SR.GetString( "Accessible_DefaultAction_ScrollPrevious" );
						case ScrollButton.Right:
							return Shared.SR.GetString( "Accessible_DefaultAction_ScrollNext" );
					}

					return string.Empty;
				}
			}

			#endregion DefaultAction

			#region Description

			/// <summary>
			/// Gets a description of the UI element's appearance.
			/// </summary>
			public override string Description
			{
				get 
				{
					string elementType = Shared.SR.GetString( "MonthScrollButtonUIElement_Accessibility_DisplayName" );

					// Any direction other than Left is described as scrolling to the next period.
					string elementDescription = this.monthScrollButtonUIElement.ScrollButtonType == ScrollButton.Left
						? Shared.SR.GetString( "Accessible_Name_ScrollPrevious" )
						: Shared.SR.GetString( "Accessible_Name_ScrollNext" );

					return string.Format( "{0}: {1}", elementType, elementDescription );
				}
			}

			#endregion Description

			#region DoDefaultAction

			/// <summary>
			/// Performs the default action of the scroll button.
			/// </summary>
			public override void DoDefaultAction()
			{
				UltraMonthViewMultiBase mvm = this.MonthScrollButtonUIElement.MonthViewMulti;

				// Without an owning calendar there is nothing to scroll, so the action is silently
				// ignored.
				if (null == mvm)
					return;

				// check if the element is enabled and can be clicked
				if ( this.MonthScrollButtonUIElement.Enabled &&
					 this.MonthScrollButtonUIElement.CanClickButton )
				{
					// Unlike a mouse click, this path does not re-check the scroll range or
					// disable the button after scrolling.
					mvm.ScrollMonths(this.ScrollButtonType);
				}
			}

			#endregion DoDefaultAction

			#region GetChild

			/// <summary>
			/// Returns the child associated with the specified index.
			/// </summary>
			/// <param name="index"></param>
			/// <returns></returns>
			public override AccessibleObject GetChild( int index )
			{
				return null;
			}

			#endregion GetChild

			#region GetChildCount

			/// <summary>
			/// Returns the number of children belonging to an accessible object.
			/// </summary>
			/// <returns>The number of children belonging to an accessible object.</returns>
			public override int GetChildCount()
			{
				return 0;
			}

			#endregion GetChildCount

			#region GetFocused

			/// <summary>
			/// Returns the currently focused UI Element
			/// </summary>
			/// <returns></returns>
			public override AccessibleObject GetFocused()
			{
				return null;
			}

			#endregion GetFocused

			#region GetMarshallingControl

			/// <summary>
			/// Returns the control for marshalling - defers to the owning control.
			/// </summary>
			/// <returns></returns>
			protected override System.Windows.Forms.Control GetMarshallingControl() 
			{
				// Calls are marshalled through the control hosting the element; the result may be
				// null when the element is not attached to a control.
				return this.MonthScrollButtonUIElement.Control as Control;
			}
		
			#endregion GetMarshallingControl

			#region GetSelected

			/// <summary>
			/// Returns the UI Element that currently has selection
			/// </summary>
			/// <returns></returns>
			public override AccessibleObject GetSelected()
			{
				return null;
			}

			#endregion GetSelected

			#region Help

			/// <summary>
			/// Gets a description of what the object does or how the object is used. (Overrides AccessibleObject.Help.)
			/// </summary>
			public override string Help
			{
				get { return null; }
			}
			
			#endregion Help


			#region HitTest

			/// <summary>
			/// Returns the accessible object at the x,y specified 
			/// </summary>
			/// <param name="x"></param>
			/// <param name="y"></param>
			/// <returns>AccessibleObject or null</returns>
			public override AccessibleObject HitTest( int x, int y )
			{
				return base.HitTest( x, y );
			}

			#endregion HitTest

			#region Name

			// NativeWindow will call this property's set accesser
			/// <summary>
			/// Gets or sets the name of the object. (Overrides AccessibleObject.Name.)
			/// </summary>
			public override string Name
			{
				get 
				{ 
					// A name assigned from outside wins; only when none was set is a name derived
					// from the scroll direction.
					if ( base.Name == null )
					{
						return this.MonthScrollButtonUIElement.ScrollButtonType == ScrollButton.Left
							? Shared.SR.GetString( "Accessible_Name_ScrollPrevious" )
							: Shared.SR.GetString( "Accessible_Name_ScrollNext" );
					}
					else
					{
						return base.Name;
					}
				}
				set
				{
					base.Name = value;        
				}
			}

			#endregion Name

			#region Navigate
		
			/// <summary>
			/// Navigates from the current object to another object.  (Overrides AccessibleObject.Navigate.)
			/// </summary>
			public override AccessibleObject Navigate( AccessibleNavigation navdir )
			{
				// Sibling and parent navigation is left to the element so that accessibility order
				// matches the layout of the view.
				return this.monthScrollButtonUIElement.AccessibilityNavigationHelper( navdir );
			}
			#endregion Navigate

			#region Parent

			/// <summary>
			/// Gets the parent of an accessible object. (Overrides AccessibleObject.Parent.)
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					Control control = this.MonthScrollButtonUIElement.Control;
					// The parent accessible object is only reachable once the control has a window
					// handle.
					if ( control == null || !control.IsHandleCreated )
						return null;

					return this.MonthScrollButtonUIElement.Control.AccessibilityObject;
				}
			}
			#endregion Parent

			#region Role
		
			/// <summary>
			/// Gets the role for this accessible object. (Overrides AccessibleObject.Role.)
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{                
					// we want to comunicate the fact that this is a push button
					return AccessibleRole.PushButton; 
				}
			}
			#endregion Role

			#region Select
		
			/// <summary>
			/// Modifies the selection or moves the keyboard focus of the accessible object. (Overrides AccessibleObject.Select.)
			/// </summary>
			public override void Select( AccessibleSelection flags )
			{
				// not supported since an end-user cannot actually select this item
			}
			#endregion Select

			#region SelectionMode

			/// <summary>
			/// Gets a value indicating whether the accessible object is selected. (Inherited from AccessibleObjectWrapper.)
			/// </summary>
			public override bool SelectionMode
			{
				get { return false; }
			}

			#endregion SelectionMode
		
			#region State
		
			/// <summary>
			/// Gets the state of this accessible object. (Overrides AccessibleObject.State.)
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates ret = AccessibleStates.None;

					// A disabled button is reported as unavailable, and the visibility check is
					// skipped in that case.
					if ( !this.monthScrollButtonUIElement.Enabled )
					{
						ret |= System.Windows.Forms.AccessibleStates.Unavailable;
					}
					else if ( this.MonthScrollButtonUIElement.MonthViewMulti != null &&
						!this.MonthScrollButtonUIElement.MonthViewMulti.MonthScrollButtonsVisibleResolved )
					{
						ret |= AccessibleStates.Invisible;
					}

					// An empty bounds rectangle means there is no handle or no control, so the
					// button is also reported as offscreen.
					if ( this.Bounds.IsEmpty )
						ret |= AccessibleStates.Offscreen;

					return ret;                
				}
			}
			#endregion State
		
			#region Value
		
			/// <summary>
			/// Gets or sets value of the accessible object
			/// </summary>
			public override string Value
			{
				get { return string.Empty; }
				set { }
			}
			#endregion Value

			#endregion AccessibleObject implementation
		}
		#endregion Accessibility
	}
}
