using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win.UIElementBehaviors;

namespace Infragistics.Win
{
	/// <summary>Where a drop-down's resize grab handle is: the edge or corner it drags.</summary>
	public enum GrabHandleLocation
	{
		None,
		Bottom,
		BottomLeft,
		BottomRight,
		Left,
		Right,
		Top,
		TopLeft,
		TopRight,
	}

	/// <summary>What a drop-down with a resize grab handle is shown for: it keeps the size the user drags it to.</summary>
	public interface IDropDownResizeHandleOwner
	{
		/// <summary>The size the drop-down was last resized to; Size.Empty when it was not.</summary>
		Size PreferredDropDownSize { get; set; }

		/// <summary>The look the grab handle is drawn in.</summary>
		EmbeddableElementDisplayStyle DisplayStyle { get; }

		/// <summary>Merges the appearance the owner gives the grab handle's area.</summary>
		void ResolveDropDownResizeHandleAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps );
	}

	/// <summary>
	/// The strip at the bottom of a drop-down window that holds its resize grab handle; dragging the
	/// handle resizes the window.
	/// </summary>
	public class DropDownResizeControl : UltraControlBase
	{
		private DropDownResizeControlUIElement mainElement;

		/// <summary>Raised before a drag of the grab handle starts resizing the drop-down.</summary>
		public event EventHandler BeforeDropDownResizeStart;

		/// <summary>Raised after the drop-down was resized by the grab handle.</summary>
		public event EventHandler AfterDropDownResize;

		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.mainElement )
					this.mainElement = new DropDownResizeControlUIElement( this );

				return this.mainElement;
			}
		}

		/// <summary>The grab handle element.</summary>
		public DropDownResizeHandleUIElement ResizeHandleElement
		{
			get
			{
				this.ControlUIElement.VerifyChildElements( false );
				return this.mainElement.HandleElement;
			}
		}

		internal void FireBeforeDropDownResizeStart()
		{
			if ( null != this.BeforeDropDownResizeStart )
				this.BeforeDropDownResizeStart( this, EventArgs.Empty );
		}

		internal void FireAfterDropDownResize()
		{
			if ( null != this.AfterDropDownResize )
				this.AfterDropDownResize( this, EventArgs.Empty );
		}

		private class DropDownResizeControlUIElement : ControlUIElementBase
		{
			private DropDownResizeHandleUIElement handle;

			internal DropDownResizeControlUIElement( DropDownResizeControl control )
				: base( control, control )
			{
			}

			internal DropDownResizeHandleUIElement HandleElement
			{
				get { return this.handle; }
			}

			protected override void PositionChildElements()
			{
				if ( null == this.handle )
					this.handle = new DropDownResizeHandleUIElement( this );
				else
					this.handle.Initialize();

				this.ChildElements.Clear();
				this.handle.Rect = this.Rect;
				this.ChildElements.Add( this.handle );
			}
		}
	}

	public partial class DropDownManager
	{
		/// <summary>The height of a drop-down's resize strip when no grab handle image is given.</summary>
		internal const int DefaultDropDownResizeHandleHeight = 15;

		private static readonly Dictionary<Form, DropDownManager> managers = new Dictionary<Form, DropDownManager>();

		private Form form;
		private Image dropDownHandleThumbImage;

		private DropDownManager( Form form )
		{
			this.form = form;
		}

		/// <summary>The thumbnail of the grab handle image, which sets the strip's height.</summary>
		internal Image DropDownHandleThumbImage
		{
			get { return this.dropDownHandleThumbImage; }
			set { this.dropDownHandleThumbImage = value; }
		}

		/// <summary>The manager of the open drop-down window, null for another window.</summary>
		internal static DropDownManager GetManagerFromDropDownForm( Form form )
		{
			DropDownManager manager;
			return null != form && managers.TryGetValue( form, out manager ) ? manager : null;
		}

		/// <summary>The height of the resize strip: the grab handle image's, else the default.</summary>
		internal int GetDropdownResizeHandleHeight()
		{
			return null != this.dropDownHandleThumbImage ? this.dropDownHandleThumbImage.Height : DefaultDropDownResizeHandleHeight;
		}

		/// <summary>The height of the resize strip of the drop-down window the control is in.</summary>
		internal static int GetDropdownResizeHandleHeight( Control control )
		{
			DropDownManager manager = GetManagerFromDropDownForm( null != control ? control.FindForm() : null );
			return null != manager ? manager.GetDropdownResizeHandleHeight() : DefaultDropDownResizeHandleHeight;
		}

		/// <summary>Closes the drop-downs opened from controls inside this drop-down window.</summary>
		internal void CloseChildManagers()
		{
			foreach ( Control owner in new List<Control>( openDropDowns.Keys ) )
			{
				if ( owner != this.form && owner.FindForm() == this.form )
					CloseDropDown( owner );
			}
		}

		/// <summary>
		/// Puts a resize strip with a bottom-right grab handle under the drop-down control of the
		/// owner's open drop-down window, the window growing by the strip's height.
		/// </summary>
		private static void AddResizeHandle( Control ownerControl, IDropDownResizeHandleOwner resizeHandleOwner )
		{
			OpenDropDown open;
			if ( !openDropDowns.TryGetValue( ownerControl, out open ) )
				return;

			DropDownFormBase form = open.Form as DropDownFormBase;
			if ( null == form )
				return;

			DropDownManager manager = new DropDownManager( form );
			managers[form] = manager;
			form.Disposed += delegate { managers.Remove( form ); };
			form.ResizeHandleOwner = resizeHandleOwner;

			DropDownResizeControl resizeControl = new DropDownResizeControl();
			resizeControl.Height = manager.GetDropdownResizeHandleHeight();
			resizeControl.Dock = DockStyle.Bottom;
			form.Controls.Add( resizeControl );
			form.Height += resizeControl.Height;
		}
	}

	public abstract partial class MicrosoftColorTable
	{
		/// <summary>DropDownResizeAreaHandleBackGradientLight</summary>
		public virtual Color DropDownResizeAreaHandleBackGradientLight { get { return SystemColors.ControlLightLight; } }

		/// <summary>DropDownResizeAreaHandleBackGradientDark</summary>
		public virtual Color DropDownResizeAreaHandleBackGradientDark { get { return SystemColors.Control; } }

		/// <summary>DropDownResizeAreaHandleBorderColor</summary>
		public virtual Color DropDownResizeAreaHandleBorderColor { get { return SystemColors.ControlDark; } }

		/// <summary>DropdownResizeGrabHandleDarkSquare</summary>
		public virtual Color DropdownResizeGrabHandleDarkSquare { get { return SystemColors.ControlDarkDark; } }

		/// <summary>DropdownResizeGrabHandleLightSquare</summary>
		public virtual Color DropdownResizeGrabHandleLightSquare { get { return SystemColors.ControlLightLight; } }
	}

	public static partial class ScaledImageDrawingHelper
	{
		/// <summary>
		/// Draws the grab handle's dots (a dark square with a light one below right of it) in the
		/// corner or along the edge of the element the location names; rect is the area drawn in.
		/// </summary>
		public static void DrawDropDownGrabHandle( ref UIElementDrawParams drawParams, GrabHandleLocation location, Color darkColor, Color lightColor, out Rectangle rect )
		{
			Rectangle elementRect = drawParams.Element.Rect;
			const int dot = 2;
			const int step = 4;
			int size = Math.Min( elementRect.Height, 3 * step );

			switch ( location )
			{
				case GrabHandleLocation.BottomLeft:
				case GrabHandleLocation.TopLeft:
				case GrabHandleLocation.Left:
					rect = new Rectangle( elementRect.Left, elementRect.Bottom - size, size, size );
					break;
				case GrabHandleLocation.Bottom:
				case GrabHandleLocation.Top:
					rect = new Rectangle( elementRect.Left + ( elementRect.Width - 3 * size ) / 2, elementRect.Bottom - size, 3 * size, size );
					break;
				default:
					rect = new Rectangle( elementRect.Right - size, elementRect.Bottom - size, size, size );
					break;
			}

			bool leftCorner = location == GrabHandleLocation.BottomLeft || location == GrabHandleLocation.TopLeft || location == GrabHandleLocation.Left;
			bool edge = location == GrabHandleLocation.Bottom || location == GrabHandleLocation.Top;
			using ( SolidBrush dark = new SolidBrush( darkColor ) )
			using ( SolidBrush light = new SolidBrush( lightColor ) )
			{
				for ( int row = 0; row < 3; row++ )
				{
					for ( int col = 0; col < ( edge ? 3 * 3 : 3 ); col++ )
					{
						// A corner handle is a triangle of dots pointing into the corner.
						if ( !edge && ( leftCorner ? col > row : col < 2 - row ) )
							continue;

						int x = rect.Left + col * step + 1;
						int y = rect.Top + row * step + 1;
						drawParams.Graphics.FillRectangle( light, x + 1, y + 1, dot, dot );
						drawParams.Graphics.FillRectangle( dark, x, y, dot, dot );
					}
				}
			}
		}
	}
}

namespace Infragistics.Win.UIElementBehaviors
{
	/// <summary>
	/// How far an adjustable element may be dragged from where the drag started (up and left
	/// negative) and where the bars showing the drag are drawn.
	/// </summary>
	public struct UIElementAdjustmentRangeParams
	{
		public int maxDeltaUp;
		public int maxDeltaDown;
		public int maxDeltaLeft;
		public int maxDeltaRight;
		public Rectangle upDownAdjustmentBar;
		public Rectangle leftRightAdjustmentBar;
	}
}
