using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Infragistics.UltraChart.Design
{
	/// <summary>
	/// Summary description for ColorRange.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class ColorRange : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent sets the default size to 160 by 32 and attaches the Paint handler.
		/// </summary>
		public ColorRange()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		// maintain a public Start Color
		private Color _start;
		/// <summary>
		/// Both colours default to Color.Empty until set. Setting either one only stores the value
		/// and does not invalidate the control.
		/// </summary>
		public Color StartColor
		{
			get 
			{
				return _start;
			}
			set
			{
				_start = value;
			}
		}

		// maintain a public EndColor
		private Color _end;
		public Color EndColor
		{
			get 
			{
				return _end;
			}
			set
			{
				_end = value;
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// ColorRange
			// 
			this.Name = "ColorRange";
			this.Size = new System.Drawing.Size(160, 32);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ColorRange_Paint);
		}
		#endregion

		private void ColorRange_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}
	}
}
