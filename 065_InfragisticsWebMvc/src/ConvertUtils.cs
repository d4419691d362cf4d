/*
 * Wraps Convert.ChangeType in a try pattern: on any exception it returns false and sets the output
 * to default.
 */
namespace Infragistics.Web.Mvc
{
	internal static class ConvertUtils
	{
		internal static bool TryChangeType<TOutput>(this object value, out TOutput output)
		{
			try
			{
				output = (TOutput)System.Convert.ChangeType(value, typeof(TOutput));
				return true;
			}
			catch (System.Exception)
			{
				output = default(TOutput);
				return false;
			}
		}
	}
}
