/*
 * Declares three key tip activation outcomes and a provider interface whose activation call
 * returns one of them, paired with a completion event.
 */
using System;

namespace Infragistics.Win.UltraWinToolbars
{
	#region KeyTipActivationResult

	internal enum KeyTipActivationResult
	{
		Succeeded,
		Failed,
		Delay,
	}

	#endregion // KeyTipActivationResult

	#region IKeyTipProviderWithDelay

	internal interface IKeyTipProviderWithDelay : IKeyTipProvider
	{
		KeyTipActivationResult ActivateWithPotentialDelay();

		event EventHandler ActivationDelayComplete;
	}

	#endregion // IKeyTipProviderWithDelay
}
