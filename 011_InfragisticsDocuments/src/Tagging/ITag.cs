namespace Infragistics.Documents.Tagging
{
    /// <summary>
    /// The base of the tags taggers attach to spans of a document.
    /// </summary>
    public interface ITag
    {
    }
}
