using System;
using System.Collections;
using System.Globalization;
using System.Text;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// The operators (+ - * / ^ &amp; = &lt;&gt; &lt; &gt; &lt;= &gt;=) and the built-in functions.
	/// An error among the arguments is the result, except where a function says otherwise.
	/// </summary>
	internal class BuiltInFunctions : UltraCalcFunction
	{
		private delegate object Body(UltraCalcValue[] args);

		private string name;
		private int minArgs;
		private int maxArgs;
		private Body body;

		private BuiltInFunctions(string name, int minArgs, int maxArgs, Body body)
		{
			this.name = name;
			this.minArgs = minArgs;
			this.maxArgs = maxArgs;
			this.body = body;
		}

		public override string Name
		{
			get { return this.name; }
		}

		public override int MinArgs
		{
			get { return this.minArgs; }
		}

		public override int MaxArgs
		{
			get { return this.maxArgs; }
		}

		protected override void Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
		{
			UltraCalcValue[] args = GetArguments(numberStack, argumentCount);
			// "if" passes on an error only from its condition and the branch it takes.
			int checkedArgs = this.name == "if" ? 1 : args.Length;
			for (int i = 0; i < checkedArgs; i++)
			{
				UltraCalcValue arg = args[i];
				// A column or range has no single value; its items are read by the function.
				if (arg.IsError && !(arg.IsReference && arg.ToReference().IsEnumerable))
				{
					numberStack.Push(new UltraCalcValue(arg.ToErrorValue()));
					return;
				}
			}

			object result = this.body(args);
			// A body returns a raw double, bool, string or error value, which is wrapped here;
			// "if" returns one of its own argument values, which is pushed unchanged.
			numberStack.Push(result as UltraCalcValue ?? new UltraCalcValue(result));
		}

		internal static void AddTo(UltraCalcFunctionFactory factory)
		{
			// Operators; "-" and "+" with one argument are the signs.
			factory.Add(new BuiltInFunctions("+", 1, 2, delegate(UltraCalcValue[] a)
				{ return a.Length == 1 ? a[0].ToDouble() : a[0].ToDouble() + a[1].ToDouble(); }));
			factory.Add(new BuiltInFunctions("-", 1, 2, delegate(UltraCalcValue[] a)
				{ return a.Length == 1 ? -a[0].ToDouble() : a[0].ToDouble() - a[1].ToDouble(); }));
			factory.Add(new BuiltInFunctions("*", 2, 2, delegate(UltraCalcValue[] a)
				{ return a[0].ToDouble() * a[1].ToDouble(); }));
			factory.Add(new BuiltInFunctions("/", 2, 2, delegate(UltraCalcValue[] a)
				{
					double divisor = a[1].ToDouble();
					// A zero divisor gives a Div error instead of an infinite or NaN double.
					if (divisor == 0)
						return new UltraCalcErrorValue(UltraCalcErrorCode.Div);
					return a[0].ToDouble() / divisor;
				}));
			factory.Add(new BuiltInFunctions("^", 2, 2, delegate(UltraCalcValue[] a)
				{ return Number(Math.Pow(a[0].ToDouble(), a[1].ToDouble())); }));
			factory.Add(new BuiltInFunctions("&", 2, 2, delegate(UltraCalcValue[] a)
				{ return a[0].ToString() + a[1].ToString(); }));
			factory.Add(new BuiltInFunctions("=", 2, 2, delegate(UltraCalcValue[] a) { return Compare(a[0], a[1]) == 0; }));
			factory.Add(new BuiltInFunctions("<>", 2, 2, delegate(UltraCalcValue[] a) { return Compare(a[0], a[1]) != 0; }));
			factory.Add(new BuiltInFunctions("<", 2, 2, delegate(UltraCalcValue[] a) { return Compare(a[0], a[1]) < 0; }));
			factory.Add(new BuiltInFunctions(">", 2, 2, delegate(UltraCalcValue[] a) { return Compare(a[0], a[1]) > 0; }));
			factory.Add(new BuiltInFunctions("<=", 2, 2, delegate(UltraCalcValue[] a) { return Compare(a[0], a[1]) <= 0; }));
			factory.Add(new BuiltInFunctions(">=", 2, 2, delegate(UltraCalcValue[] a) { return Compare(a[0], a[1]) >= 0; }));

			// Aggregates read every value of a column or range argument; empty values are skipped.
			factory.Add(new BuiltInFunctions("sum", 1, int.MaxValue, delegate(UltraCalcValue[] a)
				{
					double sum = 0;
					foreach (UltraCalcValue v in Flatten(a))
						sum += v.ToDouble();
					return sum;
				}));
			factory.Add(new BuiltInFunctions("average", 1, int.MaxValue, delegate(UltraCalcValue[] a)
				{
					ArrayList values = Flatten(a);
					// An average over no values is a Div error, while min and max over no values
					// return 0.
					if (values.Count == 0)
						return new UltraCalcErrorValue(UltraCalcErrorCode.Div);
					double sum = 0;
					foreach (UltraCalcValue v in values)
						sum += v.ToDouble();
					// For example, average(2, [col]) where col holds 4, an empty value and 6 gives
					// 12 / 3 = 4.
					return sum / values.Count;
				}));
			factory.Add(new BuiltInFunctions("min", 1, int.MaxValue, delegate(UltraCalcValue[] a)
				{ return Extreme(Flatten(a), -1); }));
			factory.Add(new BuiltInFunctions("max", 1, int.MaxValue, delegate(UltraCalcValue[] a)
				{ return Extreme(Flatten(a), 1); }));

			factory.Add(new BuiltInFunctions("if", 2, 3, delegate(UltraCalcValue[] a)
				{
					if (a[0].ToBoolean())
						return a[1];
					// An "if" without an else branch gives false when the condition is false.
					return a.Length > 2 ? a[2] : new UltraCalcValue(false);
				}));
			factory.Add(new BuiltInFunctions("and", 1, int.MaxValue, delegate(UltraCalcValue[] a)
				{
					// "and" and "or" read their direct arguments only; a column or range is not
					// expanded into its items.
					foreach (UltraCalcValue v in a)
						if (!v.ToBoolean())
							return false;
					return true;
				}));
			factory.Add(new BuiltInFunctions("or", 1, int.MaxValue, delegate(UltraCalcValue[] a)
				{
					foreach (UltraCalcValue v in a)
						if (v.ToBoolean())
							return true;
					return false;
				}));
			factory.Add(new BuiltInFunctions("not", 1, 1, delegate(UltraCalcValue[] a) { return !a[0].ToBoolean(); }));

			factory.Add(new BuiltInFunctions("abs", 1, 1, delegate(UltraCalcValue[] a) { return Math.Abs(a[0].ToDouble()); }));
			factory.Add(new BuiltInFunctions("round", 1, 2, delegate(UltraCalcValue[] a)
				{
					// Digits are truncated toward zero, and positive digits are capped at 15.
					// Negative digits round to tens: round(1250, -2) uses factor 100, so 12.5
					// rounds to 13, giving 1300.
					int digits = a.Length > 1 ? (int)Utilities.Truncate(a[1].ToDouble()) : 0;
					double value = a[0].ToDouble();
					if (digits >= 0)
						return Utilities.MidpointRoundingAwayFromZero(value, Math.Min(digits, 15));
					double factor = Math.Pow(10, -digits);
					return Utilities.MidpointRoundingAwayFromZero(value / factor) * factor;
				}));
			factory.Add(new BuiltInFunctions("trunc", 1, 1, delegate(UltraCalcValue[] a) { return Utilities.Truncate(a[0].ToDouble()); }));

			// Text length is returned as a double, the type all numbers have here.
			factory.Add(new BuiltInFunctions("len", 1, 1, delegate(UltraCalcValue[] a) { return (double)a[0].ToString().Length; }));
			factory.Add(new BuiltInFunctions("upper", 1, 1, delegate(UltraCalcValue[] a) { return a[0].ToString().ToUpper(Utilities.CurrentCulture); }));
			factory.Add(new BuiltInFunctions("lower", 1, 1, delegate(UltraCalcValue[] a) { return a[0].ToString().ToLower(Utilities.CurrentCulture); }));
			factory.Add(new BuiltInFunctions("concatenate", 1, int.MaxValue, delegate(UltraCalcValue[] a)
				{
					StringBuilder sb = new StringBuilder();
					foreach (UltraCalcValue v in a)
						sb.Append(v.ToString());
					return sb.ToString();
				}));
		}

		private static object Number(double value)
		{
			if (double.IsNaN(value) || double.IsInfinity(value))
				return new UltraCalcErrorValue(UltraCalcErrorCode.Num);
			return value;
		}

		/// <summary>
		/// Numbers (and empty values) compare as numbers; otherwise both compare as text,
		/// ignoring case.
		/// </summary>
		private static int Compare(UltraCalcValue x, UltraCalcValue y)
		{
			if ((x.IsNumber || x.IsNull) && (y.IsNumber || y.IsNull))
				return x.ToDouble().CompareTo(y.ToDouble());

			return string.Compare(x.ToString(), y.ToString(), true, Utilities.CurrentCulture);
		}

		private static ArrayList Flatten(UltraCalcValue[] args)
		{
			ArrayList values = new ArrayList();
			foreach (UltraCalcValue arg in args)
			{
				IUltraCalcReference reference = arg.ToReference();
				// Items of a column or range keep only numbers: empty and text items are dropped,
				// and an error item throws UltraCalcException. A direct argument is kept whatever
				// its type.
				if (reference != null && reference.IsEnumerable && reference.References != null)
				{
					foreach (IUltraCalcReference item in reference.References)
					{
						UltraCalcValue value = item.Value;
						if (value == null || value.IsNull)
							continue;
						if (value.IsError)
							throw new UltraCalcException(value.ToErrorValue().Message);
						if (value.IsNumber)
							values.Add(value);
					}
				}
				else if (!arg.IsNull)
					values.Add(arg);
			}
			return values;
		}

		private static object Extreme(ArrayList values, int sign)
		{
			if (values.Count == 0)
				return 0.0;

			double result = ((UltraCalcValue)values[0]).ToDouble();
			foreach (UltraCalcValue v in values)
			{
				double d = v.ToDouble();
				// A sign of -1 keeps the smaller value and 1 the larger; max over 3, 7 and 5 gives
				// 7. The first value is seen again by the loop, which changes nothing.
				if (d.CompareTo(result) == sign)
					result = d;
			}
			return result;
		}
	}
}
