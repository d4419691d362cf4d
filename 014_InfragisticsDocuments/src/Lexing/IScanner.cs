namespace Infragistics.Documents.Lexing
{
	/// <summary>
	/// A cursor over the input of the lexer. It starts before the first item; MoveNext steps to
	/// the next one, and MoveTo goes back or forward to a position.
	/// </summary>
	internal interface IScanner<T>
	{
		T Current { get; }

		bool HasCurrent { get; }

		int Position { get; }

		bool MoveNext();

		void MoveTo(int position);
	}
}
