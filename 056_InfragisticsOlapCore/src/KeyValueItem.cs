namespace Infragistics.Olap.Core
{
    /// <summary>
    /// A named property or restriction sent with a discover or execute request.
    /// </summary>
    internal class KeyValueItem
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
