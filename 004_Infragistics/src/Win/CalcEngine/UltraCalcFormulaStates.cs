using System.Resources;
using Infragistics.Shared;

namespace Infragistics.Win.CalcEngine
{
	#region UltraCalcFormulaStates Struct

    /// <summary>
    /// Bit-Flag structure indicating valid calculation states.
    /// </summary>
    public struct UltraCalcFormulaStates
    {
        // Public -------------------------------------------------------------------

        /// <summary>
        /// Indicates whether deferred calculations wait until the containing control 
        /// is visible, then populates when the containing control becomes visible.
		/// This is ignored for standalone calculation managers.
        /// </summary>
        public bool RecalcVisible
        {
            // Each flag owns one bit, so the two can be set independently; with both set,
            // formulaStates is 0x3.
            get { return (this.formulaStates & RECALC_VISIBLE) != 0; }
            set { this.formulaStates = (value ?
				(formulaStates | RECALC_VISIBLE)
				: (formulaStates & ~RECALC_VISIBLE)); }
        }

		/// <summary>
		/// Indicates whether to only calculate formulas with dirty-trees
		/// </summary>
		public bool RecalcDeferred
		{
			get { return (this.formulaStates & RECALC_DEFERRED) != 0; }
			set { this.formulaStates = (value ?
				(formulaStates | RECALC_DEFERRED)
				: (formulaStates & ~RECALC_DEFERRED)); }
		}

		/// <summary>
		/// Resets the current state to the defaults
		/// </summary>
		public void Reset()
		{
			// This matches default(UltraCalcFormulaStates), whose field starts at zero with both
			// flags off.
			this.formulaStates = NO_STATES;
		}

		// Private ------------------------------------------------------------------

		private int formulaStates;

		private const int NO_STATES = 0x0;
		private const int RECALC_VISIBLE = 0x1;
		private const int RECALC_DEFERRED = 0x2;
    }
	#endregion
}
