using System.ComponentModel;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// The spell-checker component: the <see cref="IUltraSpellChecker"/> an editor's owner hands to
	/// its text box, and one of the control types whose roles the AppStylist's type table lists.
	/// </summary>
	[ToolboxItem(true)]
	public class UltraSpellChecker : Component, IUltraSpellChecker, ISupportInitialize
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

		private System.Windows.Forms.ContainerControl containingControl;

		/// <summary>
		/// The form or user control whose text boxes the spell checker serves.
		/// </summary>
		public System.Windows.Forms.ContainerControl ContainingControl
		{
			get { return this.containingControl; }
			set { this.containingControl = value; }
		}

		// The designer code brackets the settings with BeginInit/EndInit; none is deferred.
		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}
