using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// A rectangle of a control that lays out its child elements, draws itself and them, and
	/// takes the mouse input over it.
	/// </summary>
	public abstract partial class UIElement
	{
		protected UIElement parentElement;
		protected internal Rectangle rectValue;
		protected UIElementsCollection childElementsCollection;
		protected bool childElementsCollectionDirty = true;
		private bool disposed;

		protected UIElement( UIElement parent )
		{
			this.parentElement = parent;
		}

		#region Hierarchy

		/// <summary>The element this one is a child of.</summary>
		public UIElement Parent
		{
			get { return this.parentElement; }
		}

		/// <summary>The control element at the root of this element's tree.</summary>
		public virtual ControlUIElementBase ControlElement
		{
			get
			{
				UIElement element = this;
				while ( null != element.parentElement )
					element = element.parentElement;

				return element as ControlUIElementBase;
			}
		}

		/// <summary>The control the element is drawn on.</summary>
		public virtual Control Control
		{
			get
			{
				ControlUIElementBase controlElement = this.ControlElement;
				return null != controlElement ? controlElement.Control : null;
			}
		}

		/// <summary>The child elements, positioned on first use after they were dirtied.</summary>
		public UIElementsCollection ChildElements
		{
			get
			{
				if ( null == this.childElementsCollection )
					this.childElementsCollection = new UIElementsCollection();

				return this.childElementsCollection;
			}
		}

		internal bool HasChildElements
		{
			get { return null != this.childElementsCollection && this.childElementsCollection.Count > 0; }
		}

		/// <summary>The first descendant of the type (or of a type derived from it), depth first.</summary>
		public UIElement GetDescendant( Type type )
		{
			return this.GetDescendant( type, null );
		}

		/// <summary>The first descendant of the type whose context is the one given (any when null).</summary>
		public UIElement GetDescendant( Type type, object context )
		{
			this.VerifyChildElements( false );

			if ( null == this.childElementsCollection )
				return null;

			foreach ( UIElement child in this.childElementsCollection )
			{
				if ( type.IsInstanceOfType( child ) && ( null == context || Equals( child.GetContext( context.GetType() ), context ) ) )
					return child;
			}

			foreach ( UIElement child in this.childElementsCollection )
			{
				if ( null != context && !child.ContinueDescendantSearch( type, new object[] { context } ) )
					continue;

				UIElement found = child.GetDescendant( type, context );
				if ( null != found )
					return found;
			}

			return null;
		}

		/// <summary>The nearest ancestor (or this element) of the type.</summary>
		public UIElement GetAncestor( Type type )
		{
			for ( UIElement element = this.parentElement; null != element; element = element.parentElement )
			{
				if ( type.IsInstanceOfType( element ) )
					return element;
			}

			return null;
		}

		/// <summary>The object of the type this element stands for; asked of the ancestors when it has none.</summary>
		public virtual object GetContext( Type type )
		{
			return this.GetContext( type, true );
		}

		public virtual object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( null == type || type.IsInstanceOfType( this ) )
				return this;

			if ( null != this.PrimaryContext && type.IsInstanceOfType( this.PrimaryContext ) )
				return this.PrimaryContext;

			if ( checkParentElementContexts && null != this.parentElement )
				return this.parentElement.GetContext( type, true );

			return null;
		}

		/// <summary>
		/// Takes the first element of the type out of the list and returns it (or null), so that
		/// PositionChildElements can reuse the elements it made before.
		/// </summary>
		public static UIElement ExtractExistingElement( ArrayList elements, Type type, bool ignoreContext )
		{
			return UIElement.ExtractExistingElement( elements, type, ignoreContext, null );
		}

		public static UIElement ExtractExistingElement( ArrayList elements, Type type, bool ignoreContext, object context )
		{
			if ( null == elements )
				return null;

			for ( int i = 0; i < elements.Count; i++ )
			{
				UIElement element = elements[i] as UIElement;
				if ( null == element || element.GetType() != type )
					continue;

				if ( !ignoreContext && null != context && !Equals( element.GetContext( context.GetType(), false ), context ) )
					continue;

				elements.RemoveAt( i );
				return element;
			}

			return null;
		}

		#endregion Hierarchy

		#region Layout

		/// <summary>The element's rectangle in the control's client coordinates.</summary>
		public virtual Rectangle Rect
		{
			get { return this.rectValue; }
			set
			{
				if ( this.rectValue == value )
					return;

				// Same size: the children move with the element. Another size: they are laid out again.
				if ( this.rectValue.Size == value.Size && this.HasChildElements && !this.childElementsCollectionDirty )
				{
					int dx = value.X - this.rectValue.X, dy = value.Y - this.rectValue.Y;
					foreach ( UIElement child in this.childElementsCollection )
						child.Offset( dx, dy );
				}
				else
					this.childElementsCollectionDirty = true;

				this.rectValue = value;
			}
		}

		/// <summary>The rectangle less the borders.</summary>
		public virtual Rectangle RectInsideBorders
		{
			get
			{
				Rectangle rect = this.Rect;
				UIElementBorderWidths widths = this.BorderWidths;
				return new Rectangle( rect.X + widths.Left, rect.Y + widths.Top,
					Math.Max( 0, rect.Width - widths.Left - widths.Right ),
					Math.Max( 0, rect.Height - widths.Top - widths.Bottom ) );
			}
		}

		/// <summary>The widths of the element's borders for its border style and sides.</summary>
		public virtual UIElementBorderWidths BorderWidths
		{
			get
			{
				int width = UIElement.GetBorderWidth( this.BorderStyle );
				Border3DSide sides = this.BorderSides;
				return new UIElementBorderWidths(
					( sides & Border3DSide.Left ) != 0 ? width : 0,
					( sides & Border3DSide.Top ) != 0 ? width : 0,
					( sides & Border3DSide.Right ) != 0 ? width : 0,
					( sides & Border3DSide.Bottom ) != 0 ? width : 0 );
			}
		}

		internal static int GetBorderWidth( UIElementBorderStyle borderStyle )
		{
			switch ( borderStyle )
			{
				case UIElementBorderStyle.None:
				case UIElementBorderStyle.Default:
					return 0;
				case UIElementBorderStyle.Inset:
				case UIElementBorderStyle.Raised:
				case UIElementBorderStyle.Etched:
				case UIElementBorderStyle.Rounded4Thick:
				case UIElementBorderStyle.TwoColor:
					return 2;
				default:
					return 1;
			}
		}

		/// <summary>Moves the element and its children.</summary>
		public virtual void Offset( int deltaX, int deltaY )
		{
			this.Offset( deltaX, deltaY, true );
		}

		public void Offset( int deltaX, int deltaY, bool recursive )
		{
			this.rectValue.Offset( deltaX, deltaY );

			if ( recursive && null != this.childElementsCollection )
			{
				foreach ( UIElement child in this.childElementsCollection )
					child.Offset( deltaX, deltaY, true );
			}
		}

		/// <summary>Lays out the child elements within the element's rectangle.</summary>
		protected virtual void PositionChildElements()
		{
		}

		/// <summary>Marks the children to be laid out again (and the element to be repainted).</summary>
		public void DirtyChildElements()
		{
			this.DirtyChildElements( true );
		}

		public virtual void DirtyChildElements( bool invalidate )
		{
			this.childElementsCollectionDirty = true;

			if ( invalidate )
				this.Invalidate();
		}

		/// <summary>True when the children are to be laid out again.</summary>
		public bool ChildElementsDirty
		{
			get { return this.childElementsCollectionDirty; }
		}

		/// <summary>Lays out the children if they were dirtied (and theirs, when recursive).</summary>
		public void VerifyChildElements()
		{
			this.VerifyChildElements( true );
		}

		public virtual void VerifyChildElements( bool recursive )
		{
			if ( this.childElementsCollectionDirty )
			{
				this.childElementsCollectionDirty = false;

				IUIElementCreationFilter filter = this.CreationFilter;
				if ( null == filter || !filter.BeforeCreateChildElements( this ) )
					this.PositionChildElements();

				if ( null != filter )
					filter.AfterCreateChildElements( this );
			}

			if ( recursive && null != this.childElementsCollection )
			{
				foreach ( UIElement child in this.childElementsCollection.ToArray() )
					child.VerifyChildElements( true );
			}
		}

		private IUIElementCreationFilter CreationFilter
		{
			get
			{
				ControlUIElementBase controlElement = this.ControlElement;
				return null != controlElement && null != controlElement.UltraControl ? controlElement.UltraControl.CreationFilter : null;
			}
		}

		#endregion Layout

		#region Properties

		/// <summary>True when the element takes input and is drawn enabled; by default as its parent or control is.</summary>
		public virtual bool Enabled
		{
			get
			{
				if ( null != this.parentElement )
					return this.parentElement.Enabled;

				Control control = this.Control;
				return null == control || control.Enabled;
			}
		}

		/// <summary>The element's border style; none by default (an element whose style is a setting takes it through the setter).</summary>
		public virtual UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.None; }
			set { }
		}

		/// <summary>The sides that have a border (an element whose sides are a setting takes them through the setter).</summary>
		public virtual Border3DSide BorderSides
		{
			get { return Border3DSide.Left | Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom; }
			set { }
		}

		/// <summary>The cursor over the element; null for the parent's.</summary>
		public virtual Cursor Cursor
		{
			get { return null; }
		}

		/// <summary>True when the children are clipped to this element's rectangle.</summary>
		protected virtual bool ClipChildren
		{
			get { return false; }
		}

		/// <summary>True when this element's own drawing is clipped to its <see cref="Region"/> (its rectangle unless it shapes itself).</summary>
		protected virtual bool ClipSelf
		{
			get { return false; }
		}

		/// <summary>True when the element draws a focus rectangle.</summary>
		protected virtual bool DrawsFocusRect
		{
			get { return false; }
		}

		/// <summary>True when the element is an object of its own for accessibility clients.</summary>
		public virtual bool IsAccessibleElement
		{
			get { return false; }
		}

		/// <summary>The element's accessible object; the parent's when it has none.</summary>
		public virtual AccessibleObject AccessibilityInstance
		{
			get { return null != this.parentElement ? this.parentElement.AccessibilityInstance : null; }
		}

		/// <summary>The accessible object next to this one among the accessible elements.</summary>
		public virtual AccessibleObject Navigate( AccessibleNavigation navdir, Type[] includedTypes )
		{
			if ( null == this.parentElement )
				return null;

			List<UIElement> siblings = new List<UIElement>();
			foreach ( UIElement element in this.parentElement.ChildElements )
			{
				if ( !element.IsAccessibleElement )
					continue;
				if ( null != includedTypes && includedTypes.Length > 0 && Array.FindIndex( includedTypes, t => t.IsInstanceOfType( element ) ) < 0 )
					continue;
				siblings.Add( element );
			}

			int index = siblings.IndexOf( this );
			if ( index < 0 )
				return null;

			switch ( navdir )
			{
				case AccessibleNavigation.Next:
				case AccessibleNavigation.Right:
				case AccessibleNavigation.Down:
					return index + 1 < siblings.Count ? siblings[index + 1].AccessibilityInstance : null;
				case AccessibleNavigation.Previous:
				case AccessibleNavigation.Left:
				case AccessibleNavigation.Up:
					return index > 0 ? siblings[index - 1].AccessibilityInstance : null;
				case AccessibleNavigation.FirstChild:
				case AccessibleNavigation.LastChild:
					return null;
			}

			return null;
		}

		/// <summary>The role that app styling resolves this element's appearance through; none by default.</summary>
		public virtual Infragistics.Win.AppStyling.UIRole UIRole
		{
			get { return null; }
		}

		/// <summary>True once the element has been disposed.</summary>
		public bool Disposed
		{
			get { return this.disposed; }
		}

		#endregion Properties

		#region Hit testing

		/// <summary>True when the point is within the element.</summary>
		public virtual bool Contains( Point point )
		{
			return this.Rect.Contains( point );
		}

		/// <summary>
		/// The deepest element at the point (this element when no child is there), or null when the
		/// point is outside. Later children are on top, so they are tried first.
		/// </summary>
		public UIElement ElementFromPoint( Point point )
		{
			if ( !this.Contains( point ) )
				return null;

			this.VerifyChildElements( false );

			if ( null != this.childElementsCollection )
			{
				for ( int i = this.childElementsCollection.Count - 1; i >= 0; i-- )
				{
					UIElement found = this.childElementsCollection[i].ElementFromPoint( point );
					if ( null != found )
						return found;
				}
			}

			return this;
		}

		/// <summary>True when the element is the one under the mouse or an ancestor of it.</summary>
		public bool IsMouseOver
		{
			get
			{
				ControlUIElementBase controlElement = this.ControlElement;
				for ( UIElement element = null != controlElement ? controlElement.LastElementEntered : null; null != element; element = element.parentElement )
				{
					if ( element == this )
						return true;
				}

				return false;
			}
		}

		#endregion Hit testing

		#region Mouse

		/// <summary>The mouse went down on the element; true when handled. An element that sets captureMouseForElement gets the moves and the up.</summary>
		protected virtual bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			return false;
		}

		/// <summary>Offered before the mouse down reaches the elements, from the element under the mouse up; true eats the mouse down.</summary>
		protected virtual bool OnPreMouseDown( ref MouseMessageInfo msgInfo )
		{
			return false;
		}

		/// <summary>The mouse went up over (or captured by) the element; true when handled.</summary>
		protected virtual bool OnMouseUp( MouseEventArgs e )
		{
			return false;
		}

		/// <summary>The mouse moved over (or captured by) the element.</summary>
		protected virtual void OnMouseMove( MouseEventArgs e )
		{
		}

		/// <summary>The mouse entered the element.</summary>
		protected virtual void OnMouseEnter()
		{
		}

		/// <summary>The mouse left the element.</summary>
		protected virtual void OnMouseLeave()
		{
		}

		/// <summary>The mouse rested over the element.</summary>
		protected virtual void OnMouseHover()
		{
		}

		/// <summary>The element was clicked.</summary>
		protected internal virtual void OnClick()
		{
		}

		/// <summary>The element was double clicked.</summary>
		protected virtual void OnDoubleClick( bool adjustableArea )
		{
		}

		internal bool InternalMouseDown( MouseEventArgs e, ref UIElement captureMouseForElement ) { return this.OnMouseDown( e, false, ref captureMouseForElement ); }
		internal bool InternalMouseUp( MouseEventArgs e ) { return this.OnMouseUp( e ); }
		internal bool InternalPreMouseDown( ref MouseMessageInfo msgInfo ) { return this.OnPreMouseDown( ref msgInfo ); }
		internal void InternalMouseMove( MouseEventArgs e ) { this.OnMouseMove( e ); }
		internal void InternalMouseEnter() { this.OnMouseEnter(); }
		internal void InternalMouseLeave() { this.OnMouseLeave(); }
		internal void InternalMouseHover() { this.OnMouseHover(); }
		internal void InternalDoubleClick() { this.OnDoubleClick( false ); }

		#endregion Mouse

		#region Appearance

		/// <summary>
		/// Resolves the requested properties the element has into the appearance; by default as its
		/// parent element resolves them, so elements take on the look of what they are in.
		/// </summary>
		protected virtual void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.parentElement && 0 != requestedProps )
				this.parentElement.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>Resolves the requested properties of the element's appearance.</summary>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion Appearance

		#region Drawing

		/// <summary>Repaints the element's rectangle.</summary>
		public virtual void Invalidate()
		{
			Control control = this.Control;
			if ( null != control && control.IsHandleCreated && !control.IsDisposed )
				control.Invalidate( this.Rect );
		}

		internal void DrawElement( ref UIElementDrawParams drawParams )
		{
			if ( this.disposed || this.Rect.Width <= 0 || this.Rect.Height <= 0 || !this.IntersectsInvalidRect( drawParams.InvalidRect ) )
				return;

			this.VerifyChildElements( false );

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requested = AppearancePropFlags.AllRender;
			this.InitAppearance( ref appearance, ref requested );
			drawParams.Prepare( this, ref appearance );

			ControlUIElementBase controlElement = drawParams.ControlElement;
			IUIElementDrawFilter filter = null != controlElement && null != controlElement.UltraControl ? controlElement.UltraControl.DrawFilter : null;
			DrawPhase filtered = null != filter ? filter.GetPhasesToFilter( ref drawParams ) : DrawPhase.None;

			Graphics g = drawParams.Graphics;
			System.Drawing.Drawing2D.GraphicsState state = null;
			if ( this.ClipSelf )
			{
				state = g.Save();
				using ( Region region = this.Region )
					g.IntersectClip( region );
			}

			this.isDrawing = true;
			try
			{
				if ( !this.RunFilter( filter, filtered, DrawPhase.BeforeDrawElement, ref drawParams ) )
				{
					if ( !this.RunFilter( filter, filtered, DrawPhase.BeforeDrawBackColor, ref drawParams ) )
						this.DrawBackColor( ref drawParams );
					this.RunFilter( filter, filtered, DrawPhase.AfterDrawBackColor, ref drawParams );

					if ( !this.RunFilter( filter, filtered, DrawPhase.BeforeDrawImageBackground, ref drawParams ) )
						this.DrawImageBackground( ref drawParams );
					this.RunFilter( filter, filtered, DrawPhase.AfterDrawImageBackground, ref drawParams );

					if ( !this.RunFilter( filter, filtered, DrawPhase.BeforeDrawBorders, ref drawParams ) )
						this.DrawBorders( ref drawParams );
					this.RunFilter( filter, filtered, DrawPhase.AfterDrawBorders, ref drawParams );

					if ( !this.RunFilter( filter, filtered, DrawPhase.BeforeDrawImage, ref drawParams ) )
						this.DrawImage( ref drawParams );
					this.RunFilter( filter, filtered, DrawPhase.AfterDrawImage, ref drawParams );

					if ( !this.RunFilter( filter, filtered, DrawPhase.BeforeDrawForeground, ref drawParams ) )
						this.DrawForeground( ref drawParams );
					this.RunFilter( filter, filtered, DrawPhase.AfterDrawForeground, ref drawParams );

					if ( !this.RunFilter( filter, filtered, DrawPhase.BeforeDrawChildElements, ref drawParams ) )
						this.DrawChildElements( ref drawParams );
					drawParams.Prepare( this, ref appearance );
					this.RunFilter( filter, filtered, DrawPhase.AfterDrawChildElements, ref drawParams );

					if ( this.DrawsFocusRect && null != this.Control && this.Control.Focused )
					{
						if ( !this.RunFilter( filter, filtered, DrawPhase.BeforeDrawFocus, ref drawParams ) )
							this.DrawFocus( ref drawParams );
						this.RunFilter( filter, filtered, DrawPhase.AfterDrawFocus, ref drawParams );
					}
				}

				this.OnAfterDraw( ref drawParams );
				this.RunFilter( filter, filtered, DrawPhase.AfterDrawElement, ref drawParams );
			}
			finally
			{
				this.isDrawing = false;
				drawParams.ReleaseFont();
				if ( null != state )
					g.Restore( state );
			}
		}

		private bool RunFilter( IUIElementDrawFilter filter, DrawPhase filtered, DrawPhase phase, ref UIElementDrawParams drawParams )
		{
			if ( null == filter || 0 == ( filtered & phase ) )
				return false;

			drawParams.SetPhase( phase );
			return filter.DrawElement( phase, ref drawParams );
		}

		/// <summary>Draws the children in order, clipped to this element when it clips them.</summary>
		protected virtual void DrawChildElements( ref UIElementDrawParams drawParams )
		{
			if ( null == this.childElementsCollection || 0 == this.childElementsCollection.Count )
				return;

			Graphics g = drawParams.Graphics;
			System.Drawing.Drawing2D.GraphicsState state = null;
			if ( this.ClipChildren )
			{
				state = g.Save();
				g.IntersectClip( this.RectInsideBorders );
			}

			try
			{
				foreach ( UIElement child in this.childElementsCollection.ToArray() )
					child.DrawElement( ref drawParams );
			}
			finally
			{
				if ( null != state )
					g.Restore( state );
			}
		}

		/// <summary>Fills the element with its back color.</summary>
		protected virtual void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			drawParams.DrawBackColor( this.Rect );
		}

		/// <summary>Draws the background image.</summary>
		protected virtual void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			Image image = drawParams.AppearanceData.GetImageBackground( this.Enabled );
			if ( null == image )
				return;

			Rectangle rect = this.RectInsideBorders;
			switch ( drawParams.AppearanceData.ImageBackgroundStyle )
			{
				case ImageBackgroundStyle.Centered:
					drawParams.Graphics.DrawImage( image, rect.X + ( rect.Width - image.Width ) / 2, rect.Y + ( rect.Height - image.Height ) / 2, image.Width, image.Height );
					break;
				case ImageBackgroundStyle.Tiled:
					using ( TextureBrush brush = new TextureBrush( image ) )
						drawParams.Graphics.FillRectangle( brush, rect );
					break;
				default:
					drawParams.Graphics.DrawImage( image, rect );
					break;
			}
		}

		/// <summary>Draws the borders in the element's border style.</summary>
		protected virtual void DrawBorders( ref UIElementDrawParams drawParams )
		{
			drawParams.DrawBorders( this.BorderStyle, this.BorderSides, this.Rect );
		}

		/// <summary>Draws the element's image.</summary>
		protected virtual void DrawImage( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>Draws what the element shows (its text ...).</summary>
		protected virtual void DrawForeground( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>Draws the focus rectangle.</summary>
		protected virtual void DrawFocus( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.RectInsideBorders;
			rect.Inflate( -1, -1 );
			drawParams.DrawFocusRectangle( rect );
		}

		/// <summary>Draws the element with the theme of the system; false here, where themes are not supported.</summary>
		protected virtual bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			return false;
		}

		#endregion Drawing

		#region Dispose

		/// <summary>Releases the element and its children.</summary>
		public void Dispose()
		{
			if ( this.disposed )
				return;

			this.disposed = true;
			this.OnDispose();
		}

		protected virtual void OnDispose()
		{
			if ( null != this.childElementsCollection )
			{
				foreach ( UIElement child in this.childElementsCollection.ToArray() )
					child.Dispose();

				this.childElementsCollection.Clear();
			}
		}

		#endregion Dispose
	}

	/// <summary>The child elements of an element, in drawing order.</summary>
	public class UIElementsCollection : ArrayList
	{
		public new UIElement this[int index]
		{
			get { return (UIElement)base[index]; }
			set { base[index] = value; }
		}

		public int Add( UIElement element )
		{
			return base.Add( element );
		}

		public new UIElement[] ToArray()
		{
			return (UIElement[])base.ToArray( typeof( UIElement ) );
		}
	}
}
