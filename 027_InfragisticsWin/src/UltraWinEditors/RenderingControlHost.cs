using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// The off-screen container a control-container editor puts its rendering control in while it takes the
	/// control's picture for an element: parented to the owner's control so the rendering control is created
	/// and laid out as it would be there.
	/// </summary>
	[System.ComponentModel.ToolboxItem( false )]
	internal class RenderingControlHost : Control
	{
		private ControlContainerEmbeddableUIElement embeddableElement;

		/// <summary>Creates the host, hidden from the tab order.</summary>
		internal RenderingControlHost()
		{
			this.TabStop = false;
		}

		/// <summary>The element whose picture is being taken; null between pictures.</summary>
		internal ControlContainerEmbeddableUIElement EmbeddableElement
		{
			get { return this.embeddableElement; }
		}

		/// <summary>Sets the element whose picture is being taken (null when done).</summary>
		internal void SetEmbeddableElement( ControlContainerEmbeddableUIElement element )
		{
			this.embeddableElement = element;
		}
	}
}
