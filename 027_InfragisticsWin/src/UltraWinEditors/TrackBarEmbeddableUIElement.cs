using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// The element a <see cref="TrackBarEditor"/> shows a value with: a sunken track line and the thumb at
	/// the value's place on it. A left click on the track beside the thumb moves the value by the editor's
	/// LargeChange towards the click.
	/// </summary>
	public class TrackBarEmbeddableUIElement : EmbeddableUIElementBase
	{
		private static Bitmap defaultThumbImageHorizontal;
		private static Bitmap defaultThumbImageVertical;

		private TrackBarThumbUIElement thumb;
		private bool isThumbDragging;

		/// <summary>Creates the element under parentElement for the owner's context.</summary>
		public TrackBarEmbeddableUIElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
			: base( parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip )
		{
		}

		/// <summary>The editor that made the element.</summary>
		public TrackBarEditor TrackBarEditor
		{
			get { return (TrackBarEditor)this.Editor; }
		}

		/// <summary>The least value.</summary>
		public int MinValue { get { return this.TrackBarEditor.MinValue; } }

		/// <summary>The greatest value.</summary>
		public int MaxValue { get { return this.TrackBarEditor.MaxValue; } }

		/// <summary>The value shown: the editor's while this element is edited, else the owner's.</summary>
		public int Value
		{
			get
			{
				TrackBarEditor editor = this.TrackBarEditor;
				return this.IsInEditMode ? (int)editor.Value : editor.GetOwnerValue( this.Owner, this.OwnerContext );
			}
		}

		/// <summary>Whether the thumb is being dragged.</summary>
		public bool IsThumbDragging
		{
			get { return this.isThumbDragging; }
			set
			{
				if ( value == this.isThumbDragging )
					return;

				this.isThumbDragging = value;
				this.Invalidate();
			}
		}

		/// <summary>The area the thumb moves in: its left (top) edge is at EffectiveTrackArea.X (Y) at the least value.</summary>
		public Rectangle EffectiveTrackArea
		{
			get
			{
				Rectangle rect = this.RectInsideBorders;
				rect.Inflate( -2, -2 );
				return rect;
			}
		}

		/// <summary>Extra room before the track's start (none here).</summary>
		public int AdditionalTrackExtentMin { get { return 0; } }

		/// <summary>Extra room after the track's end (none here).</summary>
		public int AdditionalTrackExtentMax { get { return 0; } }

		/// <summary>The shift of the thumb from its logical place (none here).</summary>
		public int LogicalThumbOffset { get { return 0; } }

		/// <summary>The size of the thumb for the orientation.</summary>
		internal static Size GetThumbSize( TrackBarOrientation orientation )
		{
			return TrackBarOrientation.Horizontal == orientation ? new Size( 11, 21 ) : new Size( 21, 11 );
		}

		private Size ThumbSize
		{
			get
			{
				Size size = GetThumbSize( this.TrackBarEditor.Orientation );
				Rectangle area = this.EffectiveTrackArea;
				return new Size( Math.Min( size.Width, Math.Max( 1, area.Width ) ), Math.Min( size.Height, Math.Max( 1, area.Height ) ) );
			}
		}

		// The length the thumb's edge travels from the least to the greatest value.
		private int TrackLength
		{
			get
			{
				Rectangle area = this.EffectiveTrackArea;
				Size thumbSize = this.ThumbSize;
				return TrackBarOrientation.Horizontal == this.TrackBarEditor.Orientation
					? Math.Max( 1, area.Width - thumbSize.Width )
					: Math.Max( 1, area.Height - thumbSize.Height );
			}
		}

		/// <summary>The rectangle of the thumb at the value.</summary>
		internal Rectangle GetThumbRect( int value )
		{
			Rectangle area = this.EffectiveTrackArea;
			Size thumbSize = this.ThumbSize;
			int range = Math.Max( 1, this.MaxValue - this.MinValue );
			int offset = (int)Math.Round( (double)( value - this.MinValue ) * this.TrackLength / range );

			return TrackBarOrientation.Horizontal == this.TrackBarEditor.Orientation
				? new Rectangle( area.X + offset, area.Y + ( area.Height - thumbSize.Height ) / 2, thumbSize.Width, thumbSize.Height )
				: new Rectangle( area.X + ( area.Width - thumbSize.Width ) / 2, area.Y + offset, thumbSize.Width, thumbSize.Height );
		}

		/// <summary>
		/// The value whose thumb edge is at the point, where trackStart is the coordinate of the thumb's edge
		/// at the least value (plus where in the thumb it was grabbed); not limited to the range.
		/// </summary>
		public int GetValueFromPoint( Point point, int trackStart )
		{
			int position = TrackBarOrientation.Horizontal == this.TrackBarEditor.Orientation ? point.X : point.Y;
			int range = this.MaxValue - this.MinValue;
			return this.MinValue + (int)Math.Round( (double)( position - trackStart ) * range / this.TrackLength );
		}

		/// <summary>Whether the image is the thumb image the element gives (drawn in the key colours the thumb recolours).</summary>
		public bool IsDefaultNonThemeImage( Image image )
		{
			return null != image && ( image == defaultThumbImageHorizontal || image == defaultThumbImageVertical );
		}

		// The default thumb: magenta face, red and yellow top-left edges, green and blue bottom-right edges.
		private static Bitmap GetDefaultThumbImage( TrackBarOrientation orientation )
		{
			Bitmap image = TrackBarOrientation.Horizontal == orientation ? defaultThumbImageHorizontal : defaultThumbImageVertical;
			if ( null != image )
				return image;

			Size size = GetThumbSize( orientation );
			image = new Bitmap( size.Width, size.Height );
			using ( Graphics g = Graphics.FromImage( image ) )
			{
				g.Clear( Color.Magenta );
				int r = size.Width - 1, b = size.Height - 1;
				using ( Pen pen = new Pen( Color.Red ) )
				{
					g.DrawLine( pen, 0, 0, r, 0 );
					g.DrawLine( pen, 0, 0, 0, b );
				}
				using ( Pen pen = new Pen( Color.Yellow ) )
				{
					g.DrawLine( pen, 1, 1, r - 1, 1 );
					g.DrawLine( pen, 1, 1, 1, b - 1 );
				}
				using ( Pen pen = new Pen( Color.Green ) )
				{
					g.DrawLine( pen, 1, b - 1, r - 1, b - 1 );
					g.DrawLine( pen, r - 1, 1, r - 1, b - 1 );
				}
				using ( Pen pen = new Pen( Color.Blue ) )
				{
					g.DrawLine( pen, 0, b, r, b );
					g.DrawLine( pen, r, 0, r, b );
				}
			}

			if ( TrackBarOrientation.Horizontal == orientation )
				defaultThumbImageHorizontal = image;
			else
				defaultThumbImageVertical = image;
			return image;
		}

		/// <summary>
		/// The thumb's appearance: its role's, then the default colours and the default thumb image.
		/// </summary>
		public void ResolveThumbAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIElementButtonState buttonState, UIRole role )
		{
			if ( null != role )
			{
				RoleState state = 0 != ( buttonState & UIElementButtonState.MouseDown ) ? RoleState.Pressed
					: 0 != ( buttonState & UIElementButtonState.MouseOver ) ? RoleState.MouseOver : RoleState.Normal;
				role.ResolveAppearance( ref appearance, ref requestedProps, state );
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) && appearance.BackColor.IsEmpty )
			{
				appearance.BackColor = 0 != ( buttonState & UIElementButtonState.MouseDown ) ? SystemColors.ControlLight : SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) && appearance.BorderColor.IsEmpty )
			{
				appearance.BorderColor = SystemColors.ControlDarkDark;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
			if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor3DBase ) && appearance.BorderColor3DBase.IsEmpty )
			{
				appearance.BorderColor3DBase = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
			}
			if ( 0 != ( requestedProps & AppearancePropFlags.Image ) && null == appearance.Image )
			{
				appearance.Image = GetDefaultThumbImage( this.TrackBarEditor.Orientation );
				requestedProps &= ~AppearancePropFlags.Image;
			}
		}

		protected override void PositionChildElements()
		{
			if ( null == this.thumb )
				this.thumb = new TrackBarThumbUIElement( this );

			this.thumb.Rect = this.GetThumbRect( this.Value );
			this.ChildElements.Clear();
			this.ChildElements.Add( this.thumb );
		}

		/// <summary>The sunken track line along the middle of the track area.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle area = this.EffectiveTrackArea;
			Size thumbSize = this.ThumbSize;
			Rectangle track = TrackBarOrientation.Horizontal == this.TrackBarEditor.Orientation
				? new Rectangle( area.X + thumbSize.Width / 2, area.Y + area.Height / 2 - 2, this.TrackLength, 4 )
				: new Rectangle( area.X + area.Width / 2 - 2, area.Y + thumbSize.Height / 2, 4, this.TrackLength );
			ControlPaint.DrawBorder3D( drawParams.Graphics, track, Border3DStyle.Sunken );
		}

		/// <summary>
		/// A left button down enters edit mode; on the track beside the thumb it moves the value by the
		/// LargeChange towards the point (the thumb itself starts a drag).
		/// </summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( this.RaiseMouseDown( new EmbeddableMouseDownEventArgs( this, false, e ) ) )
				return true;

			if ( MouseButtons.Left != e.Button )
				return false;

			TrackBarEditor editor = this.TrackBarEditor;
			if ( !this.IsInEditMode && !editor.EnterEditMode( this ) )
				return false;

			Rectangle thumbRect = this.GetThumbRect( this.Value );
			if ( thumbRect.Contains( e.Location ) )
				return true;

			bool before = TrackBarOrientation.Horizontal == editor.Orientation ? e.X < thumbRect.X : e.Y < thumbRect.Y;
			int value = (int)editor.Value;
			editor.SetEditorValueWithEvents( before ? value - editor.LargeChange : value + editor.LargeChange, TrackBarActionSource.Track );
			return true;
		}
	}
}
