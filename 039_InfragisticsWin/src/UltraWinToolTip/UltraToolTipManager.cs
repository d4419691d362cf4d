using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolTip
{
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

		/// <summary>Shows the info's current text for its control.</summary>
		internal void OnToolTipInfoChanged( UltraToolTipInfo info )
		{
			if ( null == info.Control )
				return;

			if ( null == this.toolTip )
				this.toolTip = new ToolTip();

			this.toolTip.SetToolTip( info.Control, info.ToolTipText );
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
