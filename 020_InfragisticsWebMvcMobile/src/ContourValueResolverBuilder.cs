/*
 * Offers the linear resolver. Calling Linear records its model in ValueResolver, which stays null
 * if Linear is never called.
 */
namespace Infragistics.Web.Mvc.Mobile
{
	public class ContourValueResolverBuilder
	{
		private ContourValueResolverModel _valueResolver;

		public ContourValueResolverModel ValueResolver { get { return _valueResolver; } }

		public LinearContourValueResolver Linear()
        {
			var propertyert = new LinearContourValueResolver();
			_valueResolver = propertyert.Model;
			return propertyert;
		}
	}
}
