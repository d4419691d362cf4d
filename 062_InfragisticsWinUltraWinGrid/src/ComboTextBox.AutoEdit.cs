using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	public partial class ComboTextBox
	{
		/// <summary>Whether the text box is completing typed text to an item's text.</summary>
		internal bool InAutoEdit
		{
			get { return this.InAutoEditMode; }
		}
	}

	/// <summary>The combo's text box made when the code may handle the text box's window messages; it edits as <see cref="ComboTextBox"/> does.</summary>
	[ToolboxItem( false )]
	internal class ComboTextBoxEx : ComboTextBox
	{
		internal ComboTextBoxEx( UltraCombo combo ) : base( combo )
		{
		}
	}
}
