using System;

namespace Infragistics.Win
{
	/// <summary>Tells the controls when the Office 2007 colour scheme changes, so they repaint in it.</summary>
	public static class Office2007ColorSchemeChangedNotifier
	{
		/// <summary>Raised when the colour scheme changes.</summary>
		public static event EventHandler ColorSchemeChanged;

		/// <summary>Tells the controls that the colour scheme has changed.</summary>
		public static void NotifyColorSchemeChanged()
		{
			EventHandler handler = ColorSchemeChanged;
			if ( null != handler )
				handler( null, EventArgs.Empty );
		}
	}
}
