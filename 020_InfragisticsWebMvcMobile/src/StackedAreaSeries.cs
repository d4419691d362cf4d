/*
 * Open stacked area builder with no members of its own; Stacked100AreaSeries<T> closes it over its
 * model and itself.
 */
namespace Infragistics.Web.Mvc.Mobile {
    public class StackedAreaSeries<T, M, A> : HorizontalStackedSeriesBase<T, M, A> where T : class where M : StackedAreaSeriesModel, new() where A : StackedAreaSeries<T, M, A> {
    }

    public class Stacked100AreaSeries<T> : StackedAreaSeries<T, Stacked100AreaSeriesModel, Stacked100AreaSeries<T>> where T : class {
    }
}
