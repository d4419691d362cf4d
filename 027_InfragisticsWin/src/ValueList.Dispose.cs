using System;

namespace Infragistics.Win
{
	public partial class ValueList : IDisposable
	{
		/// <summary>Closes the list's drop-down and releases its items.</summary>
		public void Dispose()
		{
			if ( this.IsDroppedDown )
				this.CloseUp();
			this.ValueListItems.Clear();
			GC.SuppressFinalize( this );
		}
	}
}
