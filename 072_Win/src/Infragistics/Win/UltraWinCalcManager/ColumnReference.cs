using System;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Calculation reference for a DataGridView column ("//grid/column"). It holds the column's
	/// formula, keeps one CellReference per cell and enumerates the cells of the grid's rows (the
	/// new-row placeholder left out).
	/// </summary>
	internal class ColumnReference : DataGridViewRefBase, IDisposable
	{
		private UltraCalcManager calcManager;
		private GridReference gridReference;
		private Hashtable cellReferencesHashtable;
		private IUltraCalcFormula formula;
		private bool disposed;

		internal ColumnReference(UltraCalcManager calcManager, DataGridViewColumn column)
			: base(column)
		{
			this.calcManager = calcManager;
			this.gridReference = calcManager.DataGridViewReferenceManager.GridReferencesHashtable[column.DataGridView] as GridReference;
		}

		public DataGridViewColumn Column
		{
			get { return (DataGridViewColumn)this.Context; }
		}

		internal GridReference GridReference
		{
			get { return this.gridReference; }
		}

		public override string AbsoluteName
		{
			get { return this.gridReference.AbsoluteName + "/" + this.ElementName; }
		}

		public override string ElementName
		{
			get { return RefParser.EscapeString(this.Column.Name, false); }
		}

		public override RefBase BaseParent
		{
			get { return this.gridReference; }
		}

		protected override RefBase FindRoot()
		{
			return this.gridReference;
		}

		protected override IUltraCalcReference BuildReference(RefParser buildRP, bool forceDataRef)
		{
			return this.gridReference.CreateReference(buildRP.ToString());
		}

		public override IUltraCalcReference FindItem(string name)
		{
			return this.gridReference.FindItem(name);
		}

		public override IUltraCalcReference FindItem(string name, string index)
		{
			return this.gridReference.FindItem(name, index);
		}

		public override IUltraCalcReference FindItem(string name, int index, bool isRelative)
		{
			return this.gridReference.FindItem(name, index, isRelative);
		}

		public override IUltraCalcFormula Formula
		{
			get { return this.formula; }
		}

		public override bool IsDataReference
		{
			get { return true; }
		}

		public override bool IsEnumerable
		{
			get { return true; }
		}

		public override bool IsDisposedReference
		{
			get { return this.disposed; }
		}

		/// <summary>
		/// A column has no single value; its cells have.
		/// </summary>
		public override UltraCalcValue Value
		{
			get { return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Value)); }
			set { }
		}

		public override IUltraCalcReferenceCollection References
		{
			get { return new CellReferenceCollection(this); }
		}

		/// <summary>
		/// The column contains its cells.
		/// </summary>
		public override bool ContainsReference(IUltraCalcReference inReference)
		{
			IUltraCalcReference reference = DataGridViewReferenceManager.GetUnderlyingReference(inReference);
			if (reference == this)
				return true;

			CellReference cellReference = reference as CellReference;
			return cellReference != null && cellReference.Column == this.Column;
		}

		#region Cell references

		internal CellReference GetCellReference(DataGridViewCell cell)
		{
			return this.GetCellReference(cell, true);
		}

		internal CellReference GetCellReference(DataGridViewCell cell, bool createIfNeeded)
		{
			if (cell == null)
				return null;

			CellReference cellReference = this.CellReferencesHashtable[cell] as CellReference;
			if (cellReference == null && createIfNeeded)
			{
				cellReference = new CellReference(this, cell);
				this.CellReferencesHashtable[cell] = cellReference;
			}
			return cellReference;
		}

		/// <summary>
		/// The cell of the row at the index; null outside the rows.
		/// </summary>
		internal CellReference GetCellReference(int rowIndex)
		{
			DataGridView grid = this.Column.DataGridView;
			if (grid == null || rowIndex < 0 || rowIndex >= grid.Rows.Count)
				return null;

			return this.GetCellReference(grid.Rows[rowIndex].Cells[this.Column.Index]);
		}

		/// <summary>
		/// The cell of the row a scope id names: a row index, or Name=Value criteria the row's
		/// cells must match.
		/// </summary>
		internal CellReference GetCellReference(string scopeID)
		{
			int rowIndex;
			if (int.TryParse(scopeID, out rowIndex))
				return this.GetCellReference(rowIndex);

			RefParser.NameValuePair[] criteria = RefParser.ParseNameValuePairs(scopeID);
			foreach (DataGridViewRow row in this.Column.DataGridView.Rows)
			{
				if (!row.IsNewRow && DataGridViewReferenceManager.DoesRowMatchCriteria(row, criteria))
					return this.GetCellReference(row.Index);
			}
			return null;
		}

		internal void RemoveCellReference(CellReference cellReference)
		{
			if (this.cellReferencesHashtable != null)
				this.cellReferencesHashtable.Remove(cellReference.Cell);
		}

		private Hashtable CellReferencesHashtable
		{
			get
			{
				if (this.cellReferencesHashtable == null)
					this.cellReferencesHashtable = new Hashtable();
				return this.cellReferencesHashtable;
			}
		}

		#endregion // Cell references

		/// <summary>
		/// Replaces the column's formula: the old one leaves the manager, the new one is compiled
		/// and added, which calculates every cell of the column. Null or empty text only removes.
		/// </summary>
		internal void SetAndCompileFormula(string formulaString)
		{
			if (this.formula != null)
			{
				this.calcManager.RemoveFormula(this.formula);
				this.formula = null;
			}

			if (formulaString == null || formulaString.Length == 0 || this.disposed)
				return;

			this.formula = this.calcManager.CompileFormula(this, formulaString);
			this.calcManager.AddFormula(this.formula);
		}

		/// <summary>
		/// Takes the column out of the calculations and forgets its cells; the calc settings make
		/// a new reference when next asked.
		/// </summary>
		public void Dispose()
		{
			if (this.disposed)
				return;

			if (this.gridReference != null)
				this.gridReference.RemoveColumnReference(this);
			this.disposed = true;

			if (this.cellReferencesHashtable != null)
			{
				CellReference[] cells = new CellReference[this.cellReferencesHashtable.Count];
				this.cellReferencesHashtable.Values.CopyTo(cells, 0);
				foreach (CellReference cell in cells)
					cell.Dispose();
			}

			DataGridViewColumnCalcSettings settings = this.calcManager.GetColumnCalcSettingsHelper(this.Column, false);
			if (settings != null && settings.HasReference && settings.ColumnReference == this)
				settings.ColumnReference = null;
		}

		/// <summary>
		/// The cells of the column, row by row.
		/// </summary>
		private class CellReferenceCollection : IUltraCalcReferenceCollection
		{
			private ColumnReference columnReference;

			public CellReferenceCollection(ColumnReference columnReference)
			{
				this.columnReference = columnReference;
			}

			public IEnumerator GetEnumerator()
			{
				ArrayList cells = new ArrayList();
				DataGridView grid = this.columnReference.Column.DataGridView;
				if (grid != null)
				{
					int lastIndex = grid.Rows.Count - 1;
					if (grid.NewRowIndex >= 0 && grid.NewRowIndex == lastIndex)
						lastIndex--;

					foreach (DataGridViewRow row in SubListEnumerable.SubElements(grid.Rows, 0, lastIndex))
						cells.Add(this.columnReference.GetCellReference(row.Cells[this.columnReference.Column.Index]));
				}
				return cells.GetEnumerator();
			}
		}
	}
}
