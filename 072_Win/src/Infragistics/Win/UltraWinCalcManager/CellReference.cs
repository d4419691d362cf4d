using System;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Calculation reference for one DataGridView cell, named "//grid(rowIndex)/column". Its
	/// value is the cell's value; setting it stores a formula result in the cell.
	/// </summary>
	internal class CellReference : DataGridViewRefBase, IDisposable
	{
		private ColumnReference columnReference;
		private bool disposed;

		internal CellReference(ColumnReference columnReference, DataGridViewCell cell)
			: base(cell)
		{
			this.columnReference = columnReference;
		}

		public DataGridViewCell Cell
		{
			get { return (DataGridViewCell)this.Context; }
		}

		public DataGridViewColumn Column
		{
			get { return this.columnReference.Column; }
		}

		internal int RowIndex
		{
			get { return this.Cell.RowIndex; }
		}

		private GridReference GridReference
		{
			get { return this.columnReference.GridReference; }
		}

		private DataGridViewReferenceManager ReferenceManager
		{
			get { return this.GridReference.CalcManager.DataGridViewReferenceManager; }
		}

		public override string AbsoluteName
		{
			get
			{
				return "//" + this.GridReference.ElementName + "(" + this.RowIndex.ToString(CultureInfo.InvariantCulture) + ")/" +
					this.columnReference.ElementName;
			}
		}

		public override string ElementName
		{
			get { return this.columnReference.ElementName; }
		}

		public override RefBase BaseParent
		{
			get { return this.columnReference; }
		}

		protected override RefBase FindRoot()
		{
			return this.GridReference;
		}

		protected override IUltraCalcReference BuildReference(RefParser buildRP, bool forceDataRef)
		{
			return this.GridReference.CreateReference(buildRP.ToString());
		}

		/// <summary>
		/// A column name seen from a cell means the cell of the same row.
		/// </summary>
		public override IUltraCalcReference FindItem(string name)
		{
			return this.GridReference.FindItem(name, this.RowIndex, false);
		}

		public override IUltraCalcReference FindItem(string name, string index)
		{
			return this.GridReference.FindItem(name, index);
		}

		public override IUltraCalcReference FindItem(string name, int index, bool isRelative)
		{
			return this.GridReference.FindItem(name, isRelative ? this.RowIndex + index : index, false);
		}

		public override bool IsDataReference
		{
			get { return true; }
		}

		public override bool IsDisposedReference
		{
			get { return this.disposed; }
		}

		/// <summary>
		/// A formula evaluated for this cell reads a column of the same grid as the cell of this
		/// row ("Price(-1)": of the row before); "Price(*)" stays the whole column.
		/// </summary>
		public override IUltraCalcReference ResolveReference(IUltraCalcReference reference, ResolveReferenceType referenceType)
		{
			IUltraCalcReference underlying = DataGridViewReferenceManager.GetUnderlyingReference(reference);
			ColumnReference column = underlying as ColumnReference;
			if (column == null || column.Column.DataGridView != this.Column.DataGridView)
				return underlying;

			RefBase refBase = reference as RefBase;
			if (refBase != null && refBase.HasScopeAll)
				return column;

			int rowIndex = this.RowIndex;
			if (refBase != null && refBase.RelativeReference != null &&
				refBase.RelativeReference.LastTuple.Scope == RefTuple.RefScope.RelativeIndex)
				rowIndex += refBase.RelativeReference.LastTuple.ScopeIndex;

			CellReference cell = column.GetCellReference(rowIndex);
			if (cell == null)
				return new UltraCalcReferenceError(reference.AbsoluteName, CalcEngine.Utilities.GetString("LER_Calc_InvalidReference", reference.AbsoluteName));
			return cell;
		}

		/// <summary>
		/// Reading gives the cell's value, through the column's value converter if it has one.
		/// Setting stores a result: an error stores the column's ErrorValue (DBNull by default) and
		/// shows the error in the cell's ErrorText; other values are converted to the column's
		/// ValueType when it has one.
		/// </summary>
		public override UltraCalcValue Value
		{
			get
			{
				return this.ReferenceManager.GetCalcValue(this.Cell.Value, this.Column);
			}
			set
			{
				DataGridViewCell cell = this.Cell;
				if (cell.DataGridView == null || cell.RowIndex < 0)
					return;

				bool isErrorValue;
				object result = this.ReferenceManager.GetValueFormCalcValue(value, CultureInfo.CurrentCulture, out isErrorValue, this.Column);
				string errorText = string.Empty;
				if (isErrorValue)
				{
					errorText = value.ToErrorValue().Message;
					DataGridViewColumnCalcSettings settings = this.GridReference.CalcManager.GetColumnCalcSettingsHelper(this.Column, false);
					result = settings != null ? settings.ErrorValueResolved : DBNull.Value;
				}
				else
				{
					Type valueType = this.Column.ValueType;
					if (valueType != null && valueType != typeof(object) && result is IConvertible && !(result is DBNull) && result.GetType() != valueType)
					{
						try
						{
							result = Convert.ChangeType(result, Nullable.GetUnderlyingType(valueType) ?? valueType, CultureInfo.CurrentCulture);
						}
						catch (Exception e)
						{
							errorText = e.Message;
							result = DBNull.Value;
						}
					}
				}

				this.GridReference.inCellValueSet = true;
				try
				{
					cell.Value = result;
					cell.ErrorText = errorText;
				}
				finally
				{
					this.GridReference.inCellValueSet = false;
				}
			}
		}

		public void Dispose()
		{
			if (this.disposed)
				return;

			this.disposed = true;
			this.columnReference.RemoveCellReference(this);
		}
	}
}
