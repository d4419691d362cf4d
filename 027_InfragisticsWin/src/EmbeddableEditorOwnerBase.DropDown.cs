using System.Drawing;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win
{
	public abstract partial class EmbeddableEditorOwnerBase
	{
		/// <summary>The input mask and the mask modes of the data, display and clipboard text; false (mask null) when the owner has none.</summary>
		public virtual bool GetMaskInfo( object ownerContext, out string mask, out MaskMode dataMode, out MaskMode displayMode, out MaskMode clipMode )
		{
			mask = null;
			dataMode = MaskMode.Raw;
			displayMode = MaskMode.Raw;
			clipMode = MaskMode.Raw;
			return false;
		}

		/// <summary>How far an editor's drop-down is moved from where it would open (under the editor).</summary>
		public virtual Size GetDropDownListOffset( object ownerContext )
		{
			return Size.Empty;
		}
	}
}
