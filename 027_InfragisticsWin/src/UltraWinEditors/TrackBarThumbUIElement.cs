using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinEditors
{
	#region TrackBarThumbUIElement

	/// <summary>
	/// Represents the display object for the section of the <see cref="UltraTrackBar"/> which represents the actual physical value of the <see cref="UltraTrackBarEditor"/>.
	/// </summary>
	public class TrackBarThumbUIElement : ButtonUIElementBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TrackBarThumbUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public TrackBarThumbUIElement( TrackBarEmbeddableUIElement parent )
			: base( parent )
		{
		}

		#region ButtonState

		/// <summary>
		/// Gets or sets the button state.
		/// </summary>
		public override UIElementButtonState ButtonState
		{
			get
			{
				UIElementButtonState buttonState = base.ButtonState;
				// While dragging, the thumb reports pressed even if the cursor has left it, so it
				// keeps its pressed look throughout the drag.
				if ( this.EmbeddableElement.IsThumbDragging )
					buttonState |= UIElementButtonState.MouseDownAndOver;
				return buttonState;
			}
			set
			{
				base.ButtonState = value;
			}
		}

		/// <summary>
		/// Returns the style of the button.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				return UIElementButtonStyle.Borderless;
			}
		}

		#endregion ButtonState

		#region DrawBackColor

		/// <summary>
		/// Fills the background with the background color.
		/// </summary>
		/// <param name="drawParams">The parameters necessary for drawing the background.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// The default non-theme image already paints the whole thumb after recolouring, so
			// filling the background first is skipped for it.
			Image image = drawParams.AppearanceData.GetImage( null );
			if ( image != null && EmbeddableElement.IsDefaultNonThemeImage( image ) )
				return;
            
            
			base.DrawBackColor( ref drawParams );
		}
		#endregion DrawBackColor

		#region DrawImage

		/// <summary>
		/// Draws the image that is associated with the UIElement.
		/// </summary>
		/// <param name="drawParams">The parameters necessary for drawing the image.</param>
		protected override void DrawImage( ref UIElementDrawParams drawParams )
		{
			Image image = drawParams.AppearanceData.GetImage( null );
			if ( image != null )
			{
				ImageAttributes imageAttributes = null;
				Bitmap mirroredImage = null;

				// Only the default image is recoloured: magenta becomes the back colour and red,
				// yellow, green and blue become the four border shades.
				if ( EmbeddableElement.IsDefaultNonThemeImage( image ) )
				{
					imageAttributes = new ImageAttributes();

					Color backColor = drawParams.AppearanceData.GetBackColor( this.Enabled );
					ColorMap magentaColorMap = new ColorMap();
					magentaColorMap.OldColor = Color.Magenta;
					magentaColorMap.NewColor = backColor;

					ColorMap lightLightColorMap = new ColorMap();
					lightLightColorMap.OldColor = Color.Red;

					ColorMap lightColorMap = new ColorMap();
					lightColorMap.OldColor = Color.Yellow;

					ColorMap darkColorMap = new ColorMap();
					darkColorMap.OldColor = Color.Green;

					ColorMap darkDarkColorMap = new ColorMap();
					darkDarkColorMap.OldColor = Color.Blue;

					UltraControlBase ultraControlBase = EmbeddableElement.Control as UltraControlBase;
					if ( ultraControlBase != null && ultraControlBase.UseFlatModeResolved )
					{
						Color borderColor = drawParams.AppearanceData.BorderColor;
						lightLightColorMap.NewColor = borderColor;
						lightColorMap.NewColor = backColor;
						darkColorMap.NewColor = backColor;
						darkDarkColorMap.NewColor = borderColor;
					}
					else
					{
						Color borderColorBase = drawParams.AppearanceData.BorderColor3DBase;
						// A Control base colour uses the system shades directly; any other base
						// derives its four shades from that colour.
						bool useThemeColors = borderColorBase == SystemColors.Control;
						lightLightColorMap.NewColor = useThemeColors ? SystemColors.ControlLightLight : DrawUtility.LightLight( borderColorBase );
						lightColorMap.NewColor = useThemeColors ? SystemColors.ControlLight : DrawUtility.Light( borderColorBase );
						darkColorMap.NewColor = useThemeColors ? SystemColors.ControlDark : DrawUtility.Dark( borderColorBase );
						darkDarkColorMap.NewColor = useThemeColors ? SystemColors.ControlDarkDark : DrawUtility.DarkDark( borderColorBase );
					}
                    
					imageAttributes.SetRemapTable( new ColorMap[] { magentaColorMap, lightLightColorMap, lightColorMap, darkColorMap, darkDarkColorMap } );

					// The default image is mirrored for right-to-left; a new bitmap is flipped so
					// the shared default image is not altered.
					if (this.RightToLeftResolved)
					{
						mirroredImage = new Bitmap( image );
						mirroredImage.RotateFlip( RotateFlipType.RotateNoneFlipX );
						image = mirroredImage;
					}
				}

				// Registered each paint so an animated image keeps redrawing this element.
				AnimatedImageManager.AnimateImage( image, this );

				drawParams.DrawImage( image, this.Rect, true, imageAttributes );

				if ( mirroredImage != null )
					mirroredImage.Dispose();
			}
		}
		#endregion DrawImage

		#region DrawTheme

		/// <summary>
		/// Draws the thumb with the windows theme.
		/// </summary>
		/// <param name="drawParams">The parameters necessary for drawing the thumb.</param>
		/// <returns>True if the thumb was drawn with the theme.</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			return XPThemes.TrackBar.DrawThumb( this.TrackBarEditor.Orientation, ref drawParams, this.Rect, drawParams.InvalidRect, this.ButtonState );
		}
		#endregion DrawTheme

		#region InitAppearance

		/// <summary>
		/// Initializes the settings of the appearance considering the object state and appearance overrides
		/// </summary>
		/// <param name="appearanceData">The <see cref="AppearanceData"/> structure that will contain the settings.</param>
		/// <param name="requestedProps">The flags to specify what properties of the appearance are required.</param>
		protected override void InitAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
		{
			((TrackBarEmbeddableUIElement)this.parentElement).ResolveThumbAppearance( ref appearanceData, ref requestedProps, this.ButtonState, this.UIRole );
			// XOR toggles the Image flag: it clears it when set after resolving the thumb
			// appearance, but would set it if it were clear.
			requestedProps = requestedProps ^ AppearancePropFlags.Image;

			// Base appearance resolution is added only for the Standard view style.
			if (this.TrackBarEditor.ViewStyleResolved == TrackBarViewStyle.Standard)
				base.InitAppearance(ref appearanceData, ref requestedProps);
		}
		#endregion InitAppearance

		#region IsButtonStyleMouseActive

		/// <summary>
		/// Returns if the mouse is over/pressed button area.
		/// </summary>
		protected override bool IsButtonStyleMouseActive
		{
			get
			{
				return true;
			}
		}
		#endregion IsButtonStyleMouseActive

		#region OnCaptureAborted

		/// <summary>
		/// Notification that the capture for this element was cancelled.
		/// </summary>
		protected internal override void OnCaptureAborted()
		{
			// A lost capture ends the drag so the thumb stops reporting pressed and further moves
			// stop changing the value.
			this.EmbeddableElement.IsThumbDragging = false;
			base.OnCaptureAborted();
		}
		#endregion OnCaptureAborted

		#region OnMouseDown

		/// <summary>
		/// Called when the control the element is associated with processes a windows message indicating a mouse down. 
		/// </summary>
		/// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
		/// <param name="adjustableArea">Identifies whether the point is within an border area for an
		/// element which has borders.</param>
		/// <param name="captureMouseForElement">If the element wants notification of subsequent mouse moves
		/// and the eventual mouse up, then set this parameter to the element to which those events should be delivered.</param>
		/// <returns>True if a subsequent MouseUp message for the element is expected.</returns>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			bool result = base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			// The parent receives the mouse down too, after the button base has handled it, so
			// both react to the same press.
			parentElement.InternalMouseDown( e, ref captureMouseForElement );

			// Dragging starts only for the left button and only when this editor is editing this
			// thumb's parent; other clicks are passed on above without starting a drag.
			if ( MouseButtons.Left == e.Button && this.TrackBarEditor.ElementBeingEdited == this.Parent )
			{
				this.EmbeddableElement.IsThumbDragging = true;

				// The position of the cursor on the track can be different than the position of the thumb. If it is, the thumb will jump when 
				// we drag it or set the new value of the track bar. To compensate for this difference, we need to keep track of the difference
				// and take it into account when calculating the new position of the thumb.
				if ( TrackBarOrientation.Horizontal == this.TrackBarEditor.Orientation )
				{
					Rectangle drawingRect = this.DrawingRect;
					// The thumb's logical position is its centre, e.g. Left 100 and Width 20 give
					// 110; clicking at X 114 records an offset of 4.
					int logicalThumbStart = drawingRect.Left + drawingRect.Width / 2;
					// Kept so that later moves subtract where inside the thumb it was grabbed,
					// preventing a jump on the first move.
					cursorOffset = e.X - logicalThumbStart;
				}
				else
				{
					Rectangle drawingRect = this.DrawingRect;
					int logicalThumbStart = drawingRect.Top + drawingRect.Height / 2;
					cursorOffset = e.Y - logicalThumbStart;
				}
			}

			return result;
		}
		#endregion OnMouseDown

		#region OnMouseMove

		/// <summary>
		/// Called when the control the element is associated with processes a windows message indicating a mouse move.
		/// </summary>
		/// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
		protected override void OnMouseMove( MouseEventArgs e )
		{
			if ( this.EmbeddableElement.IsThumbDragging )
			{
				// Use the position of the cursor to set the position of the thumb on the track area.
				int trackStart;
				if ( TrackBarOrientation.Horizontal == this.TrackBarEditor.Orientation )
				{
					// Horizontal uses the minimum extra extent while vertical below uses the
					// maximum, since the vertical track runs in the opposite direction.
					int trackPadding = this.EmbeddableElement.EffectiveTrackArea.X - this.EmbeddableElement.AdditionalTrackExtentMin;
					int halfThumbSize = this.Rect.Width / 2;

					// Shifts the track origin by the grab offset and half the thumb, so the cursor
					// maps to the thumb centre rather than its edge.
					trackStart = this.cursorOffset + halfThumbSize + trackPadding + this.EmbeddableElement.LogicalThumbOffset;
				}
				else
				{
					int trackPadding = this.EmbeddableElement.EffectiveTrackArea.Y - this.EmbeddableElement.AdditionalTrackExtentMax;
					int halfThumbSize = this.Rect.Height / 2;

					trackStart = this.cursorOffset + halfThumbSize + trackPadding + this.EmbeddableElement.LogicalThumbOffset;
				}

				bool rtlResolved = this.RightToLeftResolved;

                Point mouseLocation = e.Location;
                // Under right-to-left the point is mirrored within the track area so the same
                // value math serves both layouts.
                if (rtlResolved) 
				    UIElementDrawParams.MirrorPoint(this.EmbeddableElement.EffectiveTrackArea, ref mouseLocation);

				// Adjust the location based on the zoom.
                ControlUIElementBase controlElement = this.ControlElement;
				// Without a control element there is no zoom, so 1 keeps coordinates unchanged.
				float zoomFactor = controlElement != null ? controlElement.ZoomFactor : 1f;

                // Mouse coordinates are in zoomed pixels; dividing by the factor brings them back
                // to unzoomed layout, e.g. X 300 at zoom 1.5 becomes 200.
                mouseLocation.X = (int)Math.Round((float)mouseLocation.X * (1 / zoomFactor));
                mouseLocation.Y = (int)Math.Round((float)mouseLocation.Y * (1 / zoomFactor));
				int trueValue = ( (TrackBarEmbeddableUIElement)this.parentElement ).GetValueFromPoint( mouseLocation, trackStart );

				// Make sure the true value is in the range of the min and max.
				int effectiveMin = this.EmbeddableElement.MinValue;
				int effectiveMax = this.EmbeddableElement.MaxValue;

				// Dragging past either end of the track would otherwise yield a value outside the
				// editor's range.
				if ( trueValue < effectiveMin )
				{
					trueValue = effectiveMin;
				}
				else if ( trueValue > effectiveMax )
				{
					trueValue = effectiveMax;
				}

				// The value is set on every move while dragging, so value-change events fire
				// continuously, tagged as coming from the thumb.
				this.TrackBarEditor.SetEditorValueWithEvents( trueValue, TrackBarActionSource.Thumb );
			}

			base.OnMouseMove( e );
		}
		#endregion OnMouseMove

		#region OnMouseUp

		/// <summary>
		/// Called when the control the element is associated with processes a windows message indicating a mouse up. 
		/// </summary>
		/// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
		protected override bool OnMouseUp( MouseEventArgs e )
		{
			// Only a left-button release ends the drag, matching the left-button check that starts
			// it.
			if ( MouseButtons.Left == e.Button )
				this.EmbeddableElement.IsThumbDragging = false;

			return base.OnMouseUp( e );

		}
		#endregion OnMouseUp

		#region UIRole

		/// <summary>
		/// Returns the effective <see cref="UIRole"/> for the element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				ComponentRole componentRole = this.GetComponentRole();

				// Themes give separate roles for horizontal and vertical thumbs; with no component
				// role the element has no role.
				string role = this.TrackBarEditor.Orientation == TrackBarOrientation.Horizontal ? "TrackBarThumbHorizontal" : "TrackBarThumbVertical";

				return componentRole != null ? componentRole.GetRole( role ) : null;
			}
		}
		#endregion UIRole

		#region EmbeddableElement

		private TrackBarEmbeddableUIElement EmbeddableElement
		{
			get
			{
				return (TrackBarEmbeddableUIElement)this.parentElement;
			}
		}
		#endregion EmbeddableElement

		#region TrackBarEditor

		private TrackBarEditor TrackBarEditor
		{
			get
			{
				return this.EmbeddableElement.TrackBarEditor;
			}
		}
		#endregion TrackBarEditor

		private int cursorOffset;
	}
	#endregion TrackBarThumbUIElement
}
