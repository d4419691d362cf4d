using System;
using System.Globalization;

namespace Infragistics.Win
{
	/// <summary>
	/// A condition met by values from <see cref="Minimum"/> to <see cref="Maximum"/> (both
	/// included), compared as the type given (a value that does not convert fails).
	/// </summary>
	[Serializable]
	public class RangeCondition : ICondition
	{
		private object minimum;
		private object maximum;
		private Type compareType;

		/// <summary>Creates the range; the values are compared as <paramref name="compareType"/>.</summary>
		public RangeCondition( object minimum, object maximum, Type compareType )
		{
			this.minimum = minimum;
			this.maximum = maximum;
			this.compareType = compareType;
		}

		/// <summary>Never raised: the range does not change once made.</summary>
		public event EventHandler PropertyChanged
		{
			add { }
			remove { }
		}

		/// <summary>The smallest valid value.</summary>
		public object Minimum { get { return this.minimum; } }

		/// <summary>The largest valid value.</summary>
		public object Maximum { get { return this.maximum; } }

		/// <summary>True when the value converts to the compare type and lies in the range.</summary>
		public bool Matches( object value, IConditionContextProvider contextProvider )
		{
			IComparable converted;
			try
			{
				converted = (IComparable)Convert.ChangeType( value, this.compareType, CultureInfo.CurrentCulture );
			}
			catch ( Exception e ) when ( e is FormatException || e is InvalidCastException || e is OverflowException )
			{
				return false;
			}

			return converted.CompareTo( Convert.ChangeType( this.minimum, this.compareType, CultureInfo.InvariantCulture ) ) >= 0
				&& converted.CompareTo( Convert.ChangeType( this.maximum, this.compareType, CultureInfo.InvariantCulture ) ) <= 0;
		}

		/// <summary>A copy of the range.</summary>
		public object Clone()
		{
			return new RangeCondition( this.minimum, this.maximum, this.compareType );
		}
	}
}
