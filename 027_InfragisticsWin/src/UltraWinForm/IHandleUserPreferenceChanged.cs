using System;
using Microsoft.Win32;

namespace Infragistics.Win.UltraWinForm
{
	/// <summary>
	/// An object told of system preference changes through a <see cref="UserPreferenceChangedTracker"/>.
	/// </summary>
	public interface IHandleUserPreferenceChanged
	{
		/// <summary>Invoked when a system preference has changed.</summary>
		void OnUserPreferenceChanged( object sender, UserPreferenceChangedEventArgs e );
	}

	/// <summary>
	/// Forwards SystemEvents.UserPreferenceChanged to an owner it holds weakly, so the static event
	/// does not keep the owner alive; Dispose unhooks it.
	/// </summary>
	internal class UserPreferenceChangedTracker : IDisposable
	{
		private WeakReference owner;

		internal UserPreferenceChangedTracker( IHandleUserPreferenceChanged owner )
		{
			this.owner = new WeakReference( owner );
			SystemEvents.UserPreferenceChanged += new UserPreferenceChangedEventHandler( this.OnUserPreferenceChanged );
		}

		private void OnUserPreferenceChanged( object sender, UserPreferenceChangedEventArgs e )
		{
			IHandleUserPreferenceChanged target = null != this.owner ? this.owner.Target as IHandleUserPreferenceChanged : null;
			if ( null == target )
			{
				this.Dispose();
				return;
			}

			target.OnUserPreferenceChanged( sender, e );
		}

		public void Dispose()
		{
			if ( null == this.owner )
				return;

			this.owner = null;
			SystemEvents.UserPreferenceChanged -= new UserPreferenceChangedEventHandler( this.OnUserPreferenceChanged );
		}
	}
}
