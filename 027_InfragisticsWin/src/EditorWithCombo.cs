namespace Infragistics.Win
{
	/// <summary>A text editor with a drop-down list of values.</summary>
	public class EditorWithCombo : EditorWithText
	{
	}
}
