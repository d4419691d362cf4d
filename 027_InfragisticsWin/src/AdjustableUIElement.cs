namespace Infragistics.Win
{
	/// <summary>
	/// An element whose edges the user may drag to resize it: its left and right edges, its top
	/// and bottom edges, or both, as it is made.
	/// </summary>
	public abstract class AdjustableUIElement : UIElement
	{
		private bool supportsLeftRightAdjustments;
		private bool supportsUpDownAdjustments;

		/// <summary>Creates the element with the edges it may be resized by.</summary>
		protected AdjustableUIElement( UIElement parent, bool supportsLeftRightAdjustments, bool supportsUpDownAdjustments )
			: base( parent )
		{
			this.supportsLeftRightAdjustments = supportsLeftRightAdjustments;
			this.supportsUpDownAdjustments = supportsUpDownAdjustments;
		}

		/// <summary>True when the left and right edges may be dragged.</summary>
		public bool SupportsLeftRightAdjustments
		{
			get { return this.supportsLeftRightAdjustments; }
		}

		/// <summary>True when the top and bottom edges may be dragged.</summary>
		public bool SupportsUpDownAdjustments
		{
			get { return this.supportsUpDownAdjustments; }
		}
	}
}
