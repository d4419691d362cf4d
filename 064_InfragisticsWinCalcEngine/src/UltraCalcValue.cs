using System;
using System.Globalization;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// The kinds of error a calculation can produce.
	/// </summary>
	public enum UltraCalcErrorCode
	{
		Reference,
		Value,
		Div,
		NA,
		Num,
		Name,
		Null
	}

	/// <summary>
	/// An error produced by a calculation; it travels through formulas as a value.
	/// </summary>
	public class UltraCalcErrorValue
	{
		private UltraCalcErrorCode code;
		private string message;

		public UltraCalcErrorValue(UltraCalcErrorCode code) : this(code, null)
		{
		}

		public UltraCalcErrorValue(UltraCalcErrorCode code, string message)
		{
			this.code = code;
			this.message = message;
		}

		public UltraCalcErrorCode Code
		{
			get { return this.code; }
		}

		/// <summary>
		/// The cause of the error; the error's display text when none was given.
		/// </summary>
		public string Message
		{
			get { return string.IsNullOrEmpty(this.message) ? this.ToString() : this.message; }
		}

		public override string ToString()
		{
			switch (this.code)
			{
				case UltraCalcErrorCode.Reference: return "#REF!";
				case UltraCalcErrorCode.Div: return "#DIV/0!";
				case UltraCalcErrorCode.NA: return "#N/A";
				case UltraCalcErrorCode.Num: return "#NUM!";
				case UltraCalcErrorCode.Name: return "#NAME?";
				case UltraCalcErrorCode.Null: return "#NULL!";
				default: return "#VALUE!";
			}
		}
	}

	/// <summary>
	/// A value a formula works with: a number, text, boolean, date, null, an error or a reference.
	/// The Is and To members look through a reference to the value it holds.
	/// </summary>
	public class UltraCalcValue
	{
		private object value;

		public UltraCalcValue(object value)
		{
			this.value = value;
		}

		/// <summary>
		/// The value as it was given, a reference not followed.
		/// </summary>
		public object Value
		{
			get { return this.value; }
		}

		private object Resolved
		{
			get
			{
				object v = this.value;
				// A reference chain ends at a plain value; a reference without a value reads as null.
				for (int i = 0; v is IUltraCalcReference && i < 100; i++)
				{
					UltraCalcValue inner = ((IUltraCalcReference)v).Value;
					v = inner == null ? null : inner.value;
				}
				return v;
			}
		}

		public bool IsReference
		{
			get { return this.value is IUltraCalcReference; }
		}

		public bool IsNull
		{
			get
			{
				object v = this.Resolved;
				return v == null || v is DBNull;
			}
		}

		public bool IsError
		{
			get { return this.Resolved is UltraCalcErrorValue; }
		}

		public bool IsBoolean
		{
			get { return this.Resolved is bool; }
		}

		public bool IsString
		{
			get { return this.Resolved is string; }
		}

		public bool IsDateTime
		{
			get { return this.Resolved is DateTime; }
		}

		/// <summary>
		/// True for numbers, and for booleans and dates, which count as numbers in arithmetic.
		/// </summary>
		public bool IsNumber
		{
			get
			{
				object v = this.Resolved;
				return v is IConvertible && !(v is string) && !(v is DBNull) && !(v is char);
			}
		}

		public IUltraCalcReference ToReference()
		{
			return this.value as IUltraCalcReference;
		}

		public UltraCalcErrorValue ToErrorValue()
		{
			return this.Resolved as UltraCalcErrorValue;
		}

		/// <summary>
		/// Null is 0, booleans are 1 and 0, dates their serial number, text is parsed in the
		/// current culture; text that is no number throws UltraCalcException.
		/// </summary>
		public double ToDouble()
		{
			return ToDouble(this.Resolved);
		}

		internal static double ToDouble(object v)
		{
			if (v == null || v is DBNull)
				return 0;
			if (v is bool)
				return (bool)v ? 1 : 0;
			if (v is DateTime)
				return ((DateTime)v).ToOADate();
			if (v is UltraCalcErrorValue)
				throw new UltraCalcException(((UltraCalcErrorValue)v).Message);

			string s = v as string;
			if (s != null)
			{
				double d;
				if (s.Trim().Length == 0)
					return 0;
				if (double.TryParse(s, NumberStyles.Any, Utilities.CurrentCulture, out d))
					return d;
				throw new UltraCalcException(Utilities.GetString("LER_Calc_NotANumber", s));
			}

			try
			{
				return Convert.ToDouble(v, Utilities.CurrentCulture);
			}
			catch (Exception e)
			{
				throw new UltraCalcException(e.Message, e);
			}
		}

		/// <summary>
		/// Numbers are true when not 0; text "true" and "false" (any case) give their value.
		/// </summary>
		public bool ToBoolean()
		{
			object v = this.Resolved;
			if (v is bool)
				return (bool)v;

			string s = v as string;
			if (s != null)
			{
				bool b;
				if (bool.TryParse(s.Trim(), out b))
					return b;
			}

			return this.ToDouble() != 0;
		}

		public override string ToString()
		{
			return this.ToString(Utilities.CurrentCulture);
		}

		public string ToString(IFormatProvider provider)
		{
			object v = this.Resolved;
			if (v == null || v is DBNull)
				return string.Empty;
			if (v is UltraCalcErrorValue)
				return v.ToString();
			return Convert.ToString(v, provider);
		}
	}
}
