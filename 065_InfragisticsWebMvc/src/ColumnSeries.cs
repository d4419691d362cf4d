/*
 * Fluent column series builder. Each method copies one value into ColumnSeriesModel and returns
 * the same builder, so calls chain in any order and a repeated call overwrites the earlier value.
 */
using System.Linq.Expressions;

namespace Infragistics.Web.Mvc
{
    public class ColumnSeries<T> : HorizontalAnchoredCategorySeries<T, ColumnSeriesModel, ColumnSeries<T>> where T : class
    {

		public ColumnSeries<T> RadiusX(double radiusX)
		{
			Model.RadiusX = radiusX;
			return this;
		}
		public ColumnSeries<T> RadiusY(double radiusY)
		{
			Model.RadiusY = radiusY;
			return this;
		}
		public ColumnSeries<T> ConsolidatedColumnVerticalPosition(ConsolidatedItemsPosition consolidatedColumnVerticalPosition)
		{
			Model.ConsolidatedColumnVerticalPosition = consolidatedColumnVerticalPosition;
			return this;
		}
    }
}
