using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// UltraMaskedEdit designer
	/// </summary>
    public class UltraMaskedEditDesigner : UltraControlDesigner
	{
		/// <summary>
		/// Constructor 
		/// </summary>
		public UltraMaskedEditDesigner()
		{
		}
		#region SelectionRules

		/// <summary>
		/// Specifies selection rules for this Control.
		/// </summary>
        public override System.Windows.Forms.Design.SelectionRules SelectionRules
		{
			get
			{
				// If the control is not an UltraMaskedEdit, ed is null and the AutoSize rules
				// below apply.
				UltraMaskedEdit ed = this.Control as UltraMaskedEdit;

                // if the control's AutoSize is false, then just let the 
                // base get the rules
                //
                if (ed != null && ed.AutoSize == false)
                    return base.SelectionRules;

                // When AutoSize is on, the height comes from the control, so only horizontal
                // resizing is offered. Top and bottom sizing are left out on purpose.
                System.Windows.Forms.Design.SelectionRules myRules = System.Windows.Forms.Design.SelectionRules.Visible;
                // A locked control keeps only the Locked rule and cannot be moved or resized.
                if ((SelectionRules.Locked & base.SelectionRules) != 0) {
                    myRules |= SelectionRules.Locked;
                } else {
                    myRules |= SelectionRules.Moveable | SelectionRules.LeftSizeable | SelectionRules.RightSizeable;
                }

				return myRules;
			}
		}

		#endregion //SelectionRules

	}

}
