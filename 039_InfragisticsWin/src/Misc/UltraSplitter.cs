using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A bar docked beside a control docked on the same side; dragging the bar (through its
	/// <see cref="UltraSplitterUIElement"/>) resizes that neighbour, within the room its
	/// container leaves. <see cref="Collapsed"/> hides the neighbour, and expanding gives it back
	/// the <see cref="RestoreExtent"/>.
	/// </summary>
	[ToolboxItem( true )]
	public class UltraSplitter : UltraControlBase, ISplitterOwner
	{
		private SplitterControlUIElement controlElement;
		private int restoreExtent;
		private bool collapsed;
		private Control collapsedTarget;

		/// <summary>Creates a splitter docked on the left.</summary>
		public UltraSplitter()
		{
			this.SetStyle( ControlStyles.Selectable, false );
			this.TabStop = false;
			this.Dock = DockStyle.Left;
			this.Size = new Size( 6, 6 );
		}

		/// <summary>The control's main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new SplitterControlUIElement( this );
				return this.controlElement;
			}
		}

		/// <summary>The extent the neighbour gets back when the splitter is expanded.</summary>
		[DefaultValue( 0 )]
		public int RestoreExtent
		{
			get { return this.restoreExtent; }
			set { this.restoreExtent = value; }
		}

		/// <summary>True while the neighbour is collapsed.</summary>
		[DefaultValue( false )]
		public bool Collapsed
		{
			get { return this.collapsed; }
			set
			{
				if ( value != this.collapsed )
					( (ISplitterOwner)this ).Toggle();
			}
		}

		private bool IsVertical
		{
			get { return this.Dock == DockStyle.Left || this.Dock == DockStyle.Right; }
		}

		protected override void OnDockChanged( EventArgs e )
		{
			base.OnDockChanged( e );
			this.Cursor = this.IsVertical ? Cursors.VSplit : Cursors.HSplit;
		}

		/// <summary>
		/// The sibling docked on the splitter's side whose edge meets the splitter's; while collapsed,
		/// the neighbour hidden by the collapse.
		/// </summary>
		private Control TargetControl
		{
			get
			{
				if ( null == this.Parent )
					return null;

				if ( this.collapsed && null != this.collapsedTarget )
					return this.collapsedTarget;

				foreach ( Control sibling in this.Parent.Controls )
				{
					if ( sibling == this || sibling.Dock != this.Dock || false == sibling.Visible && false == this.collapsed )
						continue;

					switch ( this.Dock )
					{
						case DockStyle.Left: if ( sibling.Right == this.Left ) return sibling; break;
						case DockStyle.Right: if ( sibling.Left == this.Right ) return sibling; break;
						case DockStyle.Top: if ( sibling.Bottom == this.Top ) return sibling; break;
						case DockStyle.Bottom: if ( sibling.Top == this.Bottom ) return sibling; break;
					}
				}

				return null;
			}
		}

		private static int Extent( Control control, bool vertical )
		{
			return vertical ? control.Width : control.Height;
		}

		#region ISplitterOwner

		DockStyle ISplitterOwner.SplitterDock
		{
			get { return this.Dock; }
		}

		UIElementButtonStyle ISplitterOwner.SplitterButtonStyle
		{
			get { return UIElementButtonStyle.Default; }
		}

		Infragistics.Win.AppStyling.UIRole ISplitterOwner.SplitterButtonElementUIRole
		{
			get { return null; }
		}

		void ISplitterOwner.Toggle()
		{
			Control target = this.TargetControl;
			this.collapsed = !this.collapsed;

			if ( null == target )
				return;

			if ( this.collapsed )
			{
				this.restoreExtent = Extent( target, this.IsVertical );
				this.collapsedTarget = target;
				target.Visible = false;
			}
			else
			{
				target.Visible = true;
				this.collapsedTarget = null;
				( (ISplitterOwner)this ).SetTargetExtent( this.restoreExtent );
			}
		}

		void ISplitterOwner.ResolveButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIElementButtonState buttonState )
		{
		}

		int ISplitterOwner.MinExtent
		{
			get { return 0; }
		}

		/// <summary>The target's extent plus the room its container has left on the splitter's axis.</summary>
		int ISplitterOwner.MaxExtent
		{
			get
			{
				Control target = this.TargetControl;
				if ( null == target )
					return 0;

				bool vertical = this.IsVertical;
				int room = ( vertical ? this.Parent.ClientSize.Width : this.Parent.ClientSize.Height ) - ( vertical ? this.Parent.Padding.Horizontal : this.Parent.Padding.Vertical );

				foreach ( Control sibling in this.Parent.Controls )
				{
					if ( false == sibling.Visible || sibling.Dock == DockStyle.Fill || sibling.Dock == DockStyle.None )
						continue;

					if ( vertical == ( sibling.Dock == DockStyle.Left || sibling.Dock == DockStyle.Right ) )
						room -= Extent( sibling, vertical );
				}

				return Extent( target, vertical ) + Math.Max( 0, room );
			}
		}

		Color ISplitterOwner.DragIndicatorColor
		{
			get { return SystemColors.ControlDark; }
		}

		double ISplitterOwner.DragIndicatorOpacity
		{
			get { return 0.5; }
		}

		int ISplitterOwner.GetTargetExtent()
		{
			Control target = this.TargetControl;
			return null == target ? 0 : Extent( target, this.IsVertical );
		}

		void ISplitterOwner.SetTargetExtent( int extent )
		{
			Control target = this.TargetControl;
			if ( null == target )
				return;

			if ( this.IsVertical )
				target.Width = extent;
			else
				target.Height = extent;
		}

		void ISplitterOwner.OnSplitterDragStart( UltraSplitterUIElement.UltraSplitterUIElementDragStartInfo info )
		{
		}

		void ISplitterOwner.OnSplitterDragging( UltraSplitterUIElement.UltraSplitterUIElementDraggingInfo info )
		{
		}

		void ISplitterOwner.OnSplitterDragCompleted( UltraSplitterUIElement.UltraSplitterUIElementDragCompletedInfo info )
		{
		}

		void ISplitterOwner.OnSplitterDragCancelled( UltraSplitterUIElement.UltraSplitterUIElementDragCancelledInfo info )
		{
		}

		#endregion ISplitterOwner

		/// <summary>The splitter's element: the control's colors and the bar that is dragged.</summary>
		private class SplitterControlUIElement : ControlUIElementBase
		{
			private UltraSplitterUIElement bar;

			internal SplitterControlUIElement( UltraSplitter splitter ) : base( splitter, splitter ) { }

			protected override void PositionChildElements()
			{
				if ( null == this.bar )
					this.bar = new UltraSplitterUIElement( this, (UltraSplitter)this.Control );

				this.bar.Rect = this.Rect;
				this.ChildElements.Clear();
				this.ChildElements.Add( this.bar );
			}
		}
	}
}
