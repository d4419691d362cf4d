namespace Infragistics.Win
{
	/// <summary>A control that shows its value through an embeddable editor it exposes.</summary>
	public interface IProvidesEmbeddableEditor
	{
		/// <summary>The control's editor.</summary>
		EmbeddableEditorBase Editor { get; }
	}
}
