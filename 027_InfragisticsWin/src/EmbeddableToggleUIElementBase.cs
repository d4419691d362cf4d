using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The element a toggle editor (check box, radio button) shows an owner's value with: its glyph and text.</summary>
	public abstract class EmbeddableToggleUIElementBase : EmbeddableUIElementBase
	{
		/// <summary>Creates the element under parentElement for the owner's context.</summary>
		protected EmbeddableToggleUIElementBase( UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
			: base( parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip )
		{
		}

		/// <summary>The toggle editor that made the element.</summary>
		protected ToggleEditorBase ToggleEditor { get { return (ToggleEditorBase)this.Editor; } }

		/// <summary>The state shown: the editor's state while this element is edited, else the owner's.</summary>
		public CheckState GetOwnerCheckState()
		{
			return this.GetOwnerCheckState( false );
		}

		/// <summary>The state shown; with ignoreEditMode, the owner's state even while this element is edited.</summary>
		public CheckState GetOwnerCheckState( bool ignoreEditMode )
		{
			ToggleEditorBase editor = this.ToggleEditor;
			if ( !ignoreEditMode && this.IsInEditMode )
				return editor.CheckState;

			return editor.GetOwnerCheckState( this.Owner, this.OwnerContext );
		}

		/// <summary>Draws the glyph (placed by the editor's CheckAlign) and the editor's text beside it.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			ToggleEditorBase editor = this.ToggleEditor;
			Rectangle rect = this.Rect;
			Size glyphSize = new Size( 13, 13 );
			bool glyphOnRight = ( editor.CheckAlign & ( ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight ) ) != 0;
			Rectangle glyphRect = new Rectangle( glyphOnRight ? rect.Right - glyphSize.Width - 1 : rect.X + 1,
				rect.Y + ( rect.Height - glyphSize.Height ) / 2, glyphSize.Width, glyphSize.Height );
			this.DrawGlyph( drawParams.Graphics, glyphRect, this.GetOwnerCheckState() );

			Rectangle textRect = Rectangle.FromLTRB( glyphOnRight ? rect.X : glyphRect.Right + 2, rect.Y,
				glyphOnRight ? glyphRect.X - 2 : rect.Right, rect.Bottom );
			if ( !string.IsNullOrEmpty( editor.Text ) && textRect.Width > 0 )
			{
				Control control = this.Owner != null ? this.Owner.GetControl( this.OwnerContext ) : null;
				Font font = control != null ? control.Font : Control.DefaultFont;
				Color color = control != null ? control.ForeColor : SystemColors.ControlText;
				TextRenderer.DrawText( drawParams.Graphics, editor.Text, font, textRect, color,
					TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis );
			}
		}

		/// <summary>Draws the glyph for a state.</summary>
		protected abstract void DrawGlyph( Graphics graphics, Rectangle glyphRect, CheckState checkState );
	}
}
