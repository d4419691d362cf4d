using System;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The special items a filter operand drop-down offers.</summary>
	[Flags]
	public enum FilterOperandDropDownItems
	{
		/// <summary>The grid's default: every item but Errors.</summary>
		Default = 0,
		/// <summary>The (Blanks) item.</summary>
		Blanks = 1,
		/// <summary>The (NonBlanks) item.</summary>
		NonBlanks = 2,
		/// <summary>The (Errors) item: rows whose data reports an error.</summary>
		Errors = 4,
		/// <summary>The values of the column's cells.</summary>
		CellValues = 8,
		/// <summary>Every item.</summary>
		All = Blanks | NonBlanks | Errors | CellValues,
	}

	/// <summary>The operators a filter operator drop-down offers, one flag per <see cref="FilterComparisionOperator"/>.</summary>
	[Flags]
	public enum FilterOperatorDropDownItems
	{
		/// <summary>The grid's default: every operator.</summary>
		Default = 0,
		Equals = 1 << (int)FilterComparisionOperator.Equals,
		NotEquals = 1 << (int)FilterComparisionOperator.NotEquals,
		LessThan = 1 << (int)FilterComparisionOperator.LessThan,
		LessThanOrEqualTo = 1 << (int)FilterComparisionOperator.LessThanOrEqualTo,
		GreaterThan = 1 << (int)FilterComparisionOperator.GreaterThan,
		GreaterThanOrEqualTo = 1 << (int)FilterComparisionOperator.GreaterThanOrEqualTo,
		Like = 1 << (int)FilterComparisionOperator.Like,
		Match = 1 << (int)FilterComparisionOperator.Match,
		NotLike = 1 << (int)FilterComparisionOperator.NotLike,
		DoesNotMatch = 1 << (int)FilterComparisionOperator.DoesNotMatch,
		StartsWith = 1 << (int)FilterComparisionOperator.StartsWith,
		DoesNotStartWith = 1 << (int)FilterComparisionOperator.DoesNotStartWith,
		EndsWith = 1 << (int)FilterComparisionOperator.EndsWith,
		DoesNotEndWith = 1 << (int)FilterComparisionOperator.DoesNotEndWith,
		Contains = 1 << (int)FilterComparisionOperator.Contains,
		DoesNotContain = 1 << (int)FilterComparisionOperator.DoesNotContain,
		/// <summary>Every operator.</summary>
		All = 0xFFFF,
	}

	/// <summary>Which rows a column's filter values come from.</summary>
	public enum RowFilterMode
	{
		/// <summary>The grid's default: the sibling rows.</summary>
		Default = 0,
		/// <summary>Every row of the band.</summary>
		AllRowsInBand = 1,
		/// <summary>The rows of the filtered collection.</summary>
		SiblingRowsOnly = 2,
	}

	/// <summary>What the grid does with the rows a filter leaves out.</summary>
	public enum RowFilterAction
	{
		/// <summary>The grid's default: hides them.</summary>
		Default = 0,
		/// <summary>The rows stay as they are.</summary>
		None = 1,
		/// <summary>The rows are hidden.</summary>
		HideFilteredOutRows = 2,
	}

	/// <summary>What a filter value list is filled with.</summary>
	public enum FilterValueListOptions
	{
		/// <summary>The special items and the cell values.</summary>
		Default = 0,
		/// <summary>Only the cell values.</summary>
		CellValuesOnly = 1,
	}

	/// <summary>How the grid shows its bands.</summary>
	public enum ViewStyle
	{
		/// <summary>The child bands under their parent rows.</summary>
		MultiBand = 0,
		/// <summary>Only the first band.</summary>
		SingleBand = 1,
	}

	/// <summary>How the bands are laid out.</summary>
	public enum ViewStyleBand
	{
		/// <summary>Child rows below their parent.</summary>
		Vertical = 0,
		/// <summary>Child rows beside their parent.</summary>
		Horizontal = 1,
		/// <summary>Rows grouped by column values.</summary>
		OutlookGroupBy = 2,
	}

	/// <summary>When a cell's drop-down button shows.</summary>
	public enum ButtonDisplayStyle
	{
		/// <summary>While the mouse is over the cell.</summary>
		OnMouseEnter = 0,
		/// <summary>Always.</summary>
		Always = 1,
		/// <summary>On the active cell.</summary>
		OnCellActivate = 2,
	}

	/// <summary>When the grid writes a row's changes to its data source.</summary>
	public enum UpdateMode
	{
		/// <summary>On leaving the row or when the grid loses focus.</summary>
		OnRowChangeOrLostFocus = 0,
		/// <summary>On leaving the row.</summary>
		OnRowChange = 1,
		/// <summary>On leaving the cell or when the grid loses focus.</summary>
		OnCellChangeOrLostFocus = 2,
	}

	/// <summary>How rows are refreshed from their data.</summary>
	public enum RefreshRow
	{
		/// <summary>Only the display.</summary>
		RefreshDisplay = 0,
		/// <summary>The rows again from the list, firing InitializeRow.</summary>
		FireInitializeRow = 1,
		/// <summary>The rows again from the list.</summary>
		ReloadData = 2,
	}

	/// <summary>The events the grid and its drop-downs share.</summary>
	public enum CommonEventIds
	{
		/// <summary><see cref="UltraGridBase.BeforeRowFilterDropDownPopulate"/>.</summary>
		BeforeRowFilterDropDownPopulate = 0,
		/// <summary><see cref="UltraGridBase.AfterRowFilterDropDownPopulate"/>.</summary>
		AfterRowFilterDropDownPopulate = 1,
	}

	/// <summary>The (Blanks) operand: an empty, null or DBNull cell.</summary>
	internal class BlanksClass
	{
		static BlanksClass val = null;

		/// <summary>The shared item.</summary>
		public static BlanksClass Value { get { if ( val == null ) val = new BlanksClass(); return val; } }

		public override string ToString() { return SR.GetString( "RowFilterDialogBlanksItem" ); }
	}

	/// <summary>The (NonBlanks) operand: a cell with a value.</summary>
	internal class NonBlanksClass
	{
		static NonBlanksClass val = null;

		/// <summary>The shared item.</summary>
		public static NonBlanksClass Value { get { if ( val == null ) val = new NonBlanksClass(); return val; } }

		public override string ToString() { return SR.GetString( "RowFilterDialogNonBlanksItem" ); }
	}

	/// <summary>The (DBNull) operand.</summary>
	internal class DBNullClass
	{
		static DBNullClass val = null;

		/// <summary>The shared item.</summary>
		public static DBNullClass Value { get { if ( val == null ) val = new DBNullClass(); return val; } }

		public override string ToString() { return string.Format( "({0})", SR.GetString( "RowFilterDialogDBNullItem" ) ); }
	}

	/// <summary>The (Errors) operand: rows whose data reports an error.</summary>
	internal class ErrorsClass
	{
		static ErrorsClass val = null;

		/// <summary>The shared item.</summary>
		public static ErrorsClass Value { get { if ( val == null ) val = new ErrorsClass(); return val; } }

		public override string ToString() { return SR.GetString( "RowFilterDialogErrorsItem" ); }
	}

	/// <summary>A regular expression or wildcard pattern offered as an operand.</summary>
	internal class SpecialOperandClass
	{
		internal enum SpecialOperandType { Regex, Wildcard }

		private SpecialOperandType operandType;
		private string text;

		internal SpecialOperandClass( SpecialOperandType operandType, string text )
		{
			this.operandType = operandType;
			this.text = text;
		}

		/// <summary>Whether the text is a regular expression or a wildcard pattern.</summary>
		internal SpecialOperandType OperandType { get { return this.operandType; } }

		/// <summary>The pattern.</summary>
		public override string ToString() { return this.text; }
	}

	/// <summary>A compare value that is not a cell value but a rule of its own.</summary>
	public abstract class SpecialFilterOperand
	{
	}

	/// <summary>A condition on whether the row's data reports an error (<see cref="IDataErrorInfo"/>).</summary>
	public class DataErrorFilterCondition : FilterCondition
	{
		private bool hasError;

		/// <summary>Keeps the rows with a data error (true) or those without (false).</summary>
		public DataErrorFilterCondition( bool hasError ) : base( hasError ? FilterComparisionOperator.Equals : FilterComparisionOperator.NotEquals, null )
		{
			this.hasError = hasError;
		}

		/// <summary>Whether the row's list object reports an error for the row or the column.</summary>
		public override bool MeetsCriteria( UltraGridRow row )
		{
			IDataErrorInfo info = row.ListObject as IDataErrorInfo;
			bool error = null != info && ( !string.IsNullOrEmpty( info.Error )
				|| ( null != this.Column && !string.IsNullOrEmpty( info[ this.Column.Key ] ) ) );
			return error == this.hasError;
		}
	}

	/// <summary>The value list of a filter's operators.</summary>
	internal class FilterOperatorValueList : ValueList
	{
	}

	/// <summary>Handles <see cref="UltraGridBase.BeforeRowFilterDropDownPopulate"/>.</summary>
	public delegate void BeforeRowFilterDropDownPopulateEventHandler( object sender, BeforeRowFilterDropDownPopulateEventArgs e );

	/// <summary>A column's filter value list about to be filled with cell values; Handled leaves them out.</summary>
	public class BeforeRowFilterDropDownPopulateEventArgs : EventArgs
	{
		private UltraGridColumn column;
		private RowsCollection rows;
		private ValueList valueList;
		private bool handled;

		/// <summary>Creates the arguments.</summary>
		public BeforeRowFilterDropDownPopulateEventArgs( UltraGridColumn column, RowsCollection rows, ValueList valueList )
		{
			this.column = column;
			this.rows = rows;
			this.valueList = valueList;
		}

		/// <summary>The column.</summary>
		public UltraGridColumn Column { get { return this.column; } }
		/// <summary>The rows filtered.</summary>
		public RowsCollection Rows { get { return this.rows; } }
		/// <summary>The value list.</summary>
		public ValueList ValueList { get { return this.valueList; } }
		/// <summary>True leaves the cell values out.</summary>
		public bool Handled { get { return this.handled; } set { this.handled = value; } }
	}

	/// <summary>Handles <see cref="UltraGridBase.AfterRowFilterDropDownPopulate"/>.</summary>
	public delegate void AfterRowFilterDropDownPopulateEventHandler( object sender, AfterRowFilterDropDownPopulateEventArgs e );

	/// <summary>A column's filter value list filled.</summary>
	public class AfterRowFilterDropDownPopulateEventArgs : EventArgs
	{
		private UltraGridColumn column;
		private RowsCollection rows;
		private ValueList valueList;

		/// <summary>Creates the arguments.</summary>
		public AfterRowFilterDropDownPopulateEventArgs( UltraGridColumn column, RowsCollection rows, ValueList valueList )
		{
			this.column = column;
			this.rows = rows;
			this.valueList = valueList;
		}

		/// <summary>The column.</summary>
		public UltraGridColumn Column { get { return this.column; } }
		/// <summary>The rows filtered.</summary>
		public RowsCollection Rows { get { return this.rows; } }
		/// <summary>The value list.</summary>
		public ValueList ValueList { get { return this.valueList; } }
	}

	/// <summary>Handles a grid event about a cell.</summary>
	public delegate void CellEventHandler( object sender, CellEventArgs e );

	/// <summary>The cell a grid event is about.</summary>
	public class CellEventArgs : EventArgs
	{
		private UltraGridCell cell;

		/// <summary>Creates the arguments.</summary>
		public CellEventArgs( UltraGridCell cell )
		{
			this.cell = cell;
		}

		/// <summary>The cell.</summary>
		public UltraGridCell Cell { get { return this.cell; } }
	}

	/// <summary>The rows, cells and columns a selection change selects.</summary>
	public class SelectChangeSelections
	{
		private System.Collections.ArrayList rows = new System.Collections.ArrayList();
		private System.Collections.ArrayList columns = new System.Collections.ArrayList();

		/// <summary>The rows.</summary>
		public System.Collections.ArrayList Rows { get { return this.rows; } }
		/// <summary>The columns.</summary>
		public System.Collections.ArrayList Columns { get { return this.columns; } }
	}

	/// <summary>Handles <see cref="UltraGrid.BeforeSelectChange"/>.</summary>
	public delegate void BeforeSelectChangeEventHandler( object sender, BeforeSelectChangeEventArgs e );

	/// <summary>A selection about to change; a handler can cancel it.</summary>
	public class BeforeSelectChangeEventArgs : CancelEventArgs
	{
		private SelectChangeSelections newSelections;

		/// <summary>Creates the arguments.</summary>
		public BeforeSelectChangeEventArgs( SelectChangeSelections newSelections )
		{
			this.newSelections = newSelections;
		}

		/// <summary>What is selected after the change.</summary>
		public SelectChangeSelections NewSelections { get { return this.newSelections; } }
	}

	/// <summary>Handles <see cref="UltraGrid.AfterSelectChange"/>.</summary>
	public delegate void AfterSelectChangeEventHandler( object sender, AfterSelectChangeEventArgs e );

	/// <summary>A selection changed.</summary>
	public class AfterSelectChangeEventArgs : EventArgs
	{
	}
}
