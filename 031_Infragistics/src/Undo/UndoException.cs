using System;

namespace Infragistics.Undo
{
	/// <summary>
	/// Thrown when an undo operation is not allowed, e.g. when a transaction's owner refuses to open
	/// a child transaction. Only what built code uses is written.
	/// </summary>
	[Serializable]
	public class UndoException : Exception
	{
	}
}
