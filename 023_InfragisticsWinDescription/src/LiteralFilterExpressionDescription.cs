namespace Infragistics.Win.Description
{
    /// <summary>
    /// A filter expression being matched against a literal value.
    /// </summary>
    public class LiteralFilterExpressionDescription : FilterExpressionDescription
    {
        #region Properties

          
        /// <summary>
        /// A ref to the expected literal value.
        /// </summary>
        public string LiteralValueRef
        {
            // The ref is kept as a string; the metadata maps it under the per-platform
            // "LiteralValue" name with the DataRef hint.
            get;
            set;
        }

          
        /// <summary>
        /// Whether the literal value is left unquoted.
        /// </summary>
        public bool LeaveUnquoted
        {
            // Plain flag with no dirty tracking, so changes here are not reported through
            // MarkDirty.
            get;
            set;
        }

        #endregion
    }
}
