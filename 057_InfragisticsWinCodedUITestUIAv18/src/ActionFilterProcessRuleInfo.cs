using Microsoft.VisualStudio.TestTools.UITest.Common;
using Microsoft.VisualStudio.TestTools.UITest.Extension;

namespace Infragistics.Win.CodedUITest.UIA.v18_2
{
    /// <summary>
    /// Snapshot of the top action on the stack taken once per ProcessRule call, so every filter in
    /// that call sees the same element and identifier.
    /// </summary>
    struct ActionFilterProcessRuleInfo
    {
        public IUITestActionStack Actions;
        public UITechnologyElement TopElement;
        public InfragisticsUIATechnologyElement InfragisticsElement;
        public string ElementIdentifier;
        public ActionFilterPhase Phase;
        public bool IsRoot;

        internal ActionFilterProcessRuleInfo(ActionFilterPhase phase, IUITestActionStack actionStack)
        {
            // The current ActionFilterManager and ActionFilterPhaseListener have handling for phases other
            // than PostSimpleToCompoundActionConversion.  This is because the intention is to do post processing
            // in the PostRedundantActionDeletion phase, prior to code generation.
            // However, the current implementation is that it is happening in the other processing phases.  If
            // the other filter phases can be relied upon as the actions we think they are, this will need to
            // be changed.  Currently, what happens is the PreRedundantActionDeletion phase will modify the actions,
            // prior to code gen.  As a result, once it gets to the PostRedundantActionDeletion, the actions will
            // be different than its processing in previous phases.  This has two side effects, the first none critical,
            // the associated actions are now ordered differently.  The second, more critical side effect, is when
            // processing the parameters of the actions, if the element is different, the parameters are from the
            // earlier element, which would cause runtime exceptions.
            UITestAction action = actionStack.Peek();
            Phase = phase;
            Actions = actionStack;
            TopElement = action.UIElement;
            // Non-Infragistics elements give a null here, an empty identifier and IsRoot false,
            // which leaves them to generic filters only.
            InfragisticsElement = TopElement as InfragisticsUIATechnologyElement;
            ElementIdentifier = (InfragisticsElement != null) ? InfragisticsElement.ObjectIdentifier : string.Empty;
            IsRoot = (InfragisticsElement != null) ? InfragisticsElement.IsRoot : false;          
        }
    }
}
