/*
 * FilterConditionRow holds one filter condition's operator and operand as untyped values, and an
 * unset value reads back as DBNull.Value. Text assigned as an operator is parsed into
 * FilterComparisionOperator, and a column assigned as an operand is wrapped. EmptyStringClass is a
 * lazily created shared instance whose text is a localized string.
 */
using System;
using System.Text;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	internal class FilterConditionRow
	{
		internal FilterConditionRow()
		{
		}

		private object compOperator = null;

		public object Operator 
		{ 
			get { return this.compOperator == null ? System.DBNull.Value : this.compOperator; } 

			set 
			{ 
				this.compOperator = value; 

				// convert operator value to enum
				if ( this.compOperator != null && ! ( this.compOperator is FilterComparisionOperator ) )
				{
					// If the text names no FilterComparisionOperator member, Enum.Parse throws and
					// the value stays as it was assigned.
					try
					{ this.compOperator = (FilterComparisionOperator) Enum.Parse( typeof( FilterComparisionOperator ), this.compOperator.ToString() ); }					
					catch ( Exception ) 
					{
					}
				}
			} 
		}

		private object compOperand = null;

		public object Operand 
		{ 
			get { return this.compOperand == null ? System.DBNull.Value : this.compOperand; } 
			
			set 
			{ 
				// convert operand into ColumnValueListDataValue for column operands
				// this way, we can display Column instead of index value
				this.compOperand = value;
				// Any other operand, including null, is stored unchanged.
				if ( this.compOperand is UltraGridColumn )
					this.compOperand = new ColumnValueListDataValue( (UltraGridColumn)this.compOperand );
			} 
		}
	}

	internal class EmptyStringClass
	{
		internal EmptyStringClass()
		{
		}

		static EmptyStringClass val = null;

		public static EmptyStringClass Value 
		{
			get
			{
				// Creation is not synchronized.
				if ( val == null )
					val = new EmptyStringClass();
				return val;
			}
		}
		public override string ToString()
		{
			return SR.GetString( "RowFilterDialogEmptyTextItem" );
		}
	}

}
