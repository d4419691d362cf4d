using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolTip
{
	/// <summary>The tool tip of one control, given by <see cref="UltraToolTipManager.GetUltraToolTip"/>.</summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class UltraToolTipInfo
	{
		private UltraToolTipManager manager;
		private Control control;
		private string toolTipText;

		internal UltraToolTipInfo( UltraToolTipManager manager, Control control )
		{
			this.manager = manager;
			this.control = control;
		}

		internal Control Control
		{
			get { return this.control; }
		}

		/// <summary>The text shown while the mouse rests over the control.</summary>
		[DefaultValue( null )]
		public string ToolTipText
		{
			get { return this.toolTipText; }
			set
			{
				this.toolTipText = value;
				this.manager.OnToolTipInfoChanged( this );
			}
		}
	}
}
