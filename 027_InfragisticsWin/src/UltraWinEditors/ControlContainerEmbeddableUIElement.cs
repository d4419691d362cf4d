using System.Drawing;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// The element a <see cref="ControlContainerEditor"/> shows an owner's value with: out of edit mode, the
	/// picture of the editor's rendering control showing the value; in edit mode the editing control lies over
	/// its edit area.
	/// </summary>
	public class ControlContainerEmbeddableUIElement : EmbeddableUIElementBase
	{
		/// <summary>Creates the element under parentElement for the owner's context.</summary>
		public ControlContainerEmbeddableUIElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
			: base( parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip )
		{
		}

		/// <summary>The area the editing control covers while editing: the element inside its borders.</summary>
		public Rectangle EditArea
		{
			get { return this.RectInsideBorders; }
		}

		/// <summary>Draws the rendering control's picture of the owner's value (nothing while this element is edited: the editing control covers it).</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			ControlContainerEditor editor = this.Editor as ControlContainerEditor;
			Rectangle rect = this.EditArea;
			if ( null == editor || this.IsInEditMode || rect.Width <= 0 || rect.Height <= 0 )
				return;

			using ( Image image = editor.GetRendererImage( rect.Size, this.Owner, this.OwnerContext, this ) )
			{
				if ( null != image )
					drawParams.Graphics.DrawImage( image, rect.Location );
			}
		}
	}
}
