using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Security.Permissions;
using Infragistics.Win.Misc.UltraWinNavigationBar;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A UI element representing an action button of an UltraNavigationBar.
	/// </summary>
	public class ActionButtonUIElement : NavigationBarButtonUIElementBase, IAccessibleEntity
	{
		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="ActionButtonUIElement"/>.
		/// </summary>
		/// <param name="parentElement">The UI element that represents the parent in the UI element hierarchy</param>
		/// <param name="actionButton">The action button associated with this UI element</param>
		/// <seealso cref="ActionButtonUIElement.Initialize"/>
		public ActionButtonUIElement( UIElement parentElement, UltraNavigationBarActionButton actionButton )
			: base( parentElement )
		{
			this.Initialize( actionButton );
		}


		#endregion //ActionButtonUIElement

        #region Initialize

        /// <summary>
		/// Reinitializes the element
		/// </summary>
		/// <param name="actionButton">The new action button associated with this UI element</param>
		/// <seealso cref="ActionButtonUIElement(UIElement, UltraNavigationBarActionButton)"/>
		public void Initialize( UltraNavigationBarActionButton actionButton )
		{
			// The action button is stored as PrimaryContext; ActionButton reads it back with a
			// cast that returns null for any other type.
			this.PrimaryContext = actionButton;
		}
        #endregion //Initialize

        #region State

        /// <summary>
		/// Gets the logical state of the UI element.  e.g., Pressed, HotTracked, and/or Normal.
		/// </summary>
		/// <seealso cref="NavigationBarButtonUIState"/>
		public NavigationBarButtonUIState State
		{
			get
			{
				UIElementButtonState buttonState = this.ButtonState;
				NavigationBarButtonUIState state = NavigationBarButtonUIState.Normal;

				// Pressed requires both the mouse-down and mouse-over bits. Dragging off the
				// button keeps it down but no longer draws it as pressed.
				if ( ( buttonState & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver )
					state |= NavigationBarButtonUIState.Pressed;

				// Pressed and HotTracked are flags, so a pressed button under the cursor reports
				// both.
				if ( ( buttonState & UIElementButtonState.MouseOver ) == UIElementButtonState.MouseOver )
					state |= NavigationBarButtonUIState.HotTracked;

				return state;
			}
		}
		#endregion // State

        #region ActionButton

        /// <summary>
		/// Returns the <see cref="UltraNavigationBarActionButton"/> associated with this UI element.
		/// </summary>
		public UltraNavigationBarActionButton ActionButton
		{
			get
			{
				return this.PrimaryContext as UltraNavigationBarActionButton;
			}
		}
		#endregion // ActionButton

        #region RoleId

        internal override UltraNavigationBarApplicationStylingRole RoleId
		{
			get { return Infragistics.Win.Misc.UltraWinNavigationBar.UltraNavigationBarApplicationStylingRole.NavigationBarActionButton; }
		}
		#endregion // RoleId

		#region OnButtonStateChange

		/// <summary>
		/// Called when the state of this button UI element has changed.
		/// </summary>
		protected override void OnButtonStateChange()
		{
			// The children are re-laid out so the image shift for the pressed state follows every
			// state change.
			this.DirtyChildElements( true );
		}
		#endregion // OnButtonStateChange
		
		#region PositionChildElements

		internal override void PositionChildElements( UIElementsCollection oldElements, Rectangle rectInsideBorders )
		{
			UltraNavigationBar nb = this.NavigationBar;

			// position the image

			// first determine the image to use
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.Image;
			// Only the Image property is requested, because that is all the layout below needs.
			this.InitAppearance( ref appData, ref requestedProps );

			Image image = appData.GetImage( null );

			Size imageSize = nb.ImageSizeResolved;

			// Without a resolved image no child is added, and any old image element is dropped
			// with oldElements.
			if ( null != image )
			{
				NavigationBarImageUIElement imageElement = UIElement.ExtractExistingElement( 
					oldElements, typeof( NavigationBarImageUIElement ), true ) as NavigationBarImageUIElement;

				if ( null == imageElement )
					imageElement = new NavigationBarImageUIElement( this, image, imageSize );
				else
					imageElement.Initialize( image, imageSize );

				Rectangle rectImage = rectInsideBorders;

				rectImage.Size = imageSize;

				// The image is centred in the whole element rectangle, not only in
				// rectInsideBorders.
				NavigationBarUtilities.Draw.AdjustRect( ref rectImage, this.Rect, 
					HAlign.Center,
					VAlign.Middle );

				bool pressed = (this.State & NavigationBarButtonUIState.Pressed) == NavigationBarButtonUIState.Pressed;
				if(pressed)
				{
					// A pressed button moves its image one pixel right and down, so a 16x16 image
					// at (10,4) draws at (11,5).
					rectImage.X++;
					rectImage.Y++;
				}

				imageElement.Rect = rectImage;

				this.ChildElements.Add( imageElement );
			}
		}
		#endregion // PositionChildElements

		#region InitAppearance

		/// <summary>
		/// Resolves the appearance to use for the drawing this element.
		/// </summary>
		/// <param name="appearance">Default appearance data which attribute values should be overridden.</param>
		/// <param name="requestedProps">Flags indicating which attributes need to be resolved.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraNavigationBar nb = this.NavigationBar;
			
			Infragistics.Win.Misc.UltraWinNavigationBar.NavigationBarAppearanceManager appearanceManager = 
				nb == null ? null : nb.AppearanceManager;

			if ( null != appearanceManager )
				appearanceManager.ResolveActionButtonAppearance( this.ActionButton, ref appearance, ref requestedProps, this.State, true );
		}
		#endregion // InitAppearance

		#region OnClick

		/// <summary>
		/// Invoked when the element is clicked.
		/// </summary>
		protected internal override void OnClick()
		{
			base.OnClick();

            // If the element was clicked with the left mouse button then raise the ActionButtonClick event.
            //
            if ( (int)this.LastMouseButtonDown == (int)System.Windows.Forms.MouseButtons.Left )
			{
				UltraNavigationBar nb = this.NavigationBar;
				if ( null != nb )
					nb.OnActionButtonClick( this.ActionButton );
			}
		}
		#endregion // OnClick

		#region DisplayToolTip

		/// <summary>
		/// Displays the tooltip for this element.
		/// </summary>
		internal override void DisplayToolTip()
		{
			this.ActionButton.DisplayToolTip( NavigationBarUtilities.CursorLocationWithToolTipOffset );
		}
		#endregion // DisplayToolTip
		
		#region BorderStyle

		/// <summary>
		/// Overridden. Returns <see cref="UIElementBorderStyle.Raised"/>
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.Raised;
			}
		}
		#endregion // BorderStyle
		
		#region RectInsideBorders

		/// <summary>
		/// Overridden. Returns the rectangle inside the border of the element which can safely contain the text area.
		/// </summary>
		public override Rectangle RectInsideBorders
		{
			get 
			{
			
				UltraNavigationBar nb = this.NavigationBar;

				if ( null == nb )
					return base.RectInsideBorders;

				NavigationBarButtonUIState state = this.State;
				bool drawAsPressed = (state & NavigationBarButtonUIState.Pressed) == NavigationBarButtonUIState.Pressed;

				// The same border metrics as the previous-locations drop-down button are used, so
				// both buttons keep matching insets for each state.
				Margins margins = nb.Metrics.GetPreviousLocationsDropDownButtonBorders( drawAsPressed );

				Rectangle result = this.Rect;

				result.X += margins.Left;
				// Margins.Width is the sum of the left and right sides. With left 2 and right 3, X
				// moves by 2 and Width shrinks by 5.
				result.Width -= margins.Width;
				result.Y += margins.Top;
				result.Height -= margins.Height;

				return result;
			}
		}
		#endregion // RectInsideBorders

		#region DrawBorders

		/// <summary>
		/// Draws the borders for the element.
		/// </summary>
		/// <param name="drawParams">A <see cref="UIElementDrawParams"/> reference.</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			UltraNavigationBar nb = this.NavigationBar;

			if ( null == nb )
			{
				base.DrawBorders( ref drawParams );
				return;
			}

			AppearanceData appearanceData = drawParams.AppearanceData;
			Graphics graphics = drawParams.Graphics;

			Color borderColor = appearanceData.BorderColor;
			Color borderColor2 = appearanceData.BorderColor2;

			// When both border colors are transparent, no border is drawn at all.
			if ( borderColor == Color.Transparent && borderColor2 == Color.Transparent )
				return;


			NavigationBarButtonUIState state = this.State;
			bool isPressed = ( state & NavigationBarButtonUIState.Pressed ) == NavigationBarButtonUIState.Pressed;
			bool isHotTracked = ( state & NavigationBarButtonUIState.HotTracked ) == NavigationBarButtonUIState.HotTracked;

			//paint the middle line for a pressed element.
			Color borderMiddleColor = isPressed ? VistaColorScheme._LocationButton.GetPressedBorderColorMiddle( borderColor2 ) : Color.Empty;

			// paint the inner border line
			Color innerBorderColor = isPressed ? VistaColorScheme._LocationButton.GetPressedBorderColorInner( borderColor2 ) : VistaColorScheme._LocationButton.GetHotTrackBorderColorInner( borderColor2 );

			UltraNavigationBarActionButton actionButton = this.ActionButton;
			// With no action button attached, the inner right border is left off.
			bool drawInnerRightBorder = actionButton != null ? actionButton.HasInnerRightBorder : false;

			NavigationBarUtilities.Draw.DrawButtonBordersHelper( graphics, this.Rect,
				borderColor, borderMiddleColor, innerBorderColor,
				isPressed, isHotTracked,
				false, // don't draw the left border.
				drawInnerRightBorder,
				true ); // never doing anything different    with the right outer border.
		}
		#endregion // DrawBorders

		#region IAccessibleEntity  Members

		bool IAccessibleEntity.Collapsed
		{
			get { return false; }
		}

		bool IAccessibleEntity.Expanded
		{
			get { return false; }
		}

		bool IAccessibleEntity.Focused
		{
			get 
			{
				UltraNavigationBar nb = this.NavigationBar;

				if ( null == nb )
					return false;

				// Compared by identity with this element's accessibility instance, so focus
				// belongs only to the instance the bar currently reports.
				return nb.NavigationBarAccessibilityObject.GetFocused() == this.AccessibilityInstance;
			}
		}

		bool IAccessibleEntity.HotTracked
		{
			get 
			{ 
				NavigationBarButtonUIState state =	this.State;
				return (state & NavigationBarButtonUIState.HotTracked) == NavigationBarButtonUIState.HotTracked;
			}
		}

		bool IAccessibleEntity.Pressed
		{
			get 
			{ 
				NavigationBarButtonUIState state =	this.State;
				return (state & NavigationBarButtonUIState.Pressed) == NavigationBarButtonUIState.Pressed;
			}
		}

		bool IAccessibleEntity.Visible
		{
			get { return this.ActionButton.Visible; }
		}

		AccessibleRole IAccessibleEntity.AccessibleRole
		{
			get { return AccessibleRole.PushButton; }
		}

		string IAccessibleEntity.DisplayName
		{
			get { return SR.GetString( "ActionButtonUIElementAccessibleObject_DisplayName" ); }
		}

		string IAccessibleEntity.Name
		{
			get 
			{
				string displayName = ((IAccessibleEntity)this).DisplayName;

				// ToolTipText is read through Length with no null check, so it is expected to be
				// non-null.
				string toolTipText = this.ActionButton.ToolTipText;

				// With display name "Button" and tooltip "Back", the result is: Button 'Back'.
				if ( toolTipText.Length > 0 )
					return string.Format( "{0} '{1}'", displayName, toolTipText );

				return displayName;
			}
		}

		string IAccessibleEntity.Description
		{
			get { return SR.GetString( "ActionButtonUIElementAccessibleObject_Description" ); }
		}

		string IAccessibleEntity.DefaultAction
		{
			get { return SR.GetString( "NavigationBarButtonElementAccessibleObject_DefaultAction" ); }
		}

		void IAccessibleEntity.DoDefaultAction()
		{
			// Goes through OnClick, so ActionButtonClick fires here only if LastMouseButtonDown is
			// still Left.
			this.OnClick();
		}


		#endregion
	}
}
