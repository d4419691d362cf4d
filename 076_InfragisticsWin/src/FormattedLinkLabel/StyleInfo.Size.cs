namespace Infragistics.Win.FormattedLinkLabel
{
	internal partial class StyleInfo
	{
		internal StyleInfo.DimensionInfo widthInfo = null;
		internal StyleInfo.DimensionInfo heightInfo = null;

		/// <summary>How an image floats beside the text (NodeImage).</summary>
		internal FloatType FloatType = FloatType.None;

		/// <summary>The width an image is given; 0 pixels (its own width) when none is set.</summary>
		public StyleInfo.DimensionInfo Width
		{
			get { return this.widthInfo ?? new DimensionInfo( 0, false ); }
			set { this.widthInfo = value; }
		}

		/// <summary>The height an image is given; 0 pixels (its own height) when none is set.</summary>
		public StyleInfo.DimensionInfo Height
		{
			get { return this.heightInfo ?? new DimensionInfo( 0, false ); }
			set { this.heightInfo = value; }
		}
	}
}
