namespace Infragistics.Win.Description
{
    using System.Collections.Generic;

    /// <summary>
    /// Metadata class for <see cref="SliceClickEventArgsDescription"/>.
    /// </summary>
    public class SliceClickEventArgsDescriptionMetadata
    {
        static Dictionary<string, string> _metadata;

        /// <summary>
        /// Registers the type and its descriptions with the context. The description has no
        /// properties of its own, so its metadata has no entries.
        /// </summary>
        /// <param name="context">The context in which the type is being registered.</param>
        public static void Register(TypeDescriptionContext context)
        {
            if (_metadata == null)
                _metadata = new Dictionary<string, string>();

            context.RegisterDescriptionConstructor("SliceClickEventArgs", () => { return new SliceClickEventArgsDescription(); });
            context.Register("SliceClickEventArgs", _metadata);
        }
    }
}
