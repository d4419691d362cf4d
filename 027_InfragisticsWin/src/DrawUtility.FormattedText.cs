namespace Infragistics.Win
{
	public partial class DrawUtility
	{
		/// <summary>The flags that draw an editor's text as its owner's TextRenderingMode asks in the context.</summary>
		public static GdiDrawStringFlags GetGdiDrawStringFlags( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			if ( null == owner )
				return GdiDrawStringFlags.None;

			switch ( owner.GetTextRenderingMode( ownerContext ) )
			{
				case TextRenderingMode.GDI:
					return GdiDrawStringFlags.GDI;
				case TextRenderingMode.GDIPlus:
					return GdiDrawStringFlags.GDIPlus;
				default:
					return GdiDrawStringFlags.None;
			}
		}
	}
}
