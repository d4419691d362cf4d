namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// The owner appearances of formatted text are resolved against when the text is shown by no
	/// element (e.g. when it is written to a document): it adds nothing, so a node's appearance is
	/// what the node and its ancestors set.
	/// </summary>
	internal partial class FormattedLinkLabelOwner : IFormattedLinkLabelOwner
	{
		public void ResolveAppearance( ref AppearanceData appData, ref ResolveAppearanceContext info )
		{
		}

		public System.Drawing.Font BaseFont
		{
			get { return null; }
		}
	}
}
