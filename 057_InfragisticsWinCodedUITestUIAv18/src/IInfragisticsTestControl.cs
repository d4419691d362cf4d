using Microsoft.VisualStudio.TestTools.UITest.Common;
using Microsoft.VisualStudio.TestTools.UITest.Extension;

namespace Infragistics.Win.CodedUITest.UIA.v18_2
{
    /// <summary>
    /// A typed test control of this add-in: it reads the custom properties its element carries in
    /// its item status, and may map actions and control states to its own properties.
    /// </summary>
    internal interface IInfragisticsTestControl
    {
        bool IsValid { get; }

        bool HasCustomSetProperty(string propertyName);

        void SetPropertyValue(string propertyName, object value);

        bool TryGetCustomPropertyValue(string propertyName, bool verifyPropertyMap, out object propertyValue);

        bool TryGetPropertyForAction(UITestAction action, out string propertyName);

        bool TryGetPropertyForControlState(ControlStates uiState, out bool[] stateValues, out string[] propertyNames);
    }
}
