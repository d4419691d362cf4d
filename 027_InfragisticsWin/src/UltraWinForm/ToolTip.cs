using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	/// <summary>The look of a tool tip (<see cref="Infragistics.Win.ToolTip"/>, the Misc controls' tool tips).</summary>
	public enum ToolTipDisplayStyle
	{
		/// <summary>The standard rectangle.</summary>
		Standard,
		/// <summary>A balloon.</summary>
		BalloonTip,
		/// <summary>The Office 2007 look.</summary>
		Office2007,
		/// <summary>The Office 2013 look.</summary>
		Office2013,
	}
}

namespace Infragistics.Win.UltraWinForm
{

	/// <summary>The border of a <see cref="ToolTip"/>.</summary>
	public enum ToolTipBorderStyle
	{
		/// <summary>The display style's border.</summary>
		Default,
		/// <summary>A raised border.</summary>
		Raised,
	}

	/// <summary>How the text of a <see cref="ToolTip"/> is read.</summary>
	public enum ToolTipTextStyle
	{
		/// <summary>Plain text, shown as it is.</summary>
		Raw,
		/// <summary>Formatted text.</summary>
		Formatted,
	}
}

namespace Infragistics.Win
{
	using Infragistics.Win.UltraWinForm;

	/// <summary>
	/// A tool tip a component shows at a screen point on request (not tied to a control's
	/// hovering): the text and title, shown over the owner form until hidden. (Files of
	/// Infragistics.Win.* namespaces that mean System.Windows.Forms.ToolTip name it by an alias
	/// inside their namespace declaration.)
	/// </summary>
	public partial class ToolTip : IDisposable
	{
		private readonly System.Windows.Forms.ToolTip tip = new System.Windows.Forms.ToolTip();
		private Control owner;
		private readonly ComponentRole componentRole;

		/// <summary>Creates a tool tip shown over the given control, styled by the given role.</summary>
		public ToolTip( Control owner, ComponentRole componentRole )
		{
			this.owner = owner;
			this.componentRole = componentRole;
			this.tip.ShowAlways = true;
		}

		/// <summary>The control the tip is shown over.</summary>
		public Control Owner { get { return this.owner; } set { this.owner = value; } }

		/// <summary>The text.</summary>
		public string ToolTipText { get; set; }

		/// <summary>The title shown above the text.</summary>
		public string ToolTipTitle { get; set; }

		/// <summary>How the text is read.</summary>
		public ToolTipTextStyle ToolTipTextStyle { get; set; }

		/// <summary>The look.</summary>
		public ToolTipDisplayStyle DisplayStyle { get; set; }

		/// <summary>The border.</summary>
		public ToolTipBorderStyle BorderStyle { get; set; }

		/// <summary>Extra space right of the text, in pixels.</summary>
		public int RightMargin { get; set; }

		/// <summary>The font of the text.</summary>
		public Font Font { get; set; }

		/// <summary>Milliseconds before the tip shows.</summary>
		public int InitialDelay { get { return this.tip.InitialDelay; } set { this.tip.InitialDelay = value; } }

		/// <summary>Milliseconds the tip stays; 0 keeps it until hidden.</summary>
		public int AutoPopDelay { get; set; }

		/// <summary>Shows the tip below the mouse pointer.</summary>
		public void Show()
		{
			Point point = Cursor.Position;
			point.Y += null != Cursor.Current ? Cursor.Current.Size.Height / 2 : SystemInformation.CursorSize.Height / 2;
			this.Show( point, 0, false, true, true, Rectangle.Empty, false, false );
		}

		/// <summary>Shows the tip at the screen point.</summary>
		public void Show( Point screenPoint, int delay, bool activate, bool adjustToScreen, bool hideOnMouseLeave, Rectangle exclusionRect, bool aboveExclusionRect, bool leftOfExclusionRect )
		{
			this.Show( screenPoint, delay, activate, adjustToScreen, hideOnMouseLeave, exclusionRect, aboveExclusionRect, leftOfExclusionRect, false );
		}

		/// <summary>Shows the tip at the screen point (below the exclusion rectangle when one is given).</summary>
		public void Show( Point screenPoint, int delay, bool activate, bool adjustToScreen, bool hideOnMouseLeave, Rectangle exclusionRect, bool aboveExclusionRect, bool leftOfExclusionRect, bool usePointAsIs )
		{
			if ( null == this.owner || this.owner.IsDisposed || !this.owner.IsHandleCreated )
				return;

			if ( !exclusionRect.IsEmpty )
				screenPoint = new Point( exclusionRect.Left, exclusionRect.Bottom );

			this.tip.ToolTipTitle = this.ToolTipTitle ?? string.Empty;
			this.tip.IsBalloon = this.DisplayStyle == ToolTipDisplayStyle.BalloonTip;

			Point clientPoint = this.owner.PointToClient( screenPoint );
			string text = string.IsNullOrEmpty( this.ToolTipText ) ? this.ToolTipTitle : this.ToolTipText;
			if ( this.AutoPopDelay > 0 )
				this.tip.Show( text, this.owner, clientPoint, this.AutoPopDelay );
			else
				this.tip.Show( text, this.owner, clientPoint );
		}

		/// <summary>Hides the tip.</summary>
		public void Hide()
		{
			if ( null != this.owner && !this.owner.IsDisposed )
				this.tip.Hide( this.owner );
		}

		/// <summary>Releases the tip.</summary>
		public void Dispose()
		{
			this.tip.Dispose();
			this.owner = null;
		}
	}
}
