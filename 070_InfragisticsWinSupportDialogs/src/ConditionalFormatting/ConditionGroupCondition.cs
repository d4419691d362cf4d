using System;
using System.Collections.Generic;

namespace Infragistics.Win.SupportDialogs.ConditionalFormatting
{
	/// <summary>
	/// The condition a group of the conditions dialog becomes: it matches a value when all of its
	/// conditions match it (And) or when any does (Or).
	/// </summary>
	internal class ConditionGroupCondition : ICondition
	{
		private bool applyAllMatchingConditions;
		private List<ICondition> conditions = new List<ICondition>();

		/// <summary>A group joining its conditions with And (true) or Or (false).</summary>
		internal ConditionGroupCondition( bool applyAllMatchingConditions )
		{
			this.applyAllMatchingConditions = applyAllMatchingConditions;
		}

		/// <summary>True when all conditions must match, false when any may.</summary>
		internal bool ApplyAllMatchingConditions
		{
			get { return this.applyAllMatchingConditions; }
		}

		/// <summary>The conditions of the group.</summary>
		internal List<ICondition> Conditions
		{
			get { return this.conditions; }
		}

		/// <summary>And: every condition matches; Or: one does. An empty group matches nothing.</summary>
		public bool Matches( object value, IConditionContextProvider contextProvider )
		{
			if ( 0 == this.conditions.Count )
				return false;
			foreach ( ICondition condition in this.conditions )
			{
				bool matches = condition.Matches( value, contextProvider );
				if ( matches != this.applyAllMatchingConditions )
					return matches;
			}
			return this.applyAllMatchingConditions;
		}

		/// <summary>Not raised: the group is made once when the dialog is accepted.</summary>
		public event EventHandler PropertyChanged
		{
			add { }
			remove { }
		}

		/// <summary>A group holding copies of the conditions.</summary>
		public object Clone()
		{
			ConditionGroupCondition clone = new ConditionGroupCondition( this.applyAllMatchingConditions );
			foreach ( ICondition condition in this.conditions )
				clone.conditions.Add( (ICondition)condition.Clone() );
			return clone;
		}
	}
}
