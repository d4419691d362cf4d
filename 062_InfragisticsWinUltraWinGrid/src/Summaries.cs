using System;
using System.Collections;
using System.Globalization;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>What a summary computes over its column's cells.</summary>
	public enum SummaryType
	{
		/// <summary>The mean of the values.</summary>
		Average = 0,
		/// <summary>The number of rows.</summary>
		Count = 1,
		/// <summary>The largest value.</summary>
		Maximum = 2,
		/// <summary>The smallest value.</summary>
		Minimum = 3,
		/// <summary>The total of the values.</summary>
		Sum = 4,
		/// <summary>The value of a formula, which a calc manager evaluates.</summary>
		Formula = 5,
	}

	/// <summary>A summary of a band: its type and the column it summarizes.</summary>
	public partial class SummarySettings : KeyedSubObjectBase
	{
		private UltraGridBand band;
		private SummaryType summaryType;
		private UltraGridColumn sourceColumn;
		private string displayFormat;

		internal SummarySettings( UltraGridBand band, string key, SummaryType summaryType, UltraGridColumn sourceColumn ) : base( key )
		{
			this.band = band;
			this.summaryType = summaryType;
			this.sourceColumn = sourceColumn;
		}

		/// <summary>The band.</summary>
		public UltraGridBand Band { get { return this.band; } }

		/// <summary>What the summary computes.</summary>
		public SummaryType SummaryType
		{
			get { return this.summaryType; }
			set
			{
				this.summaryType = value;
				this.band.Layout.DirtyGridElement();
			}
		}

		/// <summary>The column whose cells are summarized.</summary>
		public UltraGridColumn SourceColumn { get { return this.sourceColumn; } }

		/// <summary>The format of the summary's text: {0} is the value (by default "Sum = {0}" and so on).</summary>
		public string DisplayFormat
		{
			get { return null != this.displayFormat ? this.displayFormat : this.summaryType.ToString() + " = {0}"; }
			set
			{
				this.displayFormat = value;
				this.band.Layout.DirtyGridElement();
			}
		}

		/// <summary>The summary of the rows: over those the filters keep.</summary>
		internal object Calculate( RowsCollection rows )
		{
			int count = 0;
			decimal sum = 0;
			object min = null, max = null;
			foreach ( UltraGridRow row in rows )
			{
				if ( row.IsFilteredOut )
					continue;
				// A formula is evaluated by a calc manager, which the grid has none of.
				if ( this.summaryType == SummaryType.Formula )
					return DBNull.Value;
				if ( this.summaryType == SummaryType.Count )
				{
					count++;
					continue;
				}

				object value = row.GetCellValue( this.sourceColumn );
				if ( null == value || value is DBNull )
					continue;
				count++;
				if ( this.summaryType == SummaryType.Sum || this.summaryType == SummaryType.Average )
					sum += Convert.ToDecimal( value, CultureInfo.CurrentCulture );
				else if ( value is IComparable )
				{
					if ( null == min || ( (IComparable)value ).CompareTo( min ) < 0 )
						min = value;
					if ( null == max || ( (IComparable)value ).CompareTo( max ) > 0 )
						max = value;
				}
			}

			switch ( this.summaryType )
			{
				case SummaryType.Count:
					return count;
				case SummaryType.Sum:
					return sum;
				case SummaryType.Average:
					return 0 == count ? (object)DBNull.Value : sum / count;
				case SummaryType.Minimum:
					return null != min ? min : DBNull.Value;
				default:
					return null != max ? max : DBNull.Value;
			}
		}
	}

	/// <summary>The summaries of a band.</summary>
	public partial class SummarySettingsCollection : KeyedSubObjectsCollectionBase
	{
		private UltraGridBand band;

		internal SummarySettingsCollection( UltraGridBand band )
		{
			this.band = band;
		}

		/// <summary>False: summaries can be added.</summary>
		public override bool IsReadOnly { get { return false; } }

		/// <summary>The initial capacity.</summary>
		protected override int InitialCapacity { get { return 2; } }

		/// <summary>The summary at the index.</summary>
		public SummarySettings this[ int index ] { get { return (SummarySettings)this.GetItem( index ); } }

		/// <summary>The summary with the key.</summary>
		public SummarySettings this[ string key ] { get { return (SummarySettings)this.GetItem( key ); } }

		/// <summary>
		/// How far from the left of the band's rows (pre-row area included) the leftmost summary's
		/// column starts; 0 when no summary's column is shown.
		/// </summary>
		internal int GetLeftOfLeftMostSummary( UltraGridSummaryRow summaryRow )
		{
			int x = this.band.GetExtent( BandOrigin.PreRowArea ) - this.band.GetExtent( BandOrigin.RowCellArea );
			foreach ( UltraGridColumn column in this.band.GetOrderedVisibleColumns() )
			{
				for ( int i = 0; i < this.Count; i++ )
				{
					if ( this[i].SourceColumn == column )
						return x;
				}
				x += column.Width;
			}
			return 0;
		}

		/// <summary>Adds a summary of the column.</summary>
		public SummarySettings Add( SummaryType summaryType, UltraGridColumn sourceColumn )
		{
			return this.Add( null, summaryType, sourceColumn );
		}

		/// <summary>Adds a summary of the column with the key.</summary>
		public SummarySettings Add( string key, SummaryType summaryType, UltraGridColumn sourceColumn )
		{
			SummarySettings settings = new SummarySettings( this.band, key, summaryType, sourceColumn );
			this.InternalAdd( settings );
			this.band.Layout.DirtyGridElement();
			return settings;
		}

		/// <summary>Removes every summary.</summary>
		public void Clear()
		{
			this.InternalClear();
			this.band.Layout.DirtyGridElement();
		}
	}

	/// <summary>A summary's value over a rows collection.</summary>
	public class SummaryValue
	{
		private SummarySettings settings;
		private RowsCollection rows;

		internal SummaryValue( SummarySettings settings, RowsCollection rows )
		{
			this.settings = settings;
			this.rows = rows;
		}

		/// <summary>The summary.</summary>
		public SummarySettings SummarySettings { get { return this.settings; } }

		/// <summary>The value over the rows the filters keep.</summary>
		public object Value { get { return this.settings.Calculate( this.rows ); } }

		/// <summary>The value as the footer shows it.</summary>
		public string SummaryText
		{
			get { return string.Format( CultureInfo.CurrentCulture, this.settings.DisplayFormat, this.Value ); }
		}
	}

	/// <summary>The values of a band's summaries over a rows collection.</summary>
	public partial class SummaryValuesCollection : IEnumerable
	{
		private RowsCollection rows;

		internal SummaryValuesCollection( RowsCollection rows )
		{
			this.rows = rows;
		}

		/// <summary>The number of summaries.</summary>
		public int Count { get { return this.rows.Band.Summaries.Count; } }

		/// <summary>The value of the summary at the index.</summary>
		public SummaryValue this[ int index ] { get { return new SummaryValue( this.rows.Band.Summaries[ index ], this.rows ); } }

		/// <summary>The value of the summary with the key.</summary>
		public SummaryValue this[ string key ] { get { return new SummaryValue( this.rows.Band.Summaries[ key ], this.rows ); } }

		/// <summary>Enumerates the values.</summary>
		public IEnumerator GetEnumerator()
		{
			ArrayList list = new ArrayList();
			for ( int i = 0; i < this.Count; i++ )
				list.Add( this[ i ] );
			return list.GetEnumerator();
		}
	}
}
