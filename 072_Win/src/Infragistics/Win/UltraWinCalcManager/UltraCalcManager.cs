using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Component that calculates formulas over the columns of DataGridViews. A grid takes part
	/// once UseInCalcManager is set for it; a column's calc settings hold its formula, which is
	/// calculated for every row and again for a row whenever a cell it reads changes. Functions
	/// of user-defined libraries (UltraCalcUserDefinedLibraryBase) can be called by formulas.
	/// </summary>
	[ProvideProperty("UseInCalcManager", typeof(DataGridView))]
	[ProvideProperty("ColumnCalcSettings", typeof(DataGridViewColumn))]
	public partial class UltraCalcManager : Component, IUltraCalcManager, IExtenderProvider, ISupportInitialize
	{
		private UltraCalcEngine calcEngine = new UltraCalcEngine();
		private DataGridViewReferenceManager dataGridViewReferenceManager;
		private Hashtable useInCalcManager = new Hashtable();
		private Hashtable columnCalcSettings = new Hashtable();
		private ArrayList referencesForDeferredFormulaCompilation = new ArrayList();

		/// <summary>
		/// Set between BeginInit and EndInit: formulas are compiled at EndInit.
		/// </summary>
		internal bool initializing;

		public UltraCalcManager()
		{
		}

		public UltraCalcManager(IContainer container) : this()
		{
			container.Add(this);
		}

		#region Internal

		internal UltraCalcEngine CalcEngine
		{
			get { return this.calcEngine; }
		}

		internal DataGridViewReferenceManager DataGridViewReferenceManager
		{
			get
			{
				if (this.dataGridViewReferenceManager == null)
					this.dataGridViewReferenceManager = new DataGridViewReferenceManager(this);
				return this.dataGridViewReferenceManager;
			}
		}

		internal ArrayList ReferencesForDeferredFormulaCompilation
		{
			get { return this.referencesForDeferredFormulaCompilation; }
		}

		internal bool IsInDesignMode
		{
			get { return this.DesignMode; }
		}

		/// <summary>
		/// The column's calc settings; with create, new settings are made when it has none.
		/// </summary>
		internal DataGridViewColumnCalcSettings GetColumnCalcSettingsHelper(DataGridViewColumn column, bool create)
		{
			if (column == null)
				return null;

			DataGridViewColumnCalcSettings settings = this.columnCalcSettings[column] as DataGridViewColumnCalcSettings;
			if (settings == null && create)
			{
				settings = new DataGridViewColumnCalcSettings();
				settings.calcManager = this;
				settings.Column = column;
				this.columnCalcSettings[column] = settings;
			}
			return settings;
		}

		#endregion // Internal

		#region Extender properties

		bool IExtenderProvider.CanExtend(object extendee)
		{
			return extendee is DataGridView || extendee is DataGridViewColumn;
		}

		/// <summary>
		/// Whether the grid's columns take part in this manager's calculations.
		/// </summary>
		[DefaultValue(false)]
		public bool GetUseInCalcManager(DataGridView grid)
		{
			return grid != null && this.useInCalcManager[grid] is bool && (bool)this.useInCalcManager[grid];
		}

		/// <summary>
		/// Takes the grid into the calculations (its columns' formulas are compiled and calculated)
		/// or out of them.
		/// </summary>
		public void SetUseInCalcManager(DataGridView grid, bool useInCalcManager)
		{
			if (grid == null || this.GetUseInCalcManager(grid) == useInCalcManager)
				return;

			if (useInCalcManager)
				this.useInCalcManager[grid] = true;
			else
				this.useInCalcManager.Remove(grid);

			if (this.initializing || this.IsInDesignMode)
				return;

			if (useInCalcManager)
				this.HookGrid(grid);
			else
				this.DataGridViewReferenceManager.RemoveGridReference(grid);
		}

		/// <summary>
		/// The column's calc settings (its formula and error value), made on first use.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public DataGridViewColumnCalcSettings GetColumnCalcSettings(DataGridViewColumn column)
		{
			return this.GetColumnCalcSettingsHelper(column, true);
		}

		/// <summary>
		/// Gives the column settings made elsewhere (as the designer's code does); their formula
		/// is compiled now, or at EndInit.
		/// </summary>
		public void SetColumnCalcSettings(DataGridViewColumn column, DataGridViewColumnCalcSettings settings)
		{
			if (column == null)
				return;

			DataGridViewColumnCalcSettings old = this.GetColumnCalcSettingsHelper(column, false);
			if (old == settings)
				return;
			if (old != null)
				old.RemoveReference();

			if (settings == null)
			{
				this.columnCalcSettings.Remove(column);
				return;
			}

			settings.calcManager = this;
			settings.Column = column;
			this.columnCalcSettings[column] = settings;
			if (!this.IsInDesignMode)
				settings.CreateColumnReference();
		}

		private void HookGrid(DataGridView grid)
		{
			this.DataGridViewReferenceManager.GetGridReference(grid);
			foreach (DataGridViewColumn column in grid.Columns)
			{
				DataGridViewColumnCalcSettings settings = this.GetColumnCalcSettingsHelper(column, false);
				if (settings != null && settings.HasFormula)
					settings.CreateColumnReference();
			}
		}

		#endregion // Extender properties

		#region Calculation

		/// <summary>
		/// Registers the UltraCalcFunction classes of the assembly, so formulas can call them.
		/// </summary>
		public bool RegisterUserDefinedFunctionLibrary(Assembly assembly)
		{
			if (assembly == null)
				throw new ArgumentNullException("assembly");
			return this.calcEngine.FunctionFactory.AddLibrary(assembly);
		}

		/// <summary>
		/// Calculates a formula that belongs to no element; its references must be fully
		/// qualified ("[//grid/column]"). A formula that does not compile throws UltraCalcException.
		/// </summary>
		public UltraCalcValue Calculate(string formula)
		{
			CalculateFormulaReference reference = new CalculateFormulaReference(this, this.calcEngine, formula);
			IUltraCalcFormula compiled = reference.Formula;
			if (compiled.HasSyntaxError)
				throw new UltraCalcException(compiled.SyntaxError);

			return compiled.Evaluate(reference);
		}

		/// <summary>
		/// Calculates every formula again.
		/// </summary>
		public void ReCalc()
		{
			this.calcEngine.Recalc();
		}

		#endregion // Calculation

		#region IUltraCalcManager

		public IUltraCalcReference GetReference(string referenceString)
		{
			return this.calcEngine.GetReference(referenceString);
		}

		public void AddReference(IUltraCalcReference reference)
		{
			this.calcEngine.AddReference(reference);
		}

		public void RemoveReference(IUltraCalcReference reference)
		{
			this.calcEngine.RemoveReference(reference);
		}

		public IUltraCalcFormula CompileFormula(IUltraCalcReference baseReference, string formula)
		{
			return new UltraCalcFormula(baseReference, formula, this.calcEngine.FunctionFactory);
		}

		/// <summary>
		/// Compiles the formula for the reference; the formula is not added to the calculations,
		/// so a syntax error is only reported in the formula returned.
		/// </summary>
		public IUltraCalcFormula CompileFormula(IUltraCalcReference baseReference, string formula, bool suppressSyntaxErrorEvent)
		{
			return this.CompileFormula(baseReference, formula);
		}

		public void AddFormula(IUltraCalcFormula formula)
		{
			this.calcEngine.AddFormula(formula);
		}

		public void RemoveFormula(IUltraCalcFormula formula)
		{
			this.calcEngine.RemoveFormula(formula);
		}

		public void NotifyValueChanged(IUltraCalcReference reference)
		{
			this.calcEngine.NotifyValueChanged(reference);
		}

		public void AddRowReference(IUltraCalcReference reference)
		{
			this.calcEngine.AddRowReference(reference);
		}

		public void RowsCollectionReferenceSorted(IUltraCalcReference reference)
		{
			this.calcEngine.RecalcReference(reference);
		}

		public void RowsCollectionReferenceResynched(IUltraCalcReference reference)
		{
			this.calcEngine.RecalcReference(reference);
		}

		public void RowsCollectionVisibilityChanged(IUltraCalcReference reference)
		{
			this.calcEngine.RecalcReference(reference);
		}

		#endregion // IUltraCalcManager

		#region ISupportInitialize

		public void BeginInit()
		{
			this.initializing = true;
		}

		/// <summary>
		/// Takes in the grids set to use this manager and compiles the formulas set meanwhile.
		/// </summary>
		public void EndInit()
		{
			this.initializing = false;
			if (this.IsInDesignMode)
				return;

			foreach (DataGridView grid in new ArrayList(this.useInCalcManager.Keys))
				this.HookGrid(grid);

			DataGridViewColumnCalcSettings[] pending = (DataGridViewColumnCalcSettings[])
				this.referencesForDeferredFormulaCompilation.ToArray(typeof(DataGridViewColumnCalcSettings));
			this.referencesForDeferredFormulaCompilation.Clear();
			foreach (DataGridViewColumnCalcSettings settings in pending)
				settings.CreateColumnReference();
		}

		#endregion // ISupportInitialize

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.dataGridViewReferenceManager != null)
			{
				this.dataGridViewReferenceManager.Dispose();
				this.dataGridViewReferenceManager = null;
			}
			base.Dispose(disposing);
		}
	}
}
