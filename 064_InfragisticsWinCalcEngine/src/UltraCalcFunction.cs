using System;
using System.Collections;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// The stack a formula is evaluated on: value tokens push, functions pop their arguments and
	/// push their result.
	/// </summary>
	public class UltraCalcNumberStack
	{
		private ArrayList values = new ArrayList();

		public int Count
		{
			get { return this.values.Count; }
		}

		public void Push(UltraCalcValue value)
		{
			this.values.Add(value);
		}

		public UltraCalcValue Pop()
		{
			if (this.values.Count == 0)
				throw new UltraCalcException(Utilities.GetString("LER_Calc_StackEmpty"));

			UltraCalcValue value = (UltraCalcValue)this.values[this.values.Count - 1];
			this.values.RemoveAt(this.values.Count - 1);
			return value;
		}

		public UltraCalcValue Peek()
		{
			return (UltraCalcValue)this.values[this.values.Count - 1];
		}

		internal void Truncate(int count)
		{
			if (count < 0)
				count = 0;
			if (count < this.values.Count)
				this.values.RemoveRange(count, this.values.Count - count);
		}
	}

	/// <summary>
	/// A function formulas can call by its Name. A derived class pops its arguments from the
	/// stack (the last argument on top) and pushes one result. Derived classes in an assembly
	/// given to RegisterUserDefinedFunctionLibrary (a user-defined library) become callable.
	/// </summary>
	public abstract class UltraCalcFunction
	{
		public abstract string Name { get; }

		public abstract int MinArgs { get; }

		public abstract int MaxArgs { get; }

		public virtual string Description
		{
			get { return string.Empty; }
		}

		/// <summary>The names of the arguments, in order (none given by default).</summary>
		public virtual string[] ArgList
		{
			get { return new string[0]; }
		}

		/// <summary>A description of each argument of <see cref="ArgList"/>.</summary>
		public virtual string[] ArgDescriptors
		{
			get { return new string[0]; }
		}

		/// <summary>Where help on the function is found (none by default).</summary>
		public virtual string HelpURL
		{
			get { return string.Empty; }
		}

		protected abstract void Evaluate(UltraCalcNumberStack numberStack, int argumentCount);

		/// <summary>
		/// Runs the function; one that throws leaves a #VALUE! error holding the exception's
		/// message in place of its arguments, and false is returned.
		/// </summary>
		public bool PerformEvaluation(UltraCalcNumberStack numberStack, int argumentCount)
		{
			int depth = numberStack.Count - argumentCount;
			try
			{
				this.Evaluate(numberStack, argumentCount);
				return true;
			}
			catch (Exception e)
			{
				numberStack.Truncate(depth);
				numberStack.Push(new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Value, e.Message)));
				return false;
			}
		}

		/// <summary>
		/// Pops the arguments, returned in the order they were written.
		/// </summary>
		protected static UltraCalcValue[] GetArguments(UltraCalcNumberStack numberStack, int argumentCount)
		{
			UltraCalcValue[] args = new UltraCalcValue[argumentCount];
			for (int i = argumentCount - 1; i >= 0; i--)
				args[i] = numberStack.Pop();
			return args;
		}
	}

	/// <summary>
	/// The functions formulas can call, by name (any case). Holds the built-in functions and
	/// operators and those of registered libraries.
	/// </summary>
	public class UltraCalcFunctionFactory : IEnumerable
	{
		private Hashtable functions = new Hashtable(StringComparer.OrdinalIgnoreCase);

		public UltraCalcFunctionFactory()
		{
			BuiltInFunctions.AddTo(this);
		}

		public UltraCalcFunction this[string name]
		{
			get { return name == null ? null : (UltraCalcFunction)this.functions[name]; }
		}

		/// <summary>
		/// Adds a function; false when one of that name is already there.
		/// </summary>
		public bool Add(UltraCalcFunction function)
		{
			if (this.functions.ContainsKey(function.Name))
				return false;

			this.functions[function.Name] = function;
			return true;
		}

		/// <summary>
		/// Adds an instance of every concrete UltraCalcFunction class of the assembly that has a
		/// parameterless constructor.
		/// </summary>
		public bool AddLibrary(System.Reflection.Assembly assembly)
		{
			Type[] types;
			try
			{
				types = assembly.GetTypes();
			}
			catch (System.Reflection.ReflectionTypeLoadException e)
			{
				types = e.Types;
			}

			bool added = false;
			foreach (Type type in types)
			{
				if (type == null || type.IsAbstract || !typeof(UltraCalcFunction).IsAssignableFrom(type) ||
					type.GetConstructor(Type.EmptyTypes) == null)
					continue;

				added |= this.Add((UltraCalcFunction)Activator.CreateInstance(type));
			}
			return added;
		}

		public IEnumerator GetEnumerator()
		{
			return this.functions.Values.GetEnumerator();
		}
	}
}
