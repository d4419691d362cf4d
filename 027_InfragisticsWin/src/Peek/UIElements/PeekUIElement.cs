using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.Peek.UIElements
{
	/// <summary>
	/// The main element of a <see cref="PeekControl"/>: it fills the peek's outline (with its tail
	/// towards the item) in the peek's back colour and draws it in the border colour; in the caption
	/// rect it lays out the caption buttons (left and right) around the caption text, which the
	/// peek's caption editor shows; the owner's content is hosted in the content rect.
	/// </summary>
	public class PeekUIElement : ControlUIElementBase
	{
		private PeekControl peekControl;

		/// <summary>Creates the main element of the peek control.</summary>
		public PeekUIElement( PeekControl peekControl )
			: base( peekControl, peekControl )
		{
			this.peekControl = peekControl;
		}

		/// <summary>The peek control.</summary>
		public PeekControl PeekControl
		{
			get { return this.peekControl; }
		}

		/// <summary>The peek's appearance, as its owner resolves it.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.peekControl.ResolveAppearance( ref appearance, ref requestedProps, this.peekControl.PeekUIRole );
		}

		/// <summary>The peek's outline filled in its back colour (the whole rect before it is laid out).</summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			using ( Brush brush = drawParams.CreateSolidBrush( drawParams.AppearanceData.BackColor ) )
			{
				if ( null != this.peekControl.RenderPath )
					drawParams.Graphics.FillPath( brush, this.peekControl.RenderPath );
				else
					drawParams.Graphics.FillRectangle( brush, this.Rect );
			}
		}

		/// <summary>The peek's outline in its border colour.</summary>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			if ( null == this.peekControl.RenderPath )
				return;

			using ( Pen pen = drawParams.GetPen( drawParams.AppearanceData.BorderColor ) )
				drawParams.Graphics.DrawPath( pen, this.peekControl.RenderPath );
		}

		/// <summary>The caption buttons and caption text in the caption rect; the owner's content in the content panel.</summary>
		protected override void PositionChildElements()
		{
			ArrayList oldElements = new ArrayList( this.ChildElements );
			this.ChildElements.Clear();

			IPeekOwner peekOwner = this.peekControl.PeekOwner;
			if ( null == peekOwner )
				return;

			this.HostContent( peekOwner.Content );

			Rectangle captionRect = this.peekControl.CaptionRect;
			if ( captionRect.IsEmpty || !PeekControl.OwnerHasCaption( peekOwner ) )
				return;

			PeekControl.PeekCaptionEditor editor = this.peekControl.Editor;
			EmbeddableEditorOwnerBase owner = this.peekControl.EditorOwnerInternal;

			int left = captionRect.Left;
			foreach ( EditorButtonBase button in this.peekControl.ActualCaptionButtonsLeft )
			{
				if ( !button.Visible )
					continue;

				Rectangle rect = this.PositionButton( button, oldElements, owner, captionRect, left );
				left = rect.Right;
			}

			int right = captionRect.Right;
			EditorButtonsCollection buttonsRight = this.peekControl.ActualCaptionButtonsRight;
			for ( int i = buttonsRight.Count - 1; i >= 0; i-- )
			{
				EditorButtonBase button = buttonsRight[ i ];
				if ( !button.Visible )
					continue;

				Rectangle rect = this.PositionButton( button, oldElements, owner, captionRect, right );
				rect.X -= rect.Width;
				( (UIElement)this.ChildElements[ this.ChildElements.Count - 1 ] ).Rect = rect;
				right = rect.Left;
			}

			EmbeddableUIElementBase previous = (EmbeddableUIElementBase)UIElement.ExtractExistingElement( oldElements, editor.GetEmbeddableElementType(), true );
			EmbeddableUIElementBase textElement = editor.GetEmbeddableElement( this, owner, null, false, false, false, false, previous );
			textElement.Rect = new Rectangle( left, captionRect.Top, Math.Max( 0, right - left ), captionRect.Height );
			this.ChildElements.Add( textElement );
		}

		/// <summary>The button's element at x, as wide as the button and as high as the caption.</summary>
		private Rectangle PositionButton( EditorButtonBase button, ArrayList oldElements, EmbeddableEditorOwnerBase owner, Rectangle captionRect, int x )
		{
			button.CachePreferredSize( owner, null );
			UIElement previous = UIElement.ExtractExistingElement( oldElements, button.UIElementType, true );
			UIElement element = button.CreateUIElement( previous, this );
			Rectangle rect = new Rectangle( x, captionRect.Top, button.WidthResolved, captionRect.Height );
			element.Rect = rect;
			this.ChildElements.Add( element );
			return rect;
		}

		/// <summary>The owner's content shown in the peek's content panel (the panel's only control).</summary>
		private void HostContent( Control content )
		{
			Panel panel = this.peekControl.ContentPanel;
			if ( null == content || content.Parent == panel )
				return;

			panel.Controls.Clear();
			content.Dock = DockStyle.Fill;
			panel.Controls.Add( content );
		}
	}
}
