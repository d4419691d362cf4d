using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Handles a grid event about a row (<see cref="UltraGrid.AfterRowExpanded"/>).</summary>
	public delegate void RowEventHandler( object sender, RowEventArgs e );

	/// <summary>The row a grid event is about.</summary>
	public class RowEventArgs : EventArgs
	{
		private UltraGridRow row;

		/// <summary>Creates the arguments.</summary>
		public RowEventArgs( UltraGridRow row )
		{
			this.row = row;
		}

		/// <summary>The row.</summary>
		public UltraGridRow Row { get { return this.row; } }
	}

	/// <summary>Handles <see cref="UltraGrid.BeforePerformAction"/>.</summary>
	public delegate void BeforeUltraGridPerformActionEventHandler( object sender, BeforeUltraGridPerformActionEventArgs e );

	/// <summary>An action about to be performed; a handler can cancel it.</summary>
	public class BeforeUltraGridPerformActionEventArgs : CancelEventArgs
	{
		private UltraGridAction action;

		/// <summary>Creates the arguments.</summary>
		public BeforeUltraGridPerformActionEventArgs( UltraGridAction action )
		{
			this.action = action;
		}

		/// <summary>The action.</summary>
		public UltraGridAction UltraGridAction { get { return this.action; } }
	}

	/// <summary>A row relative to another, for <see cref="UltraGridRow.GetSibling(SiblingRow, bool, bool, bool)"/>.</summary>
	public enum SiblingRow
	{
		/// <summary>The first row of the collection.</summary>
		First = 0,
		/// <summary>The last row of the collection.</summary>
		Last = 1,
		/// <summary>The row after.</summary>
		Next = 2,
		/// <summary>The row before.</summary>
		Previous = 3,
	}

	/// <summary>How the columns are sized to the grid's width.</summary>
	public enum AutoFitStyle
	{
		/// <summary>The columns keep their widths.</summary>
		None = 0,
		/// <summary>The columns are resized in proportion to fill the width.</summary>
		ResizeAllColumns = 1,
		/// <summary>The last column takes the width left.</summary>
		ExtendLastColumn = 2,
	}

	/// <summary>How far the rows scroll.</summary>
	public enum ScrollBounds
	{
		/// <summary>Until the last row is at the top.</summary>
		Scroll = 0,
		/// <summary>Until the last row is in view.</summary>
		ScrollToFill = 1,
		/// <summary>Until the last row is in view.</summary>
		ScrollToLastItem = 2,
	}

	/// <summary>The lines joining child rows to their parent.</summary>
	public enum RowConnectorStyle
	{
		/// <summary>The default style.</summary>
		Default = 0,
		/// <summary>No lines.</summary>
		None = 1,
		/// <summary>Dotted lines.</summary>
		Dotted = 2,
		/// <summary>Solid lines.</summary>
		Solid = 3,
	}

	/// <summary>Whether the rows move while the scroll thumb is dragged.</summary>
	public enum ScrollStyle
	{
		/// <summary>When the thumb is let go.</summary>
		Deferred = 0,
		/// <summary>While the thumb is dragged.</summary>
		Immediate = 1,
	}

	/// <summary>When a row shows its expansion indicator.</summary>
	public enum ShowExpansionIndicator
	{
		/// <summary>The default: when the row has child rows.</summary>
		Default = 0,
		/// <summary>Always.</summary>
		Always = 1,
		/// <summary>Never.</summary>
		Never = 2,
		/// <summary>When the row has child rows.</summary>
		CheckOnDisplay = 3,
		/// <summary>When the row has child rows, checked on expanding.</summary>
		CheckOnExpand = 4,
	}

	/// <summary>How rows are sized.</summary>
	public enum RowSizing
	{
		/// <summary>The default.</summary>
		Default = 0,
		/// <summary>All rows one height.</summary>
		Fixed = 1,
		/// <summary>All rows one height, set by the user.</summary>
		Synchronized = 2,
		/// <summary>Each row as its content needs.</summary>
		AutoFixed = 3,
		/// <summary>Each row as its content needs; the user may change it.</summary>
		AutoFree = 4,
		/// <summary>Each row's height set by the user.</summary>
		Free = 5,
	}

	/// <summary>Whether the user can size columns.</summary>
	public enum AllowColSizing
	{
		/// <summary>The default.</summary>
		Default = 0,
		/// <summary>No.</summary>
		None = 1,
		/// <summary>Each column on its own.</summary>
		Free = 2,
		/// <summary>Columns of all bands together.</summary>
		Synchronized = 3,
	}

	/// <summary>Whether the user can move columns.</summary>
	public enum AllowColMoving
	{
		/// <summary>The default.</summary>
		Default = 0,
		/// <summary>No.</summary>
		NotAllowed = 1,
		/// <summary>Within the band.</summary>
		WithinBand = 2,
		/// <summary>Within the group.</summary>
		WithinGroup = 3,
	}

	/// <summary>Whether a tip shows.</summary>
	public enum TipStyle
	{
		/// <summary>The default.</summary>
		Default = 0,
		/// <summary>Shown.</summary>
		Show = 1,
		/// <summary>Hidden.</summary>
		Hide = 2,
	}

	/// <summary>Where Tab moves the focus.</summary>
	public enum TabNavigation
	{
		/// <summary>To the next cell, then the next control.</summary>
		NextCell = 0,
		/// <summary>To the next control.</summary>
		NextControl = 1,
		/// <summary>To the next cell; from the last cell to the next control.</summary>
		NextControlOnLastCell = 2,
	}
}
