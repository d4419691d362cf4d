/*
 * Base for series wrappers, each exposing its SeriesModel for reading.
 */
namespace Infragistics.Web.Mvc
{
	public abstract class SeriesBase<T>
	{
		public abstract SeriesModel SeriesModel { get; }
	}
}
