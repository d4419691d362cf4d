namespace Infragistics.Win.AppStyling.Runtime
{
	using System;

	/// <summary>
	/// Event arguments for the <see cref="InitializationStatusChangedEventHandler"/>: the status text
	/// the application shows while it starts, and optionally how far it has got.
	/// </summary>
	internal class InitializationStatusChangedEventArgs : EventArgs
	{
		private string status;
		private bool showProgressBar;
		private int percentComplete;

		internal InitializationStatusChangedEventArgs( string status ) : this( status, false, 0 )
		{
		}

		internal InitializationStatusChangedEventArgs( string status, bool showProgressBar, int percentComplete )
		{
			this.status = status;
			this.showProgressBar = showProgressBar;
			this.percentComplete = percentComplete;
		}

		/// <summary>
		/// The text describing the current initialization step.
		/// </summary>
		public string Status
		{
			get { return this.status; }
		}

		/// <summary>
		/// Whether a progress bar showing <see cref="PercentComplete"/> should be displayed.
		/// </summary>
		public bool ShowProgressBar
		{
			get { return this.showProgressBar; }
		}

		/// <summary>
		/// How much of the initialization is done, from 0 to 100.
		/// </summary>
		public int PercentComplete
		{
			get { return this.percentComplete; }
		}
	}
}
