namespace Infragistics.Documents.Lexing
{
	/// <summary>
	/// Scans the characters of a string.
	/// </summary>
	internal sealed class StringScanner : IScanner<char>
	{
		private readonly string _input;
		/// <summary>
		/// Starts one before the first character, so the first MoveNext lands on index 0.
		/// </summary>
		private int _position = -1;

		public StringScanner(string input)
		{
			_input = input;
		}

		public char Current
		{
			get { return _input[_position]; }
		}

		public bool HasCurrent
		{
			get { return 0 <= _position && _position < _input.Length; }
		}

		public int Position
		{
			get { return _position; }
		}

		public bool MoveNext()
		{
			// Stops at Length, so calls past the end keep returning false without moving further.
			if (_position < _input.Length)
				_position++;

			return this.HasCurrent;
		}

		public void MoveTo(int position)
		{
			_position = position;
		}
	}
}
