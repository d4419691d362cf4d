namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The header of a band.</summary>
	public class BandHeader : HeaderBase
	{
		private UltraGridBand band;

		internal BandHeader( UltraGridBand band )
		{
			this.band = band;
		}

		/// <summary>The band.</summary>
		public override UltraGridBand Band { get { return this.band; } }
	}
}
