using System.Collections.Generic;
using System.Text;

namespace Infragistics.Documents.Lexing
{
	/// <summary>
	/// Hands out token texts so that equal texts share one string.
	/// </summary>
	internal sealed class StringTable
	{
		private readonly Dictionary<string, string> _strings = new Dictionary<string, string>();

		public string GetString(StringBuilder buffer, int startIndex, int length)
		{
			string text = buffer.ToString(startIndex, length);

			string shared;
			if (_strings.TryGetValue(text, out shared))
				return shared;

			_strings.Add(text, text);
			return text;
		}
	}
}
