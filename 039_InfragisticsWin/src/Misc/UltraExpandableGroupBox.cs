using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A group box whose header carries an expansion indicator at its far end: clicking it (or setting
	/// <see cref="Expanded"/>) collapses the box to its header, hiding its
	/// <see cref="UltraExpandableGroupBoxPanel"/>, and expands it back to the height it had.
	/// <see cref="ExpandedStateChanged"/> is raised after each change.
	/// </summary>
	[ToolboxItem( true )]
	public class UltraExpandableGroupBox : UltraGroupBox
	{
		private bool expanded = true;
		private Size expandedSize;
		private GroupBoxExpansionIndicator expansionIndicator = GroupBoxExpansionIndicator.Default;

		/// <summary>Raised after the box has collapsed or expanded.</summary>
		public event EventHandler ExpandedStateChanged;

		/// <summary>True while the box shows its content; false when only the header shows.</summary>
		[DefaultValue( true )]
		public bool Expanded
		{
			get { return this.expanded; }
			set
			{
				if ( value == this.expanded )
					return;

				this.expanded = value;

				if ( value )
					this.Size = this.expandedSize;
				else
				{
					this.expandedSize = this.Size;
					this.Height = this.HeaderHeight + 1;
				}

				foreach ( Control control in this.Controls )
				{
					if ( control is UltraExpandableGroupBoxPanel )
						control.Visible = value;
				}

				this.OnContentAreaChanged();
				this.OnExpandedStateChanged( EventArgs.Empty );
			}
		}

		/// <summary>The size of the box while expanded (kept while it is collapsed).</summary>
		public Size ExpandedSize
		{
			get { return this.expanded ? this.Size : this.expandedSize; }
			set
			{
				this.expandedSize = value;
				if ( this.expanded )
					this.Size = value;
			}
		}

		/// <summary>Raises <see cref="ExpandedStateChanged"/>.</summary>
		protected virtual void OnExpandedStateChanged( EventArgs e )
		{
			EventHandler handler = this.ExpandedStateChanged;
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>Whether the header shows the expansion indicator; Default shows it at the far end.</summary>
		[DefaultValue( GroupBoxExpansionIndicator.Default )]
		public GroupBoxExpansionIndicator ExpansionIndicator
		{
			get { return this.expansionIndicator; }
			set
			{
				this.expansionIndicator = value;
				this.OnContentAreaChanged();
			}
		}

		internal GroupBoxExpansionIndicator ExpansionIndicatorResolved
		{
			get { return this.expansionIndicator == GroupBoxExpansionIndicator.Default ? GroupBoxExpansionIndicator.Far : this.expansionIndicator; }
		}

		internal override bool ShowsExpansionIndicator
		{
			get { return this.ExpansionIndicatorResolved != GroupBoxExpansionIndicator.None; }
		}
	}

	/// <summary>The box drawn in an expandable group box's header: a minus while expanded, a plus while collapsed; a click toggles.</summary>
	public class GroupBoxExpansionIndicatorUIElement : UIElement
	{
		/// <summary>Creates the indicator.</summary>
		public GroupBoxExpansionIndicatorUIElement( UIElement parent ) : base( parent ) { }

		private UltraExpandableGroupBox GroupBox
		{
			get { return (UltraExpandableGroupBox)this.Control; }
		}

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left )
				return false;

			this.GroupBox.Expanded = !this.GroupBox.Expanded;
			return true;
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			if ( rect.Width < 5 || rect.Height < 5 )
				return;

			Color color = drawParams.AppearanceData.ForeColor;
			using ( Pen pen = new Pen( color.IsEmpty ? SystemColors.ControlText : color ) )
			{
				Graphics g = drawParams.Graphics;
				g.DrawRectangle( pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1 );

				int midX = rect.X + ( rect.Width - 1 ) / 2;
				int midY = rect.Y + ( rect.Height - 1 ) / 2;
				g.DrawLine( pen, rect.X + 2, midY, rect.Right - 3, midY );

				if ( false == this.GroupBox.Expanded )
					g.DrawLine( pen, midX, rect.Y + 2, midX, rect.Bottom - 3 );
			}
		}
	}

	/// <summary>The container of an <see cref="UltraExpandableGroupBox"/>'s content: it fills the content area and hides while the box is collapsed.</summary>
	[ToolboxItem( false )]
	public class UltraExpandableGroupBoxPanel : Panel
	{
		/// <summary>Creates a panel that fills its group box's content area.</summary>
		public UltraExpandableGroupBoxPanel()
		{
			this.Dock = DockStyle.Fill;
		}
	}
}
