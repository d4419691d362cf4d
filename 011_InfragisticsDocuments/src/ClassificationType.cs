namespace Infragistics.Documents
{
    /// <summary>
    /// A kind of text (keyword, comment, string, ...) that is coloured with a style of its own.
    /// </summary>
    public class ClassificationType
    {
        public ClassificationType(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
