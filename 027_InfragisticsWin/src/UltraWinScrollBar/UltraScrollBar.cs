using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// A scroll bar: an arrow button at each end moves <see cref="Value"/> by <see cref="SmallChange"/>, a
	/// click on the track beside the thumb by <see cref="LargeChange"/>; the thumb stands at the value's
	/// place, as long as LargeChange of the Minimum to Maximum range. Each change raises
	/// <see cref="Scroll"/> and <see cref="ValueChanged"/>. With <see cref="AutoSize"/> the bar keeps the
	/// system's scroll bar thickness.
	/// </summary>
	[LicenseProvider( typeof( UltraLicenseProvider ) ), UltraLicense( "UltraScrollBar" )]
	[DefaultProperty( "Value" ), DefaultEvent( "ValueChanged" )]
	[Designer( typeof( UltraScrollBarDesigner ) )]
	public class UltraScrollBar : UltraControlBase, IUltraLicensedComponent, ISupportInitialize
	{
		private UltraLicense license;
		private ScrollBarControlUIElement controlElement;
		private Orientation orientation = Orientation.Horizontal;
		private int minimum;
		private int maximum = 100;
		private int value;
		private int smallChange = 1;
		private int largeChange = 10;
		private ScrollBarLook scrollBarLook;

		/// <summary>Raised when the user scrolled the bar.</summary>
		public event ScrollEventHandler Scroll;

		/// <summary>Raised when the value changed.</summary>
		public event EventHandler ValueChanged;

		/// <summary>Creates a horizontal scroll bar from 0 to 100.</summary>
		public UltraScrollBar()
		{
			try
			{
				// A missing license file is tolerated, leaving the license null.
				this.license = LicenseManager.Validate( this.GetType(), this ) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}

			this.Size = new Size( 150, SystemInformation.HorizontalScrollBarHeight );
		}

		UltraLicense IUltraLicensedComponent.License { get { return this.license; } }

		/// <summary>The control's main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new ScrollBarControlUIElement( this );
				return this.controlElement;
			}
		}

		/// <summary>The direction the bar scrolls in.</summary>
		public Orientation Orientation
		{
			get { return this.orientation; }
			set
			{
				if ( value == this.orientation )
					return;

				this.orientation = value;
				this.UpdateSize();
				this.DirtyElements();
			}
		}

		/// <summary>Whether the bar keeps the system's scroll bar thickness.</summary>
		[Browsable( true ), EditorBrowsable( EditorBrowsableState.Always ), DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public override bool AutoSize
		{
			get { return base.AutoSize; }
			set
			{
				base.AutoSize = value;
				this.UpdateSize();
			}
		}

		/// <summary>The look the bar shares with other scroll bars; null when none is given.</summary>
		public ScrollBarLook ScrollBarLook
		{
			get { return this.scrollBarLook; }
			set { this.scrollBarLook = value; }
		}

		/// <summary>The least value.</summary>
		public int Minimum
		{
			get { return this.minimum; }
			set
			{
				this.minimum = value;
				if ( this.maximum < value )
					this.maximum = value;
				this.SetValue( Math.Max( value, this.value ), ScrollEventType.EndScroll, false );
				this.DirtyElements();
			}
		}

		/// <summary>The greatest value.</summary>
		public int Maximum
		{
			get { return this.maximum; }
			set
			{
				this.maximum = value;
				if ( this.minimum > value )
					this.minimum = value;
				this.SetValue( Math.Min( value, this.value ), ScrollEventType.EndScroll, false );
				this.DirtyElements();
			}
		}

		/// <summary>The step of the arrow buttons.</summary>
		public int SmallChange
		{
			get { return this.smallChange; }
			set { this.smallChange = value; }
		}

		/// <summary>The step of a track click; also the thumb's share of the range.</summary>
		public int LargeChange
		{
			get { return this.largeChange; }
			set
			{
				this.largeChange = value;
				this.DirtyElements();
			}
		}

		/// <summary>The greatest value the arrows and the track reach: the last at which LargeChange still fits.</summary>
		[Browsable( false )]
		public int MaximumScrollValue
		{
			get { return Math.Max( this.minimum, this.maximum - Math.Max( this.largeChange, 1 ) + 1 ); }
		}

		/// <summary>The value: between Minimum and Maximum, else ArgumentOutOfRangeException is thrown.</summary>
		public int Value
		{
			get { return this.value; }
			set
			{
				if ( value < this.minimum || value > this.maximum )
					throw new ArgumentOutOfRangeException( "Value", value, "The value must be between Minimum and Maximum." );

				this.SetValue( value, ScrollEventType.ThumbPosition, false );
			}
		}

		/// <summary>Moves the value by the amount (kept within Minimum and MaximumScrollValue) as the user does.</summary>
		internal void ScrollBy( int amount, ScrollEventType type )
		{
			this.SetValue( Math.Max( this.minimum, Math.Min( this.MaximumScrollValue, this.value + amount ) ), type, true );
		}

		private void SetValue( int newValue, ScrollEventType type, bool byUser )
		{
			if ( byUser )
			{
				ScrollEventArgs e = new ScrollEventArgs( type, this.value, newValue, Orientation.Horizontal == this.orientation ? ScrollOrientation.HorizontalScroll : ScrollOrientation.VerticalScroll );
				if ( null != this.Scroll )
					this.Scroll( this, e );
				newValue = Math.Max( this.minimum, Math.Min( this.maximum, e.NewValue ) );
			}

			if ( newValue == this.value )
				return;

			this.value = newValue;
			this.DirtyElements();
			if ( null != this.ValueChanged )
				this.ValueChanged( this, EventArgs.Empty );
		}

		private void UpdateSize()
		{
			if ( !this.AutoSize )
				return;

			if ( Orientation.Horizontal == this.orientation )
				this.Height = SystemInformation.HorizontalScrollBarHeight;
			else
				this.Width = SystemInformation.VerticalScrollBarWidth;
		}

		private void DirtyElements()
		{
			if ( null != this.controlElement )
				this.controlElement.DirtyChildElements();
			this.Invalidate();
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		/// <summary>The root element: the two arrow buttons at the ends and the track with the thumb between them.</summary>
		internal class ScrollBarControlUIElement : ControlUIElementBase
		{
			internal ScrollBarControlUIElement( UltraScrollBar scrollBar )
				: base( scrollBar, scrollBar )
			{
			}

			private UltraScrollBar ScrollBar { get { return (UltraScrollBar)this.Control; } }

			protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
				if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) && appearance.BackColor.IsEmpty )
				{
					appearance.BackColor = SystemColors.ScrollBar;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}
			}

			protected override void PositionChildElements()
			{
				UltraScrollBar bar = this.ScrollBar;
				Rectangle rect = this.RectInsideBorders;
				bool horizontal = Orientation.Horizontal == bar.Orientation;
				int button = horizontal ? Math.Min( rect.Height, rect.Width / 2 ) : Math.Min( rect.Width, rect.Height / 2 );

				this.ChildElements.Clear();
				Rectangle first = horizontal ? new Rectangle( rect.X, rect.Y, button, rect.Height ) : new Rectangle( rect.X, rect.Y, rect.Width, button );
				Rectangle last = horizontal ? new Rectangle( rect.Right - button, rect.Y, button, rect.Height ) : new Rectangle( rect.X, rect.Bottom - button, rect.Width, button );
				this.ChildElements.Add( new ScrollArrowUIElement( this, horizontal ? ScrollBarItem.ArrowLeft : ScrollBarItem.ArrowUp ) { Rect = first } );
				this.ChildElements.Add( new ScrollArrowUIElement( this, horizontal ? ScrollBarItem.ArrowRight : ScrollBarItem.ArrowDown ) { Rect = last } );

				Rectangle track = horizontal ? Rectangle.FromLTRB( first.Right, rect.Y, last.Left, rect.Bottom ) : Rectangle.FromLTRB( rect.X, first.Bottom, rect.Right, last.Top );
				this.ChildElements.Add( new ScrollTrackUIElement( this ) { Rect = track } );
			}
		}

		/// <summary>An arrow button: a press moves the value by SmallChange towards its end.</summary>
		internal class ScrollArrowUIElement : ButtonUIElementBase
		{
			private ScrollBarItem item;

			internal ScrollArrowUIElement( UIElement parent, ScrollBarItem item )
				: base( parent )
			{
				this.item = item;
			}

			internal ScrollBarItem Item { get { return this.item; } }

			protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
			{
				bool handled = base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
				if ( handled )
				{
					UltraScrollBar bar = (UltraScrollBar)this.Control;
					bool back = ScrollBarItem.ArrowLeft == this.item || ScrollBarItem.ArrowUp == this.item;
					bar.ScrollBy( back ? -bar.SmallChange : bar.SmallChange, back ? ScrollEventType.SmallDecrement : ScrollEventType.SmallIncrement );
				}
				return handled;
			}

			protected override void DrawBackColor( ref UIElementDrawParams drawParams )
			{
				ScrollButton button;
				switch ( this.item )
				{
					case ScrollBarItem.ArrowLeft: button = ScrollButton.Left; break;
					case ScrollBarItem.ArrowRight: button = ScrollButton.Right; break;
					case ScrollBarItem.ArrowUp: button = ScrollButton.Up; break;
					default: button = ScrollButton.Down; break;
				}
				bool pressed = UIElementButtonState.MouseDownAndOver == ( this.ButtonState & UIElementButtonState.MouseDownAndOver );
				ControlPaint.DrawScrollButton( drawParams.Graphics, this.Rect, button, pressed ? System.Windows.Forms.ButtonState.Pushed : this.Enabled ? System.Windows.Forms.ButtonState.Normal : System.Windows.Forms.ButtonState.Inactive );
			}

			protected override void DrawBorders( ref UIElementDrawParams drawParams )
			{
			}
		}

		/// <summary>The track with the thumb: a click beside the thumb moves the value by LargeChange towards it.</summary>
		internal class ScrollTrackUIElement : UIElement
		{
			internal ScrollTrackUIElement( UIElement parent )
				: base( parent )
			{
			}

			private UltraScrollBar ScrollBar { get { return (UltraScrollBar)this.Control; } }

			/// <summary>The thumb's rectangle: LargeChange's share of the track, at the value's place.</summary>
			internal Rectangle ThumbRect
			{
				get
				{
					UltraScrollBar bar = this.ScrollBar;
					Rectangle rect = this.Rect;
					bool horizontal = Orientation.Horizontal == bar.Orientation;
					int length = horizontal ? rect.Width : rect.Height;
					int range = Math.Max( 1, bar.Maximum - bar.Minimum + 1 );
					int thumb = Math.Min( length, Math.Max( 8, length * Math.Max( 1, bar.LargeChange ) / range ) );
					int travel = Math.Max( 1, bar.MaximumScrollValue - bar.Minimum );
					int offset = bar.MaximumScrollValue == bar.Minimum ? 0 : ( length - thumb ) * ( bar.Value - bar.Minimum ) / travel;
					offset = Math.Max( 0, Math.Min( length - thumb, offset ) );
					return horizontal ? new Rectangle( rect.X + offset, rect.Y, thumb, rect.Height ) : new Rectangle( rect.X, rect.Y + offset, rect.Width, thumb );
				}
			}

			protected override void DrawForeground( ref UIElementDrawParams drawParams )
			{
				Rectangle thumb = this.ThumbRect;
				drawParams.Graphics.FillRectangle( SystemBrushes.Control, thumb );
				ControlPaint.DrawBorder3D( drawParams.Graphics, thumb, Border3DStyle.Raised );
			}

			protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
			{
				if ( MouseButtons.Left != e.Button )
					return false;

				UltraScrollBar bar = this.ScrollBar;
				Rectangle thumb = this.ThumbRect;
				if ( thumb.Contains( e.Location ) )
					return true;

				bool before = Orientation.Horizontal == bar.Orientation ? e.X < thumb.X : e.Y < thumb.Y;
				bar.ScrollBy( before ? -bar.LargeChange : bar.LargeChange, before ? ScrollEventType.LargeDecrement : ScrollEventType.LargeIncrement );
				return true;
			}
		}
	}
}
