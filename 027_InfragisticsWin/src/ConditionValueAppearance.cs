using System;
using System.Collections.Generic;

namespace Infragistics.Win
{
	/// <summary>
	/// A value-based appearance made of conditions, each mapped to an appearance: a value takes the
	/// appearance of every condition it matches, the earlier condition winning where two set the
	/// same property.
	/// </summary>
	public class ConditionValueAppearance : IValueAppearance
	{
		private List<ConditionAppearance> items = new List<ConditionAppearance>();

		/// <summary>The number of condition-appearance pairs.</summary>
		public int Count { get { return this.items.Count; } }

		/// <summary>The pair at the index.</summary>
		public ConditionAppearance this[ int index ] { get { return this.items[ index ]; } }

		/// <summary>Adds a condition with the appearance a matching value takes.</summary>
		public ConditionAppearance Add( ICondition condition, AppearanceBase appearance )
		{
			ConditionAppearance item = new ConditionAppearance( condition, appearance );
			this.items.Add( item );
			return item;
		}

		/// <summary>Removes every condition.</summary>
		public void Clear()
		{
			this.items.Clear();
		}

		/// <summary>A copy holding copies of the conditions and appearances.</summary>
		public object Clone()
		{
			ConditionValueAppearance clone = new ConditionValueAppearance();
			foreach ( ConditionAppearance item in this.items )
			{
				clone.Add( null != item.Condition ? (ICondition)item.Condition.Clone() : null,
					null != item.Appearance ? (AppearanceBase)item.Appearance.Clone() : null );
			}
			return clone;
		}

		/// <summary>Merges the appearances of the conditions the value matches, in order.</summary>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, object value, IConditionContextProvider contextProvider )
		{
			foreach ( ConditionAppearance item in this.items )
			{
				if ( 0 == requestedProps )
					return;
				if ( null != item.Condition && null != item.Appearance && item.Condition.Matches( value, contextProvider ) )
					item.Appearance.MergeData( ref appearance, ref requestedProps );
			}
		}
	}

	/// <summary>A condition of a <see cref="ConditionValueAppearance"/> and the appearance it gives.</summary>
	public class ConditionAppearance
	{
		private ICondition condition;
		private AppearanceBase appearance;

		internal ConditionAppearance( ICondition condition, AppearanceBase appearance )
		{
			this.condition = condition;
			this.appearance = appearance;
		}

		/// <summary>The condition.</summary>
		public ICondition Condition { get { return this.condition; } }

		/// <summary>The appearance a matching value takes.</summary>
		public AppearanceBase Appearance { get { return this.appearance; } }
	}
}
