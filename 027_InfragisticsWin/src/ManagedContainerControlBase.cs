using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Base of the container controls that a component creates and manages on a form (the dock
	/// manager's docking areas, tab areas and windows): the owning component, the main element that
	/// draws the control, and the handler for the change notices of the owner's sub-objects.
	/// </summary>
	[ToolboxItem( false )]
	public abstract class ManagedContainerControlBase : ContainerControl
	{
		private object owner;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;

		/// <summary>
		/// Initializes a new <see cref="ManagedContainerControlBase"/>.
		/// </summary>
		protected ManagedContainerControlBase()
		{
			this.SetStyle( ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true );
		}

		/// <summary>The main element of the control; it draws the control and takes its mouse input.</summary>
		protected abstract ControlUIElementBase ControlUIElement
		{
			get;
		}

		/// <summary>The component that manages this control.</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public object Owner
		{
			get { return this.owner; }
			set
			{
				if ( this.owner == value )
					return;

				this.owner = value;
				this.OwnerChanged();
			}
		}

		/// <summary>Invoked when <see cref="Owner"/> has changed.</summary>
		protected virtual void OwnerChanged()
		{
		}

		/// <summary>The handler to hook to the SubObjectPropChanged event of the sub-objects shown by the control.</summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		/// <summary>Called when a property of a sub-object shown by the control changes.</summary>
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
		}

		/// <summary>Draws the control through its main element.</summary>
		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );

			ControlUIElementBase element = this.ControlUIElement;

			if ( null == element )
				return;

			if ( element.Rect != this.ClientRectangle )
				element.Rect = this.ClientRectangle;

			element.Draw( e.Graphics, e.ClipRectangle, false, AlphaBlendMode.Optimized );
		}
	}
}
