using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// One panel of an <see cref="UltraStatusBar"/>: what it shows comes from its
	/// <see cref="Style"/>, and its width from its <see cref="SizingMode"/>.
	/// </summary>
	[DesignTimeVisible( false ), ToolboxItem( false )]
	public class UltraStatusPanel : Component
	{
		private UltraStatusBar statusBar;
		private string key = string.Empty;
		private string text = string.Empty;
		private PanelStyle style = PanelStyle.Text;
		private PanelSizingMode sizingMode = PanelSizingMode.Fixed;
		private int width = 100;
		private Control control;
		private bool isChecked;
		private DefaultableBoolean wrapText = DefaultableBoolean.Default;
		private string forceApplyResources = string.Empty;
		private string notificationBadgeText = string.Empty;
		private AppearanceHolder appearanceHolder;
		private ProgressBarInfo progressBarInfo;
		private KeyStateInfo keyStateInfo;
		private MarqueeInfo marqueeInfo;
		private int marqueeOffset;
		private int lastMarqueeStep;
		private string shownState;

		/// <summary>Creates a text panel 100 pixels wide.</summary>
		public UltraStatusPanel()
		{
		}

		/// <summary>The name the panel is found by in <see cref="UltraStatusBar.Panels"/>.</summary>
		[DefaultValue( "" )]
		public string Key
		{
			get { return this.key; }
			set { this.key = value ?? string.Empty; }
		}

		/// <summary>The text shown by text, button and marquee panels.</summary>
		[DefaultValue( "" ), Localizable( true )]
		public string Text
		{
			get { return this.text; }
			set { this.text = value ?? string.Empty; this.OnChanged(); }
		}

		/// <summary>What the panel shows.</summary>
		[DefaultValue( PanelStyle.Text )]
		public PanelStyle Style
		{
			get { return this.style; }
			set { this.style = value; this.OnChanged(); }
		}

		/// <summary>How the panel's width is found.</summary>
		[DefaultValue( PanelSizingMode.Fixed )]
		public PanelSizingMode SizingMode
		{
			get { return this.sizingMode; }
			set { this.sizingMode = value; this.OnChanged(); }
		}

		/// <summary>The width of a <see cref="PanelSizingMode.Fixed"/> panel (and of progress and container panels sized automatically).</summary>
		[DefaultValue( 100 ), Localizable( true )]
		public int Width
		{
			get { return this.width; }
			set { this.width = value; this.OnChanged(); }
		}

		/// <summary>The control a container panel holds, or the text box a cursor-position panel reports on.</summary>
		[DefaultValue( null )]
		public Control Control
		{
			get { return this.control; }
			set { this.control = value; this.OnChanged(); }
		}

		/// <summary>True while a state button panel is pressed.</summary>
		[DefaultValue( false )]
		public bool Checked
		{
			get { return this.isChecked; }
			set { this.isChecked = value; this.OnChanged(); }
		}

		/// <summary>Whether the text wraps; Default takes the status bar's <see cref="UltraStatusBar.WrapText"/>.</summary>
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean WrapText
		{
			get { return this.wrapText; }
			set { this.wrapText = value; this.OnChanged(); }
		}

		/// <summary>The sub-objects whose resources are applied by the designer's code.</summary>
		[Browsable( false ), DefaultValue( "" )]
		public string ForceApplyResources
		{
			get { return this.forceApplyResources; }
			set { this.forceApplyResources = value ?? string.Empty; }
		}

		/// <summary>A short text drawn in a badge at the panel's top right corner.</summary>
		[DefaultValue( "" )]
		public string NotificationBadgeText
		{
			get { return this.notificationBadgeText; }
			set { this.notificationBadgeText = value ?? string.Empty; this.OnChanged(); }
		}

		/// <summary>The panel's look, over the status bar's.</summary>
		public AppearanceBase Appearance
		{
			get { return this.AppearanceHolder.Appearance; }
			set { this.AppearanceHolder.Appearance = value; this.OnChanged(); }
		}

		/// <summary>The progress of a progress panel.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public ProgressBarInfo ProgressBarInfo
		{
			get
			{
				if ( null == this.progressBarInfo )
					this.progressBarInfo = new ProgressBarInfo( this );
				return this.progressBarInfo;
			}
		}

		/// <summary>The key a key-state panel names.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public KeyStateInfo KeyStateInfo
		{
			get
			{
				if ( null == this.keyStateInfo )
					this.keyStateInfo = new KeyStateInfo( this );
				return this.keyStateInfo;
			}
		}

		/// <summary>The movement of a marquee panel's text.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public MarqueeInfo MarqueeInfo
		{
			get
			{
				if ( null == this.marqueeInfo )
					this.marqueeInfo = new MarqueeInfo();
				return this.marqueeInfo;
			}
		}

		/// <summary>The status bar the panel is in, or null.</summary>
		[Browsable( false )]
		public UltraStatusBar StatusBar
		{
			get { return this.statusBar; }
		}

		internal void SetStatusBar( UltraStatusBar statusBar )
		{
			this.statusBar = statusBar;
		}

		internal bool HasAppearance
		{
			get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
		}

		private AppearanceHolder AppearanceHolder
		{
			get
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += delegate( Infragistics.Shared.PropChangeInfo propChange ) { this.OnChanged(); };
				}
				return this.appearanceHolder;
			}
		}

		/// <summary>The text the panel shows for its style.</summary>
		internal string DisplayText
		{
			get
			{
				switch ( this.style )
				{
					case PanelStyle.Date:
						return DateTime.Now.ToString( "d", CultureInfo.CurrentCulture );
					case PanelStyle.Time:
						return DateTime.Now.ToString( "t", CultureInfo.CurrentCulture );
					case PanelStyle.Progress:
						return this.ProgressBarInfo.Value.ToString( CultureInfo.CurrentCulture ) + "%";
					case PanelStyle.KeyState:
						return this.KeyStateInfo.Text;
					case PanelStyle.ControlContainer:
						return string.Empty;
					case PanelStyle.CursorPosition:
					{
						TextBoxBase textBox = this.control as TextBoxBase;
						if ( null == textBox )
							return string.Empty;
						int line = textBox.GetLineFromCharIndex( textBox.SelectionStart );
						int column = textBox.SelectionStart - textBox.GetFirstCharIndexFromLine( line );
						return string.Format( CultureInfo.CurrentCulture, "Ln {0}, Col {1}", line + 1, column + 1 );
					}
					default:
						return this.text;
				}
			}
		}

		/// <summary>How far a marquee panel's text has moved, in pixels.</summary>
		internal int MarqueeOffset
		{
			get { return this.marqueeOffset; }
		}

		/// <summary>Moves the marquee text one step when its delay has passed since the last; true when it moved.</summary>
		internal bool StepMarquee( int tickCount )
		{
			if ( tickCount - this.lastMarqueeStep < this.MarqueeInfo.Delay )
				return false;

			this.lastMarqueeStep = tickCount;
			this.marqueeOffset += MarqueeStep;
			return true;
		}

		internal const int MarqueeStep = 4;

		/// <summary>True when the panel's text or key state differs from the last call's, as when a
		/// key-state panel's key is toggled or a cursor-position panel's caret moves.</summary>
		internal bool ShownStateChanged()
		{
			string state = this.DisplayText + ( this.style == PanelStyle.KeyState && this.KeyStateInfo.IsOn );
			if ( state == this.shownState )
				return false;

			this.shownState = state;
			return true;
		}

		internal void OnChanged()
		{
			if ( null != this.statusBar )
				this.statusBar.OnPanelsChanged();
		}
	}
}
