using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using Infragistics.Win;
namespace Infragistics.Win.Misc
{
    /// <summary>
    /// UIElement that represents a GroupBox's ContentArea border.  This is a child element of
    /// <see cref="GroupBoxContentAreaUIElement"/>
    /// </summary>
    public class GroupBoxContentAreaBorderUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of this class.
		/// </summary>
		/// <param name="parent">The parent UIElement.</param>
		public GroupBoxContentAreaBorderUIElement( GroupBoxContentAreaUIElement parent ) : base( (UIElement)parent ) { }
		#endregion //Constructor

		#region Main Public Interface (members)

		#region BorderSides

		/// <summary>
		/// Overridden (new).  Gets and sets a bitwise OR combination of Forms.Border3DSide flags that indicate which borders are three dimensional.
		/// </summary>
		public override Border3DSide BorderSides
		{
			// Only the sides needed by the header-only and parallel styles are reported. Rounded,
			// None and forced-rectangular styles report All, and these sides drive which line the
			// header styles draw.
			get
			{
				// If we dont have a groupbox yet, return the default value of All.
				if ( this.GroupBox == null )
					return Border3DSide.All;

				GroupBoxBorderStyle border = this.GroupBox.BorderStyleResolved;

				// <quote> Specifies that all specially handled BorderStyle types will be drawn using the 'Rectangular' BorderStyle instead. </quote>
				if ( this.GroupBox.BordersAreRectangular || border == GroupBoxBorderStyle.Rounded || border == GroupBoxBorderStyle.None )
					return Border3DSide.All;
				
				// If we reach here, the header can be on the left, top, right or bottom side. But all the borders that apply when the header is
				// horizontal would also apply when the header is on the left or right sides. For example when the header is on the left side,
				// we need to draw the right and left borders only for Parallel, ParallelDoubleSolid, ParallelSolid.
				// Also when the header is on the top, we have to draw the top and bottom border. And when it is on the bottom, we have to 
				// draw the bottom and top borders. And when it is on the left or right side we have to draw the right and left borders.
				if ( this.GroupBox.HeaderIsHorizontal )
				{
					// Parallel styles draw the two sides parallel to the header: top and bottom
					// for a horizontal header, left and right for a vertical one.
					if ( this.GroupBox.BordersAreParallel )
						return Border3DSide.Top | Border3DSide.Bottom;
					else if ( this.GroupBox.BordersAreHeaderOnly )
					{
						// Header-only styles draw just the side that carries the header.
						if ( this.GroupBox.HeaderIsOnTop )
							return Border3DSide.Top;
						else
							return Border3DSide.Bottom;
					}
				}
				else
				{
					// If header is vertical which means on the left or right...
					if ( this.GroupBox.BordersAreParallel )
						return Border3DSide.Left | Border3DSide.Right;
					else if ( this.GroupBox.BordersAreHeaderOnly )
					{
						if ( this.GroupBox.HeaderIsOnLeft )
							return Border3DSide.Left;
						else
							return Border3DSide.Right;
					}
				}

				// if nothing else is applicable, return all
				return Border3DSide.All;
			}

			set
			{
				// Setting goes to the base value, but the getter never reads it, so assigning has
				// no effect on what this property returns.
				base.BorderSides = value;
			}
		}
		#endregion //BorderSides	

		#region Region

		/// <summary>
		/// Overridden. Retrieves a 'Region' object that represents the border's entire region.
		/// </summary>
		public override Region Region
		{
			get
			{
				UltraGroupBox ultraGroupBox = this.GroupBox;

				// Some of the border look weird if we draw them in the entire region, but we need the entire region
				// created for blending.
				// So rules about the region.
				// 1. Always do the things in base class when the header is inside the border, because that is how the header border region is retrieved.
				//		Returning another region would not be good in this case.
				// 2. Same thing for HeaderOutside because we draw a rectangle in this situation.
				// So returning the entire region should only happen when header is on the border and none of the above conditions are satisfied.

				// Only the border and header elements should return an empty/null region. The logic
				// in the control was relying on this behavior.
				//
				if ( ultraGroupBox == null || ultraGroupBox.HeaderIsInsideBorder || ultraGroupBox.HeaderIsOutsideBorder )
					return base.Region;

				Region returnRegion = null;

				try
				{
					// The rectangle is inflated by one pixel on each side so the region also
					// covers the outermost border pixels; e.g. Rect (10,10,100,50) gives a region
					// of (9,9,102,52).
					returnRegion = new Region( Rectangle.Inflate( this.Rect, 1, 1 ) );

					if (ultraGroupBox.UIElement == null || ultraGroupBox.UIElement.Header == null)
						return returnRegion;

					// Exclude header from region when the header border style is included
					if ( ultraGroupBox.HeaderBorderStyleResolved != UIElementBorderStyle.None )
					{	
						// With a header border style the whole header rectangle is cut out, so the
						// content border never paints over the header frame.
						returnRegion.Exclude( this.GroupBox.UIElement.Header.Rect );
					}
					else
					{
						// Without a header border only the header's child elements are cut out, so
						// the border line still runs through the parts of the header they do not
						// cover.
						UIElementsCollection headerchildren = ultraGroupBox.UIElement.Header.ChildElements;
						foreach ( UIElement child in headerchildren )
						{
							Region childRegion = child.Region;
							// Region.Exclude leaves the child's region untouched, so the child
							// region is still ours to dispose on the next line.
							returnRegion.Exclude( childRegion );
							// Each child's Region is disposed once it has been excluded, so the
							// loop leaves no region objects for the garbage collector to reclaim
							// later.
							childRegion.Dispose();							
						}						

						// When there is an expansion indicator in the center position and there is some 
						// caption text then the borders intersect
						UltraExpandableGroupBox ultraExpandableGrpBox = ultraGroupBox as UltraExpandableGroupBox;
						if (ultraExpandableGrpBox != null && ultraExpandableGrpBox.ExpansionIndicatorResolved !=GroupBoxExpansionIndicator.None 
							&& ultraExpandableGrpBox.HasCaptionText)							
						{
							// The caption and indicator regions are cut out one by one, which can
							// leave a strip of border between them; this also cuts out the
							// rectangle spanning both.
							this.ClipSpaceBetweenCaptionAndExpansionIndicator(ultraExpandableGrpBox, returnRegion);
						}
					}
					// The caller receives a new Region on each get, so each returned region has to
					// be disposed by whoever uses it.
					return returnRegion;
				}
				catch (Exception)
				{
					// Any failure while building the region falls back to the base region, so a
					// paint pass never fails because of this property.
					return base.Region;
				}
			}
		}
		#endregion //Region

		#endregion //Main Public Interface (members)

		#region Draw methods (overriden)

		/// <summary>
		/// Overridden. Called to draw the element's background color.
		/// </summary>
		/// <param name="drawParams">A UiElementDrawParams object containing common values needed by most drawing methods.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams ) { }

		/// <summary>
		/// Overridden. Called to draw the element's background image.
		/// </summary>
		/// <param name="drawParams">A UiElementDrawParams object containing common values needed by most drawing methods.</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams ) { }

		/// <summary>
		/// Overridden. Called to draw the element's borders.
		/// </summary>
		/// <param name="drawParams">A UiElementDrawParams object containing common values needed by most drawing methods.</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			// Styles with no case here, such as None, draw no border at all.
			switch ( this.GroupBox.BorderStyleResolved )
			{
				case GroupBoxBorderStyle.Rounded :
					this.DrawRoundedBorders( ref drawParams );
					break;

				case GroupBoxBorderStyle.Header3D :
					this.DrawHeader3DBorders( ref drawParams );
					break;

				case GroupBoxBorderStyle.HeaderDoubleSolid :
					this.DrawHeaderDoubleSolidBorders( ref drawParams );
					break;

				case GroupBoxBorderStyle.HeaderSolid :
					this.DrawHeaderSolidBorders( ref drawParams );
					break;

				case GroupBoxBorderStyle.Parallel3D :
					this.DrawParallel3DBorders( ref drawParams );
					break;

				case GroupBoxBorderStyle.ParallelDoubleSolid :
					this.DrawParallelDoubleSolidBorders( ref drawParams );
					break;

				case GroupBoxBorderStyle.ParallelSolid :
					this.DrawParallelSolidBorders( ref drawParams );
					break;

				case GroupBoxBorderStyle.Rectangular3D :
					this.DrawRectangular3DBorders( ref drawParams );
					break;

				case GroupBoxBorderStyle.RectangularDoubleSolid :
					this.DrawRectangularDoubleSolidBorders( ref drawParams );
					break;

				case GroupBoxBorderStyle.RectangularInset :
					this.DrawRectangularInsetBorders( ref drawParams );
					break;
					
				case GroupBoxBorderStyle.RectangularRaised:
				case GroupBoxBorderStyle.Form:
					this.DrawRectangularRaisedBorders( ref drawParams );
					break;

				case GroupBoxBorderStyle.RectangularSolid :
					this.DrawRectangularSolidBorders( ref drawParams );
					break;
			}
		}
		#endregion //Draw methods (overriden)

		#region InitAppearance (overridden)

		/// <summary>
		/// Overridden. Initializes elements appearance.
		/// </summary>
		/// <param name="appearance">AppearanceData struct to be initialized.</param>
		/// <param name="requestedProps">AppearancePropFlags value to determine which properties need to be resolved. Property values that need to be resolved should be set to AppearancePropFlags.Resolved(notifies request to resolve these props and shares info which ones need to be resolved).  Those property values that should be left uninitialized should be set to AppearancePropFlags.Compute (this property allows us to notify a request to resolve these properties).</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.GroupBox.ResolveContentAreaAppearance( ref appearance, ref requestedProps );
		}
		#endregion //InitAppearance (overridden)

		#region ClipSelf

		/// <summary>
		/// Returns true.
		/// </summary>
		protected override bool ClipSelf 
		{
			get
			{return true;}
		}
		#endregion //ClipSelf


		#region Control, ContentArea & GroupBox

		/// <summary>
		/// Retrieves the ContentArea(UIElement) associated with the control this element belongs to.
		/// </summary>
		internal GroupBoxContentAreaUIElement ContentArea
		{
			get 
			{ 
				return this.Parent as GroupBoxContentAreaUIElement; 
			}
		}

		/// <summary>
		/// Retrieves the GroupBox associated with the control this element belongs to.
		/// </summary>
		internal UltraGroupBox GroupBox
		{
			get 
			{
				// This assumes the parent is always a GroupBoxContentAreaUIElement. Any other
				// parent makes the cast yield null and throws here, so even the null check in
				// BorderSides cannot guard against it.
				return ( this.Parent as GroupBoxContentAreaUIElement ).GroupBox;
			}
		}
		#endregion //GroupBox

		#region Methods For Drawing Different BorderStyles

		/// <summary>
		/// The points are inset one pixel from Rect, and the far edges are pulled in by 2 or 3
		/// pixels, so the second line of the 3D pair still lands inside the element. The Right line
		/// runs from bottom to top.
		/// </summary>
		private void GetStartAndEndPointsFor3DBorderLine( out Point ptStart, out Point ptEnd, Border3DSide borderSides )
		{
			switch ( borderSides )
			{
				// The border is on the top
				case Border3DSide.Top :
					ptStart = new Point( this.Rect.Left + 1, this.Rect.Top + 1 );
					ptEnd = new Point( this.Rect.Right - 2, this.Rect.Top + 1 );
					break;

				// Bottom border
				case Border3DSide.Bottom :
					ptStart = new Point( this.Rect.Left + 1, this.Rect.Bottom - 2 );
					ptEnd = new Point( this.Rect.Right - 2, this.Rect.Bottom - 2 );
					break;

				// Left border
				case Border3DSide.Left :
					ptStart = new Point( this.Rect.Left + 1, this.Rect.Top + 1 );
					ptEnd = new Point( this.Rect.Left + 1, this.Rect.Bottom );
					break;

				// Right border
				case Border3DSide.Right :
					ptStart = new Point( this.Rect.Right - 3, this.Rect.Bottom );
					ptEnd = new Point( this.Rect.Right - 3, this.Rect.Top + 1 );
					break;

				// A combination of flags such as All matches no single side and yields an empty
				// segment at the origin.
				default :
					ptStart = Point.Empty;
					ptEnd = Point.Empty;
					break;

			}
		}

		private Pen GetDarkDarkPen( ref UIElementDrawParams drawParams )
		{
			// A custom BorderColor3DBase is used with graded pen types. The system Control colour
			// falls back to the stock system pens, so the default theme matches other system
			// controls.
			if ( drawParams.AppearanceData.BorderColor3DBase != SystemColors.Control )
			{
				return drawParams.GetPen( DrawCache.PenType.SolidPen6, drawParams.AppearanceData.BorderColor3DBase );
			}
			else
				return SystemPens.ControlDarkDark;
		}

		private Pen GetDarkPen( ref UIElementDrawParams drawParams )
		{
			if ( drawParams.AppearanceData.BorderColor3DBase != SystemColors.Control )
			{
				return drawParams.GetPen( DrawCache.PenType.SolidPen5, drawParams.AppearanceData.BorderColor3DBase );
			}
			else
				return SystemPens.ControlDark;
		}

		private Pen GetLightLightPen( ref UIElementDrawParams drawParams )
		{
			if ( drawParams.AppearanceData.BorderColor3DBase != SystemColors.Control )
			{
				return drawParams.GetPen( DrawCache.PenType.SolidPen4, drawParams.AppearanceData.BorderColor3DBase );
			}
			else
				return SystemPens.ControlLightLight;
		}

		private Pen GetLightPen( ref UIElementDrawParams drawParams )
		{
			if ( drawParams.AppearanceData.BorderColor3DBase != SystemColors.Control )
			{
				return drawParams.GetPen( DrawCache.PenType.SolidPen3, drawParams.AppearanceData.BorderColor3DBase );
			}
			else
				return SystemPens.ControlLight;
		}

		/// <summary>
		/// The second line is drawn one pixel inward: downward for a horizontal line, rightward for
		/// a vertical one. Which pen comes first decides whether the edge looks sunken or raised.
		/// </summary>
		private void Draw3DLine( ref UIElementDrawParams drawParams, Point ptStart, Point ptEnd, bool darkLineFirst )
		{
			// Using Dark first because it represents the underlying control and the interface on the lighter side
			bool isHorizontalLine = ( ptStart.Y == ptEnd.Y );
			int horizOffset = ( isHorizontalLine == true ) ? 0 : 1;
			int vertOffset = ( isHorizontalLine == true ) ? 1 : 0;

			Pen primaryColor = GetDarkPen( ref drawParams );
			Pen secondaryColor = GetLightLightPen( ref drawParams );

			drawParams.Graphics.DrawLine( ( darkLineFirst == true ) ? primaryColor : secondaryColor, ptStart, ptEnd );
			ptStart.Offset( horizOffset, vertOffset );
			ptEnd.Offset( horizOffset, vertOffset );
			drawParams.Graphics.DrawLine( ( darkLineFirst == true ) ? secondaryColor : primaryColor, ptStart, ptEnd );
		}
		#endregion //Methods For Drawing Different BorderStyles

		#region Methods for drawing 3D borders

		private void Draw3DBordersHelper( ref UIElementDrawParams drawParams, Border3DSide borderSides, bool darkLineFirst )
		{
			Point ptStart;
			Point ptEnd;

			this.GetStartAndEndPointsFor3DBorderLine( out ptStart, out ptEnd, borderSides );
			this.Draw3DLine( ref drawParams, ptStart, ptEnd, darkLineFirst );
		}

		private void DrawHeader3DBorders( ref UIElementDrawParams drawParams )
		{
			// Draw the appropriate border.
			this.Draw3DBordersHelper( ref drawParams, this.BorderSides, true );
		}

		private void DrawParallel3DBorders( ref UIElementDrawParams drawParams )
		{
			// Draw the header border first
			if ( this.GroupBox.HeaderIsHorizontal )
			{
				this.Draw3DBordersHelper( ref drawParams, Border3DSide.Top, true );
				// The opposite side is drawn light-first, so the two parallel lines form a
				// mirrored pair of shading.
				this.Draw3DBordersHelper( ref drawParams, Border3DSide.Bottom, false );
			}
			else
			{	// Header is vertical, therefore borders should be right and left.
				this.Draw3DBordersHelper( ref drawParams, Border3DSide.Left, true );
				this.Draw3DBordersHelper( ref drawParams, Border3DSide.Right, false );
			}
		}

		private void DrawRectangular3DBorders( ref UIElementDrawParams drawParams )
		{
			///////////////////////////////////////////////////////
			// Get the four corner points
			///////////////////////////////////////////////////////
			Rectangle rectEmbossed = new Rectangle( this.Rect.X + 1, this.Rect.Y + 1, this.Rect.Width - 4, this.Rect.Height - 4 );

			Point ptTopLeft = new Point( rectEmbossed.Left, rectEmbossed.Top );
			Point ptTopRight = new Point( rectEmbossed.Right, rectEmbossed.Top );
			Point ptBottomLeft = new Point( rectEmbossed.Left, rectEmbossed.Bottom );
			Point ptBottomRight = new Point( rectEmbossed.Right, rectEmbossed.Bottom );

			///////////////////////////////////////////////////
			// Draw the dark lines first
			///////////////////////////////////////////////////
			Pen penToUse = this.GetDarkPen( ref drawParams );
			drawParams.Graphics.DrawLine( penToUse, ptTopLeft, ptTopRight );
			drawParams.Graphics.DrawLine( penToUse, ptBottomRight, ptTopRight );
			drawParams.Graphics.DrawLine( penToUse, ptBottomLeft, ptBottomRight );
			drawParams.Graphics.DrawLine( penToUse, ptTopLeft, ptBottomLeft );

			///////////////////////////////////////////////
			// Draw the light lines around the dark lines
			///////////////////////////////////////////////
			penToUse = this.GetLightLightPen( ref drawParams );
			ptTopLeft.Offset( 1, 1 );
			ptTopRight.Offset( 1, 0 );
			ptBottomLeft.Offset( 0, 1 );
			ptBottomRight.Offset( 1, 1 );

			Point pt;
			pt = ptTopRight;
			// The top light line is stopped two pixels short and one pixel down from the top-right
			// corner, so it does not cover the dark corner pixel.
			pt.Offset( -2, 1 );
			drawParams.Graphics.DrawLine( penToUse, ptTopLeft, pt );
			drawParams.Graphics.DrawLine( penToUse, ptBottomRight, ptTopRight );
			drawParams.Graphics.DrawLine( penToUse, ptBottomLeft, ptBottomRight );

			pt = ptBottomLeft;
			pt.Offset( 1, -2 );
			drawParams.Graphics.DrawLine( penToUse, ptTopLeft, pt );
		}
		#endregion //Methods for drawing 3D borders

		#region Methods for drawing different types of solid borders

		/// <summary>
		/// The inner line is moved 2 pixels toward the content from the outer line. With shorten
		/// set, it is also pulled in 2 pixels at each end so it does not cross the inner lines of
		/// the neighbouring sides. Only the rectangular style, where all four sides meet, passes
		/// true.
		/// </summary>
		private void GetStartAndEndPointsForInnerSolidLine( ref Point ptStart, ref Point ptEnd, Border3DSide borderSides, bool shorten )
		{
			int leftOffset = 0;
			int topOffset = 0;
			int rightOffset = 0;
			int bottomOffset = 0;

			// Oops - the inner lines were too long. So we need to just shorten under one condition.
			// Previously, they were all shortened which meant they were shorter than they needed to be.
			// You can only see the shortened ones because the shadows of the groupbox would cover the 
			// corner.
			int offset = 2;

			// The border is on the top
			switch ( borderSides )
			{
				case Border3DSide.Top :
					if ( shorten == true )
					{
						leftOffset = offset;
						rightOffset = -offset;
					}

					topOffset = offset;
					bottomOffset = offset;
					break;

				case Border3DSide.Bottom :
					if ( shorten == true )
					{
						leftOffset = offset;
						rightOffset = -offset;
					}

					topOffset = -offset;
					bottomOffset = -offset;
					break;

				case Border3DSide.Left :
					leftOffset = offset;
					rightOffset = offset;

					if ( shorten == true )
					{
						topOffset = offset;
						bottomOffset = -offset;
					}
					break;

				case Border3DSide.Right :
					leftOffset = -offset;
					rightOffset = -offset;

					if ( shorten == true )
					{
						topOffset = -offset;
						bottomOffset = offset;
					}
					break;

				default :
					break;
			}

			ptStart.Offset( leftOffset, topOffset );
			ptEnd.Offset( rightOffset, bottomOffset );
		}

		private void GetStartAndEndPointsForOuterSolidLine( out Point ptStart, out Point ptEnd, Border3DSide borderSides ) // Get RECT
		{
			// The outer line sits one pixel inside Rect at top and left, and two pixels inside at
			// right and bottom, matching the 3D line positions.
			int top = this.Rect.Top + 1;
			int left = this.Rect.Left + 1;
			int right = this.Rect.Right - 2;
			int bottom = this.Rect.Bottom - 2;

			// The border is on the top
			switch ( borderSides )
			{
				case Border3DSide.Top :
					ptStart = new Point( left, top );
					ptEnd = new Point( right, top );
					break;

				case Border3DSide.Bottom :
					ptStart = new Point( left, bottom );
					ptEnd = new Point( right, bottom );
					break;

				case Border3DSide.Left :
					ptStart = new Point( left, top );
					ptEnd = new Point( left, bottom );
					break;

				case Border3DSide.Right :
					// The Right segment runs from bottom to top, and the inner-line offsets for
					// Right assume this direction.
					ptStart = new Point( right, bottom );
					ptEnd = new Point( right, top );
					break;

				default :
					ptStart = Point.Empty;
					ptEnd = Point.Empty;
					break;
			}
		}
		#endregion //Methods for drawing different types of solid borders

		#region Methods for drawing DoubleSolid borders

		private void DrawDoubleSolidBordersHelper( ref UIElementDrawParams drawParams, Border3DSide borderSide, bool shortenInnerLine )
		{
			///////////////////////////////////////////
			// Draw the outer lines of the double-solid lines
			///////////////////////////////////////////
			// The borders to draw.  
			Point ptStart;
			Point ptEnd;

			this.GetStartAndEndPointsForOuterSolidLine( out ptStart, out ptEnd, borderSide );

			// Draw the double solid borders.
			this.DrawSolidLine( ref drawParams, ptStart, ptEnd, borderSide );

			///////////////////////////////////////////
			// Draw the inner lines of the double-solid lines
			///////////////////////////////////////////			
			// Now get the inner border to draw.

			this.GetStartAndEndPointsForInnerSolidLine( ref ptStart, ref ptEnd, borderSide, shortenInnerLine );

			// Draw the double solid borders.
			this.DrawSolidLine( ref drawParams, ptStart, ptEnd, borderSide );
		}

		private void DrawHeaderDoubleSolidBorders( ref UIElementDrawParams drawParams )
		{
			// Draw the appropriate border.
			this.DrawDoubleSolidBordersHelper( ref drawParams, this.BorderSides, false );
		}

		private void DrawParallelDoubleSolidBorders( ref UIElementDrawParams drawParams )
		{
			// Draw the top border first.
			if ( this.GroupBox.HeaderIsHorizontal )
			{
				// Draw the inner lines for parallel - This draws a solid line across the group box.
				this.DrawDoubleSolidBordersHelper( ref drawParams, Border3DSide.Top, false );

				// Oppsite of Top
				this.DrawDoubleSolidBordersHelper( ref drawParams, Border3DSide.Bottom, false );
			}
			else
			{	// Values of this.BorderSides should be right and left.
				this.DrawDoubleSolidBordersHelper( ref drawParams, Border3DSide.Left, false );

				// Oppsite of Left
				this.DrawDoubleSolidBordersHelper( ref drawParams, Border3DSide.Right, false );
			}
			
		}

		private void DrawRectangularDoubleSolidBorders( ref UIElementDrawParams drawParams )
		{
			// Each side is drawn with a shortened inner line, so the four inner lines meet at the
			// corners without crossing each other.
			Border3DSide[] borderSides = { Border3DSide.Top, Border3DSide.Right, Border3DSide.Bottom, Border3DSide.Left };

			foreach ( Border3DSide borderSide in borderSides )
			{
				// Draw the appropriate border.
				this.DrawDoubleSolidBordersHelper( ref drawParams, borderSide, true );	
			}
			
		}
		#endregion //Methods for drawing DoubleSolid borders

		#region Methods for drawing Rectangular borders

		private void DrawRectangularInsetBorders( ref UIElementDrawParams drawParams )
		{
			///////////////////////////////////////////////////////////////
			// Block diagram for the points that are specified for drawing
			//
			//	y	x1 x2
			//	y1	----
			//  	! z !
			//	y2  ! z !
			//      ! z !
			//	y3  --ÿz ÿ
			//		ÿ	zÿ
			//	y4	ÿÿÿÿ
			///////////////////////////////////////////////////////////////
			
			// 6 pixels around the control
			Rectangle rectEmbossed = new Rectangle( this.Rect.X + 1, this.Rect.Y + 1, this.Rect.Width - 4, this.Rect.Height - 3 );

			Point y = rectEmbossed.Location;
			Point z = new Point( rectEmbossed.Right - 1, rectEmbossed.Top );
			Point x1 = new Point( rectEmbossed.Right, rectEmbossed.Top );
			Point x2 = new Point( rectEmbossed.Left + 1, rectEmbossed.Top + 1 );
			Point y1 = new Point( rectEmbossed.Right - 2, rectEmbossed.Top + 1 );
			Point z1 = new Point( rectEmbossed.Right - 1, rectEmbossed.Top + 1 );
			Point x3 = new Point( rectEmbossed.Left + 1, rectEmbossed.Bottom - 2 );
			Point y2 = new Point( rectEmbossed.Left, rectEmbossed.Bottom - 1 );
			Point x = new Point( rectEmbossed.Left + 1, rectEmbossed.Bottom - 1 );
			Point xx = new Point( rectEmbossed.Right - 1, rectEmbossed.Bottom - 1 );
			Point yy = new Point( rectEmbossed.Left, rectEmbossed.Bottom );
			Point zz = new Point( rectEmbossed.Right, rectEmbossed.Bottom );

			/////////////////////////////////////////////////////////////////////
			// Draw the pixels that are not part of the outer borders
			///////////////////////////////////////////////////////////////////// 
			// As you can see from the above picture, the region specified by
			// y1, y3, x3, z can be eliminated. And we can draw the other
			// three borders. 
			// It is not neccassary to do an Offset(1,1) to each of these poitns
			// since Y already points to the beginning of our rect.
			// Since we already have a diagram with the borders, we can draw 
			// them first and get rid of the four pixel comparisions that would
			// otherwise be needed for the 4 outlets - y1, y3, x3, z.
			Pen lightLight = GetLightLightPen( ref drawParams );
			Pen lightPen = GetLightPen( ref drawParams );
			Pen darkPen = GetDarkPen( ref drawParams );
			Pen darkDarkPen =  GetDarkDarkPen( ref drawParams );

			// The inner pair uses the darkest pens and the outer top and left edge uses the dark
			// pen, so the area looks sunken. The raised style swaps the light and dark pens.
			drawParams.Graphics.DrawLine( darkDarkPen, x2, y1 );
			drawParams.Graphics.DrawLine( darkDarkPen, x2, x3 );
			drawParams.Graphics.DrawLine( darkPen, y, z );
			drawParams.Graphics.DrawLine( darkPen, y, y2 );
			drawParams.Graphics.DrawLine( lightPen, x, xx );
			drawParams.Graphics.DrawLine( lightPen, xx, z1 );
			drawParams.Graphics.DrawLine( lightLight, yy, zz );
			drawParams.Graphics.DrawLine( lightLight, zz, x1 );

		}

		private void DrawRectangularRaisedBorders( ref UIElementDrawParams drawParams )
		{
			///////////////////////////////////////////////////////////////
			// Block diagram for the points that are specified for drawing
			//
			//	y	x1 x2
			//	y1	----
			//  	! z !
			//	y2  ! z !
			//      ! z !
			//	y3  --ÿz ÿ
			//		ÿ	zÿ
			//	y4	ÿÿÿÿ
			///////////////////////////////////////////////////////////////

			// 6 pixels around the control
			Rectangle rectEmbossed = new Rectangle( this.Rect.X + 1, this.Rect.Y + 1, this.Rect.Width - 4, this.Rect.Height - 3 );

			Point y = rectEmbossed.Location;
			Point z = new Point( rectEmbossed.Right - 1, rectEmbossed.Top );
			Point x1 = new Point( rectEmbossed.Right, rectEmbossed.Top );
			Point x2 = new Point( rectEmbossed.Left + 1, rectEmbossed.Top + 1 );
			Point y1 = new Point( rectEmbossed.Right - 2, rectEmbossed.Top + 1 );
			Point z1 = new Point( rectEmbossed.Right - 1, rectEmbossed.Top + 1 );
			Point x3 = new Point( rectEmbossed.Left + 1, rectEmbossed.Bottom - 2 );
			Point y2 = new Point( rectEmbossed.Left, rectEmbossed.Bottom - 1 );
			Point x = new Point( rectEmbossed.Left + 1, rectEmbossed.Bottom - 1 );
			Point xx = new Point( rectEmbossed.Right - 1, rectEmbossed.Bottom - 1 );
			Point yy = new Point( rectEmbossed.Left, rectEmbossed.Bottom );
			Point zz = new Point( rectEmbossed.Right, rectEmbossed.Bottom );

			/////////////////////////////////////////////////////////////////////
			// Draw the pixels that are not part of the outer borders
			///////////////////////////////////////////////////////////////////// 
			// As you can see from the above picture, the region specified by
			// y1, y3, x3, z can be eliminated. And we can draw the other
			// three borders. 
			// It is not neccassary to do an Offset(1,1) to each of these poitns
			// since Y already points to the beginning of our rect.
			// Since we already have a diagram with the borders, we can draw 
			// them first and get rid of the four pixel comparisions that would
			// otherwise be needed for the 4 outlets - y1, y3, x3, z.
			Pen lightLight = GetLightLightPen( ref drawParams );
			Pen lightPen = GetLightPen( ref drawParams );
			Pen darkPen = GetDarkPen( ref drawParams );
			Pen darkDarkPen =  GetDarkDarkPen( ref drawParams );

			// The pens are the mirror of the inset style, light on top and left and dark on bottom
			// and right, so the frame appears raised.
			drawParams.Graphics.DrawLine( lightLight, x2, y1 );
			drawParams.Graphics.DrawLine( lightLight, x2, x3 );
			drawParams.Graphics.DrawLine( lightPen, y, z );
			drawParams.Graphics.DrawLine( lightPen, y, y2 );
			drawParams.Graphics.DrawLine( darkPen, x, xx );
			drawParams.Graphics.DrawLine( darkPen, xx, z1 );
			drawParams.Graphics.DrawLine( darkDarkPen, yy, zz );
			drawParams.Graphics.DrawLine( darkDarkPen, zz, x1 );		
		}

		private void DrawRoundedBorders( ref UIElementDrawParams drawParams )
		{
			Point ptStart;
			Point ptEnd;

			// Top Left;
			this.GetStartAndEndPointsForOuterSolidLine( out ptStart, out ptEnd, Border3DSide.Top );
			// Each straight side is cut 2 pixels short at both ends, and two one-pixel diagonal
			// steps fill each corner. The steps must follow the side's end point, because every
			// step is offset from it.
			ptStart.Offset( 2, 0 );
			ptEnd.Offset( -2, 0 );
			this.DrawSolidLine( ref drawParams, ptStart, ptEnd, Border3DSide.Top );

			// The corner step starts from the end of the shortened side, so changing the offsets
			// above also moves the corner pixels.
			ptStart = ptEnd;
			ptStart.Offset( 0, 1 );
			this.DrawSolidLine( ref drawParams, ptStart, ptEnd, Border3DSide.Top );
			ptStart.Offset( 1, 1 );
			ptEnd.Offset( 1, 1 );
			this.DrawSolidLine( ref drawParams, ptStart, ptEnd, Border3DSide.Right );

			// Top Right
			this.GetStartAndEndPointsForOuterSolidLine( out ptStart, out ptEnd, Border3DSide.Right );
			ptStart.Offset( 0, -2 );
			ptEnd.Offset( 0, 2 );
			this.DrawSolidLine( ref drawParams, ptStart, ptEnd, Border3DSide.Right );

			ptEnd = ptStart;
			ptEnd.Offset( -1, 0 );
			ptStart.Offset( -1, 1 );
			this.DrawSolidLine( ref drawParams, ptStart, ptEnd, Border3DSide.Right );
			ptStart.Offset( -1, 1 );
			ptEnd.Offset( -1, 1 );
			this.DrawSolidLine( ref drawParams, ptStart, ptEnd, Border3DSide.Bottom );

			// Bottom Right
			this.GetStartAndEndPointsForOuterSolidLine( out ptStart, out ptEnd, Border3DSide.Bottom );
			ptStart.Offset( 2, 0 );
			ptEnd.Offset( -2, 0 );
			this.DrawSolidLine( ref drawParams, ptStart, ptEnd, Border3DSide.Bottom );

			ptEnd = ptStart;
			ptEnd.Offset( 0, -1 );
			this.DrawSolidLine( ref drawParams, ptStart, ptEnd, Border3DSide.Bottom );
			ptStart.Offset( -1, -1 );
			ptEnd.Offset( -1, -1 );
			this.DrawSolidLine( ref drawParams, ptStart, ptEnd, Border3DSide.Left );

			// Bottom Left
			this.GetStartAndEndPointsForOuterSolidLine( out ptStart, out ptEnd, Border3DSide.Left );
			ptStart.Offset( 0, 2 );
			ptEnd.Offset( 0, -2 );
			this.DrawSolidLine( ref drawParams, ptStart, ptEnd, Border3DSide.Left );

			ptEnd = ptStart;
			ptEnd.Offset( 1, -1 );
			ptStart.Offset( 1, 0 );
			this.DrawSolidLine( ref drawParams, ptStart, ptEnd, Border3DSide.Left );
			ptStart.Offset( 1, -1 );
			ptEnd.Offset( 1, -1 );
			this.DrawSolidLine( ref drawParams, ptStart, ptEnd, Border3DSide.Top );
		}
		#endregion //Methods for drawing Rectangular borders

		#region Methods for drawing SolidBorders

		private void DrawHeaderSolidBorders( ref UIElementDrawParams drawParams )
		{
			// Draw the appropriate border.
			this.DrawSolidBordersHelper( ref drawParams, this.BorderSides );
		}

		private void DrawParallelSolidBorders( ref UIElementDrawParams drawParams )
		{
			// Draw the header border first
			if ( this.GroupBox.HeaderIsHorizontal )
			{
				this.DrawSolidBordersHelper( ref drawParams, Border3DSide.Top );
				this.DrawSolidBordersHelper( ref drawParams, Border3DSide.Bottom );
			}
			else
			{
				this.DrawSolidBordersHelper( ref drawParams, Border3DSide.Left );
				this.DrawSolidBordersHelper( ref drawParams, Border3DSide.Right );
			}
		}

		private void DrawRectangularSolidBorders( ref UIElementDrawParams drawParams )
		{
			Border3DSide[] borderSides = { Border3DSide.Top, Border3DSide.Right, Border3DSide.Bottom, Border3DSide.Left };

			foreach ( Border3DSide borderSide in borderSides )
			{
				// Draw the appropriate border.
				this.DrawSolidBordersHelper( ref drawParams, borderSide );	
			}
		}

		internal void DrawSolidBordersHelper( ref UIElementDrawParams drawParams, Border3DSide borderSide )
		{
			// Get the start and end points for the line to draw
			Point ptStart;
			Point ptEnd;

			this.GetStartAndEndPointsForOuterSolidLine( out ptStart, out ptEnd, borderSide );

			Pen penToUse = this.GetSolidPenToDrawStyledBorderWith( ref drawParams, borderSide );

			// Draw the solid lines for the border
			this.DrawSolidLine( ref drawParams, ptStart, ptEnd, borderSide, penToUse );
		}

		private void DrawSolidLine( ref UIElementDrawParams drawParams, Point ptStart, Point ptEnd, Border3DSide borderSide )
		{
			this.DrawSolidLine( ref drawParams, ptStart, ptEnd, borderSide, null );
		}

		private void DrawSolidLine( ref UIElementDrawParams drawParams, Point ptStart, Point ptEnd, Border3DSide borderSide, Pen pen )
		{
			// A null pen means the pen is picked per side, so each side of a double or rounded
			// border can be shaded differently.
			if ( pen == null )
				pen = GetSolidPenToDrawStyledBorderWith( ref drawParams, borderSide );

			///////////////////////////////////////////
			// Draw the lines
			///////////////////////////////////////////
			drawParams.Graphics.DrawLine( pen, ptStart, ptEnd );
		}

		/// <summary>
		/// Themed dark and light pens are used only when no border colour is set or it is
		/// Transparent, and only for Office2003 or VisualStudio2005. Bottom and right get the dark
		/// pen, top and left the light one. In every other case the appearance BorderColor is used,
		/// and WindowFrame if no pen comes back.
		/// </summary>
		private Pen GetSolidPenToDrawStyledBorderWith( ref UIElementDrawParams drawParams, Border3DSide borderSide )
		{
			//
			// Basically only when the style is Office2003 and the border color is not
			// specified should we use the Dark or Light styles for some parts of the border.
			//
			Pen penToUse = null;
			// Standard is used when there is no group box, which skips the themed pens.
			GroupBoxViewStyle viewStyle = (GroupBoxViewStyle) ( this.GroupBox != null ? this.GroupBox.ViewStyleResolved : GroupBoxViewStyle.Standard );

			if ( this.GroupBox != null  )
			{
				if ( ( drawParams.AppearanceData.BorderColor.IsEmpty == true || drawParams.AppearanceData.BorderColor == Color.Transparent ) )
				{
					if ( viewStyle == GroupBoxViewStyle.Office2003 || 
						 viewStyle == GroupBoxViewStyle.VisualStudio2005 )
					{						
						if ( borderSide == Border3DSide.Bottom || borderSide == Border3DSide.Right )
						{
							// The outer check admits only Office2003 and VisualStudio2005, so the
							// Office2007 branch here and the one below are never taken.
							if ( viewStyle == GroupBoxViewStyle.Office2003)
								penToUse = GroupBoxUtil.GetOffice2003DarkPen( ref drawParams );
							else if ( viewStyle == GroupBoxViewStyle.Office2007)
								penToUse = GroupBoxUtil.GetOffice2007DarkPen( ref drawParams );
							else
								penToUse = GroupBoxUtil.GetVisualStudio2005DarkPen( ref drawParams );
						}
						else if ( borderSide == Border3DSide.Left || borderSide == Border3DSide.Top )
						{
							if ( viewStyle == GroupBoxViewStyle.Office2003)
								penToUse = GroupBoxUtil.GetOffice2003LightPen( ref drawParams );
							else if ( viewStyle == GroupBoxViewStyle.Office2007)
								penToUse = GroupBoxUtil.GetOffice2007LightPen( ref drawParams );
							else
								penToUse = GroupBoxUtil.GetVisualStudio2005LightPen( ref drawParams );
						}
					}
				}
			}

			if ( penToUse == null )
				penToUse = drawParams.GetPen( DrawCache.PenType.SolidPen0, drawParams.AppearanceData.BorderColor );

			if ( penToUse == null )
				penToUse = SystemPens.WindowFrame;

			return penToUse;
		}

		#endregion //Methods for drawing SolidBorders

		private void ClipSpaceBetweenCaptionAndExpansionIndicator(UltraExpandableGroupBox expandableGrpBox, Region region)
		{
			GroupBoxHeaderUIElement headerElement = expandableGrpBox.UIElement.Header;
			if (headerElement != null && headerElement.ExpansionElem != null &&
				headerElement.CaptionElem != null)
			{
				bool areTheElementsClose = false;
				Rectangle expansionIndicatorRectangle = headerElement.ExpansionElem.Rect;
				Rectangle captionRectangle = headerElement.CaptionElem.Rect;

				if (expandableGrpBox.HeaderIsHorizontal)
				{
					// The check is made in both directions because the expansion indicator may sit
					// before or after the caption; a gap of CaptionOffset pixels or less counts as
					// touching.
					if (Math.Abs(expansionIndicatorRectangle.Left - captionRectangle.Right) <= GroupBoxUtil.CaptionOffset
						|| Math.Abs(captionRectangle.Left - expansionIndicatorRectangle.Right) <= GroupBoxUtil.CaptionOffset)
					{
						areTheElementsClose = true;
					}
				}
				else if (Math.Abs(expansionIndicatorRectangle.Top - captionRectangle.Bottom) <= GroupBoxUtil.CaptionOffset
						|| Math.Abs(captionRectangle.Top - expansionIndicatorRectangle.Bottom) <= GroupBoxUtil.CaptionOffset)
				{
					areTheElementsClose = true;
				}

				if (areTheElementsClose)
				{
					// The excluded rectangle is the bounding box of both elements. Right and
					// Bottom are taken minus one, so FromLTRB stops one pixel short of the union;
					// e.g. rectangles spanning x 10..30 and 32..60 give left 10 and right 59.
					Int32 left = Math.Min(expansionIndicatorRectangle.Left, captionRectangle.Left );
					Int32 top = Math.Min(expansionIndicatorRectangle.Top, captionRectangle.Top);
					Int32 right = Math.Max(expansionIndicatorRectangle.Right - 1, captionRectangle.Right - 1);
					Int32 bottom = Math.Max(expansionIndicatorRectangle.Bottom - 1, captionRectangle.Bottom - 1);
					region.Exclude(Rectangle.FromLTRB(left, top, right, bottom));
				}
			}
		}

	}
}
