using System;
using System.ComponentModel;

namespace Infragistics.Win
{
	/// <summary>
	/// The timer Utilities.CreateTimer hands out: a System.Windows.Forms.Timer whose Tick is not
	/// raised any more once it has been stopped or disposed, even when a tick message was already
	/// queued.
	/// </summary>
	internal class WinTimer : System.Windows.Forms.Timer
	{
		private bool disposed;

		internal WinTimer()
		{
		}

		internal WinTimer( IContainer container ) : base( container )
		{
		}

		protected override void OnTick( EventArgs e )
		{
			if ( this.disposed || !this.Enabled )
				return;

			base.OnTick( e );
		}

		protected override void Dispose( bool disposing )
		{
			this.disposed = true;
			base.Dispose( disposing );
		}
	}
}
