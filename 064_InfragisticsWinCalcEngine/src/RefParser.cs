using System;
using System.Collections;
using System.Globalization;
using System.Text;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// One element of a reference name: a name with an optional scope in parentheses, for
	/// example "Price", "grid1(3)" (index), "Price(-1)" (relative index), "Price(*)" (all) or
	/// "Price(Key=abc)" (scope id).
	/// </summary>
	public class RefTuple
	{
		public enum RefType
		{
			Item,
			Parent
		}

		public enum RefScope
		{
			Unspecified,
			Index,
			RelativeIndex,
			ScopeID,
			All
		}

		private string name;
		private RefType type;
		private RefScope scope;
		private int scopeIndex;
		private string scopeID;

		internal RefTuple(string name, RefType type, RefScope scope, int scopeIndex, string scopeID)
		{
			this.name = name;
			this.type = type;
			this.scope = scope;
			this.scopeIndex = scopeIndex;
			this.scopeID = scopeID;
		}

		internal RefTuple Clone()
		{
			return (RefTuple)this.MemberwiseClone();
		}

		public string Name
		{
			get { return this.name; }
		}

		public RefType Type
		{
			get { return this.type; }
		}

		public RefScope Scope
		{
			get { return this.scope; }
		}

		public int ScopeIndex
		{
			get { return this.scopeIndex; }
		}

		public string ScopeID
		{
			get { return this.scopeID; }
		}

		/// <summary>
		/// Steps an index or relative index scope to the next element; other scopes can't step.
		/// </summary>
		public bool IncrementScope()
		{
			if (this.scope != RefScope.Index && this.scope != RefScope.RelativeIndex)
				return false;

			this.scopeIndex++;
			return true;
		}

		/// <summary>
		/// The tuple as it is written in a reference, names escaped.
		/// </summary>
		public override string ToString()
		{
			if (this.type == RefType.Parent)
				return "..";

			string text = RefParser.EscapeString(this.name, false);
			switch (this.scope)
			{
				case RefScope.Index:
					return text + "(" + this.scopeIndex.ToString(CultureInfo.InvariantCulture) + ")";
				case RefScope.RelativeIndex:
					return text + "(" + (this.scopeIndex >= 0 ? "+" : "") + this.scopeIndex.ToString(CultureInfo.InvariantCulture) + ")";
				case RefScope.All:
					return text + "(*)";
				case RefScope.ScopeID:
					return text + "(" + this.scopeID + ")";
				default:
					return text;
			}
		}
	}

	/// <summary>
	/// Parses reference names: "//root/child/grandchild" is fully qualified, "child" is relative
	/// to the reference it is created from, ".." is the parent. '\' escapes the next character.
	/// </summary>
	public class RefParser : IEnumerable
	{
		/// <summary>
		/// A Name=Value criterion of a scope id, as in "Price(Name=abc,Kind=x)".
		/// </summary>
		public struct NameValuePair
		{
			public string Name;
			public string Value;

			public NameValuePair(string name, string value)
			{
				this.Name = name;
				this.Value = value;
			}
		}

		private const string SpecialChars = "\\/()[]";

		private ArrayList tuples = new ArrayList();
		private bool isFullyQualified;

		public RefParser(string reference)
		{
			this.Parse(reference);
		}

		/// <summary>
		/// A copy whose tuples can be changed without changing the original.
		/// </summary>
		public RefParser(RefParser source)
		{
			this.isFullyQualified = source.isFullyQualified;
			foreach (RefTuple tuple in source.tuples)
				this.tuples.Add(tuple.Clone());
		}

		public bool IsFullyQualified
		{
			get { return this.isFullyQualified; }
		}

		public int TupleCount
		{
			get { return this.tuples.Count; }
		}

		public RefTuple this[int index]
		{
			get { return (RefTuple)this.tuples[index]; }
		}

		public RefTuple LastTuple
		{
			get { return this.tuples.Count == 0 ? null : (RefTuple)this.tuples[this.tuples.Count - 1]; }
		}

		public IEnumerator GetEnumerator()
		{
			return this.tuples.GetEnumerator();
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			if (this.isFullyQualified)
				sb.Append("//");

			for (int i = 0; i < this.tuples.Count; i++)
			{
				if (i > 0)
					sb.Append('/');
				sb.Append(this.tuples[i].ToString());
			}
			return sb.ToString();
		}

		/// <summary>
		/// Escapes the characters that have a meaning in a reference name; with inScope, also the
		/// ',' and '=' that separate the criteria of a scope id.
		/// </summary>
		public static string EscapeString(string text, bool inScope)
		{
			if (text == null)
				return null;

			StringBuilder sb = new StringBuilder(text.Length);
			foreach (char c in text)
			{
				if (SpecialChars.IndexOf(c) >= 0 || (inScope && (c == ',' || c == '=')))
					sb.Append('\\');
				sb.Append(c);
			}
			return sb.ToString();
		}

		public static string UnescapeString(string text)
		{
			StringBuilder sb = new StringBuilder(text.Length);
			for (int i = 0; i < text.Length; i++)
			{
				if (text[i] == '\\' && i + 1 < text.Length)
					i++;
				sb.Append(text[i]);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Splits a scope id such as "Name=abc,Kind=x" into its criteria.
		/// </summary>
		public static NameValuePair[] ParseNameValuePairs(string scopeID)
		{
			ArrayList pairs = new ArrayList();
			foreach (string part in SplitUnescaped(scopeID, ','))
			{
				string[] nameValue = SplitUnescaped(part, '=');
				if (nameValue.Length != 2)
					throw new UltraCalcException(Utilities.GetString("LER_Calc_InvalidReference", scopeID));
				pairs.Add(new NameValuePair(UnescapeString(nameValue[0].Trim()), UnescapeString(nameValue[1].Trim())));
			}
			return (NameValuePair[])pairs.ToArray(typeof(NameValuePair));
		}

		private static string[] SplitUnescaped(string text, char separator)
		{
			ArrayList parts = new ArrayList();
			int start = 0;
			for (int i = 0; i < text.Length; i++)
			{
				if (text[i] == '\\')
					i++;
				else if (text[i] == separator)
				{
					parts.Add(text.Substring(start, i - start));
					start = i + 1;
				}
			}
			parts.Add(text.Substring(start));
			return (string[])parts.ToArray(typeof(string));
		}

		private void Parse(string reference)
		{
			if (reference == null)
				throw new UltraCalcException(Utilities.GetString("LER_Calc_InvalidReference", reference));

			string text = reference.Trim();
			if (text.Length > 1 && text[0] == '[' && text[text.Length - 1] == ']' && text[text.Length - 2] != '\\')
				text = text.Substring(1, text.Length - 2).Trim();

			if (text.StartsWith("//"))
			{
				this.isFullyQualified = true;
				text = text.Substring(2);
			}

			if (text.Length == 0)
				return;

			foreach (string segment in SplitUnescaped(text, '/'))
				this.tuples.Add(ParseTuple(segment.Trim(), reference));
		}

		private static RefTuple ParseTuple(string segment, string reference)
		{
			if (segment == "..")
				return new RefTuple("..", RefTuple.RefType.Parent, RefTuple.RefScope.Unspecified, 0, null);

			// The name runs to the first unescaped '('; the scope must close the segment.
			int open = -1;
			for (int i = 0; i < segment.Length; i++)
			{
				if (segment[i] == '\\')
					i++;
				else if (segment[i] == '(')
				{
					open = i;
					break;
				}
			}

			string name = open < 0 ? segment : segment.Substring(0, open).Trim();
			if (name.Length == 0 || (open >= 0 && !segment.EndsWith(")")))
				throw new UltraCalcException(Utilities.GetString("LER_Calc_InvalidReference", reference));

			name = UnescapeString(name);
			if (open < 0)
				return new RefTuple(name, RefTuple.RefType.Item, RefTuple.RefScope.Unspecified, 0, null);

			string scope = segment.Substring(open + 1, segment.Length - open - 2).Trim();
			int index;
			if (scope == "*")
				return new RefTuple(name, RefTuple.RefType.Item, RefTuple.RefScope.All, 0, null);
			if (scope.Length > 1 && (scope[0] == '+' || scope[0] == '-') &&
				int.TryParse(scope, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out index))
				return new RefTuple(name, RefTuple.RefType.Item, RefTuple.RefScope.RelativeIndex, index, null);
			if (int.TryParse(scope, NumberStyles.None, CultureInfo.InvariantCulture, out index))
				return new RefTuple(name, RefTuple.RefType.Item, RefTuple.RefScope.Index, index, null);
			if (scope.Length == 0)
				throw new UltraCalcException(Utilities.GetString("LER_Calc_InvalidReference", reference));

			return new RefTuple(name, RefTuple.RefType.Item, RefTuple.RefScope.ScopeID, 0, scope);
		}
	}
}
