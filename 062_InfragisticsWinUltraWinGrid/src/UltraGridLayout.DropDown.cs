using System;
using System.Collections;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The layout members the grid's drop-down controls use: appearances, image size, the row reached by a key action, scroll regions.</summary>
	public partial class UltraGridLayout
	{
		[NonSerialized]
		private AppearancesCollection appearances;
		private Size sizeOfImages = new Size( 16, 16 );
		[NonSerialized]
		private RowScrollRegionsCollection rowScrollRegions;

		/// <summary>The named appearances of the layout.</summary>
		public AppearancesCollection Appearances
		{
			get
			{
				if ( null == this.appearances )
					this.appearances = new AppearancesCollection( this );
				return this.appearances;
			}
		}

		/// <summary>The size of the images shown in cells and headers.</summary>
		public Size SizeOfImages
		{
			get { return this.sizeOfImages; }
			set
			{
				if ( value == this.sizeOfImages )
					return;
				this.sizeOfImages = value;
				this.DirtyGridElement();
			}
		}

		/// <summary>The grid's main element.</summary>
		public UltraGridUIElement UIElement
		{
			get { return null != this.grid ? this.grid.GridElement : null; }
		}

		/// <summary>The regions the rows scroll in (the grid has one).</summary>
		public RowScrollRegionsCollection RowScrollRegions
		{
			get
			{
				if ( null == this.rowScrollRegions )
					this.rowScrollRegions = new RowScrollRegionsCollection( this );
				return this.rowScrollRegions;
			}
		}

		/// <summary>The row a key action moves to from the active row (the first shown row when none is active); null when there is none.</summary>
		internal ISelectableItem GetSelectableItem( UltraGridAction action, ref bool shift, bool control )
		{
			if ( null == this.grid )
				return null;
			ArrayList rows = this.grid.GridElement.GetShownRows();
			if ( 0 == rows.Count )
				return null;
			int page = Math.Max( 1, this.grid.GridElement.VisibleLineCount - 1 );
			int index = null != this.grid.ActiveRow ? rows.IndexOf( this.grid.ActiveRow ) : -1;
			switch ( action )
			{
				case UltraGridAction.FirstRowInGrid:
					index = 0;
					break;
				case UltraGridAction.LastRowInGrid:
					index = rows.Count - 1;
					break;
				case UltraGridAction.NextRow:
				case UltraGridAction.BelowRow:
					index = index + 1;
					break;
				case UltraGridAction.PrevRow:
				case UltraGridAction.AboveRow:
					index = index < 0 ? 0 : index - 1;
					break;
				case UltraGridAction.PageDownRow:
					index = Math.Min( rows.Count - 1, index + page );
					break;
				case UltraGridAction.PageUpRow:
					index = Math.Max( 0, index - page );
					break;
				default:
					return null;
			}
			return index >= 0 && index < rows.Count ? (UltraGridRow)rows[ index ] : null;
		}

		/// <summary>Forgets the caption's measured height (the font changed).</summary>
		internal void ClearCachedCaptionHeight()
		{
			this.CachedPropertyValues.Clear();
		}

		/// <summary>The font the layout's lines are measured with changed.</summary>
		internal void OnBaseFontChanged()
		{
			this.DirtyGridElement( true );
		}

		/// <summary>Lays the grid's elements out again; the grid is redrawn when asked.</summary>
		internal void DirtyGridElement( bool invalidate )
		{
			if ( null == this.grid )
				return;
			if ( invalidate )
				this.grid.DirtyGridElement();
			else
				this.grid.GridElement.DirtyChildElements( false );
		}
	}

	/// <summary>The row scroll regions of a layout: the grid's one region.</summary>
	public partial class RowScrollRegionsCollection
	{
		private UltraGridLayout layout;

		internal RowScrollRegionsCollection( UltraGridLayout layout )
		{
			this.layout = layout;
		}

		/// <summary>The number of regions.</summary>
		public int Count
		{
			get { return null != this.layout.Grid ? 1 : 0; }
		}

		/// <summary>The region at the index.</summary>
		public RowScrollRegion this[ int index ]
		{
			get
			{
				if ( index < 0 || index >= this.Count )
					throw new ArgumentOutOfRangeException( "index" );
				return this.layout.Grid.ActiveRowScrollRegion;
			}
		}
	}

	public partial class UltraGridRow : ISelectableItem
	{
		bool ISelectableItem.IsSelected
		{
			get { return this.Selected; }
		}

		bool ISelectableItem.IsTabStop
		{
			get { return true; }
		}
	}
}
