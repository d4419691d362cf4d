using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolTip
{
	using ToolTip = System.Windows.Forms.ToolTip;

	/// <summary>
	/// Gives the controls of a form their tool tips: <see cref="GetUltraToolTip"/> returns the
	/// <see cref="UltraToolTipInfo"/> of a control, and the text set on it is shown while the
	/// mouse rests over the control.
	/// </summary>
	[ToolboxItem( true )]
	public class UltraToolTipManager : Component
	{
		private Dictionary<Control, UltraToolTipInfo> toolTips = new Dictionary<Control, UltraToolTipInfo>();
		private Control containingControl;
		private ToolTip toolTip;
		private ToolTipDisplayStyle displayStyle = ToolTipDisplayStyle.Standard;
		private int autoPopDelay = 5000;
		private Control shownControl;

		/// <summary>Creates a manager.</summary>
		public UltraToolTipManager()
		{
		}

		/// <summary>Creates a manager in the container (disposed with it).</summary>
		public UltraToolTipManager( IContainer container )
			: this()
		{
			if ( null != container )
				container.Add( this );
		}

		/// <summary>The form or control whose controls get the tool tips.</summary>
		[DefaultValue( null )]
		public Control ContainingControl
		{
			get { return this.containingControl; }
			set { this.containingControl = value; }
		}

		/// <summary>The tool tip of the control, made on first use.</summary>
		public UltraToolTipInfo GetUltraToolTip( Control control )
		{
			if ( null == control )
				throw new ArgumentNullException( "control" );

			UltraToolTipInfo info;
			if ( !this.toolTips.TryGetValue( control, out info ) )
			{
				info = new UltraToolTipInfo( this, control );
				this.toolTips.Add( control, info );
			}
			return info;
		}

		/// <summary>The look of the tool tips: a balloon for BalloonTip, else a rectangle.</summary>
		[DefaultValue( ToolTipDisplayStyle.Standard )]
		public ToolTipDisplayStyle DisplayStyle
		{
			get { return this.displayStyle; }
			set { this.displayStyle = value; }
		}

		/// <summary>Milliseconds a tool tip stays; 0 keeps it until hidden.</summary>
		[DefaultValue( 5000 )]
		public int AutoPopDelay
		{
			get { return this.autoPopDelay; }
			set { this.autoPopDelay = value; }
		}

		/// <summary>Gives the control the tool tip.</summary>
		public void SetUltraToolTip( Control control, UltraToolTipInfo info )
		{
			if ( null == control )
				throw new ArgumentNullException( "control" );

			info.Attach( this, control );
			this.toolTips[ control ] = info;
			this.OnToolTipInfoChanged( info );
		}

		/// <summary>Shows the control's tool tip at the screen point now.</summary>
		public void ShowToolTip( Control control, System.Drawing.Point screenLocation )
		{
			UltraToolTipInfo info;
			if ( null == control || false == this.toolTips.TryGetValue( control, out info ) || false == control.IsHandleCreated )
				return;

			ToolTip tip = this.ToolTip;
			tip.IsBalloon = this.displayStyle == ToolTipDisplayStyle.BalloonTip;
			tip.ToolTipTitle = info.ToolTipTitle ?? string.Empty;
			System.Drawing.Point point = control.PointToClient( screenLocation );
			if ( this.autoPopDelay > 0 )
				tip.Show( info.ToolTipText ?? string.Empty, control, point, this.autoPopDelay );
			else
				tip.Show( info.ToolTipText ?? string.Empty, control, point );
			this.shownControl = control;
		}

		/// <summary>Hides the tool tip shown by <see cref="ShowToolTip"/>.</summary>
		public void HideToolTip()
		{
			if ( null != this.toolTip && null != this.shownControl )
				this.toolTip.Hide( this.shownControl );
			this.shownControl = null;
		}

		private ToolTip ToolTip
		{
			get
			{
				if ( null == this.toolTip )
					this.toolTip = new ToolTip();
				return this.toolTip;
			}
		}

		/// <summary>Shows the info's current text for its control.</summary>
		internal void OnToolTipInfoChanged( UltraToolTipInfo info )
		{
			if ( null == info.Control )
				return;

			this.ToolTip.SetToolTip( info.Control, info.ToolTipText );
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( null != this.toolTip )
					this.toolTip.Dispose();
				this.toolTip = null;
				this.toolTips.Clear();
			}
			base.Dispose( disposing );
		}
	}
}
