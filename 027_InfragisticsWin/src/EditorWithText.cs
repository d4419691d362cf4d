using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>An editor that shows and edits its value as text.</summary>
	public abstract class EditorWithText : EmbeddableEditorBase
	{
		private TextBox textBox;

		/// <summary>The text box the editor edits its text in; null while it has none.</summary>
		public TextBox TextBox
		{
			get { return this.textBox; }
			protected set { this.textBox = value; }
		}
	}
}
