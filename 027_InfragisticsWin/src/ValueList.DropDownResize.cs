using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>Whether a drop-down shows a grab handle the user resizes it by.</summary>
	public enum DropDownResizeHandleStyle
	{
		/// <summary>No grab handle: the drop-down keeps the size it is given.</summary>
		Default,
		/// <summary>A grab handle at the drop-down's bottom right.</summary>
		AllowResizing,
	}

	public partial class ValueList : IDropDownResizeHandleOwner
	{
		private DropDownResizeHandleStyle dropDownResizeHandleStyle = DropDownResizeHandleStyle.Default;
		private Size preferredDropDownSize = Size.Empty;

		/// <summary>Whether the list's drop-down shows a grab handle to resize it by.</summary>
		public DropDownResizeHandleStyle DropDownResizeHandleStyle
		{
			get { return this.dropDownResizeHandleStyle; }
			set { this.dropDownResizeHandleStyle = value; }
		}

		/// <summary>The size the user last resized the drop-down to; Size.Empty when it was not.</summary>
		public Size PreferredDropDownSize
		{
			get { return this.preferredDropDownSize; }
			set { this.preferredDropDownSize = value; }
		}

		/// <summary>The list takes a grab handle only when its style allows resizing.</summary>
		internal bool ShowsDropDownResizeHandle
		{
			get { return DropDownResizeHandleStyle.AllowResizing == this.dropDownResizeHandleStyle; }
		}

		EmbeddableElementDisplayStyle IDropDownResizeHandleOwner.DisplayStyle
		{
			get { return null != this.Owner ? this.Owner.DisplayStyle : EmbeddableElementDisplayStyle.Default; }
		}

		/// <summary>The list gives the handle's area no appearance of its own: the display style's defaults apply.</summary>
		void IDropDownResizeHandleOwner.ResolveDropDownResizeHandleAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}
	}
}
