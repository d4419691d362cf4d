using System;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.Layout
{
	/// <summary>
	/// Lays its items out in the cells of one row, in the order they were added. Each cell starts at
	/// its item's preferred width (minimum width when the container is narrower than the preferred
	/// widths together); the width left over, or lacking, is shared between the cells by their
	/// <see cref="GridBagConstraint.WeightX"/>. The row takes the container's height when any item
	/// has a <see cref="GridBagConstraint.WeightY"/>, otherwise the tallest preferred height, centred.
	/// With no weights the cells are centred. An item fills its cell as its
	/// <see cref="GridBagConstraint.Fill"/> says and is centred in it otherwise.
	/// </summary>
	public class GridBagLayoutManager : LayoutManagerBase
	{
		private static readonly GridBagConstraint DefaultConstraint = new GridBagConstraint();

		#region CalculateMinimumSize
		/// <summary>The minimum widths together by the tallest minimum height.</summary>
		public override Size CalculateMinimumSize( ILayoutContainer container, object containerContext )
		{
			return this.SumSizes( true );
		}
		#endregion //CalculateMinimumSize

		#region CalculatePreferredSize
		/// <summary>The preferred widths together by the tallest preferred height.</summary>
		public override Size CalculatePreferredSize( ILayoutContainer container, object containerContext )
		{
			return this.SumSizes( false );
		}
		#endregion //CalculatePreferredSize

		#region LayoutContainer
		/// <summary>Positions the visible items in the container's bounds.</summary>
		public override void LayoutContainer( ILayoutContainer container, object containerContext )
		{
			Rectangle bounds = container.GetBounds( containerContext );
			List<ILayoutItem> items = this.VisibleItems;

			if ( items.Count == 0 )
				return;

			Size preferred = this.SumSizes( false );
			bool useMinimum = bounds.Width < preferred.Width;

			int[] widths = new int[ items.Count ];
			float totalWeightX = 0f;
			float totalWeightY = 0f;
			int rowHeight = 0;

			for ( int i = 0; i < items.Count; i++ )
			{
				Size size = useMinimum ? items[ i ].MinimumSize : items[ i ].PreferredSize;
				GridBagConstraint constraint = this.GetGridBagConstraint( items[ i ] );

				widths[ i ] = size.Width;
				rowHeight = Math.Max( rowHeight, bounds.Height < preferred.Height ? items[ i ].MinimumSize.Height : items[ i ].PreferredSize.Height );
				totalWeightX += constraint.WeightX;
				totalWeightY = Math.Max( totalWeightY, constraint.WeightY );
			}

			int x = bounds.X;
			int extraWidth = bounds.Width;

			for ( int i = 0; i < widths.Length; i++ )
				extraWidth -= widths[ i ];

			if ( totalWeightX > 0f )
			{
				// Share the extra width by weight; the last weighted cell takes what rounding leaves.
				int shared = 0;
				int lastWeighted = -1;

				for ( int i = 0; i < items.Count; i++ )
				{
					float weight = this.GetGridBagConstraint( items[ i ] ).WeightX;

					if ( weight <= 0f )
						continue;

					int share = (int)Math.Round( extraWidth * weight / totalWeightX );
					widths[ i ] += share;
					shared += share;
					lastWeighted = i;
				}

				widths[ lastWeighted ] += extraWidth - shared;
			}
			else if ( extraWidth > 0 )
				x += extraWidth / 2;

			int y = bounds.Y;

			if ( totalWeightY > 0f )
				rowHeight = bounds.Height;
			else
				y += ( bounds.Height - rowHeight ) / 2;

			for ( int i = 0; i < items.Count; i++ )
			{
				int width = Math.Max( 0, widths[ i ] );
				Rectangle cell = new Rectangle( x, y, width, Math.Max( 0, rowHeight ) );

				container.PositionItem( items[ i ], this.FillCell( items[ i ], cell ), containerContext );

				x += width;
			}
		}
		#endregion //LayoutContainer

		#region ValidateConstraintObject
		/// <summary>Only <see cref="GridBagConstraint"/>s (or none) are taken.</summary>
		protected override void ValidateConstraintObject( object constraint )
		{
			if ( null != constraint && false == constraint is GridBagConstraint )
				throw new ArgumentException( "The constraint must be a GridBagConstraint.", "constraint" );
		}
		#endregion //ValidateConstraintObject

		#region Private Methods

		private List<ILayoutItem> VisibleItems
		{
			get
			{
				List<ILayoutItem> items = new List<ILayoutItem>();

				for ( int i = 0; i < this.LayoutItems.Count; i++ )
				{
					if ( this.LayoutItems[ i ].IsVisible )
						items.Add( this.LayoutItems[ i ] );
				}

				return items;
			}
		}

		private GridBagConstraint GetGridBagConstraint( ILayoutItem item )
		{
			GridBagConstraint constraint = this.LayoutItems.GetConstraint( item ) as GridBagConstraint;
			return null != constraint ? constraint : DefaultConstraint;
		}

		private Size SumSizes( bool minimum )
		{
			Size total = Size.Empty;

			foreach ( ILayoutItem item in this.VisibleItems )
			{
				Size size = minimum ? item.MinimumSize : item.PreferredSize;
				total.Width += size.Width;
				total.Height = Math.Max( total.Height, size.Height );
			}

			return total;
		}

		private Rectangle FillCell( ILayoutItem item, Rectangle cell )
		{
			FillType fill = this.GetGridBagConstraint( item ).Fill;
			Size preferred = item.PreferredSize;
			Rectangle bounds = cell;

			if ( fill != FillType.Horizontal && fill != FillType.Both )
			{
				bounds.Width = Math.Min( preferred.Width, cell.Width );
				bounds.X += ( cell.Width - bounds.Width ) / 2;
			}

			if ( fill != FillType.Vertical && fill != FillType.Both )
			{
				bounds.Height = Math.Min( preferred.Height, cell.Height );
				bounds.Y += ( cell.Height - bounds.Height ) / 2;
			}

			return bounds;
		}

		#endregion //Private Methods
	}
}
