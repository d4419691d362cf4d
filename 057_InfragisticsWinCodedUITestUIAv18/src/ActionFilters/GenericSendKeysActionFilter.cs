using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.TestTools.UITest.Common;
using System.Windows.Forms;

namespace Infragistics.Win.CodedUITest.UIA.v18_2.ActionFilters
{
    class GenericSendKeysActionFilter : ManagedActionFilter
    {
        /// <summary>
        /// Remembered across calls so a later phase can strip the key it left at the end of typed
        /// text; Keys.None means nothing is pending.
        /// </summary>
        private Keys lastModifierKey;

        internal override string ExpectedIdentifier
        {
            get { return string.Empty; }
        }

        internal override ActionFilterPhase GetPhasesToFilter()
        {
            return ActionFilterPhase.PreGeneral | ActionFilterPhase.PostSimpleToCompoundActionConversion;
        }

        #region ProcessPreGeneralPhase

        protected override bool ProcessPreGeneralPhase(ActionFilterProcessRuleInfo processRuleInfo)
        {
            // Only the root pass is handled, so nested passes do not strip or merge the same
            // actions twice.
            if (!processRuleInfo.IsRoot)
                return false;

            IUITestActionStack actions = processRuleInfo.Actions;
            if (actions.Count > 0)
            {
                // This code filters the formula editor and spell check dictionary edit controls to
                // remove the issue with shift modifier keys not being properly set. 
                // This must happen in PreGeneral phase because the modifier key is set on the actions
                // themselves rather than propagated to the send keys action. 
                KeyboardAction keyboardAction = actions.Peek() as KeyboardAction;
                if (keyboardAction != null)
                {
                    switch (keyboardAction.Key)
                    {
                        // Caps Lock and either Shift key press is remembered; releases are
                        // ignored.
                        case Keys.Capital:
                        case Keys.LShiftKey:
                        case Keys.RShiftKey:
                            if (keyboardAction.ActionType == KeyActionType.Down)
                                lastModifierKey = keyboardAction.Key;

                            break;
                        case Keys.Space:
                            // Only remove the modifiers for the space since we get a lot of inexplicit
                            // shift modifiers for other keys in the combo along down+up.
                            keyboardAction.ModifierKeys = Microsoft.VisualStudio.TestTools.UITest.Input.ModifierKeys.None;
                            break;
                    }
                }
            }

            return false;
        }
        #endregion //ProcessPreGeneralPhase

        #region ProcessPostSimpleToCompoundActionConversionPhase

        protected override bool ProcessPostSimpleToCompoundActionConversionPhase(ActionFilterProcessRuleInfo processRuleInfo)
        {
            if (!processRuleInfo.IsRoot)
                return false;

            IUITestActionStack actions = processRuleInfo.Actions;
            if (actions.Count > 0)
            {
                SendKeysAction sendKeys = actions.Peek() as SendKeysAction;
                if (sendKeys != null)
                {
                    // There can be cases where the text ends with the last modifier key. This would use the
                    // send keys sequence but will not actually activate the modified key on playback since it 
                    // will release it at the end. This removes that trailing key.
                    if ((int)lastModifierKey != (int)Keys.None)
                    {
                        string str = Utilities.GetRecordedStringFromKey(lastModifierKey);

                        // The pending key is cleared only when it was actually trimmed, so it can
                        // still match a later send keys action.
                        if (sendKeys.ValueAsString.EndsWith(str))
                        {
                            sendKeys.ValueAsString = sendKeys.ValueAsString.Remove(sendKeys.ValueAsString.Length - str.Length);
                            lastModifierKey = Keys.None;
                        }
                    }

                    // Each recorded numpad or space token becomes its plain character, e.g.
                    // NumPad5 then Decimal becomes "5.".
                    sendKeys.ValueAsString = sendKeys.ValueAsString.Replace(Utilities.GetRecordedStringFromKey(Keys.Space), " ");
                    sendKeys.ValueAsString = sendKeys.ValueAsString.Replace(Utilities.GetRecordedStringFromKey(Keys.NumPad0), "0");
                    sendKeys.ValueAsString = sendKeys.ValueAsString.Replace(Utilities.GetRecordedStringFromKey(Keys.NumPad1), "1");
                    sendKeys.ValueAsString = sendKeys.ValueAsString.Replace(Utilities.GetRecordedStringFromKey(Keys.NumPad2), "2");
                    sendKeys.ValueAsString = sendKeys.ValueAsString.Replace(Utilities.GetRecordedStringFromKey(Keys.NumPad3), "3");
                    sendKeys.ValueAsString = sendKeys.ValueAsString.Replace(Utilities.GetRecordedStringFromKey(Keys.NumPad4), "4");
                    sendKeys.ValueAsString = sendKeys.ValueAsString.Replace(Utilities.GetRecordedStringFromKey(Keys.NumPad5), "5");
                    sendKeys.ValueAsString = sendKeys.ValueAsString.Replace(Utilities.GetRecordedStringFromKey(Keys.NumPad6), "6");
                    sendKeys.ValueAsString = sendKeys.ValueAsString.Replace(Utilities.GetRecordedStringFromKey(Keys.NumPad7), "7");
                    sendKeys.ValueAsString = sendKeys.ValueAsString.Replace(Utilities.GetRecordedStringFromKey(Keys.NumPad8), "8");
                    sendKeys.ValueAsString = sendKeys.ValueAsString.Replace(Utilities.GetRecordedStringFromKey(Keys.NumPad9), "9");
                    sendKeys.ValueAsString = sendKeys.ValueAsString.Replace(Utilities.GetRecordedStringFromKey(Keys.Divide), "/");
                    sendKeys.ValueAsString = sendKeys.ValueAsString.Replace(Utilities.GetRecordedStringFromKey(Keys.Multiply), "*");
                    sendKeys.ValueAsString = sendKeys.ValueAsString.Replace(Utilities.GetRecordedStringFromKey(Keys.Subtract), "-");
                    sendKeys.ValueAsString = sendKeys.ValueAsString.Replace(Utilities.GetRecordedStringFromKey(Keys.Decimal), ".");

                    if (actions.Count > 1)
                    {
                        // if the prior one is a send keys action, then combine them
                        SendKeysAction priorAction = actions.Peek(1) as SendKeysAction;

                        // Two typed runs on the same element merge into the earlier one, e.g. "ab"
                        // then "c" becomes "ab"+"c" = "abc"; either action marked DoNotAggregate,
                        // in any case, blocks the merge.
                        if (!string.Equals("DoNotAggregate", sendKeys.AdditionalInfo, StringComparison.OrdinalIgnoreCase)
                            && priorAction != null
                            && !string.Equals("DoNotAggregate", priorAction.AdditionalInfo, StringComparison.OrdinalIgnoreCase)
                            && sendKeys.UIElement == priorAction.UIElement)
                        {
                            priorAction.ValueAsString = priorAction.ValueAsString + sendKeys.ValueAsString;
                            actions.Pop();
                        }
                    }
                }
            }

            return false;
        }
        #endregion //ProcessPostSimpleToCompoundActionConversionPhase
    }
}
