using System;

namespace Infragistics.Win
{
	/// <summary>Handles <see cref="ValueList.ListChanged"/>.</summary>
	public delegate void ValueListChangedEventHandler( object sender, ValueListChangedEventArgs e );

	/// <summary>The arguments of <see cref="ValueList.ListChanged"/>: the list's items changed.</summary>
	public class ValueListChangedEventArgs : EventArgs
	{
	}
}
