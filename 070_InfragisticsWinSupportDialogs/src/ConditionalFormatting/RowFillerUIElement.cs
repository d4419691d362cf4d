using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Infragistics.Win.SupportDialogs.ConditionalFormatting
{
	// Since each filter row can be indented based on the number of 
	// parent band rows, we need to fill in that area.
	//
	internal class RowFillerUIElement : PreRowAreaUIElement
	{
		#region Constant

		/// <summary>
		/// Width in pixels of one indent level, used both to size each filler and to move the next
		/// one left.
		/// </summary>
		internal const int DefaultWidth = 18;

		#endregion Constant

		#region Member

		/// <summary>
		/// Set only for the filler nearest a summary footer; GridUIFilter then draws its bottom
		/// border.
		/// </summary>
		private bool isLastRow;

		#endregion Member

		#region Constructor

		internal RowFillerUIElement( UIElement parent, bool isLastRow ) : base ( parent )
		{
			this.isLastRow = isLastRow;
		}

		#endregion Constructor

		#region Properties

		internal bool IsLastRow
		{
			get
			{
				return this.isLastRow;
			}
		}

		#endregion Properties
	}
}
