using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>What a control built on UI elements gives its elements.</summary>
	public interface IUltraControl
	{
		bool IsFlatMode { get; }
		bool SupportThemes { get; }
		Cursor DefaultCursor { get; }
		void FireMouseEnterElement( UIElementEventArgs e );
		void FireMouseLeaveElement( UIElementEventArgs e );
		IUIElementDrawFilter DrawFilter { get; }
		IUIElementCreationFilter CreationFilter { get; }
		IUIElementCursorFilter CursorFilter { get; }
		ISelectionManager SelectionManager { get; }
		Infragistics.Win.AppStyling.ComponentRole ComponentRole { get; }
	}

	/// <summary>A control whose main element can be asked for.</summary>
	public interface IUltraControlElement
	{
		ControlUIElementBase MainUIElement { get; }
	}

	/// <summary>A control that passes its events to the control elements drawn on it.</summary>
	public interface IControlElementEventProcessor
	{
		List<WeakReference> ControlUIElements { get; }
		bool HasControlUIElements { get; }
	}

	/// <summary>
	/// The root element of a control: it fills the control, draws the element tree when the control
	/// paints and routes the control's mouse and key input to the element under the mouse.
	/// </summary>
	public abstract partial class ControlUIElementBase : UIElement
	{
		/// <summary>The control events a control element takes.</summary>
		[Flags]
		public enum ProcessEvent
		{
			None = 0,
			Click = 1 << 0,
			Disposed = 1 << 1,
			DoubleClick = 1 << 2,
			FontChanged = 1 << 3,
			GotFocus = 1 << 4,
			KeyDown = 1 << 5,
			LostFocus = 1 << 6,
			MouseDown = 1 << 7,
			MouseEnter = 1 << 8,
			MouseHover = 1 << 9,
			MouseLeave = 1 << 10,
			MouseMove = 1 << 11,
			MouseUp = 1 << 12,
			ParentChanged = 1 << 13,
			Resize = 1 << 14,
			VisibleChanged = 1 << 15,
			All = ( 1 << 16 ) - 1,
		}

		private Control control;
		private IUltraControl ultraControl;
		private UIElement lastElementEntered;
		private UIElement captureElement;
		private UIElement mouseDownElement;

		protected ControlUIElementBase( Control control, IUltraControl ultraControl )
			: base( null )
		{
			this.control = control;
			this.ultraControl = ultraControl;

			if ( null != control )
				this.rectValue = control.ClientRectangle;

			// A control that passes its events on to its control elements gets this one too.
			IControlElementEventProcessor processor = control as IControlElementEventProcessor;
			if ( null != processor )
				processor.ControlUIElements.Add( new WeakReference( this ) );
		}

		/// <summary>A disposed element (one its control replaced) takes the control's events no more.</summary>
		protected override void OnDispose()
		{
			IControlElementEventProcessor processor = this.control as IControlElementEventProcessor;
			if ( null != processor )
				Utilities.RemoveControlElementFromEventProcessorElements( this, processor.ControlUIElements );

			base.OnDispose();
		}

		/// <summary>The control the element fills.</summary>
		public override Control Control
		{
			get { return this.control; }
		}

		public override ControlUIElementBase ControlElement
		{
			get { return this; }
		}

		/// <summary>The control's element services (filters, element events).</summary>
		public IUltraControl UltraControl
		{
			get { return this.ultraControl; }
		}

		/// <summary>The control events this element takes.</summary>
		public virtual ProcessEvent EventsToProcess
		{
			get { return ProcessEvent.All; }
		}

		/// <summary>The element the mouse is over.</summary>
		public UIElement LastElementEntered
		{
			get { return this.lastElementEntered; }
		}

		/// <summary>The cursor for the element under the mouse: the cursor filter's, the element's or an ancestor's, else the control's default.</summary>
		public Cursor CurrentCursor
		{
			get
			{
				IUIElementCursorFilter filter = null != this.ultraControl ? this.ultraControl.CursorFilter : null;
				for ( UIElement element = this.lastElementEntered; null != element; element = element.Parent )
				{
					Cursor cursor = null != filter ? filter.BeforeSetCursor( element ) : null;
					if ( null == cursor )
						cursor = element.Cursor;
					if ( null != cursor )
						return cursor;
				}

				return null != this.ultraControl ? this.ultraControl.DefaultCursor : Cursors.Default;
			}
		}

		/// <summary>Resolves from the control's colors and font what no element set.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null == this.control )
				return;

			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = this.control.BackColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = this.control.ForeColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}

		#region Draw

		/// <summary>Draws the element tree into the invalid rectangle (double buffered when asked).</summary>
		public void Draw( Graphics graphics, Rectangle invalidRectangle, bool doubleBuffer, AlphaBlendMode alphaBlendMode )
		{
			if ( null != this.control )
				this.Rect = this.control.ClientRectangle;

			this.VerifyChildElements( true );

			if ( doubleBuffer && invalidRectangle.Width > 0 && invalidRectangle.Height > 0 )
			{
				using ( BufferedGraphics buffer = BufferedGraphicsManager.Current.Allocate( graphics, invalidRectangle ) )
				{
					this.DrawInto( buffer.Graphics, invalidRectangle, alphaBlendMode );
					buffer.Render( graphics );
				}
			}
			else
				this.DrawInto( graphics, invalidRectangle, alphaBlendMode );
		}

		private void DrawInto( Graphics graphics, Rectangle invalidRectangle, AlphaBlendMode alphaBlendMode )
		{
			// Only the invalid rectangle is painted, so a grid cell's paint leaves the rest of the grid alone.
			System.Drawing.Drawing2D.GraphicsState state = graphics.Save();
			graphics.IntersectClip( invalidRectangle );
			UIElementDrawParams drawParams = new UIElementDrawParams( graphics, this, invalidRectangle, alphaBlendMode );
			this.DrawElement( ref drawParams );
			drawParams.ReleaseDrawCache();
			graphics.Restore( state );
		}

		#endregion Draw

		#region Mouse routing

		private void SetElementUnderMouse( UIElement element )
		{
			if ( element == this.lastElementEntered )
				return;

			List<UIElement> oldChain = ControlUIElementBase.Chain( this.lastElementEntered );
			List<UIElement> newChain = ControlUIElementBase.Chain( element );
			this.lastElementEntered = element;

			// Left first from the innermost element out, then entered from the outermost in.
			foreach ( UIElement left in oldChain )
			{
				if ( newChain.Contains( left ) )
					continue;
				left.InternalMouseLeave();
				if ( null != this.ultraControl )
					this.ultraControl.FireMouseLeaveElement( new UIElementEventArgs( left ) );
			}

			for ( int i = newChain.Count - 1; i >= 0; i-- )
			{
				UIElement entered = newChain[i];
				if ( oldChain.Contains( entered ) )
					continue;
				entered.InternalMouseEnter();
				if ( null != this.ultraControl )
					this.ultraControl.FireMouseEnterElement( new UIElementEventArgs( entered ) );
			}
		}

		private static List<UIElement> Chain( UIElement element )
		{
			List<UIElement> chain = new List<UIElement>();
			for ( ; null != element; element = element.Parent )
				chain.Add( element );
			return chain;
		}

		public virtual void ProcessMouseMove( object sender, MouseEventArgs e )
		{
			if ( null != this.captureElement )
			{
				this.captureElement.InternalMouseMove( e );
				return;
			}

			UIElement element = this.ElementFromPoint( e.Location );
			this.SetElementUnderMouse( element );

			if ( null != element )
				element.InternalMouseMove( e );
		}

		/// <summary>
		/// Offers the mouse down to the element under the mouse and then to its ancestors until one
		/// handles it; an element that asks for the capture gets the moves and the up.
		/// </summary>
		public virtual void ProcessMouseDown( object sender, MouseEventArgs e )
		{
			UIElement element = this.ElementFromPoint( e.Location );
			this.SetElementUnderMouse( element );
			this.mouseDownElement = null;

			MouseMessageInfo msgInfo = new MouseMessageInfo( e );
			for ( UIElement pre = element; null != pre; pre = pre.Parent )
			{
				if ( pre.InternalPreMouseDown( ref msgInfo ) )
					return;
			}

			for ( ; null != element; element = element.Parent )
			{
				UIElement capture = null;
				if ( element.Enabled && element.InternalMouseDown( e, ref capture ) )
				{
					this.mouseDownElement = element;
					if ( null != capture )
					{
						this.captureElement = capture;
						if ( null != this.control )
							this.control.Capture = true;
					}
					break;
				}
			}
		}

		public virtual void ProcessMouseUp( object sender, MouseEventArgs e )
		{
			UIElement capture = this.captureElement;
			this.captureElement = null;

			if ( null != capture )
			{
				if ( null != this.control )
					this.control.Capture = false;
				capture.InternalMouseUp( e );
			}
			else
			{
				for ( UIElement element = this.ElementFromPoint( e.Location ); null != element; element = element.Parent )
				{
					if ( element.Enabled && element.InternalMouseUp( e ) )
						break;
				}
			}

			this.SetElementUnderMouse( this.ElementFromPoint( e.Location ) );
		}

		/// <summary>
		/// The click goes to the element that handled the mouse down when the mouse is still over it,
		/// else to the element under the mouse; a button element that handled it has its click on the mouse up.
		/// </summary>
		public virtual void ProcessClick( object sender, EventArgs e )
		{
			Point point = null != this.control ? this.control.PointToClient( Control.MousePosition ) : Point.Empty;
			MouseEventArgs mouse = e as MouseEventArgs;
			if ( null != mouse )
				point = mouse.Location;

			UIElement element = this.mouseDownElement;
			this.mouseDownElement = null;

			if ( element is ButtonUIElementBase )
				return;

			if ( null == element || !element.Contains( point ) )
				element = this.ElementFromPoint( point );

			if ( null != element && element.Enabled )
				element.OnClick();
		}

		public virtual void ProcessDoubleClick( object sender, EventArgs e )
		{
			UIElement element = this.lastElementEntered;
			if ( null != element && element.Enabled )
				element.InternalDoubleClick();
		}

		public virtual void ProcessMouseEnter( object sender, EventArgs e )
		{
		}

		public virtual void ProcessMouseLeave( object sender, EventArgs e )
		{
			if ( null == this.captureElement )
				this.SetElementUnderMouse( null );
		}

		/// <summary>The hover goes to the innermost element under the mouse that wants it, else to the innermost element.</summary>
		public virtual void ProcessMouseHover( object sender, EventArgs e )
		{
			UIElement element = this.lastElementEntered;
			for ( UIElement wants = element; null != wants; wants = wants.Parent )
			{
				if ( wants.InternalWantsMouseHoverNotification )
				{
					element = wants;
					break;
				}
			}
			if ( null != element )
				element.InternalMouseHover();
		}

		public virtual void ProcessGotFocus( object sender, EventArgs e )
		{
			this.Invalidate();
		}

		public virtual void ProcessLostFocus( object sender, EventArgs e )
		{
			this.Invalidate();
		}

		public virtual void ProcessFontChanged( object sender, EventArgs e )
		{
			this.DirtyChildElements();
		}

		/// <summary>The control was resized: the element takes its client area and lays out again.</summary>
		public virtual void ProcessResize( object sender, EventArgs e )
		{
			if ( null != this.control )
				this.Rect = this.control.ClientRectangle;

			this.DirtyChildElements();
		}

		public virtual void ProcessParentChanged( object sender, EventArgs e )
		{
			this.DirtyChildElements();
		}

		public virtual void ProcessVisibleChanged( object sender, EventArgs e )
		{
			this.DirtyChildElements();
		}

		public virtual void ProcessDisposed( object sender, EventArgs e )
		{
			this.Dispose();
		}

		#endregion Mouse routing

		#region Keys

		/// <summary>The control's key mappings; none by default.</summary>
		protected virtual KeyActionMappingsBase KeyActionMappings
		{
			get { return null; }
		}

		/// <summary>The control's state the mappings are matched against.</summary>
		protected virtual long CurrentState
		{
			get { return 0; }
		}

		/// <summary>Runs an action of the mappings; true when it ran.</summary>
		protected virtual bool PerformKeyAction( Enum actionCode, bool shiftKeyDown, bool ctlKeyDown )
		{
			return false;
		}

		/// <summary>The mappings of the key that apply with the modifiers down in the current state.</summary>
		public KeyActionMappingBase[] GetKeyActionMappingsForKeyCode( Keys keyCode, SpecialKeys specialKeys )
		{
			KeyActionMappingsBase mappings = this.KeyActionMappings;
			if ( null == mappings )
				return new KeyActionMappingBase[0];

			return mappings.GetActionMappings( keyCode, specialKeys, this.CurrentState );
		}

		/// <summary>
		/// Runs, in table order, each action mapped to the key in the state of the key press that
		/// the action's state rules allow (so one press can run a chain, a move and then SetPivot,
		/// while entries for other states stay out); the key is handled when one ran.
		/// </summary>
		public virtual void ProcessKeyDown( KeyEventArgs e )
		{
			KeyActionMappingsBase mappings = this.KeyActionMappings;
			if ( null == mappings || e.Handled )
				return;

			SpecialKeys specialKeys = KeyActionMappingsBase.SpecialKeysFromKeyData( e.KeyData );
			long state = this.CurrentState;

			foreach ( KeyActionMappingBase mapping in mappings.GetActionMappings( e.KeyCode, specialKeys, state ) )
			{
				if ( !mappings.IsActionAllowed( mapping.ActionCode, state ) )
					continue;

				if ( this.PerformKeyAction( mapping.ActionCode, e.Shift, e.Control ) )
					e.Handled = true;
			}
		}

		#endregion Keys
	}
}
