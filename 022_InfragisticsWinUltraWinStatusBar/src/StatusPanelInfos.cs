using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>The progress a <see cref="PanelStyle.Progress"/> panel shows, in percent.</summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class ProgressBarInfo
	{
		private UltraStatusPanel panel;
		private int value;

		internal ProgressBarInfo( UltraStatusPanel panel )
		{
			this.panel = panel;
		}

		/// <summary>The progress, from 0 to 100.</summary>
		[DefaultValue( 0 )]
		public int Value
		{
			get { return this.value; }
			set
			{
				if ( value < 0 || value > 100 )
					throw new ArgumentOutOfRangeException( "value" );
				this.value = value;
				this.panel.OnChanged();
			}
		}
	}

	/// <summary>The key a <see cref="PanelStyle.KeyState"/> panel names and shows the state of.</summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class KeyStateInfo
	{
		private UltraStatusPanel panel;
		private Keys key = Keys.CapsLock;

		internal KeyStateInfo( UltraStatusPanel panel )
		{
			this.panel = panel;
		}

		/// <summary>The key: caps, num or scroll lock, or insert.</summary>
		[DefaultValue( Keys.CapsLock )]
		public Keys Key
		{
			get { return this.key; }
			set { this.key = value; this.panel.OnChanged(); }
		}

		/// <summary>True while the key is on: caps, num or scroll lock locked, or insert toggled on.
		/// A key whose state the platform does not tell counts as on.</summary>
		internal bool IsOn
		{
			get
			{
				try
				{
					return Control.IsKeyLocked( this.key );
				}
				catch ( NotSupportedException )
				{
					return true;
				}
			}
		}

		internal string Text
		{
			get
			{
				switch ( this.key )
				{
					case Keys.CapsLock: return "CAPS";
					case Keys.NumLock: return "NUM";
					case Keys.Scroll: return "SCRL";
					case Keys.Insert: return "INS";
					default: return this.key.ToString();
				}
			}
		}
	}

	/// <summary>How a <see cref="PanelStyle.Marquee"/> panel's text moves.</summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class MarqueeInfo
	{
		private int delay = 100;
		private MarqueeStyle marqueeStyle = MarqueeStyle.RightToLeft;

		/// <summary>Milliseconds between the steps.</summary>
		[DefaultValue( 100 )]
		public int Delay
		{
			get { return this.delay; }
			set { this.delay = value; }
		}

		/// <summary>The direction of the text.</summary>
		[DefaultValue( MarqueeStyle.RightToLeft )]
		public MarqueeStyle MarqueeStyle
		{
			get { return this.marqueeStyle; }
			set { this.marqueeStyle = value; }
		}
	}
}
