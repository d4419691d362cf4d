using System.ComponentModel;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// The spell-checker component: the <see cref="IUltraSpellChecker"/> an editor's owner hands to
	/// its text box, and one of the control types whose roles the AppStylist's type table lists.
	/// </summary>
	[ToolboxItem(true)]
	public class UltraSpellChecker : Component, IUltraSpellChecker
	{
		/// <summary>
		/// Creates a spell checker.
		/// </summary>
		public UltraSpellChecker()
		{
		}

		/// <summary>
		/// Creates a spell checker and adds it to the container.
		/// </summary>
		public UltraSpellChecker(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}
	}
}
