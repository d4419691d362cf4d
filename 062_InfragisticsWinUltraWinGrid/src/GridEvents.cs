using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Handles <see cref="UltraGridBase.InitializeLayout"/>.</summary>
	public delegate void InitializeLayoutEventHandler( object sender, InitializeLayoutEventArgs e );

	/// <summary>Handles <see cref="UltraGridBase.InitializeRow"/>.</summary>
	public delegate void InitializeRowEventHandler( object sender, InitializeRowEventArgs e );

	/// <summary>Handles <see cref="UltraGrid.Error"/>.</summary>
	public delegate void ErrorEventHandler( object sender, ErrorEventArgs e );

	/// <summary>A drop-down about to open; a handler can keep it closed.</summary>
	public class CancelableDropDownEventArgs : CancelEventArgs
	{
	}

	/// <summary>Handles <see cref="UltraGrid.BeforeRowsDeleted"/>.</summary>
	public delegate void BeforeRowsDeletedEventHandler( object sender, BeforeRowsDeletedEventArgs e );

	/// <summary>The rows about to be deleted; the deletion can be cancelled, or its prompt left out.</summary>
	public class BeforeRowsDeletedEventArgs : CancelEventArgs
	{
		private UltraGridRow[] rows;
		private bool displayPromptMsg;

		/// <summary>Creates the arguments.</summary>
		public BeforeRowsDeletedEventArgs( UltraGridRow[] rows, bool displayPromptMsg )
		{
			this.rows = rows;
			this.displayPromptMsg = displayPromptMsg;
		}

		/// <summary>The rows.</summary>
		public UltraGridRow[] Rows { get { return this.rows; } }

		/// <summary>Whether the user is asked to confirm the deletion.</summary>
		public bool DisplayPromptMsg
		{
			get { return this.displayPromptMsg; }
			set { this.displayPromptMsg = value; }
		}
	}

	/// <summary>The layout the grid built for its data source, before its rows are shown.</summary>
	public class InitializeLayoutEventArgs : EventArgs
	{
		private UltraGridLayout layout;

		/// <summary>Creates the arguments.</summary>
		public InitializeLayoutEventArgs( UltraGridLayout layout )
		{
			this.layout = layout;
		}

		/// <summary>The grid's layout: its bands, columns and override.</summary>
		public UltraGridLayout Layout
		{
			get { return this.layout; }
		}
	}

	/// <summary>A row made for a list object (or its values read again).</summary>
	public class InitializeRowEventArgs : EventArgs
	{
		private UltraGridRow row;
		private bool reInitialize;

		/// <summary>Creates the arguments.</summary>
		public InitializeRowEventArgs( UltraGridRow row, bool reInitialize )
		{
			this.row = row;
			this.reInitialize = reInitialize;
		}

		/// <summary>The row.</summary>
		public UltraGridRow Row
		{
			get { return this.row; }
		}

		/// <summary>True when the row was made before and its values changed.</summary>
		public bool ReInitialize
		{
			get { return this.reInitialize; }
		}
	}

	/// <summary>What a data error is about: the cell, the value it refused and why.</summary>
	public class DataErrorInfo
	{
		private UltraGridRow row;
		private UltraGridCell cell;
		private object invalidValue;
		private Exception exception;
		private string errorText;

		internal DataErrorInfo( UltraGridRow row, UltraGridCell cell, object invalidValue, Exception exception, string errorText )
		{
			this.row = row;
			this.cell = cell;
			this.invalidValue = invalidValue;
			this.exception = exception;
			this.errorText = errorText;
		}

		/// <summary>The row.</summary>
		public UltraGridRow Row { get { return this.row; } }

		/// <summary>The cell whose value was refused.</summary>
		public UltraGridCell Cell { get { return this.cell; } }

		/// <summary>The value that was refused.</summary>
		public object InvalidValue { get { return this.invalidValue; } }

		/// <summary>The exception the conversion or the data source threw.</summary>
		public Exception Exception { get { return this.exception; } }

		/// <summary>The text of the error.</summary>
		public string ErrorText { get { return this.errorText; } }
	}

	/// <summary>An error the grid shows unless a handler cancels it.</summary>
	public class ErrorEventArgs : CancelEventArgs
	{
		private ErrorType errorType;
		private DataErrorInfo dataErrorInfo;
		private string errorText;

		/// <summary>Creates the arguments of a data error.</summary>
		public ErrorEventArgs( DataErrorInfo dataErrorInfo )
		{
			this.errorType = ErrorType.Data;
			this.dataErrorInfo = dataErrorInfo;
			this.errorText = dataErrorInfo.ErrorText;
		}

		/// <summary>The kind of error.</summary>
		public ErrorType ErrorType { get { return this.errorType; } }

		/// <summary>The data error.</summary>
		public DataErrorInfo DataErrorInfo { get { return this.dataErrorInfo; } }

		/// <summary>The text the grid shows.</summary>
		public string ErrorText
		{
			get { return this.errorText; }
			set { this.errorText = value; }
		}
	}
}
