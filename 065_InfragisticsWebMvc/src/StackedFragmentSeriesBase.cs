#region Using directives

using System.Web;

#endregion

namespace Infragistics.Web.Mvc 
{
	/// <summary>
	/// Base class for stacked fragment series
	/// </summary>
	public abstract class StackedFragmentSeriesBase<T> 
	{
		/// <summary>
		/// Gets the Stacked Fragment Series model.
		/// </summary>
		public abstract StackedFragmentSeriesModel SeriesModel
		{
			// Each derived series supplies its own model; this base keeps no state.
			get;
		}

	}
}
