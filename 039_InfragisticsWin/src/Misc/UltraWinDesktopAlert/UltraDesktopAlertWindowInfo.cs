using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc.UltraWinDesktopAlert;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// One window opened by an <see cref="UltraDesktopAlert"/>: its caption and text, where it is,
	/// and its animation.
	/// </summary>
	public class UltraDesktopAlertWindowInfo
	{
		private UltraDesktopAlert desktopAlert;
		private string caption;
		private string text;
		private ScreenPosition screenPosition;
		private Size windowSize;
		private DesktopAlertPropertyCache propertyCache;
		private UltraDesktopAlertWindow window;
		private DesktopAlertWindowAnimationManager animationManager;
		private DesktopAlertCloseReason closeReason = DesktopAlertCloseReason.ClosedInCode;
		private bool isOpen;

		internal UltraDesktopAlertWindowInfo( UltraDesktopAlert desktopAlert, string caption, string text )
		{
			this.desktopAlert = desktopAlert;
			this.caption = caption ?? string.Empty;
			this.text = text ?? string.Empty;
			this.screenPosition = desktopAlert.ScreenPosition;
			this.windowSize = desktopAlert.WindowSize;
		}

		/// <summary>The caption, drawn in bold at the top of the window.</summary>
		public string Caption
		{
			get { return this.caption; }
		}

		/// <summary>The text under the caption.</summary>
		public string Text
		{
			get { return this.text; }
		}

		/// <summary>The desktop alert that opened the window.</summary>
		public UltraDesktopAlert DesktopAlert
		{
			get { return this.desktopAlert; }
		}

		/// <summary>True from the opening of the window until it has closed.</summary>
		public bool IsOpen
		{
			get { return this.isOpen; }
		}

		/// <summary>The corner of the screen the window shows in.</summary>
		public ScreenPosition ScreenPosition
		{
			get { return this.screenPosition; }
		}

		/// <summary>The window's full size.</summary>
		public Size WindowSize
		{
			get { return this.windowSize; }
		}

		/// <summary>Where the window's top left corner is (when fully shown).</summary>
		public Point ScreenLocation
		{
			get
			{
				if ( null != this.animationManager )
					return this.animationManager.Location;
				return DesktopAlertWindowLocationManager.LocationFromScreenPosition( this.screenPosition, this.windowSize, Point.Empty );
			}
		}

		/// <summary>True while the window stays open after its close animation; never set here.</summary>
		public bool Pinned
		{
			get { return false; }
		}

		/// <summary>The control drawn in the window.</summary>
		public UltraDesktopAlertWindow UltraDesktopAlertWindow
		{
			get { return this.window; }
		}

		internal Control DesktopAlertWindow
		{
			get { return null != this.window ? this.window.Form : null; }
		}

		internal DesktopAlertPropertyCache DesktopAlertPropertyCache
		{
			get { return this.propertyCache; }
		}

		internal bool AutoCloseResolved
		{
			get { return this.propertyCache.AutoCloseResolved; }
		}

		internal void Open()
		{
			this.isOpen = true;
			this.propertyCache = new DesktopAlertPropertyCache( this.desktopAlert );
			this.window = new UltraDesktopAlertWindow( this );

			// The manager closes the window again when tiling leaves it no room.
			DesktopAlertWindowAnimationManager manager = new DesktopAlertWindowAnimationManager( this );
			if ( false == this.isOpen )
			{
				manager.Dispose();
				return;
			}

			this.animationManager = manager;
			this.animationManager.Start( this.desktopAlert.AnimationStyleShowResolved == AnimationStyle.None ? AnimationSequence.ImmediateShow : AnimationSequence.GradualShow );
		}

		/// <summary>Closes the window at once.</summary>
		public void Close()
		{
			this.closeReason = DesktopAlertCloseReason.ClosedInCode;
			this.AfterCloseHelper();
		}

		/// <summary>Starts closing the window: animated when it closes by itself with an auto-close animation, else at once.</summary>
		internal void BeforeCloseHelper( DesktopAlertCloseReason closeReason )
		{
			this.closeReason = closeReason;

			if ( closeReason == DesktopAlertCloseReason.AutoCloseTimerElapsed
				&& this.propertyCache.AnimationStyleAutoCloseResolved != AnimationStyle.None && null != this.animationManager )
				this.animationManager.Stop();
			else
				this.AfterCloseHelper();
		}

		/// <summary>Closes the window and tells the desktop alert.</summary>
		internal void AfterCloseHelper()
		{
			if ( false == this.isOpen )
				return;

			this.isOpen = false;

			if ( null != this.animationManager )
				this.animationManager.Dispose();

			if ( null != this.window )
				this.window.CloseWindow();

			this.desktopAlert.OnWindowClosed( this, this.closeReason );
		}
	}
}
