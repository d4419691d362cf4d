namespace Infragistics.Win.UltraWinSchedule
{
	using System.ComponentModel;

	// The designer code brackets a schedule control's settings with BeginInit/EndInit; a control
	// applies each setting as it is made, so there is nothing to defer.
	public abstract partial class UltraScheduleControlBase : ISupportInitialize
	{
		void ISupportInitialize.BeginInit( )
		{
		}

		void ISupportInitialize.EndInit( )
		{
		}
	}
}
