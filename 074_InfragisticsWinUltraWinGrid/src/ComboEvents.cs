using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The events of an <see cref="UltraCombo"/>.</summary>
	public enum ComboEventIds
	{
		/// <summary>AfterDropDown.</summary>
		AfterDropDown,
		/// <summary>AfterCloseUp.</summary>
		AfterCloseUp,
		/// <summary>BeforeDropDown.</summary>
		BeforeDropDown,
		/// <summary>InitializeLayout.</summary>
		InitializeLayout,
		/// <summary>InitializeRow.</summary>
		InitializeRow,
		/// <summary>RowSelected.</summary>
		RowSelected,
		/// <summary>ValueChanged.</summary>
		ValueChanged,
		/// <summary>MouseEnterElement.</summary>
		MouseEnterElement,
		/// <summary>MouseLeaveElement.</summary>
		MouseLeaveElement,
		/// <summary>GestureQueryStatus.</summary>
		GestureQueryStatus,
		/// <summary>GestureStarting.</summary>
		GestureStarting,
		/// <summary>GestureCompleted.</summary>
		GestureCompleted,
		/// <summary>PanGesture.</summary>
		PanGesture,
		/// <summary>ZoomGesture.</summary>
		ZoomGesture,
		/// <summary>RotateGesture.</summary>
		RotateGesture,
		/// <summary>TwoFingerTapGesture.</summary>
		TwoFingerTapGesture,
		/// <summary>PressAndTapGesture.</summary>
		PressAndTapGesture,
		/// <summary>PressAndHoldGesture.</summary>
		PressAndHoldGesture,
	}

	/// <summary>Enables and disables the combo's events and tells which are being raised.</summary>
	public class ComboEventManager : EventManagerBase
	{
		private UltraCombo combo;

		/// <summary>Creates the event manager of the combo.</summary>
		public ComboEventManager( UltraCombo combo ) : base( Enum.GetValues( typeof( ComboEventIds ) ).Length )
		{
			this.combo = combo;
		}

		/// <summary>The combo.</summary>
		public UltraCombo Combo { get { return this.combo; } }

		/// <summary>Whether the event is enabled.</summary>
		public bool IsEnabled( ComboEventIds eventId )
		{
			return this.IsEnabled( (int)eventId );
		}

		/// <summary>Enables or disables the event.</summary>
		public void SetEnabled( ComboEventIds eventId, bool enabled )
		{
			this.SetEnabled( (int)eventId, enabled );
		}

		/// <summary>Whether the event is being raised.</summary>
		public bool InProgress( ComboEventIds eventId )
		{
			return this.InProgress( (int)eventId );
		}

		/// <summary>An enabled event may be raised.</summary>
		internal bool CanFireEvent( ComboEventIds eventId )
		{
			return this.IsEnabled( eventId );
		}

		internal void IncrementInProgress( ComboEventIds eventId )
		{
			this.IncrementInProgress( (int)eventId );
		}

		internal void DecrementInProgress( ComboEventIds eventId )
		{
			this.DecrementInProgress( (int)eventId );
		}
	}

	/// <summary>Whether the combo's text can be edited.</summary>
	public enum UltraComboStyle
	{
		/// <summary>A text box to type in and a list to pick from.</summary>
		DropDown,
		/// <summary>Only the list: the text is the picked row's.</summary>
		DropDownList,
	}

	/// <summary>Handles <see cref="UltraCombo.RowSelected"/>.</summary>
	public delegate void RowSelectedEventHandler( object sender, RowSelectedEventArgs e );

	/// <summary>The row that became the drop-down's selected row (null when none is).</summary>
	public class RowSelectedEventArgs : EventArgs
	{
		private UltraGridRow row;

		/// <summary>Creates the event data.</summary>
		public RowSelectedEventArgs( UltraGridRow row )
		{
			this.row = row;
		}

		/// <summary>The selected row.</summary>
		public UltraGridRow Row { get { return this.row; } }
	}

	/// <summary>Validates the licence of the grid's controls with the products of the controls' library.</summary>
	[AttributeUsage( AttributeTargets.Class )]
	internal sealed class UltraGridLicenseAttribute : UltraLicenseBaseAttribute
	{
		internal UltraGridLicenseAttribute( string componentName ) : base( componentName )
		{
		}

		/// <summary>The products of the controls' library (the grid is licensed with them).</summary>
		public override UltraProductInfoBase[] GetLicensedWithProducts()
		{
			return new Infragistics.Win.UltraLicenseAttribute( this.ComponentName ).GetLicensedWithProducts();
		}
	}
}
