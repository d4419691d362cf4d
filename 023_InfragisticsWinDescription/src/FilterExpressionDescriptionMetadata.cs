namespace Infragistics.Win.Description
{
    using System.Collections.Generic;

    /// <summary>
    /// Metadata class for <see cref="FilterExpressionDescription"/>.
    /// </summary>
    public class FilterExpressionDescriptionMetadata
    {
        /// <summary>
        /// The base filter expression has no properties of its own, so it adds no entries.
        /// </summary>
        internal static void FillMetadata(TypeDescriptionContext context, Dictionary<string, string> metadata)
        {
        }
    }
}
