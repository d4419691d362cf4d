using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Shows small windows in a corner of the screen: <see cref="Show(string, string)"/> opens one
	/// with a caption and a text, animated in as <see cref="AnimationStyleShow"/> says; unless
	/// <see cref="AutoClose"/> is False it closes by itself after <see cref="AutoCloseDelay"/>
	/// milliseconds (the delay starts again when the mouse leaves it), and
	/// <see cref="DesktopAlertClosed"/> is raised. Windows shown while others are open are placed
	/// clear of them.
	/// </summary>
	[ToolboxItem( true )]
	public class UltraDesktopAlert : Component
	{
		private AnimationStyle animationStyleShow = AnimationStyle.Default;
		private AnimationStyle animationStyleAutoClose = AnimationStyle.Default;
		private AnimationSpeed animationSpeed = AnimationSpeed.Default;
		private AnimationScrollDirection animationScrollDirectionShow = AnimationScrollDirection.Default;
		private AnimationScrollDirection animationScrollDirectionAutoClose = AnimationScrollDirection.Default;
		private float opacity = 1f;
		private DefaultableBoolean autoClose = DefaultableBoolean.Default;
		private int autoCloseDelay = 5000;
		private ScreenPosition screenPosition = ScreenPosition.BottomRight;
		private Size windowSize = new Size( 300, 120 );
		private DesktopAlertWindowInfoManager windowInfoManager = new DesktopAlertWindowInfoManager();

		/// <summary>Raised after a window has closed.</summary>
		public event DesktopAlertClosedEventHandler DesktopAlertClosed;

		/// <summary>Creates a desktop alert.</summary>
		public UltraDesktopAlert()
		{
		}

		/// <summary>Creates a desktop alert in the container (disposed with it).</summary>
		public UltraDesktopAlert( IContainer container )
			: this()
		{
			if ( null != container )
				container.Add( this );
		}

		#region Properties

		/// <summary>How a window appears.</summary>
		[DefaultValue( AnimationStyle.Default )]
		public AnimationStyle AnimationStyleShow
		{
			get { return this.animationStyleShow; }
			set { this.animationStyleShow = value; }
		}

		/// <summary>How a window goes when it closes by itself.</summary>
		[DefaultValue( AnimationStyle.Default )]
		public AnimationStyle AnimationStyleAutoClose
		{
			get { return this.animationStyleAutoClose; }
			set { this.animationStyleAutoClose = value; }
		}

		/// <summary>How fast the windows animate.</summary>
		[DefaultValue( AnimationSpeed.Default )]
		public AnimationSpeed AnimationSpeed
		{
			get { return this.animationSpeed; }
			set { this.animationSpeed = value; }
		}

		/// <summary>The direction a window scrolls in when it appears.</summary>
		[DefaultValue( AnimationScrollDirection.Default )]
		public AnimationScrollDirection AnimationScrollDirectionShow
		{
			get { return this.animationScrollDirectionShow; }
			set { this.animationScrollDirectionShow = value; }
		}

		/// <summary>The direction a window scrolls in when it closes by itself.</summary>
		[DefaultValue( AnimationScrollDirection.Default )]
		public AnimationScrollDirection AnimationScrollDirectionAutoClose
		{
			get { return this.animationScrollDirectionAutoClose; }
			set { this.animationScrollDirectionAutoClose = value; }
		}

		/// <summary>The windows' opacity while the mouse is not over them (0 to 1).</summary>
		[DefaultValue( 1f )]
		public float Opacity
		{
			get { return this.opacity; }
			set { this.opacity = Math.Max( 0f, Math.Min( 1f, value ) ); }
		}

		/// <summary>Whether the windows close by themselves; Default is True.</summary>
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean AutoClose
		{
			get { return this.autoClose; }
			set { this.autoClose = value; }
		}

		/// <summary>Milliseconds a window stays open before it closes by itself.</summary>
		[DefaultValue( 5000 )]
		public int AutoCloseDelay
		{
			get { return this.autoCloseDelay; }
			set { this.autoCloseDelay = value; }
		}

		/// <summary>The corner of the screen the windows show in.</summary>
		[DefaultValue( ScreenPosition.BottomRight )]
		public ScreenPosition ScreenPosition
		{
			get { return this.screenPosition; }
			set { this.screenPosition = value; }
		}

		/// <summary>The size of the windows.</summary>
		public Size WindowSize
		{
			get { return this.windowSize; }
			set { this.windowSize = value; }
		}

		internal AnimationStyle AnimationStyleShowResolved
		{
			get { return this.animationStyleShow == AnimationStyle.Default ? AnimationStyle.Fade : this.animationStyleShow; }
		}

		internal AnimationStyle AnimationStyleAutoCloseResolved
		{
			get { return this.animationStyleAutoClose == AnimationStyle.Default ? AnimationStyle.Fade : this.animationStyleAutoClose; }
		}

		internal AnimationSpeed AnimationSpeedResolved
		{
			get { return this.animationSpeed == AnimationSpeed.Default ? AnimationSpeed.Medium : this.animationSpeed; }
		}

		internal AnimationScrollDirection AnimationScrollDirectionShowResolved
		{
			get { return this.animationScrollDirectionShow == AnimationScrollDirection.Default ? AnimationScrollDirection.AutoSelect : this.animationScrollDirectionShow; }
		}

		internal AnimationScrollDirection AnimationScrollDirectionAutoCloseResolved
		{
			get { return this.animationScrollDirectionAutoClose == AnimationScrollDirection.Default ? AnimationScrollDirection.AutoSelect : this.animationScrollDirectionAutoClose; }
		}

		internal float OpacityResolved
		{
			get { return this.opacity; }
		}

		internal DesktopAlertWindowInfoManager WindowInfoManager
		{
			get { return this.windowInfoManager; }
		}

		#endregion Properties

		#region Methods

		/// <summary>Opens a window with the caption and the text.</summary>
		public UltraDesktopAlertWindowInfo Show( string caption, string text )
		{
			UltraDesktopAlertWindowInfo windowInfo = new UltraDesktopAlertWindowInfo( this, caption, text );
			this.windowInfoManager.WindowInfoList.Add( windowInfo );
			windowInfo.Open();
			return windowInfo;
		}

		internal void OnWindowClosed( UltraDesktopAlertWindowInfo windowInfo, DesktopAlertCloseReason closeReason )
		{
			this.windowInfoManager.WindowInfoList.Remove( windowInfo );

			DesktopAlertClosedEventHandler handler = this.DesktopAlertClosed;
			if ( null != handler )
				handler( this, new DesktopAlertClosedEventArgs( windowInfo, closeReason ) );
		}

		/// <summary>Closes the windows still open.</summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				foreach ( UltraDesktopAlertWindowInfo windowInfo in this.windowInfoManager.WindowInfoList.ToArray() )
					windowInfo.Close();
			}
			base.Dispose( disposing );
		}

		#endregion Methods
	}

	/// <summary>The windows of an <see cref="UltraDesktopAlert"/> that are open.</summary>
	internal class DesktopAlertWindowInfoManager
	{
		private List<UltraDesktopAlertWindowInfo> windowInfoList = new List<UltraDesktopAlertWindowInfo>();

		internal List<UltraDesktopAlertWindowInfo> WindowInfoList
		{
			get { return this.windowInfoList; }
		}
	}

	/// <summary>The settings of an <see cref="UltraDesktopAlert"/> taken when a window opens.</summary>
	internal class DesktopAlertPropertyCache
	{
		private bool autoCloseResolved;
		private int autoCloseDelayResolved;
		private AnimationStyle animationStyleAutoCloseResolved;
		private float opacityResolved;

		internal DesktopAlertPropertyCache( UltraDesktopAlert desktopAlert )
		{
			this.autoCloseResolved = desktopAlert.AutoClose != DefaultableBoolean.False;
			this.autoCloseDelayResolved = desktopAlert.AutoCloseDelay;
			this.animationStyleAutoCloseResolved = desktopAlert.AnimationStyleAutoCloseResolved;
			this.opacityResolved = desktopAlert.OpacityResolved;
		}

		/// <summary>Windows opened while others are open are placed clear of them.</summary>
		internal bool TileMultipleWindows { get { return true; } }

		internal bool AutoCloseResolved { get { return this.autoCloseResolved; } }

		internal int AutoCloseDelayResolved { get { return this.autoCloseDelayResolved; } }

		internal AnimationStyle AnimationStyleAutoCloseResolved { get { return this.animationStyleAutoCloseResolved; } }

		internal float OpacityResolved { get { return this.opacityResolved; } }
	}

	/// <summary>Handles <see cref="UltraDesktopAlert.DesktopAlertClosed"/>.</summary>
	public delegate void DesktopAlertClosedEventHandler( object sender, DesktopAlertClosedEventArgs e );

	/// <summary>The window that closed and why.</summary>
	public class DesktopAlertClosedEventArgs : EventArgs
	{
		private UltraDesktopAlertWindowInfo windowInfo;
		private DesktopAlertCloseReason closeReason;

		/// <summary>Creates the arguments.</summary>
		public DesktopAlertClosedEventArgs( UltraDesktopAlertWindowInfo windowInfo, DesktopAlertCloseReason closeReason )
		{
			this.windowInfo = windowInfo;
			this.closeReason = closeReason;
		}

		/// <summary>The window that closed.</summary>
		public UltraDesktopAlertWindowInfo WindowInfo { get { return this.windowInfo; } }

		/// <summary>Why it closed.</summary>
		public DesktopAlertCloseReason CloseReason { get { return this.closeReason; } }
	}
}
