/*
 * Turns recorded typing into a text box into a single value assignment. In the
 * PostSimpleToCompoundActionConversion phase, when the element identifier equals the provider stub
 * name, a SendKeysAction on top of the action stack is swapped for a SetValueAction. Other
 * elements, an empty stack and any other kind of top action pass through unchanged.
 */
using Microsoft.VisualStudio.TestTools.UITest.Common;
using Microsoft.VisualStudio.TestTools.UITest.Extension;

namespace Infragistics.Win.CodedUITest.UIA.v18_2.ActionFilters
{
    internal class EmbeddableTextBoxActionFilter : ManagedActionFilter
    {
        private const string EXPECTED_IDENTIFIER = "Infragistics.Win.EmbeddableTextBoxWithUIPermissions+EmbeddableTextBoxUIAProviderStub";

        internal override string ExpectedIdentifier { get { return EXPECTED_IDENTIFIER; } }

        internal override ActionFilterPhase GetPhasesToFilter()
        {
            return ActionFilterPhase.PostSimpleToCompoundActionConversion;
        }

        protected override bool ProcessPostSimpleToCompoundActionConversionPhase(ActionFilterProcessRuleInfo processRuleInfo)
        {
            if (processRuleInfo.ElementIdentifier == EXPECTED_IDENTIFIER)
            {
                IUITestActionStack actions = processRuleInfo.Actions;
                if (actions.Count > 0)
                {
                    // Only the topmost action is checked, so a SendKeysAction lower in the stack
                    // stays as it was recorded.
                    SendKeysAction sendKeys = actions.Peek() as SendKeysAction;
                    if (sendKeys != null)
                    {
                        UITechnologyElement uiTechElement = sendKeys.UIElement;

                        // Record the final text as a parameterized set value action
                        // instead of the individual keystrokes.
                        SetValueAction changeValueAction = new SetValueAction();
                        Utilities.UITestActionShallowCopy(sendKeys, changeValueAction, false);
                        // The value is read from the element as it stands when the filter runs,
                        // not rebuilt from the keys held in sendKeys.
                        changeValueAction.ValueAsString = uiTechElement.Value;
                        changeValueAction.ParameterName = "Text";
                        changeValueAction.IsParameterBound = true;
                        changeValueAction.AdditionalInfo = "Aggregated";
                        // Popping before pushing swaps the top entry in place, so the stack keeps
                        // the same count.
                        actions.Pop();
                        actions.Push(changeValueAction);
                    }
                }
            }
            // The method returns false on every path, whether or not the top action was replaced.
            return false;
        }
    }
}
