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
	public class YearScrollButtonUIElement : MonthViewMultiScrollButtonUIElementBase, IToolTipItem
	{
		/// <summary>
		/// Initializes a new <see cref="YearScrollButtonUIElement"/>
		/// </summary>
		/// <param name="parent">The parent element</param>
		/// <param name="scrollButtonType">Indicates that it will be used to scroll in the specified direction</param>
		public YearScrollButtonUIElement( UIElement parent, ScrollButton scrollButtonType ) : 
			base( parent, scrollButtonType )
		{
			// We need the tool tip information extension
			//
			this.Initialize();
		}

		/// <summary>
		/// Called during construction to initialize tooltips and any other functionality
		/// </summary>
		public override void Initialize( )
		{
			base.Initialize();
			// The element acts as its own tooltip provider, so GetToolTipInfo below supplies the
			// tooltip text.
			this.ToolTipItem = this;
		}
		
		#region InitAppearance

		/// <summary>
		/// Initalizes the appearance.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedPropFlags"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags )
		{
			// The application style has the last word
			this.MonthViewMulti.ResolveScrollButtonAppearanceHelper( MonthViewMultiScrollButtonType.Year,
				this.ScrollButtonType,  ref appearance, ref requestedPropFlags );

			// Now call the base implementation
			//
			base.InitAppearance( ref appearance, ref requestedPropFlags );
		}
		#endregion //InitAppearance

		#region OnButtonClick
		
		/// <summary>
		/// Called when the button has been clicked.  Processes the scroll actions.
		/// </summary>
		protected override void OnButtonClick()
		{
			// We want to delegate this to the UltraMonthViewMulti since thats the one
			// with the SelectedDate logic and only the one that knows which unit should
			// be used (month, week, year, etc.).
			//
			this.MonthViewMulti.ScrollYears(this.ScrollButtonType);

            // When we reach the end of the months, we should disable the scroll buttons.
            // 
            if (!this.MonthViewMulti.CanScroll( MonthViewMultiScrollButtonType.Year, this.ScrollButtonType ))
            {
                // Scrolling has already happened, so this asks whether one more step in the same
                // direction is possible; at the end of the range the button is switched off at
                // once.
                this.Enabled = false;
                // Clears the pressed and captured state from this click so that the disabled
                // button does not stay pressed.
                this.ResetCaptureFlags();
            }
		}
		#endregion //OnButtonClick
		
		#region ApplicationStylingRole

		internal override MonthViewMultiBaseApplicationStylingRole ApplicationStylingRole
		{
			get
			{
				ScrollButton button = this.ScrollButtonType;

				switch (button)
				{
					case ScrollButton.Left:
						return MonthViewMultiBaseApplicationStylingRole.MonthViewMultiYearScrollButtonPrevious;
					case ScrollButton.Right:
						return MonthViewMultiBaseApplicationStylingRole.MonthViewMultiYearScrollButtonNext;
					default:
						// Any direction other than Left or Right falls back to the generic year
						// scroll button role.
						return MonthViewMultiBaseApplicationStylingRole.MonthViewMultiYearScrollButton;
				}
			}
		}
		#endregion //ApplicationStylingRole

		#region DrawForeground
		
		/// <summary>
		/// Draws the little arrow on the button.
		/// </summary>
		/// <param name="drawParams"><see cref="UIElementDrawParams"/> structure providing information about how to draw the element.</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			this.DrawForegroundHelper( ref drawParams, false );
		}

		/// <summary>
		/// Draws a double chevron made of four offset copies of one arrow. With drawThemed set, the
		/// theme's scroll button colors are used only when the appearance supplies no color.
		/// </summary>
		private void DrawForegroundHelper( ref UIElementDrawParams drawParams, bool drawThemed )
		{
			// Don't use the themeed forecolor. Instead use the forecolor from the appearance data.
			//
			bool enabled = this.Enabled;
			Color fontColor = enabled ? drawParams.AppearanceData.ForeColor 
				: drawParams.AppearanceData.ForeColorDisabled;

			// Themed colors are only used when drawing the themed button and the appearance
			// supplies no color.
			//
			if ( drawThemed && fontColor.IsEmpty )
				fontColor = enabled ? XPThemes.Button.ScrollButtonForeColor 
					: XPThemes.Button.ScrollButtonForeColorDisabled;
			// The color is blended with the current draw alpha, so translucent drawing also
			// applies to the arrow.
			fontColor = drawParams.GetAlphaBlendColor( fontColor );

			Point [ ] points = new Point[3];

			ScrollButton buttonType = this.ScrollButtonType;
			Rectangle rect = this.RectInsideBorders;
			// Leaves a 4 pixel margin on each side; for a 20 by 20 inner rectangle the arrow spans
			// 12 by 12 pixels, with its tip at the center.
			rect.Inflate( -4, -4 );
			Point center = new Point( rect.Left + rect.Width / 2, rect.Top + rect.Height / 2 );

			// A Left arrow points left: the tip is at the center and the two open ends sit on the
			// right edge.
			if ( buttonType == ScrollButton.Left )
			{
				points[0] = center; 
				points[1] =	new Point( rect.Right, rect.Top );
				points[2] =	new Point( rect.Right, rect.Bottom );
			}
			else
			{
				points[0] =	center; 
				points[1] =	new Point( rect.Left, rect.Top );
				points[2] =	new Point( rect.Left, rect.Bottom );
			}

			Graphics g = drawParams.Graphics;
			// The sign mirrors the horizontal offsets so the chevron extends in the direction the
			// arrow points.
			int mult = buttonType == ScrollButton.Left ? -1 : 1;

			SmoothingMode oldTransform = g.SmoothingMode;

			try
			{
				using ( Pen pen = new Pen(fontColor) )
				{
					g.SmoothingMode = SmoothingMode.AntiAlias;

					int offset = 0;
					Point[] transPoints = new Point[3];
					for ( int i = 1; i <= 4; i++ )
					{
						// The offsets for the Right arrow are 0, -1, 2 and 3. The Left arrow first
						// gets 0, 1, -2 and -3, and each is then decreased by one, giving -1, 0,
						// -3 and -4. Each pair of adjacent lines thickens one of the two chevrons.
						if ( i == 1 ) offset = 0;
						if ( i == 2 ) offset = mult * -1;
						if ( i == 3 ) offset = mult * 2;
						if ( i == 4 ) offset = mult * 3;
						
						if ( buttonType == ScrollButton.Left )
							offset--;

						// The base points are copied fresh on every pass, so offsets never
						// accumulate between passes.
						transPoints[0] = points[0];
						transPoints[1] = points[1];
						transPoints[2] = points[2];

						transPoints[0].Offset( offset, 0 );
						transPoints[1].Offset( offset, 0 );
						transPoints[2].Offset( offset, 0 );

						g.DrawLine( pen, transPoints[0], transPoints[1] );
						g.DrawLine( pen, transPoints[0], transPoints[2] );
					}
				}
			}
			finally
			{
				// The caller's smoothing mode is restored even if drawing throws.
				g.SmoothingMode = oldTransform;
			}
		}
		#endregion //DrawForeground

		#region DrawTheme
		/// <summary>
		/// Draws the button using the windows xp theme.
		/// </summary>
		/// <param name="drawParams">Structure containing information about the draw </param>
		/// <returns>True if the theme could be drawn</returns>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, UnmanagedCode=true)]
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// The arrow is only drawn over the theme when the theme actually painted the thumb; on
			// false, the caller falls back to non-themed drawing, which draws the foreground
			// itself.
			bool ret = XPThemes.ScrollBar.DrawScrollThumb( Orientation.Horizontal, ref drawParams,
				this.Rect, drawParams.InvalidRect, this.ButtonState, false );

			if ( ret )
				this.DrawForegroundHelper( ref drawParams, true );
			return ret;
		}
		#endregion // DrawTheme

		#region IToolTipItem Members

		ToolTipInfo IToolTipItem.GetToolTipInfo( Point mousePosition, UIElement element, 
			UIElement previousToolTipElement, ToolTipInfo toolTipInfo )
		{
			UltraMonthViewMultiBase monthViewMulti = this.MonthViewMulti;
			if ( null == monthViewMulti )
				return toolTipInfo;

			// don't show the tip for disabled elements
			if ( false == this.Enabled)
				return toolTipInfo;

			// The format resource is checked first; when it is missing or empty, the caller's
			// tooltip info is returned unchanged and no tooltip text is set.
			string origTipText = Shared.SR.GetString( "YearScrollButtonUIElement_ToolTipText", string.Empty );
			if ( null == origTipText || 0 == origTipText.Length )
				return toolTipInfo;

			// Every year change has to be by at least one year. A bug in the synchronized
			// sm month calendar was causing the year change to be 0 and we were pluralizing
			// the tool text for it.
			// 
			int yearChange = monthViewMulti.YearScrollChangeResolved;
			// Picks the singular resource only for exactly one year, so a step of 5 uses the
			// plural resource.
			string yearChangeStr = yearChange == 1
				? Shared.SR.GetString( "LOC_Year", yearChange )
				: Shared.SR.GetString( "LOC_Years", yearChange );

			toolTipInfo.ToolTipText = Shared.SR.GetString( "YearScrollButtonUIElement_ToolTipText", yearChangeStr );

			Point location = Control.MousePosition;
			// Places the tip one cursor height below the mouse, so the cursor does not cover it.
			location.Offset(0, SystemInformation.CursorSize.Height);
			toolTipInfo.Location = location;

			return toolTipInfo;
		}

		#endregion

		#region Accessibility

		/// <summary>
		/// Returns an <see cref="AccessibleObject"/> for this button. For internal use only.
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				if (null == this.accessibleObject)
				{
					// Unlike the month button, the year button always creates its own accessible
					// object rather than asking the calendar for one.
					this.accessibleObject = new YearScrollButtonAccessibleObject( this ).AccessibleObject;
				}

				return this.accessibleObject;
			}
		}

		/// <summary>
		/// Internal <see cref="AccessibleObject"/> implementation for this <see cref="UIElement"/>
		/// </summary>
		public class YearScrollButtonAccessibleObject : AccessibleObjectWrapper
		{
			#region Private vars

			private YearScrollButtonUIElement		yearScrollButtonUIElement;

			#endregion Private vars

			#region Constructor

			/// <summary>
			/// Constructor
			/// </summary>
			public YearScrollButtonAccessibleObject( YearScrollButtonUIElement yearScrollButtonUIElement ) 
			{
				
				if ( yearScrollButtonUIElement == null ) 				
					throw new ArgumentNullException( "yearScrollButtonUIElement" );

				this.yearScrollButtonUIElement = yearScrollButtonUIElement;
			}

			#endregion Constructor

			#region AccessibleObject overrides

			#region Bounds

			/// <summary>
			/// Gets the bounds of the accessible object, in screen coordinates.
			/// </summary>
			public override Rectangle Bounds
			{
				get 
				{
					YearScrollButtonUIElement element = this.yearScrollButtonUIElement;

					// Return the 'empty' rect if we can't find the owning control
					//
					UltraMonthViewMultiBase monthViewMulti = element.MonthViewMulti;
					// Screen mapping goes through the calendar control itself. Without it, an
					// empty rectangle is reported, which also makes State report the button as
					// offscreen.
					if ( monthViewMulti == null )
						return Rectangle.Empty;

					return monthViewMulti.RectangleToScreen( element.ClipRect );
				}
			}

			#endregion Bounds

			#region Default Action

			/// <summary>
			/// Gets a string that describes the default action for the calendar
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					switch ( this.yearScrollButtonUIElement.ScrollButtonType )
					{
						case ScrollButton.Left:
							return Shared.SR.GetString( "Accessible_DefaultAction_ScrollPrevious" );
						case ScrollButton.Right:
							return Shared.SR.GetString( "Accessible_DefaultAction_ScrollNext" );
					}

					return string.Empty;
				}
			}

			#endregion Default Action

			#region Description

			/// <summary>
			/// Gets a description of the UI element's appearance.
			/// </summary>
			public override string Description
			{
				get 
				{
					string elementType = Shared.SR.GetString( "YearScrollButtonUIElement_Accessibility_DisplayName" );

					string elementDescription = this.yearScrollButtonUIElement.ScrollButtonType == ScrollButton.Left
						? Shared.SR.GetString( "Accessible_Name_ScrollPrevious" )
						: Shared.SR.GetString( "Accessible_Name_ScrollNext" );

					return string.Format( "{0}: {1}", elementType, elementDescription );
				}
			}

			#endregion Description

			#region DoDefaultAction

			/// <summary>
			/// Performs the specified default action.
			/// </summary>
			public override void DoDefaultAction()
			{
				// check if the element is enabled
				if ( false == this.yearScrollButtonUIElement.Enabled )
					return;

				UltraMonthViewMultiBase monthViewMulti = this.yearScrollButtonUIElement.MonthViewMulti;

				if ( null == monthViewMulti )
					return;

				// Unlike a mouse click, this path does not check CanClickButton and does not
				// disable the button at the end of the range.
				monthViewMulti.ScrollYears(this.yearScrollButtonUIElement.ScrollButtonType);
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
				return this.yearScrollButtonUIElement.MonthViewMulti;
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

			#endregion // HitTest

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
						return this.yearScrollButtonUIElement.ScrollButtonType == ScrollButton.Left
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
				return this.yearScrollButtonUIElement.AccessibilityNavigationHelper( navdir );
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
					Control control = this.yearScrollButtonUIElement.Control;
					if ( control == null || !control.IsHandleCreated )
						return null;

					return this.yearScrollButtonUIElement.Control.AccessibilityObject;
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
					if ( false == yearScrollButtonUIElement.Enabled )
					{
						ret |= AccessibleStates.Unavailable;
					}
					// Use YearScrollButtonsVisibleResolved instead of YearScrollButtonsVisible.
					// 
					else if ( null != yearScrollButtonUIElement.MonthViewMulti &&
						! yearScrollButtonUIElement.MonthViewMulti.YearScrollButtonsVisibleResolved )
					{
						ret |= AccessibleStates.Invisible;
					}

					if ( this.Bounds.IsEmpty )
						ret |= AccessibleStates.Offscreen;

					return ret;                
				}
			}
			#endregion State
		
			#region Value
		
			/// <summary>
			/// Gets or sets value of the accessible object. (Overrides AccessibleObject.Value.)
			/// </summary>
			public override string Value
			{
				get { return string.Empty; }

				// NativeWindow will call this property's set accesser 
				set {}
			}

			#endregion Value

			#endregion // AccessibleObject overrides
		}			
		#endregion //Accessibility
	}
}
