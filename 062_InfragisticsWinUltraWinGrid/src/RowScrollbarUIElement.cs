using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
  /// <summary>
  /// Provides access to the properties of the ScrollBarUIElement that is the row scrollbar.
  /// </summary>
  /// <remarks>
  /// <para class="body">The ScrollBarUIElement object is the object that is associated with the vertical scrollbar that is part of the user interface of a RowScrollRegion object. The ScrollBarUIElement object can be accessed through the <see cref="RowScrollRegion.VScrollUIElement"/> property.</para>
  /// </remarks>
	public class RowScrollbarUIElement : ScrollBarUIElement
	{
		private RowScrollRegion rowScrollRegion = null;

		internal RowScrollbarUIElement(UIElement parent, ScrollBarInfo scrollInfo) : base(parent, scrollInfo)
		{
		}

		/// <summary>
		/// Must be called before use, because the constructor leaves the owning region null.
		/// </summary>
		internal void initialize(RowScrollRegion rowScrollRegion, ScrollBarInfo scrollInfo)
		{
			this.rowScrollRegion = rowScrollRegion;

            // The owning region becomes the primary context, and the scrollbar is reset to the
            // given info after the region is stored.
            this.PrimaryContext = rowScrollRegion;
            this.Reset(scrollInfo);
		}

		/// <summary>
		/// Used for obtaining the RowScrollRegion whose RowScrollbar is represented by this object.
		/// </summary>
        /// <value>The RowScrollRegion whose scrollbar is represented by this object. [Read Only]</value>
		public RowScrollRegion RowScrollRegion
		{
			get { return this.rowScrollRegion; }
		}
    }        
}
