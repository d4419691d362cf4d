using System;
using System.Windows.Forms;

namespace Infragistics.Win.WelviLia.Internal
{
	/// <summary>
	/// Carries the appearance an OwnerStyled context menu is drawn with: the handlers of
	/// ResolveOwnerStyledMenuAppearance set its properties.
	/// </summary>
	public class IGMenuResolveAppearanceEventArgs : EventArgs
	{
		/// <summary>The appearance to draw with; the properties a handler sets are used, the others keep the style's colours.</summary>
		public AppearanceData Appearance;
	}

	/// <summary>
	/// Carries the appearance and border style an OwnerStyled context menu item is drawn with.
	/// </summary>
	public class IGMenuItemResolveAppearanceEventArgs : IGMenuResolveAppearanceEventArgs
	{
		private readonly ToolStripItemRenderEventArgs renderEventArgs;
		private readonly ContextMenuItem item;

		/// <summary>Creates the arguments for the item being drawn.</summary>
		public IGMenuItemResolveAppearanceEventArgs( ToolStripItemRenderEventArgs renderEventArgs, ContextMenuItem item )
		{
			this.renderEventArgs = renderEventArgs;
			this.item = item;
		}

		/// <summary>The border style of the item; Default draws none.</summary>
		public UIElementBorderStyle BorderStyle { get; set; }

		/// <summary>The menu item being drawn (null for an item that is not a ContextMenuItem's view).</summary>
		public ContextMenuItem Item { get { return this.item; } }

		/// <summary>The render arguments of the item being drawn.</summary>
		public ToolStripItemRenderEventArgs RenderEventArgs { get { return this.renderEventArgs; } }
	}
}
