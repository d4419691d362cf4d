namespace Infragistics.Win.UltraWinSchedule
{
	using System.Windows.Forms;
	using Infragistics.Win.AppStyling;

	/// <summary>
	/// The app-styling role of a schedule control; its elements' roles are named after the
	/// <see cref="ScheduleControlBaseApplicationStylingRole"/> values.
	/// </summary>
	public class UltraScheduleControlRoleBase : UltraControlRole
	{
		/// <summary>Creates the role of the given control under the given role name.</summary>
		public UltraScheduleControlRoleBase( Control control, string name )
			: base( control, name )
		{
		}

		/// <summary>The role of one of the control's shared elements.</summary>
		public UIRole GetRole( ScheduleControlBaseApplicationStylingRole role )
		{
			return this.GetRole( role.ToString( ) );
		}
	}

	/// <summary>
	/// The app-styling role of a multi-month view.
	/// </summary>
	public class UltraMonthViewMultiBaseRole : UltraScheduleControlRoleBase
	{
		/// <summary>Creates the role of the given month view.</summary>
		public UltraMonthViewMultiBaseRole( Control control )
			: base( control, "UltraMonthViewMulti" )
		{
		}

		/// <summary>The role of one of the month view's own elements.</summary>
		public UIRole GetRole( MonthViewMultiBaseApplicationStylingRole role )
		{
			return this.GetRole( role.ToString( ) );
		}
	}
}
