namespace Infragistics.Win.Description
{
    using System;
    using System.Collections.Generic;

    
    
    /// <summary>
    /// Metadata class for <see cref="LiteralFilterExpressionDescription"/>.
    /// </summary>
    public class LiteralFilterExpressionDescriptionMetadata
    {
        #region Fields

        /// <summary>
        /// Filled once and shared by every context this type is registered with.
        /// </summary>
        static Dictionary<string, string> _metadata;

        #endregion

        #region Static Methods

        /// <summary>
        /// Fills the table only on the first call. Later calls, even with a different context,
        /// reuse the table built with the first one.
        /// </summary>
        static void EnsureMetadata(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(context, _metadata);
            }
        }

        /// <summary>
        /// The base entries are written first, so an entry here with the same key overwrites the
        /// inherited one.
        /// </summary>
        internal static void FillMetadata(TypeDescriptionContext context, Dictionary<string, string> metadata)
        {
            FilterExpressionDescriptionMetadata.FillMetadata(context, metadata);

            // The parenthesised prefix gives the member name per platform, for example w and wf
            // both map to LiteralValue, followed by the DataRef type hint.
            metadata["LiteralValueRef"] = "(w:LiteralValue,wf:LiteralValue)DataRef";
            metadata["LeaveUnquoted"] = "Boolean";
        }

        /// <summary>
        /// Registers the type and its descriptions with the context.
        /// </summary>
        /// <param name="context">The context in which the type is being registered.</param>
        public static void Register(TypeDescriptionContext context)
        {
            // Must run before Register below, otherwise _metadata would still be null when handed
            // to the context.
            EnsureMetadata(context);
            // The key "LiteralFilterExpression" must match the key used in the Register call so
            // the constructor and metadata pair up.
            context.RegisterDescriptionConstructor("LiteralFilterExpression", () => { return new LiteralFilterExpressionDescription(); });
            context.Register("LiteralFilterExpression", _metadata);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new instance of <see cref="LiteralFilterExpressionDescriptionMetadata"/>.
        /// </summary>
        public LiteralFilterExpressionDescriptionMetadata()
        {
        }

        #endregion
    }
}
