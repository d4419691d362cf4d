using System.Windows.Forms;
using Infragistics.Win.Touch;

namespace Infragistics.Win
{
	/// <summary>A combo box whose items grow to the touch element height when touch metrics are on.</summary>
	public class ComboBoxWithTouchMetrics : ComboBox
	{
		private bool areTouchMetricsEnabled;
		private int normalItemHeight = -1;

		/// <summary>Whether the items take the touch element height.</summary>
		public bool AreTouchMetricsEnabled
		{
			get { return this.areTouchMetricsEnabled; }
			set
			{
				if ( value == this.areTouchMetricsEnabled )
					return;
				this.areTouchMetricsEnabled = value;
				if ( this.normalItemHeight < 0 )
					this.normalItemHeight = this.ItemHeight;
				this.ItemHeight = value
					? System.Math.Max( this.normalItemHeight, TouchUtilities.GetTouchElementSize( this, TouchElementSizes.Default ).Height )
					: this.normalItemHeight;
			}
		}
	}
}
