namespace Infragistics.Win
{
	public abstract partial class EmbeddableEditorBase
	{
		/// <summary>
		/// Merges the colours a display style gives the editor's drop-down into appearance (for the properties
		/// still requested). The styles give no colours of their own here: every style draws with the
		/// appearance resolved from the owner, as the standard style does.
		/// </summary>
		public static void MergeDisplayStyleAppearance( EmbeddableElementDisplayStyle displayStyle, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableUIElementBase element )
		{
		}
	}
}
