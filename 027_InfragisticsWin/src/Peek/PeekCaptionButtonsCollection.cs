using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.Peek
{
	/// <summary>The buttons a peek shows on one side of its caption.</summary>
	public class PeekCaptionButtonsCollection : EditorButtonsCollection
	{
		/// <summary>Whether any of the buttons is visible.</summary>
		public bool HasVisibleButtons()
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				if ( this[ i ].Visible )
					return true;
			}

			return false;
		}
	}
}
