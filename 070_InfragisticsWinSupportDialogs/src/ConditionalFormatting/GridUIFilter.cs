/*
 * Acts as both a draw filter and a creation filter for a grid whose rows are bound to
 * SuperCondition objects, sharing one active appearance supplied at construction.
 * GetPhasesToFilter chooses which draw phases DrawElement receives for pre-row areas, row cell
 * areas and summary footers. DrawElement paints the active appearance behind those whose parent
 * row is active and draws solid borders. After the grid builds a row-column region's children,
 * AfterCreateChildElements adds RowFillerUIElement strips in the indentation left of nested rows
 * and footers, and DrawElement then paints these as pre-row areas.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;

namespace Infragistics.Win.SupportDialogs.ConditionalFormatting
{
	internal class GridUIFilter : Infragistics.Win.IUIElementDrawFilter, Infragistics.Win.IUIElementCreationFilter
	{
		/// <summary>
		/// Merged into the background of pre-row areas and summary footers whose parent row is
		/// active.
		/// </summary>
		AppearanceBase activeAppearance;
		internal GridUIFilter( AppearanceBase activeAppearance )
		{
			this.activeAppearance = activeAppearance;
		}

		#region IUIElementDrawFilter Members

		/// <summary>
		/// Each branch returns true only after drawing something itself, and false otherwise.
		/// </summary>
		public bool DrawElement(Infragistics.Win.DrawPhase drawPhase, ref Infragistics.Win.UIElementDrawParams drawParams)
		{	
			// The after enum value was mistakenly being passed by the control
			//
			if ( (uint)drawPhase == 0x8000 )
				return true;			

			if ( ( drawParams.Element is PreRowAreaUIElement ) )
			{
				UltraGridRow row = ((PreRowAreaUIElement)drawParams.Element).Row;
                // Top-level rows have no parent row, so they never get the active background.
                bool activeRow = row.ParentRow != null && row.ParentRow.IsActiveRow;

				if ( drawPhase == DrawPhase.BeforeDrawBackColor )
				{
					// draw focus appearance
					if ( activeRow )
					{
						AppearanceData backData = new AppearanceData( );
						// All render and cursor properties of the active appearance are merged
						// into an empty AppearanceData before painting.
						AppearancePropFlags flags = AppearancePropFlags.AllRenderAndCursor;
						activeAppearance.MergeData( ref backData, ref flags );
						drawParams.DrawBackColor( ref backData, drawParams.Element.Rect, drawParams.InvalidRect, true );					
						return true;
					}
				}
				else if( drawPhase == DrawPhase.AfterDrawElement )
				{
					// A summary row, or a filler flagged as last, also gets a bottom border so the
					// column of fillers is closed off at its end.
					bool lastRow = row is UltraGridSummaryRow || 
						(drawParams.Element as RowFillerUIElement)?.IsLastRow == true;

					AppearanceData borderData = new AppearanceData( );
					row.ResolveAppearance( ref borderData, AppearancePropFlags.BorderColor );
					Color borderColor = borderData.BorderColor;

					// Don't pass in any clipping rect or it will get clipped by the clipping
					// rect of the canvas control which is normally wrong when drawing borders
					//
					Border3DSide side = lastRow ? Border3DSide.Left | Border3DSide.Bottom : Border3DSide.Left;
					drawParams.DrawBorders( UIElementBorderStyle.Solid, side, borderColor, drawParams.Element.Rect, drawParams.Element.ClipRect );
					return true;
				}
				
				return false;
			}


			if( drawParams.Element is Infragistics.Win.UltraWinGrid.RowCellAreaUIElement )
			{
				UltraGridRow  row = ((RowCellAreaUIElementBase)drawParams.Element).Row;
				// The cast expects every row's ListObject to be a SuperCondition. Only an expanded
				// condition group with children is outlined on the left, top and right, leaving
				// the bottom open so its children appear inside the outline.
				if ( ((SuperCondition)row.ListObject).ConditionType == ConditionType.ConditionGroup
					&& row.Expanded && row.HasChild() )
				{
					Border3DSide border = Border3DSide.Left|Border3DSide.Top|Border3DSide.Right;
					drawParams.DrawBorders( UIElementBorderStyle.Solid, border );
					return true;
				}

				return false;
			}

			// The summary area looks like it has a focus rect around the area when there
			// isn't a filter row in the ui. This fixes that.
			//
			if( drawParams.Element is Infragistics.Win.UltraWinGrid.SummaryFooterUIElement )
			{
				SummaryFooterUIElement footer = (SummaryFooterUIElement)drawParams.Element;

                // The footer counts as active when the parent row of its rows collection is the
                // active row.
                bool activeRow = footer.Rows.ParentRow != null && footer.Rows.ParentRow.IsActiveRow;

				if ( drawPhase == DrawPhase.BeforeDrawBackColor )
				{
					// draw focus appearance
					if ( activeRow )
					{
						AppearanceData backData = new AppearanceData( );
						AppearancePropFlags flags = AppearancePropFlags.AllRenderAndCursor;
						activeAppearance.MergeData( ref backData, ref flags );
						drawParams.DrawBackColor( ref backData, drawParams.Element.Rect, drawParams.InvalidRect, true );					
						return true;
					}
				}
				else if ( drawPhase == DrawPhase.AfterDrawElement )
				{
					drawParams.DrawBorders( UIElementBorderStyle.Solid, Border3DSide.Top|Border3DSide.Right|Border3DSide.Bottom );
					return true;
				}

				return false;
			}

			return false;
		}

		public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
		{
			if ( drawParams.Element is PreRowAreaUIElement )
				return DrawPhase.BeforeDrawBackColor | DrawPhase.AfterDrawElement;

			if( drawParams.Element is Infragistics.Win.UltraWinGrid.RowCellAreaUIElement )
				return DrawPhase.AfterDrawElement;

			if ( drawParams.Element is Infragistics.Win.UltraWinGrid.SummaryFooterUIElement )
				return DrawPhase.AfterDrawElement | DrawPhase.BeforeDrawBackColor;
	
			// This value matches no named phase here; DrawElement returns true at once when it
			// receives it.
			return (DrawPhase)0x8000;
		}

		#endregion

		#region IUIElementCreationFilter Members

		public void AfterCreateChildElements(Infragistics.Win.UIElement parent)
		{
			if ( parent is Infragistics.Win.UltraWinGrid.RowColRegionIntersectionUIElement )
			{
				foreach( Infragistics.Win.UIElement cell in parent.ChildElements )
				{
					UIElement topRowElem = null;
					UltraGridRow parentRow = null;
					bool isSummaryRow = false;

					if ( cell is Infragistics.Win.UltraWinGrid.RowUIElement )
					{
						topRowElem = cell;
						parentRow = ((Infragistics.Win.UltraWinGrid.RowUIElement)topRowElem).Row.ParentRow;
					}
						// fixed summary labels
					else if ( cell is Infragistics.Win.UltraWinGrid.SummaryFooterUIElement )
					{
						topRowElem = cell;
						// For a footer, the walk starts at the first row of its collection rather
						// than at a parent row.
						parentRow = ((Infragistics.Win.UltraWinGrid.SummaryFooterUIElement)topRowElem).Rows[0];
						isSummaryRow = true;
					}

					if ( topRowElem != null )
					{
						Rectangle r = topRowElem.Rect;
						// Covers the indentation from x = 0 to the left edge of the row or footer
						// element.
						Rectangle filterRect = new Rectangle( 0, r.Y, r.X, r.Height );
						
						// walk up the hierarchy since if this rows has any parents it means they are not visible
						// (i.e. the hierarchicallay ordered band is not the first band) and if there is a
						// pre-row area it has to account for it
						//
						for(; null != parentRow; parentRow = parentRow.ParentRow )
						{
							// Only rows that themselves have a parent get a filler, so the
							// top-level ancestor adds none.
							if ( parentRow.HasParent() )
							{
								RowFillerUIElement preRowArea = new RowFillerUIElement( parent, isSummaryRow );
								preRowArea.Initialize( parentRow );

								Rectangle rect = filterRect;
								// Fillers are placed right to left. For an element at X = 54, the
								// first filler sits at X = 36 with width 18, and the remaining
								// width drops to 36. The next filler sits at X = 18.
								rect.X = rect.Right-RowFillerUIElement.DefaultWidth;
								rect.Width = RowFillerUIElement.DefaultWidth;
								preRowArea.Rect = rect;

								parent.ChildElements.Add( preRowArea );

								filterRect.Width -= RowFillerUIElement.DefaultWidth;

								// only the bottom one
								isSummaryRow = false;
							}
						}
					}
				}
			}
		}

		public bool BeforeCreateChildElements(Infragistics.Win.UIElement parent)
		{
			// Returns true only for summary footers and false for every other parent element.
			if ( parent is Infragistics.Win.UltraWinGrid.SummaryFooterUIElement )
				return true;

			return false;
		}

		#endregion
	}

}
