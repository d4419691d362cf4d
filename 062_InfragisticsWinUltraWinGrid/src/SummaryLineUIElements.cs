using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A line of the summaries shown under their columns: the line-th summary of each column.</summary>
	public class FixedSummaryLineUIElement : UIElement
	{
		private int line;

		internal FixedSummaryLineUIElement( UIElement parent, int line ) : base( parent )
		{
			this.line = line;
		}

		/// <summary>Takes the element up again for the line.</summary>
		internal void Initialize( int line )
		{
			this.line = line;
			this.DirtyChildElements( false );
		}

		/// <summary>The grid's background shows between the values.</summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>A value element under each column that has a summary on this line.</summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();
			RowsCollection rows = (RowsCollection)this.GetContext( typeof( RowsCollection ), true );
			UltraGridUIElement gridElement = this.ControlElement as UltraGridUIElement;
			if ( null == rows || null == gridElement )
				return;

			UltraGridBand band = rows.Band;
			int x = this.Rect.Left + gridElement.GetPreRowAreaWidth( band ) + gridElement.GetRowSelectorWidth();
			foreach ( UltraGridColumn column in band.GetOrderedVisibleColumns() )
			{
				int n = 0;
				foreach ( SummarySettings settings in band.Summaries )
				{
					if ( !settings.IsFixed || settings.PositionColumnResolved != column )
						continue;
					if ( n++ == this.line )
					{
						SummaryValueUIElement value = new SummaryValueUIElement( this, new SummaryValue( settings, rows ) );
						value.Rect = new Rectangle( x, this.Rect.Top, column.Width, this.Rect.Height );
						this.ChildElements.Add( value );
					}
				}
				x += column.Width;
			}
		}
	}

	/// <summary>A line of the free-form summaries: the line-th summary at the left, in the middle and at the right.</summary>
	public class FreeFormSummaryLineUIElement : UIElement
	{
		private int line;

		internal FreeFormSummaryLineUIElement( UIElement parent, int line ) : base( parent )
		{
			this.line = line;
		}

		/// <summary>Takes the element up again for the line.</summary>
		internal void Initialize( int line )
		{
			this.line = line;
			this.DirtyChildElements( false );
		}

		/// <summary>The grid's background shows between the values.</summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>The line's summaries in thirds of the line: left, centre and right.</summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();
			RowsCollection rows = (RowsCollection)this.GetContext( typeof( RowsCollection ), true );
			if ( null == rows )
				return;

			Rectangle rect = this.RectInsideBorders;
			int third = rect.Width / 3;
			int[] perPosition = new int[ 3 ];
			foreach ( SummarySettings settings in rows.Band.Summaries )
			{
				if ( settings.IsFixed )
					continue;
				int position = (int)settings.SummaryPosition - (int)SummaryPosition.Left;
				if ( perPosition[ position ]++ != this.line )
					continue;
				SummaryValueUIElement value = new SummaryValueUIElement( this, new SummaryValue( settings, rows ) );
				value.Rect = new Rectangle( rect.Left + position * third, rect.Top, third, rect.Height );
				this.ChildElements.Add( value );
			}
		}
	}
}
