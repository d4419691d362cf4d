using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification
{
	/// <summary>Arguments of the ColumnResizing event; setting Cancel keeps the column's width.</summary>
	public class ColumnResizingEventArgs : CancelEventArgs
	{
	}

	/// <summary>Arguments of the ColumnResized event.</summary>
	public class ColumnResizedEventArgs : EventArgs
	{
	}

	/// <summary>Arguments of the ColumnAutoSizing event; setting Cancel keeps the column's width.</summary>
	public class ColumnAutoSizingEventArgs : CancelEventArgs
	{
	}

	/// <summary>Arguments of the ColumnAutoSized event.</summary>
	public class ColumnAutoSizedEventArgs : EventArgs
	{
	}

	/// <summary>Handles the ColumnResizing event.</summary>
	public delegate void ColumnResizingHandler( object sender, ColumnResizingEventArgs e );

	/// <summary>Handles the ColumnResized event.</summary>
	public delegate void ColumnResizedHandler( object sender, ColumnResizedEventArgs e );

	/// <summary>Handles the ColumnAutoSizing event.</summary>
	public delegate void ColumnAutoSizingHandler( object sender, ColumnAutoSizingEventArgs e );

	/// <summary>Handles the ColumnAutoSized event.</summary>
	public delegate void ColumnAutoSizedHandler( object sender, ColumnAutoSizedEventArgs e );
}
