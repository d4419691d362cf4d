using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>The buttons of an <see cref="UltraCalculator"/>, in the order of their indexes, keyed by their labels.</summary>
	public class CalculatorButtonCollection : KeyedSubObjectsCollectionBase
	{
		private UltraCalculator control;

		internal CalculatorButtonCollection( UltraCalculator control )
		{
			this.control = control;
		}

		/// <summary>The calculator the buttons are on.</summary>
		public UltraCalculator Control { get { return this.control; } }

		protected override int InitialCapacity { get { return 35; } }

		/// <summary>The set of buttons is fixed.</summary>
		public override bool IsReadOnly { get { return true; } }

		/// <summary>The button at the index.</summary>
		public CalculatorButton this[ int index ]
		{
			get { return (CalculatorButton)this.GetItem( index ); }
		}

		/// <summary>The button of the key (its label); null when none has it.</summary>
		public CalculatorButton this[ string key ]
		{
			get { return (CalculatorButton)this.GetItem( key ); }
		}

		internal void Add( CalculatorButton button )
		{
			this.InternalAdd( button );
			button.SubObjectPropChanged += this.control.OnButtonPropChanged;
		}
	}
}
