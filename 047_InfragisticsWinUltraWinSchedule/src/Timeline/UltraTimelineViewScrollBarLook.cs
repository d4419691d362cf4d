using System;
using System.ComponentModel;

using System.Windows.Forms;

// disable warnings for undocumented enum members
#pragma warning disable 1591

namespace Infragistics.Win.UltraWinSchedule.Timeline
{
	/// <summary>
	/// An object that describes how the timeline
	/// scrollbars should be displayed and behave.
	/// </summary>
	[Serializable]
	[TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) )]
	public sealed class UltraTimelineViewScrollBarLook : Infragistics.Win.UltraWinScrollBar.ScrollBarLook
	{
		#region Constructor

		/// <summary>
		/// Appearances are passed to the base scroll bar look so scroll bar appearances resolve
		/// from the control's collection.
		/// </summary>
		public UltraTimelineViewScrollBarLook( AppearancesCollection appearances )
			: base( appearances )
		{
		}

		#endregion // Constructor
	}
}
