using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// An editor that wants to hear what happens in the <see cref="EmbeddableTextBox"/> it edits with:
	/// the text box passes on its keys, text changes, mouse and leave notifications.
	/// </summary>
	public interface IEmbeddableTextBoxListener
	{
		/// <summary>A key went down in the text box; set Handled to keep it from the text box.</summary>
		void OnKeyDown( KeyEventArgs e );

		/// <summary>A key went up in the text box.</summary>
		void OnKeyUp( KeyEventArgs e );

		/// <summary>A character was typed in the text box; set Handled to keep it out of the text.</summary>
		void OnKeyPress( KeyPressEventArgs e );

		/// <summary>The user changed the text of the text box.</summary>
		void OnTextChanged();

		/// <summary>The mouse went down on the text box.</summary>
		void OnMouseDown( MouseEventArgs e );

		/// <summary>The mouse went up on the text box.</summary>
		void OnMouseUp( MouseEventArgs e );

		/// <summary>The mouse moved over the text box while editing.</summary>
		void OnMouseMove( MouseEventArgs e );

		/// <summary>The mouse wheel turned over the text box while editing.</summary>
		void OnMouseWheel( MouseEventArgs e );

		/// <summary>The mouse rested over the text box while editing.</summary>
		void OnMouseHover();

		/// <summary>The text box was clicked while editing.</summary>
		void OnClick();

		/// <summary>The text box was double-clicked while editing.</summary>
		void OnDoubleClick();

		/// <summary>The focus left the text box.</summary>
		void OnLeave();
	}
}
