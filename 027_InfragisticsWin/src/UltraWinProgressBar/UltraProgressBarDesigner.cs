/*
 * Gives a new UltraProgressBar its design-time default text by extending the shared designer's
 * component-defaults step.
 */
#region Using directives

#endregion 			// Using directives

using System.Windows.Forms;

namespace Infragistics.Win.UltraWinProgressBar
{
    #region UltraProgressBarDesigner Class

    #region Doc

    /// <summary>
    /// Provides progress bar specific design time 
    /// support.
    /// </summary>
	#endregion Doc

    public class UltraProgressBarDesigner : UltraControlDesigner
    {
		#region SetComponentDefaults

		/// <summary>
		///  OnSetComponentDefaults
		/// </summary>
		public override void OnSetComponentDefaults()
		{
			// Runs first so any text the base defaults assign is then replaced by the value set
			// below.
			base.OnSetComponentDefaults();

			if (this.Control != null && this.Control is UltraProgressBar) 
			{
				this.Control.Text = "[Formatted]";
			}
		}

		#endregion // SetComponentDefaults
	}
    #endregion // UltraProgressBarDesigner Class
}
