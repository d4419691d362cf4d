namespace Infragistics.Win
{
	/// <summary>An editor that shows and edits its value as text.</summary>
	public abstract class EditorWithText : EmbeddableEditorBase
	{
	}
}
