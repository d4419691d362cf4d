using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Layout;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Lays out the controls of its <see cref="ContainerControl"/> with a
	/// <see cref="GridBagLayoutManager"/>: each control given a <see cref="GridBagConstraint"/>
	/// takes a cell, sized from its preferred size, and the controls are laid out again whenever
	/// the container lays out (as when it is resized). Between BeginInit and EndInit nothing is
	/// laid out.
	/// </summary>
	[ToolboxItem( true )]
	public class UltraGridBagLayoutManager : Component, ISupportInitialize, ILayoutContainer
	{
		private GridBagLayoutManager layoutManager = new GridBagLayoutManager();
		private Dictionary<Control, ControlLayoutItem> items = new Dictionary<Control, ControlLayoutItem>();
		private Control containerControl;
		private bool initializing;
		private bool layingOut;

		/// <summary>Creates a layout manager.</summary>
		public UltraGridBagLayoutManager()
		{
		}

		/// <summary>Creates a layout manager in the container (disposed with it).</summary>
		public UltraGridBagLayoutManager( IContainer container )
			: this()
		{
			if ( null != container )
				container.Add( this );
		}

		/// <summary>The control whose child controls are laid out.</summary>
		[DefaultValue( null )]
		public Control ContainerControl
		{
			get { return this.containerControl; }
			set
			{
				if ( value == this.containerControl )
					return;

				if ( null != this.containerControl )
				{
					this.containerControl.Layout -= new LayoutEventHandler( this.OnContainerLayout );
					this.containerControl.ControlRemoved -= new ControlEventHandler( this.OnContainerControlRemoved );
				}

				this.containerControl = value;

				if ( null != this.containerControl )
				{
					this.containerControl.Layout += new LayoutEventHandler( this.OnContainerLayout );
					this.containerControl.ControlRemoved += new ControlEventHandler( this.OnContainerControlRemoved );
				}

				this.LayoutControls();
			}
		}

		/// <summary>Gives the control its cell constraint (it takes the cell after the controls given one before it).</summary>
		public void SetGridBagConstraint( Control control, GridBagConstraint constraint )
		{
			this.layoutManager.LayoutItems.Add( this.GetItem( control ), constraint );
			this.LayoutControls();
		}

		/// <summary>Sets the size the control's cell starts from.</summary>
		public void SetPreferredSize( Control control, Size preferredSize )
		{
			this.GetItem( control ).preferredSize = preferredSize;
			this.LayoutControls();
		}

		void ISupportInitialize.BeginInit()
		{
			this.initializing = true;
		}

		void ISupportInitialize.EndInit()
		{
			this.initializing = false;
			this.LayoutControls();
		}

		Rectangle ILayoutContainer.GetBounds( object containerContext )
		{
			return this.containerControl.DisplayRectangle;
		}

		void ILayoutContainer.PositionItem( ILayoutItem item, Rectangle itemBounds, object containerContext )
		{
			( (ControlLayoutItem)item ).control.Bounds = itemBounds;
		}

		/// <summary>Unhooks the container.</summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
				this.ContainerControl = null;

			base.Dispose( disposing );
		}

		private ControlLayoutItem GetItem( Control control )
		{
			if ( null == control )
				throw new ArgumentNullException( "control" );

			ControlLayoutItem item;
			if ( false == this.items.TryGetValue( control, out item ) )
			{
				item = new ControlLayoutItem( this, control );
				this.items.Add( control, item );
			}
			return item;
		}

		private void LayoutControls()
		{
			if ( this.initializing || this.layingOut || null == this.containerControl )
				return;

			this.layingOut = true;
			try
			{
				this.layoutManager.LayoutContainer( this, null );
			}
			finally
			{
				this.layingOut = false;
			}
		}

		private void OnContainerLayout( object sender, LayoutEventArgs e )
		{
			this.LayoutControls();
		}

		private void OnContainerControlRemoved( object sender, ControlEventArgs e )
		{
			ControlLayoutItem item;
			if ( this.items.TryGetValue( e.Control, out item ) )
			{
				this.items.Remove( e.Control );
				this.layoutManager.LayoutItems.Remove( item );
			}
		}

		#region ControlLayoutItem
		private class ControlLayoutItem : ILayoutItem
		{
			internal readonly Control control;
			internal Size? preferredSize;
			private UltraGridBagLayoutManager manager;

			internal ControlLayoutItem( UltraGridBagLayoutManager manager, Control control )
			{
				this.manager = manager;
				this.control = control;
			}

			public Size MinimumSize
			{
				get { return this.control.MinimumSize; }
			}

			public Size PreferredSize
			{
				get
				{
					// Without a preferred size set, the size the control had when first laid out.
					if ( null == this.preferredSize )
						this.preferredSize = this.control.Size;
					return this.preferredSize.Value;
				}
			}

			public bool IsVisible
			{
				// A control of a container not yet shown reads as hidden, so it counts as shown
				// until its container is.
				get { return this.control.Parent == this.manager.containerControl && ( this.control.Visible || false == this.manager.containerControl.Visible ); }
			}
		}
		#endregion //ControlLayoutItem
	}
}
