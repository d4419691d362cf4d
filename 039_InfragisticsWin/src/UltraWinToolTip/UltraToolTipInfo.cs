using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolTip
{
	/// <summary>The tool tip of one control, given by <see cref="UltraToolTipManager.GetUltraToolTip"/>.</summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class UltraToolTipInfo : IDisposable
	{
		private UltraToolTipManager manager;
		private Control control;
		private string toolTipText;
		private string toolTipTitle;
		private AppearanceHolder appearanceHolder;

		/// <summary>Creates a tool tip not yet given to a control (see <see cref="UltraToolTipManager.SetUltraToolTip"/>).</summary>
		public UltraToolTipInfo()
		{
		}

		internal UltraToolTipInfo( UltraToolTipManager manager, Control control )
		{
			this.manager = manager;
			this.control = control;
		}

		internal Control Control
		{
			get { return this.control; }
		}

		internal void Attach( UltraToolTipManager manager, Control control )
		{
			this.manager = manager;
			this.control = control;
		}

		/// <summary>The title shown above the text.</summary>
		[DefaultValue( null )]
		public string ToolTipTitle
		{
			get { return this.toolTipTitle; }
			set { this.toolTipTitle = value; }
		}

		/// <summary>The look of the tool tip (its image).</summary>
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearanceHolder )
					this.appearanceHolder = new AppearanceHolder();
				return this.appearanceHolder.Appearance;
			}
		}

		/// <summary>Drops the tool tip's appearance.</summary>
		public void Dispose()
		{
			this.appearanceHolder = null;
			this.manager = null;
			this.control = null;
		}

		/// <summary>The text shown while the mouse rests over the control.</summary>
		[DefaultValue( null )]
		public string ToolTipText
		{
			get { return this.toolTipText; }
			set
			{
				this.toolTipText = value;
				if ( null != this.manager )
					this.manager.OnToolTipInfoChanged( this );
			}
		}
	}
}
