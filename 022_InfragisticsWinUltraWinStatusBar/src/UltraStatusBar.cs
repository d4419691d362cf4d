using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// A bar, docked at the bottom by default, showing its <see cref="Panels"/> left to right:
	/// fixed panels take their width, automatic ones the width of their content, and spring panels
	/// share what is left. A size grip at the right end resizes the form unless
	/// <see cref="BeforeDragSizeGrip"/> cancels it or <see cref="ResizeStyle"/> is None.
	/// </summary>
	[ToolboxItem( true )]
	public class UltraStatusBar : UltraControlBase, ISupportInitialize
	{
		internal const int PanelSpacing = 2;

		private static readonly object EVENT_BEFOREDRAGSIZEGRIP = new object();

		private StatusBarUIElement controlElement;
		private UltraStatusPanelsCollection panels;
		private ResizeStyle resizeStyle = ResizeStyle.Immediate;
		private DefaultableBoolean sizeGripVisible = DefaultableBoolean.Default;
		private ViewStyle viewStyle = ViewStyle.Standard;
		private bool wrapText = true;
		private bool initializing;
		private Timer clockTimer;
		private Timer marqueeTimer;

		/// <summary>Creates a status bar docked at the bottom.</summary>
		public UltraStatusBar()
		{
			// The bar never takes focus: it is not selectable and has no tab stop.
			this.SetStyle( ControlStyles.Selectable, false );
			// Spring widths depend on the bar's width, so any resize repaints the whole bar.
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			this.TabStop = false;
			this.Dock = DockStyle.Bottom;
			this.Size = new Size( 200, 23 );
			this.panels = new UltraStatusPanelsCollection( this );
		}

		/// <summary>Raised before the size grip starts resizing the form; cancel it to keep the size.</summary>
		public event CancelEventHandler BeforeDragSizeGrip
		{
			add { this.Events.AddHandler( EVENT_BEFOREDRAGSIZEGRIP, value ); }
			remove { this.Events.RemoveHandler( EVENT_BEFOREDRAGSIZEGRIP, value ); }
		}

		/// <summary>The control's main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// Created on first use. OnPanelsChanged checks the field directly so it does not
				// create the element early.
				if ( null == this.controlElement )
					this.controlElement = new StatusBarUIElement( this );
				return this.controlElement;
			}
		}

		/// <summary>The panels, left to right.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public UltraStatusPanelsCollection Panels
		{
			get { return this.panels; }
		}

		/// <summary>Whether the size grip resizes the form.</summary>
		[DefaultValue( ResizeStyle.Immediate )]
		public ResizeStyle ResizeStyle
		{
			get { return this.resizeStyle; }
			set { this.resizeStyle = value; }
		}

		/// <summary>Whether the size grip shows; Default shows it on a sizable form's bottom bar.</summary>
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean SizeGripVisible
		{
			get { return this.sizeGripVisible; }
			// The grip's width comes out of the panels' space, so changing this lays the panels
			// out again, not just repaints.
			set { this.sizeGripVisible = value; this.OnPanelsChanged(); }
		}

		/// <summary>The look of the bar.</summary>
		[DefaultValue( ViewStyle.Standard )]
		public ViewStyle ViewStyle
		{
			get { return this.viewStyle; }
			set { this.viewStyle = value; this.Invalidate(); }
		}

		/// <summary>Whether the panels' text wraps, for panels that leave it to the bar.</summary>
		[DefaultValue( true )]
		public bool WrapText
		{
			get { return this.wrapText; }
			set { this.wrapText = value; this.Invalidate(); }
		}

		internal bool SizeGripVisibleResolved
		{
			get
			{
				// An explicit True or False wins over the form check.
				if ( this.sizeGripVisible != DefaultableBoolean.Default )
					return this.sizeGripVisible == DefaultableBoolean.True;

				// FindForm is null until the bar sits on a form, so under Default the grip stays
				// hidden until then.
				Form form = this.FindForm();
				return this.Dock == DockStyle.Bottom && null != form
					&& ( form.FormBorderStyle == FormBorderStyle.Sizable || form.FormBorderStyle == FormBorderStyle.SizableToolWindow );
			}
		}

		internal bool RaiseBeforeDragSizeGrip()
		{
			CancelEventArgs e = new CancelEventArgs();
			this.OnBeforeDragSizeGrip( e );
			// True when no handler cancels, including when no handler is attached.
			return false == e.Cancel;
		}

		/// <summary>Raises <see cref="BeforeDragSizeGrip"/>.</summary>
		protected virtual void OnBeforeDragSizeGrip( CancelEventArgs e )
		{
			CancelEventHandler handler = this.Events[ EVENT_BEFOREDRAGSIZEGRIP ] as CancelEventHandler;
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>Lays the panels out again and repaints.</summary>
		internal void OnPanelsChanged()
		{
			// Skipped between BeginInit and EndInit; EndInit calls this again.
			if ( this.initializing )
				return;

			if ( null != this.controlElement )
				this.controlElement.DirtyChildElements( false );
			this.PerformLayout();
			this.Invalidate();
		}

		/// <summary>Places the container panels' controls.</summary>
		protected override void OnLayout( LayoutEventArgs levent )
		{
			base.OnLayout( levent );

			// No layout before the handle exists; OnHandleCreated triggers the first one.
			if ( false == this.initializing && this.IsHandleCreated )
			{
				this.ControlUIElement.Rect = this.ClientRectangle;
				this.ControlUIElement.DirtyChildElements( false );
				this.ControlUIElement.VerifyChildElements( false );
			}
		}

		/// <summary>Starts the clocks that keep date and time panels current, move marquees and follow
		/// key-state and cursor-position panels.</summary>
		protected override void OnHandleCreated( EventArgs e )
		{
			base.OnHandleCreated( e );

			// The null checks keep handle re-creation from starting a second timer with a second
			// tick handler.
			if ( null == this.clockTimer )
			{
				this.clockTimer = new Timer();
				this.clockTimer.Interval = 1000;
				this.clockTimer.Tick += delegate
				{
					foreach ( UltraStatusPanel panel in this.panels )
					{
						if ( panel.Style == PanelStyle.Date || panel.Style == PanelStyle.Time )
						{
							// One relayout per tick is enough however many date or time panels
							// there are.
							this.OnPanelsChanged();
							break;
						}
					}
				};
				this.clockTimer.Start();
			}
			if ( null == this.marqueeTimer )
			{
				this.marqueeTimer = new Timer();
				this.marqueeTimer.Interval = 50;
				this.marqueeTimer.Tick += delegate
				{
					// One timestamp for all panels, so marquees stepped in the same tick stay in
					// step.
					int now = Environment.TickCount;
					foreach ( UltraStatusPanel panel in this.panels )
					{
						// A marquee step only repaints, since its width does not change. Key-state
						// and cursor panels relay out only when what they show has changed.
						if ( panel.Style == PanelStyle.Marquee && panel.StepMarquee( now ) )
							this.Invalidate();
						else if ( ( panel.Style == PanelStyle.KeyState || panel.Style == PanelStyle.CursorPosition ) && panel.ShownStateChanged() )
							this.OnPanelsChanged();
					}
				};
				this.marqueeTimer.Start();
			}
			this.OnPanelsChanged();
		}

		protected override void Dispose( bool disposing )
		{
			// Timers are disposed and cleared, so a later handle creation would start fresh ones.
			if ( disposing && null != this.clockTimer )
			{
				this.clockTimer.Dispose();
				this.clockTimer = null;
			}
			if ( disposing && null != this.marqueeTimer )
			{
				this.marqueeTimer.Dispose();
				this.marqueeTimer = null;
			}
			base.Dispose( disposing );
		}

		#region ISupportInitialize

		/// <summary>Holds back layout until <see cref="EndInit"/>.</summary>
		public void BeginInit()
		{
			this.initializing = true;
		}

		/// <summary>Lays the panels out.</summary>
		public void EndInit()
		{
			this.initializing = false;
			this.OnPanelsChanged();
		}

		#endregion ISupportInitialize

		#region Elements

		/// <summary>
		/// The bar's element: a panel element per panel, sized by the panels' sizing modes, and the
		/// size grip.
		/// </summary>
		private class StatusBarUIElement : ControlUIElementBase
		{
			internal StatusBarUIElement( UltraStatusBar statusBar ) : base( statusBar, statusBar ) { }

			private UltraStatusBar StatusBar
			{
				get { return (UltraStatusBar)this.Control; }
			}

			public override UIElementBorderStyle BorderStyle
			{
				get { return UIElementBorderStyle.Solid; }
			}

			public override Border3DSide BorderSides
			{
				get { return Border3DSide.Top; }
			}

			protected override void PositionChildElements()
			{
				UltraStatusBar statusBar = this.StatusBar;
				UIElementsCollection oldElements = this.ChildElements;
				// The old elements are copied before Clear so each panel's existing element can be
				// reused.
				List<UIElement> old = new List<UIElement>();
				foreach ( UIElement element in oldElements )
					old.Add( element );
				this.ChildElements.Clear();

				Rectangle rect = this.RectInsideBorders;
				// Panels and grip sit one pixel inside the border on every side.
				rect.Inflate( -1, -1 );

				// The grip is square: its width equals the inner height.
				int gripWidth = statusBar.SizeGripVisibleResolved ? rect.Height : 0;
				List<UltraStatusPanel> panels = new List<UltraStatusPanel>();
				foreach ( UltraStatusPanel panel in statusBar.Panels )
					panels.Add( panel );

				int[] widths = new int[ panels.Count ];
				// Gaps fall only between panels, so n panels need n-1 gaps. With no panels, Max
				// keeps this from going negative. For example, 3 panels and a 19-pixel grip start
				// at 2*2+19 = 23.
				int used = Math.Max( 0, panels.Count - 1 ) * PanelSpacing + gripWidth;
				int springs = 0;

				for ( int i = 0; i < panels.Count; i++ )
				{
					switch ( panels[ i ].SizingMode )
					{
						case PanelSizingMode.Spring:
							springs++;
							continue;
						case PanelSizingMode.Automatic:
							widths[ i ] = this.MeasureContent( panels[ i ] );
							break;
						default:
							widths[ i ] = panels[ i ].Width;
							break;
					}
					used += widths[ i ];
				}

				// The spring panels share what the others leave; the last takes what division leaves.
				int left = Math.Max( 0, rect.Width - used );
				for ( int i = 0, n = 0; i < panels.Count; i++ )
				{
					if ( panels[ i ].SizingMode != PanelSizingMode.Spring )
						continue;
					n++;
					// For example, 100 pixels over 3 springs gives 33, 33 and 34.
					widths[ i ] = n == springs ? left - ( springs - 1 ) * ( left / springs ) : left / springs;
				}

				int x = rect.X;
				for ( int i = 0; i < panels.Count; i++ )
				{
					StatusPanelUIElement element = null;
					// If several old elements show the same panel, the last one found is reused.
					foreach ( UIElement candidate in old )
					{
						StatusPanelUIElement panelElement = candidate as StatusPanelUIElement;
						if ( null != panelElement && panelElement.Panel == panels[ i ] )
							element = panelElement;
					}
					if ( null == element )
						element = new StatusPanelUIElement( this, panels[ i ] );

					// Clamped to end before the grip. A panel past the right edge gets width 0 but
					// is still added, and x still advances by its full width.
					element.Rect = new Rectangle( x, rect.Y, Math.Max( 0, Math.Min( widths[ i ], rect.Right - gripWidth - x ) ), rect.Height );
					this.ChildElements.Add( element );
					element.PositionControl();
					x += widths[ i ] + PanelSpacing;
				}

				if ( gripWidth > 0 )
				{
					SizeGripUIElement grip = null;
					foreach ( UIElement candidate in old )
					{
						if ( candidate is SizeGripUIElement )
							grip = (SizeGripUIElement)candidate;
					}
					if ( null == grip )
						grip = new SizeGripUIElement( this );
					grip.Rect = new Rectangle( rect.Right - gripWidth, rect.Y, gripWidth, rect.Height );
					this.ChildElements.Add( grip );
				}
			}

			/// <summary>The width of an automatic panel: its text and a margin; progress and container panels keep their Width.</summary>
			private int MeasureContent( UltraStatusPanel panel )
			{
				if ( panel.Style == PanelStyle.Progress || panel.Style == PanelStyle.ControlContainer )
					return panel.Width;

				// 2*TextMargin matches the margin DrawForeground takes off each side. For example,
				// text 40 wide gives 40+6+2 = 48.
				return TextRenderer.MeasureText( panel.DisplayText, this.StatusBar.Font ).Width + 2 * StatusPanelUIElement.TextMargin + 2;
			}
		}

		#endregion Elements
	}

	/// <summary>A panel's element: its border and what its style shows.</summary>
	public partial class StatusPanelUIElement : UIElement
	{
		internal const int TextMargin = 3;

		private UltraStatusPanel panel;

		/// <summary>Creates the element of the panel.</summary>
		public StatusPanelUIElement( UIElement parent, UltraStatusPanel panel ) : base( parent )
		{
			this.panel = panel;
		}

		/// <summary>The panel drawn.</summary>
		public UltraStatusPanel Panel
		{
			get { return this.panel; }
		}

		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			// Answers for the panel's own type and any type it derives from or implements.
			if ( null != type && type.IsInstanceOfType( this.panel ) )
				return this.panel;
			return base.GetContext( type, checkParentElementContexts );
		}

		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				switch ( this.panel.Style )
				{
					case PanelStyle.Button:
						return UIElementBorderStyle.Raised;
					case PanelStyle.StateButton:
						return this.panel.Checked ? UIElementBorderStyle.Inset : UIElementBorderStyle.Raised;
					default:
						return UIElementBorderStyle.InsetSoft;
				}
			}
		}

		/// <summary>A key-state panel is drawn disabled while its key is off.</summary>
		public override bool Enabled
		{
			get { return base.Enabled && ( this.panel.Style != PanelStyle.KeyState || this.panel.KeyStateInfo.IsOn ); }
		}

		/// <summary>Puts a container panel's control inside the panel's borders.</summary>
		internal void PositionControl()
		{
			Control control = this.panel.Control;
			// A control parented elsewhere is left where it is.
			if ( this.panel.Style == PanelStyle.ControlContainer && null != control && control.Parent == this.Control )
				control.Bounds = this.RectInsideBorders;
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Merged before the base call, so the panel's settings are applied ahead of the
			// base's.
			if ( this.panel.HasAppearance )
				this.panel.Appearance.MergeData( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button == MouseButtons.Left && this.panel.Style == PanelStyle.StateButton )
			{
				// Left-click toggles a state button, and returning true marks the click handled.
				this.panel.Checked = !this.panel.Checked;
				return true;
			}
			return false;
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.RectInsideBorders;

			if ( this.panel.Style == PanelStyle.Progress )
			{
				Rectangle bar = rect;
				bar.Inflate( -1, -1 );
				// Value is read as a percent of the inner width. For example, 200 wide at 25 gives
				// a 50-pixel fill.
				bar.Width = bar.Width * this.panel.ProgressBarInfo.Value / 100;
				if ( bar.Width > 0 && bar.Height > 0 )
					drawParams.Graphics.FillRectangle( SystemBrushes.Highlight, bar );
			}

			// The text margin is taken after the progress fill, so the fill keeps the full inner
			// width.
			rect.Inflate( -TextMargin, 0 );

			if ( this.panel.Style == PanelStyle.Marquee )
			{
				this.DrawMarquee( ref drawParams, rect );
				return;
			}

			// Progress text is always centered; otherwise an unset alignment means Left.
			HAlign hAlign = this.panel.Style == PanelStyle.Progress ? HAlign.Center : drawParams.AppearanceData.TextHAlign == HAlign.Default ? HAlign.Left : drawParams.AppearanceData.TextHAlign;
			// A panel left at Default follows the bar's WrapText.
			bool wrap = this.panel.WrapText == DefaultableBoolean.Default ? ( (UltraStatusBar)this.Control ).WrapText : this.panel.WrapText == DefaultableBoolean.True;
			UltraLabel.DrawText( ref drawParams, this.panel.DisplayText, rect, hAlign, VAlign.Middle, wrap, HotkeyPrefix.None );

			string badge = this.panel.NotificationBadgeText;
			if ( badge.Length > 0 )
			{
				Size size = TextRenderer.MeasureText( badge, drawParams.Font );
				// Placed against the element's full Rect, not the inside of its borders, so the
				// badge overlaps the top-right border.
				Rectangle badgeRect = new Rectangle( this.Rect.Right - size.Width - 2, this.Rect.Top, size.Width + 2, Math.Min( size.Height, this.Rect.Height ) );
				drawParams.Graphics.FillEllipse( Brushes.Red, badgeRect );
				TextRenderer.DrawText( drawParams.Graphics, badge, drawParams.Font, badgeRect, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter );
			}
		}
	}

	/// <summary>Marquee drawing of <see cref="StatusPanelUIElement"/>.</summary>
	public partial class StatusPanelUIElement
	{
		/// <summary>The text moved across the panel by the panel's marquee offset, entering again once it has left.</summary>
		private void DrawMarquee( ref UIElementDrawParams drawParams, Rectangle rect )
		{
			string text = this.panel.DisplayText;
			if ( text.Length == 0 || rect.Width <= 0 )
				return;

			Size size = TextRenderer.MeasureText( text, drawParams.Font );
			// The offset wraps after the text has fully crossed and left. For example, width 100,
			// text 40 and offset 150 give travelled 10.
			int travelled = this.panel.MarqueeOffset % ( rect.Width + size.Width );
			int x = this.panel.MarqueeInfo.MarqueeStyle == MarqueeStyle.RightToLeft ? rect.Right - travelled : rect.Left - size.Width + travelled;

			// The clip is saved and restored so drawing after the marquee is not clipped to the
			// panel.
			System.Drawing.Drawing2D.GraphicsState state = drawParams.Graphics.Save();
			drawParams.Graphics.IntersectClip( rect );
			TextRenderer.DrawText( drawParams.Graphics, text, drawParams.Font, new Point( x, rect.Top + ( rect.Height - size.Height ) / 2 ), drawParams.TextColor, TextFormatFlags.NoPrefix );
			drawParams.Graphics.Restore( state );
		}
	}

	/// <summary>The size grip at the bar's right end: dragging it resizes the form.</summary>
	public class SizeGripUIElement : UIElement
	{
		private Point dragStart;
		private Size formStartSize;
		private bool dragging;

		/// <summary>Creates the size grip.</summary>
		public SizeGripUIElement( UIElement parent ) : base( parent ) { }

		public override Cursor Cursor
		{
			get { return Cursors.SizeNWSE; }
		}

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			UltraStatusBar statusBar = (UltraStatusBar)this.Control;
			Form form = statusBar.FindForm();

			// The cancelable event is raised only for a left press on a form with resizing
			// allowed. Handlers never see other presses.
			if ( e.Button != MouseButtons.Left || null == form || statusBar.ResizeStyle == ResizeStyle.None || false == statusBar.RaiseBeforeDragSizeGrip() )
				return false;

			// Screen coordinates keep the reference fixed while the form itself changes size.
			this.dragStart = statusBar.PointToScreen( e.Location );
			this.formStartSize = form.Size;
			this.dragging = true;
			// Capturing the mouse keeps moves outside the grip coming here until release.
			captureMouseForElement = this;
			return true;
		}

		protected override void OnMouseMove( MouseEventArgs e )
		{
			if ( false == this.dragging )
				return;

			Point point = this.Control.PointToScreen( e.Location );
			Form form = this.Control.FindForm();
			// New size = size at press + mouse travel since the press. For example, 400x300
			// dragged by (20, -10) gives 420x290.
			form.Size = new Size( this.formStartSize.Width + point.X - this.dragStart.X, this.formStartSize.Height + point.Y - this.dragStart.Y );
		}

		protected override bool OnMouseUp( MouseEventArgs e )
		{
			bool wasDragging = this.dragging;
			// Reports handled only when this release ends a drag.
			this.dragging = false;
			return wasDragging;
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			ControlPaint.DrawSizeGrip( drawParams.Graphics, SystemColors.Control, this.Rect );
		}
	}
}
