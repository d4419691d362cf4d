namespace Infragistics.Documents.Tagging
{
    /// <summary>
    /// This interface is used by taggers that will provide information about which style,
    /// in a given style type, should be used to color text.
    /// </summary>
    public interface IClassificationTag : ITag
    {
        /// <summary>
        /// The classification to use to color text.
        /// </summary>
        ClassificationType ClassificationType { get; }

        /// <summary>
        /// The key to the classification to use to color text.
        /// </summary>
        string ClassificationTypeKey { get; }
    }
}
