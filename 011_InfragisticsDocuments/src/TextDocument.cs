namespace Infragistics.Documents
{
    /// <summary>
    /// A document of text that taggers are attached to.
    /// </summary>
    public class TextDocument
    {
    }
}
