using System;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Base of the references to a DataGridView and its columns and cells; the grid, column or
	/// cell is the reference's Context.
	/// </summary>
	internal abstract class DataGridViewRefBase : RefBase
	{
		private object context;

		protected DataGridViewRefBase(object context)
		{
			this.context = context;
		}

		public override object Context
		{
			get { return this.context; }
		}

		/// <summary>
		/// The grid itself has no value.
		/// </summary>
		public override UltraCalcValue Value
		{
			get { return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Reference)); }
			set { }
		}
	}
}
