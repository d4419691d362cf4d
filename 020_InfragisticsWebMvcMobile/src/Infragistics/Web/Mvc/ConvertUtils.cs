namespace Infragistics.Web.Mvc
{
    using System;

    /// <summary>
    /// Wraps Convert.ChangeType so the caller gets a bool result instead of an exception.
    /// </summary>
    internal class ConvertUtils
    {
        /// <summary>
        /// Attempts to change the type of the value.
        /// </summary>
        /// <typeparam name="TOutput">The type of the output.</typeparam>
        /// <param name="value">The value.</param>
        /// <param name="output">The output.</param>
        internal static bool TryChangeType<TOutput>(object value, out TOutput output)
        {
            try
            {
                output = (TOutput)Convert.ChangeType(value, typeof(TOutput));
                return true;
            }
            catch
            {
                output = default(TOutput);
                return false;
            }
        }
    }
}
