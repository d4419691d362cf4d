namespace Infragistics.Win
{
	/// <summary>
	/// The dead keys (accents waiting for the next letter) read from the keyboard buffer while a
	/// key was translated, so they can be put back. Keys are translated through WinForms here,
	/// which reads no dead keys, so there is nothing to put back.
	/// </summary>
	internal class DeadKeyInfo
	{
		/// <summary>Puts the dead keys read back in the keyboard buffer.</summary>
		internal void Restore()
		{
		}
	}
}
