#region Using directives

using System.Windows.Forms;

using Infragistics.Win;

#endregion

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A specialized row UIElement for empty rows.
	/// </summary>
	public class EmptyRowUIElement : RowUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="EmptyRowUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public EmptyRowUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion	// Constructor

		#region CreateRowCellAreaUIElement

		/// <summary>
		/// Creates a <see cref="EmptyRowCellAreaUIElement"/>.
		/// </summary>
		/// <param name="oldElems">The old element whose child element was created.</param>
		/// <returns>A <see cref="EmptyRowCellAreaUIElement"/></returns>
		protected override RowCellAreaUIElementBase CreateRowCellAreaUIElement( UIElementsCollection oldElems )
		{
			// The exact type is requested, so a regular row's cell area left in oldElems is never
			// taken over for an empty row; only an EmptyRowCellAreaUIElement matches.
			EmptyRowCellAreaUIElement emptyRowCellAreaUIElement = 
				(EmptyRowCellAreaUIElement)UIElement.ExtractExistingElement( oldElems, typeof(EmptyRowCellAreaUIElement), true );

			// Null means no matching element was in oldElems, as on the first layout; a new one is
			// created with this row as its parent.
			if ( emptyRowCellAreaUIElement == null )
				return new EmptyRowCellAreaUIElement ( this );

			return emptyRowCellAreaUIElement;
		}

		#endregion CreateRowCellAreaUIElement

		#region CreateRowSelectorUIElement

		/// <summary>
		/// Creates a <see cref="EmptyRowSelectorUIElement"/>.
		/// </summary>
		/// <param name="oldElems">The old element whose child element was created.</param>
		/// <returns>A <see cref="EmptyRowSelectorUIElement"/></returns>
		protected override RowSelectorUIElementBase CreateRowSelectorUIElement( UIElementsCollection oldElems )
		{
			// Like the cell area, only an EmptyRowSelectorUIElement is reused, so the filler row
			// never picks up a real row's selector.
			EmptyRowSelectorUIElement emptyRowSelectorUIElement =
				(EmptyRowSelectorUIElement)UIElement.ExtractExistingElement( oldElems, typeof(EmptyRowSelectorUIElement), true );

			// A fresh selector is made only when none of the right type was found.
			if ( emptyRowSelectorUIElement == null )
				return new EmptyRowSelectorUIElement( this );

			return emptyRowSelectorUIElement;
		}

		#endregion CreateRowSelectorUIElement

		#region CreatePreRowAreaUIElement

		/// <summary>
		/// Creates an instance of a <see cref="PreRowAreaUIElement"/>
		/// </summary>
		/// <param name="oldElems">The old element whose child element was created.</param>
		/// <returns>An instance of a <see cref="PreRowAreaUIElement"/></returns>
		protected override PreRowAreaUIElement CreatePreRowAreaUIElement( UIElementsCollection oldElems )
		{
			// Reuses a lead-in area of exactly this type from the previous layout pass, so an
			// existing element keeps its state instead of being rebuilt each time the filler row
			// is arranged.
			PreRowAreaUIElement preRowAreaUIElement = 
				(PreRowAreaUIElement)UIElement.ExtractExistingElement( oldElems, typeof(PreRowAreaUIElement), true );

			if ( preRowAreaUIElement == null )
				return new PreRowAreaUIElement( this );

			return preRowAreaUIElement;
		}

		#endregion CreatePreRowAreaUIElement

		#region SelectableItem

		/// <summary>
		/// See <see cref="UIElement.SelectableItem"/> for details. This property is overridden here to return null since an EmptyRowUIElement is not a selectable item.
		/// </summary>
		public override Infragistics.Shared.ISelectableItem SelectableItem
		{ get { return null; } }

		#endregion // SelectableItem
    }
}
