using System;

namespace Infragistics.Win
{
	/// <summary>A control that edits its value through an embeddable editor.</summary>
	public interface IProvidesEmbeddableEditor
	{
		/// <summary>The control's editor.</summary>
		EmbeddableEditorBase Editor { get; }
	}
}
