#region Using directives

#endregion 			// Using directives
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinScrollBar
{
    /// <summary>
    /// Custom designer for UltraScrollBar.
    /// </summary>
    public class UltraScrollBarDesigner : UltraControlDesigner
    {
		#region Base Member Overrides
		/// <summary>
		/// 
        /// Enceapsulates the selection rules that determine the behavior and constraints on
		/// a control object within the Forms Designer.
		/// 
		/// </summary>
		public override SelectionRules SelectionRules
		{
			get 
			{
				UltraScrollBar scrollBar	= this.Control as UltraScrollBar;

				// When AutoSize is on, the bar fixes its own thickness, so only resizing along its
				// length is allowed.
				if (scrollBar != null && scrollBar.AutoSize)
				{
					if (scrollBar.Orientation == Orientation.Vertical)
						// Not allow the horizontal sizing grip to appear.
						//
						return base.SelectionRules & ~SelectionRules.LeftSizeable & ~SelectionRules.RightSizeable;
					else
						// Not allow the vertical sizing grip to appear.
						//
						return base.SelectionRules & ~SelectionRules.TopSizeable & ~SelectionRules.BottomSizeable;
				}

				// Without AutoSize, or for a control that is not an UltraScrollBar, every base
				// sizing grip is kept.
				return base.SelectionRules;
			}
    	}
		#endregion //Base Member Overrides
	}
}
