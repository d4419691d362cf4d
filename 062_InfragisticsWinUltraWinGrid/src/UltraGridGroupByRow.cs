using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A row heading the rows grouped under one value.</summary>
	public partial class UltraGridGroupByRow : UltraGridRow
	{
		private string description;

		internal UltraGridGroupByRow( UltraGridBand band, RowsCollection parentCollection, string description ) : base( band, parentCollection, null )
		{
			this.description = description;
		}

		/// <summary>The text the row shows.</summary>
		public string Description
		{
			get { return this.description; }
			set { this.description = value; }
		}

		/// <summary>
		/// The size of the description in the grid's font, with the pre-row area left of it when
		/// includePreRowArea is true.
		/// </summary>
		public Size GetDescriptionSize( bool includePreRowArea )
		{
			Size size = TextRenderer.MeasureText( this.description ?? string.Empty, this.Band.Layout.Grid.Font );
			if ( includePreRowArea )
				size.Width += this.Band.GetExtent( BandOrigin.PreRowArea ) - this.Band.GetExtent( BandOrigin.RowSelector );
			return size;
		}
	}
}
