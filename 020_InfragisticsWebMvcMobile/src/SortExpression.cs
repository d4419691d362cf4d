/*
 * Adds a sort Mode, kept as a plain property outside the option store.
 */
namespace Infragistics.Web.Mvc
{
    public class SortExpression : DataExpression
    {
		public SortMode Mode { get; set; }
    }
}
