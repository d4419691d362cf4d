using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>How a filter condition compares a cell's value with its compare value.</summary>
	public enum FilterComparisionOperator
	{
		/// <summary>Equal to the compare value (texts ignoring case).</summary>
		Equals = 0,
		/// <summary>Not equal to the compare value.</summary>
		NotEquals = 1,
		/// <summary>Less than the compare value.</summary>
		LessThan = 2,
		/// <summary>Less than or equal to the compare value.</summary>
		LessThanOrEqualTo = 3,
		/// <summary>Greater than the compare value.</summary>
		GreaterThan = 4,
		/// <summary>Greater than or equal to the compare value.</summary>
		GreaterThanOrEqualTo = 5,
		/// <summary>The text matches the wildcard pattern (* any run, ? one character, # one digit).</summary>
		Like = 6,
		/// <summary>The text matches the regular expression.</summary>
		Match = 7,
		/// <summary>The text does not match the wildcard pattern.</summary>
		NotLike = 8,
		/// <summary>The text does not match the regular expression.</summary>
		DoesNotMatch = 9,
		/// <summary>The text starts with the compare text.</summary>
		StartsWith = 10,
		/// <summary>The text does not start with the compare text.</summary>
		DoesNotStartWith = 11,
		/// <summary>The text ends with the compare text.</summary>
		EndsWith = 12,
		/// <summary>The text does not end with the compare text.</summary>
		DoesNotEndWith = 13,
		/// <summary>The text contains the compare text.</summary>
		Contains = 14,
		/// <summary>The text does not contain the compare text.</summary>
		DoesNotContain = 15,
	}

	/// <summary>How the conditions of a column filter combine.</summary>
	public enum FilterLogicalOperator
	{
		/// <summary>A row passes when it meets every condition.</summary>
		And = 0,
		/// <summary>A row passes when it meets any condition.</summary>
		Or = 1,
	}

	/// <summary>A condition a cell's value must meet for its row to show.</summary>
	public class FilterCondition : SubObjectBase
	{
		/// <summary>The compare value that an empty, null or DBNull cell equals.</summary>
		public static readonly object BlankCellValue = new object();
		/// <summary>The compare value that a cell with a value equals.</summary>
		public static readonly object NonBlankCellValue = new object();

		private UltraGridColumn column;
		private FilterComparisionOperator comparisionOperator;
		private object compareValue;

		/// <summary>Creates a condition on the column.</summary>
		public FilterCondition( UltraGridColumn column, FilterComparisionOperator comparisionOperator, object compareValue )
		{
			this.column = column;
			this.comparisionOperator = comparisionOperator;
			this.compareValue = compareValue;
		}

		/// <summary>Creates a condition on the column of the filter it is added to.</summary>
		public FilterCondition( FilterComparisionOperator comparisionOperator, object compareValue ) : this( null, comparisionOperator, compareValue )
		{
		}

		/// <summary>The column whose cells are compared.</summary>
		public UltraGridColumn Column { get { return this.column; } }

		internal void InitColumn( UltraGridColumn column )
		{
			if ( null == this.column )
				this.column = column;
		}

		/// <summary>How the cell's value is compared.</summary>
		public FilterComparisionOperator ComparisionOperator
		{
			get { return this.comparisionOperator; }
			set { this.comparisionOperator = value; }
		}

		/// <summary>The value the cell's value is compared with.</summary>
		public object CompareValue
		{
			get { return this.compareValue; }
			set { this.compareValue = value; }
		}

		/// <summary>Whether the row's cell in the column meets the condition.</summary>
		public virtual bool MeetsCriteria( UltraGridRow row )
		{
			object value = row.GetCellValue( this.column );
			string text = row.Cells[ this.column ].Text;
			if ( BlankCellValue == this.compareValue || NonBlankCellValue == this.compareValue )
			{
				bool blank = IsNull( value ) || text.Length == 0;
				bool wanted = BlankCellValue == this.compareValue;
				return FilterComparisionOperator.NotEquals == this.comparisionOperator ? blank != wanted : blank == wanted;
			}
			// A column as the compare value compares with the row's cell in that column.
			UltraGridColumn compareColumn = this.compareValue as UltraGridColumn;
			object compareValue = null != compareColumn ? row.GetCellValue( compareColumn ) : this.compareValue;
			string compareText = IsNull( compareValue ) ? string.Empty : null != compareColumn ? row.Cells[ compareColumn ].Text : Convert.ToString( compareValue, CultureInfo.CurrentCulture );

			switch ( this.comparisionOperator )
			{
				case FilterComparisionOperator.Equals:
					return 0 == this.Compare( value, text, compareValue, compareText );
				case FilterComparisionOperator.NotEquals:
					return 0 != this.Compare( value, text, compareValue, compareText );
				case FilterComparisionOperator.LessThan:
					return !IsNull( value ) && this.Compare( value, text, compareValue, compareText ) < 0;
				case FilterComparisionOperator.LessThanOrEqualTo:
					return !IsNull( value ) && this.Compare( value, text, compareValue, compareText ) <= 0;
				case FilterComparisionOperator.GreaterThan:
					return !IsNull( value ) && this.Compare( value, text, compareValue, compareText ) > 0;
				case FilterComparisionOperator.GreaterThanOrEqualTo:
					return !IsNull( value ) && this.Compare( value, text, compareValue, compareText ) >= 0;
				case FilterComparisionOperator.StartsWith:
					return text.StartsWith( compareText, StringComparison.CurrentCultureIgnoreCase );
				case FilterComparisionOperator.DoesNotStartWith:
					return !text.StartsWith( compareText, StringComparison.CurrentCultureIgnoreCase );
				case FilterComparisionOperator.EndsWith:
					return text.EndsWith( compareText, StringComparison.CurrentCultureIgnoreCase );
				case FilterComparisionOperator.DoesNotEndWith:
					return !text.EndsWith( compareText, StringComparison.CurrentCultureIgnoreCase );
				case FilterComparisionOperator.Contains:
					return text.IndexOf( compareText, StringComparison.CurrentCultureIgnoreCase ) >= 0;
				case FilterComparisionOperator.DoesNotContain:
					return text.IndexOf( compareText, StringComparison.CurrentCultureIgnoreCase ) < 0;
				case FilterComparisionOperator.Like:
					return LikeToRegex( compareText ).IsMatch( text );
				case FilterComparisionOperator.NotLike:
					return !LikeToRegex( compareText ).IsMatch( text );
				case FilterComparisionOperator.Match:
					return Regex.IsMatch( text, compareText, RegexOptions.IgnoreCase );
				case FilterComparisionOperator.DoesNotMatch:
					return !Regex.IsMatch( text, compareText, RegexOptions.IgnoreCase );
			}
			return true;
		}

		/// <summary>
		/// Compares the value with the compare value: as values of the column's type when the compare
		/// value converts to it, else as texts ignoring case. An empty compare value equals a null cell.
		/// </summary>
		private int Compare( object value, string text, object compareValue, string compareText )
		{
			if ( IsNull( compareValue ) || ( compareValue is string && compareText.Length == 0 ) )
				return IsNull( value ) || text.Length == 0 ? 0 : 1;
			if ( IsNull( value ) )
				return -1;

			object compare = compareValue;
			if ( compare.GetType() != value.GetType() && compare is string )
			{
				try
				{
					compare = TypeDescriptor.GetConverter( value.GetType() ).ConvertFromString( null, CultureInfo.CurrentCulture, compareText );
				}
				catch ( Exception )
				{
					compare = null;
				}
			}
			if ( null != compare && compare.GetType() == value.GetType() && value is IComparable && !( value is string ) )
				return ( (IComparable)value ).CompareTo( compare );
			return string.Compare( text, compareText, StringComparison.CurrentCultureIgnoreCase );
		}

		private static Regex LikeToRegex( string pattern )
		{
			string expression = "^" + Regex.Escape( pattern ).Replace( "\\*", ".*" ).Replace( "\\?", "." ).Replace( "\\#", "[0-9]" ) + "$";
			return new Regex( expression, RegexOptions.IgnoreCase );
		}

		private static bool IsNull( object value )
		{
			return null == value || value is DBNull;
		}
	}

	/// <summary>The conditions of a column filter.</summary>
	public class FilterConditionsCollection : SubObjectsCollectionBase
	{
		private ColumnFilter filter;

		internal FilterConditionsCollection( ColumnFilter filter )
		{
			this.filter = filter;
		}

		/// <summary>False: conditions can be added.</summary>
		public override bool IsReadOnly { get { return false; } }

		/// <summary>The initial capacity.</summary>
		protected override int InitialCapacity { get { return 2; } }

		/// <summary>The condition at the index.</summary>
		public FilterCondition this[ int index ] { get { return (FilterCondition)this.GetItem( index ); } }

		/// <summary>Adds the condition; the rows are filtered again.</summary>
		public int Add( FilterCondition condition )
		{
			condition.InitColumn( this.filter.Column );
			int index = this.InternalAdd( condition );
			this.filter.OnChanged();
			return index;
		}

		/// <summary>Adds a condition on the filter's column.</summary>
		public FilterCondition Add( FilterComparisionOperator comparisionOperator, object compareValue )
		{
			FilterCondition condition = new FilterCondition( this.filter.Column, comparisionOperator, compareValue );
			this.Add( condition );
			return condition;
		}

		/// <summary>Removes every condition; the rows are filtered again.</summary>
		public void Clear()
		{
			this.InternalClear();
			this.filter.OnChanged();
		}
	}

	/// <summary>The filter of a column: its conditions and how they combine.</summary>
	public class ColumnFilter : SubObjectBase
	{
		private UltraGridColumn column;
		private FilterConditionsCollection conditions;
		private FilterLogicalOperator logicalOperator = FilterLogicalOperator.And;

		internal ColumnFilter( UltraGridColumn column )
		{
			this.column = column;
		}

		/// <summary>The column.</summary>
		public UltraGridColumn Column { get { return this.column; } }

		/// <summary>The conditions.</summary>
		public FilterConditionsCollection FilterConditions
		{
			get
			{
				if ( null == this.conditions )
					this.conditions = new FilterConditionsCollection( this );
				return this.conditions;
			}
		}

		/// <summary>How the conditions combine.</summary>
		public FilterLogicalOperator LogicalOperator
		{
			get { return this.logicalOperator; }
			set
			{
				this.logicalOperator = value;
				this.OnChanged();
			}
		}

		/// <summary>Removes the conditions.</summary>
		public void ClearFilterConditions()
		{
			this.FilterConditions.Clear();
		}

		/// <summary>Whether the row meets the conditions (a filter with none passes every row).</summary>
		public bool MeetsCriteria( UltraGridRow row )
		{
			if ( null == this.conditions || 0 == this.conditions.Count )
				return true;

			foreach ( FilterCondition condition in this.conditions )
			{
				bool meets = condition.MeetsCriteria( row );
				if ( meets && this.logicalOperator == FilterLogicalOperator.Or )
					return true;
				if ( !meets && this.logicalOperator == FilterLogicalOperator.And )
					return false;
			}
			return this.logicalOperator == FilterLogicalOperator.And;
		}

		internal void OnChanged()
		{
			UltraGridBase grid = this.column.Band.Layout.Grid;
			if ( null != grid )
				grid.OnFiltersChanged( this.column.Band );
		}
	}

	/// <summary>The column filters of a band, one per column.</summary>
	public class ColumnFiltersCollection : IEnumerable
	{
		private UltraGridBand band;
		private Hashtable filters = new Hashtable();

		internal ColumnFiltersCollection( UltraGridBand band )
		{
			this.band = band;
		}

		/// <summary>The number of column filters: one per column.</summary>
		public int Count { get { return this.band.Columns.Count; } }

		/// <summary>The filter of the column at the index.</summary>
		public ColumnFilter this[ int index ] { get { return this[ this.band.Columns[ index ] ]; } }

		/// <summary>The filter of the column with the key.</summary>
		public ColumnFilter this[ string key ] { get { return this[ this.band.Columns[ key ] ]; } }

		/// <summary>The filter of the column.</summary>
		public ColumnFilter this[ UltraGridColumn column ]
		{
			get
			{
				ColumnFilter filter = (ColumnFilter)this.filters[ column ];
				if ( null == filter )
				{
					filter = new ColumnFilter( column );
					this.filters[ column ] = filter;
				}
				return filter;
			}
		}

		/// <summary>Removes the conditions of every column filter.</summary>
		public void ClearAllFilters()
		{
			foreach ( ColumnFilter filter in new ArrayList( this.filters.Values ) )
				filter.ClearFilterConditions();
		}

		/// <summary>Whether the row meets every column filter.</summary>
		internal bool MeetsCriteria( UltraGridRow row )
		{
			foreach ( ColumnFilter filter in this.filters.Values )
			{
				if ( !filter.MeetsCriteria( row ) )
					return false;
			}
			return true;
		}

		/// <summary>Enumerates the filters of the columns.</summary>
		public IEnumerator GetEnumerator()
		{
			ArrayList list = new ArrayList();
			foreach ( UltraGridColumn column in this.band.Columns )
				list.Add( this[ column ] );
			return list.GetEnumerator();
		}
	}

	/// <summary>The column of a filter condition's operand, shown by its caption in a value list.</summary>
	internal class ColumnValueListDataValue
	{
		internal UltraGridColumn column;

		internal ColumnValueListDataValue( UltraGridColumn column )
		{
			this.column = column;
		}

		/// <summary>The column.</summary>
		internal UltraGridColumn Column { get { return this.column; } }

		/// <summary>The column's caption on one line.</summary>
		internal static string GetCaptionAsSingleLine( UltraGridColumn column )
		{
			return column.Header.Caption.Replace( "\r\n", " " ).Replace( '\n', ' ' ).Replace( '\r', ' ' );
		}

		/// <summary>The column's caption.</summary>
		public override string ToString()
		{
			return this.column.Header.Caption;
		}
	}
}
