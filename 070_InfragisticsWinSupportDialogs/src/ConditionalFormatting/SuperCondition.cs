using System;
using System.ComponentModel;
using System.Globalization;

namespace Infragistics.Win.SupportDialogs.ConditionalFormatting
{
	/// <summary>
	/// One condition of the conditions dialog, as a row of its grid: the kind of condition, its
	/// operator and compare value (or formula), whether it is negated, the appearance a matching
	/// value takes, and for a group its child conditions. Made from a condition of a
	/// <see cref="ConditionValueAppearance"/> and turned back into one when the dialog is accepted.
	/// </summary>
	internal class SuperCondition
	{
		private ConditionType conditionType = ConditionType.Operator;
		private ConditionOperator conditionOperator = ConditionOperator.Equals;
		private object compareValue;
		private string formula = string.Empty;
		private bool isComplement;
		private bool applyAllMatchingConditions = true;
		private AppearanceBase appearance;
		private bool expanded = true;
		private bool isRoot;
		private BindingList<SuperCondition> childConditions = new BindingList<SuperCondition>();

		/// <summary>A new operator condition, as a child of a group.</summary>
		public SuperCondition() : this( null, false )
		{
		}

		/// <summary>
		/// A condition holding the condition and appearance of the pair (a new operator condition
		/// when null).
		/// </summary>
		internal SuperCondition( ConditionAppearance conditionAppearance, bool isRoot )
		{
			this.isRoot = isRoot;
			if ( null == conditionAppearance )
				return;
			this.appearance = null != conditionAppearance.Appearance ? (AppearanceBase)conditionAppearance.Appearance.Clone() : null;
			this.Load( conditionAppearance.Condition );
		}

		private SuperCondition( ICondition condition )
		{
			this.Load( condition );
		}

		private void Load( ICondition condition )
		{
			ComplementCondition complement = condition as ComplementCondition;
			if ( null != complement )
			{
				this.isComplement = true;
				condition = complement.Condition;
			}

			OperatorCondition operatorCondition = condition as OperatorCondition;
			FormulaCondition formulaCondition = condition as FormulaCondition;
			ConditionGroupCondition group = condition as ConditionGroupCondition;
			if ( null != operatorCondition )
			{
				this.conditionType = ConditionType.Operator;
				this.conditionOperator = operatorCondition.ConditionOperator;
				this.compareValue = operatorCondition.CompareValue;
			}
			else if ( null != formulaCondition )
			{
				this.conditionType = ConditionType.Formula;
				this.formula = formulaCondition.Formula;
			}
			else if ( null != group )
			{
				this.conditionType = ConditionType.ConditionGroup;
				this.applyAllMatchingConditions = group.ApplyAllMatchingConditions;
				foreach ( ICondition child in group.Conditions )
					this.childConditions.Add( new SuperCondition( child ) );
			}
		}

		/// <summary>The kind of condition.</summary>
		public ConditionType ConditionType
		{
			get { return this.conditionType; }
			set { this.conditionType = value; }
		}

		/// <summary>The operator of an operator condition.</summary>
		public ConditionOperator ConditionOperator
		{
			get { return this.conditionOperator; }
			set { this.conditionOperator = value; }
		}

		/// <summary>The value an operator condition compares with.</summary>
		public object CompareValue
		{
			get { return this.compareValue; }
			set { this.compareValue = value; }
		}

		/// <summary>The formula of a formula condition.</summary>
		public string Formula
		{
			get { return this.formula; }
			set { this.formula = null != value ? value : string.Empty; }
		}

		/// <summary>Whether the condition is negated (matches what it would not match).</summary>
		public bool IsComplement
		{
			get { return this.isComplement; }
			set { this.isComplement = value; }
		}

		/// <summary>For a group: true when all child conditions must match (And), false when any may (Or).</summary>
		public bool ApplyAllMatchingConditions
		{
			get { return this.applyAllMatchingConditions; }
			set { this.applyAllMatchingConditions = value; }
		}

		/// <summary>The appearance a matching value takes; null for none.</summary>
		public AppearanceBase Appearance
		{
			get { return this.appearance; }
			set { this.appearance = value; }
		}

		/// <summary>Whether the condition's row shows its child conditions.</summary>
		public bool Expanded
		{
			get { return this.expanded; }
			set { this.expanded = value; }
		}

		/// <summary>The conditions of a group.</summary>
		public BindingList<SuperCondition> ChildConditions
		{
			get { return this.childConditions; }
		}

		/// <summary>Whether the condition is at the top level (its appearance is used).</summary>
		internal bool IsRoot
		{
			get { return this.isRoot; }
			set { this.isRoot = value; }
		}

		/// <summary>The levels of conditions this one holds, itself included.</summary>
		internal int GetMaxDepth()
		{
			int depth = 0;
			foreach ( SuperCondition child in this.childConditions )
				depth = Math.Max( depth, child.GetMaxDepth() );
			return depth + 1;
		}

		/// <summary>
		/// Whether the condition can be made for values of the type: an operator condition needs a
		/// compare value (but for IsNullOrEmpty) that converts to the type, a formula needs text, a
		/// group needs valid children.
		/// </summary>
		internal bool IsValid( Type dataType )
		{
			switch ( this.conditionType )
			{
				case ConditionType.Formula:
					return this.formula.Trim().Length > 0;
				case ConditionType.ConditionGroup:
					foreach ( SuperCondition child in this.childConditions )
					{
						if ( !child.IsValid( dataType ) )
							return false;
					}
					return true;
				default:
					if ( this.conditionOperator == ConditionOperator.IsNullOrEmpty )
						return true;
					object value;
					return IsEmpty( this.compareValue ) == false && TryConvert( this.compareValue, dataType, out value );
			}
		}

		/// <summary>The condition for values of the type (the compare value converted to it).</summary>
		internal ICondition CreateCondition( Type dataType )
		{
			ICondition condition;
			switch ( this.conditionType )
			{
				case ConditionType.Formula:
					condition = new FormulaCondition( this.formula );
					break;
				case ConditionType.ConditionGroup:
					ConditionGroupCondition group = new ConditionGroupCondition( this.applyAllMatchingConditions );
					foreach ( SuperCondition child in this.childConditions )
						group.Conditions.Add( child.CreateCondition( dataType ) );
					condition = group;
					break;
				default:
					object value;
					if ( !TryConvert( this.compareValue, dataType, out value ) )
						value = this.compareValue;
					condition = new OperatorCondition( this.conditionOperator, value );
					break;
			}
			return this.isComplement ? new ComplementCondition( condition ) : condition;
		}

		private static bool IsEmpty( object value )
		{
			return null == value || value is DBNull || value is string && ( (string)value ).Trim().Length == 0;
		}

		private static bool TryConvert( object value, Type dataType, out object converted )
		{
			converted = value;
			if ( null == value || null == dataType || dataType == typeof( object ) || dataType.IsInstanceOfType( value ) )
				return true;
			Type type = Nullable.GetUnderlyingType( dataType ) ?? dataType;
			// Text conditions (Contains, Like, Match ...) compare the value's text.
			if ( type == typeof( string ) )
			{
				converted = value.ToString();
				return true;
			}
			try
			{
				converted = Convert.ChangeType( value, type, CultureInfo.CurrentCulture );
				return true;
			}
			catch ( FormatException )
			{
			}
			catch ( InvalidCastException )
			{
			}
			catch ( OverflowException )
			{
			}
			converted = value;
			return false;
		}

		/// <summary>The condition as text, as a cell of the dialog's grid shows it.</summary>
		public override string ToString()
		{
			string text;
			switch ( this.conditionType )
			{
				case ConditionType.Formula:
					text = this.formula;
					break;
				case ConditionType.ConditionGroup:
					text = "(" + this.childConditions.Count + ")";
					break;
				default:
					text = Infragistics.Shared.SR.GetString( "ConditionalFormatting_Operator_" + this.conditionOperator ) + " " + this.compareValue;
					break;
			}
			return this.isComplement ? Infragistics.Shared.SR.GetString( "ConditionalFormatting_IsComplement_ConditionPreviewText" ) + " " + text : text;
		}
	}
}
