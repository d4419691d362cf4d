/*
 * Holds the string constants shared by the extension: technology names, property names and an
 * AutomationId suffix.
 */
namespace Infragistics.Win.CodedUITest.UIA.v14_1
{
    class SharedConstants
    {
        internal const string InfragisticsTechnologyName = "Infragistics.UIA.v14.1";
        internal const string UIACoreTechnologyName = "UIA";
        internal const string MSAACoreTechnologyName = "MSAA";
        internal const string ObjectClassNameProperty = "ObjectIdentifier";
        /// <summary>
        /// Name of a search property removed from queries both when a test is saved and when a
        /// query is parsed.
        /// </summary>
        internal const string ItemStatus = "CachedItemStatus";
        internal const string EmbbedableTextBox = "_EmbeddableTextBox";
        internal const string UITestActionAggregated = "Aggregated";
    }
}
