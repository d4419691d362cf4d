using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinRadialMenu
{
	/// <summary>
	/// A round menu shown around a point: its tools sit in a ring of wedges around a centre
	/// button. Clicking a tool raises <see cref="ToolClick"/>; a plain tool then closes the menu, a
	/// <see cref="RadialMenuNumericTool"/> opens its value arc, where the angle clicked or dragged
	/// to sets the tool's value. The centre button goes back from the arc to the tools, or closes
	/// the menu.
	/// </summary>
	[ToolboxItem( true )]
	public class UltraRadialMenu : Component
	{
		private readonly RadialMenuToolsCollection tools;
		private RadialMenuForm form;
		private RadialMenuNumericTool openNumericTool;
		private ComponentRole componentRole;
		private int diameter = 200;

		/// <summary>Raised when a tool is clicked.</summary>
		public event RadialMenuToolClickEventHandler ToolClick;

		/// <summary>Raised when the menu has closed.</summary>
		public event EventHandler Closed;

		/// <summary>Creates a menu with no tools.</summary>
		public UltraRadialMenu()
		{
			this.tools = new RadialMenuToolsCollection( this );
		}

		/// <summary>Creates a menu in the container.</summary>
		public UltraRadialMenu( IContainer container ) : this()
		{
			if ( null != container )
				container.Add( this );
		}

		/// <summary>The tools in the ring, clockwise from the top.</summary>
		public RadialMenuToolsCollection Tools
		{
			get { return this.tools; }
		}

		/// <summary>The width and height of the menu's circle.</summary>
		[DefaultValue( 200 )]
		public int Diameter
		{
			get { return this.diameter; }
			set
			{
				if ( value < 60 )
					throw new ArgumentOutOfRangeException( "value" );

				this.diameter = value;
			}
		}

		/// <summary>True while the menu is shown.</summary>
		public bool IsOpen
		{
			get { return null != this.form && this.form.Visible; }
		}

		/// <summary>The numeric tool whose value arc is shown, or null while the ring of tools is shown.</summary>
		public RadialMenuNumericTool OpenNumericTool
		{
			get { return this.openNumericTool; }
		}

		/// <summary>The application styling role of the menu.</summary>
		internal ComponentRole ComponentRole
		{
			get
			{
				if ( null == this.componentRole )
					this.componentRole = new ComponentRole( this, "UltraRadialMenu" );

				return this.componentRole;
			}
		}

		/// <summary>The window the menu is shown in while it is open.</summary>
		internal RadialMenuForm Form
		{
			get { return this.form; }
		}

		/// <summary>Shows the menu centred on the point (screen coordinates) over the owner's form.</summary>
		public void Show( Control owner, Point screenLocation )
		{
			this.Close();

			this.openNumericTool = null;
			this.form = new RadialMenuForm( this );
			this.form.Bounds = new Rectangle( screenLocation.X - this.diameter / 2, screenLocation.Y - this.diameter / 2, this.diameter, this.diameter );
			this.form.FormClosed += this.OnFormClosed;

			Form ownerForm = null != owner ? owner.FindForm() : null;
			if ( null != ownerForm )
				this.form.Show( ownerForm );
			else
				this.form.Show();
		}

		/// <summary>Closes the menu if it is open.</summary>
		public void Close()
		{
			RadialMenuForm closing = this.form;
			if ( null == closing )
				return;

			closing.Close();
		}

		private void OnFormClosed( object sender, FormClosedEventArgs e )
		{
			RadialMenuForm closed = (RadialMenuForm)sender;
			closed.FormClosed -= this.OnFormClosed;
			if ( closed != this.form )
				return;

			this.form = null;
			this.openNumericTool = null;
			closed.Dispose();

			if ( null != this.Closed )
				this.Closed( this, EventArgs.Empty );
		}

		/// <summary>
		/// A tool was clicked: raises <see cref="ToolClick"/>, then opens a numeric tool's arc or
		/// closes the menu.
		/// </summary>
		internal void OnToolClicked( RadialMenuTool tool )
		{
			if ( !tool.Enabled )
				return;

			this.OnToolClick( new RadialMenuToolClickEventArgs( tool ) );

			RadialMenuNumericTool numericTool = tool as RadialMenuNumericTool;
			if ( null != numericTool )
			{
				this.openNumericTool = numericTool;
				this.DirtyMenu();
			}
			else
				this.Close();
		}

		/// <summary>The centre was clicked: back from a value arc to the tools, else closes the menu.</summary>
		internal void OnCenterClicked()
		{
			if ( null != this.openNumericTool )
			{
				this.openNumericTool = null;
				this.DirtyMenu();
			}
			else
				this.Close();
		}

		/// <summary>Raises <see cref="ToolClick"/>.</summary>
		protected virtual void OnToolClick( RadialMenuToolClickEventArgs e )
		{
			if ( null != this.ToolClick )
				this.ToolClick( this, e );
		}

		/// <summary>The tools or a tool changed: the open menu lays out and paints again.</summary>
		internal void DirtyMenu()
		{
			if ( null != this.form )
				this.form.MainElement.DirtyChildElements();
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				this.Close();
				if ( null != this.componentRole )
					this.componentRole.Dispose();
			}

			base.Dispose( disposing );
		}
	}

	/// <summary>The tools of an <see cref="UltraRadialMenu"/>.</summary>
	public class RadialMenuToolsCollection : Collection<RadialMenuTool>
	{
		private readonly UltraRadialMenu radialMenu;

		internal RadialMenuToolsCollection( UltraRadialMenu radialMenu )
		{
			this.radialMenu = radialMenu;
		}

		/// <summary>The tool with the key, or null.</summary>
		public RadialMenuTool this[ string key ]
		{
			get
			{
				foreach ( RadialMenuTool tool in this )
				{
					if ( string.Equals( tool.Key, key, StringComparison.OrdinalIgnoreCase ) )
						return tool;
				}

				return null;
			}
		}

		protected override void InsertItem( int index, RadialMenuTool item )
		{
			if ( null == item )
				throw new ArgumentNullException( "item" );

			base.InsertItem( index, item );
			item.RadialMenu = this.radialMenu;
			this.radialMenu.DirtyMenu();
		}

		protected override void RemoveItem( int index )
		{
			this[ index ].RadialMenu = null;
			base.RemoveItem( index );
			this.radialMenu.DirtyMenu();
		}

		protected override void SetItem( int index, RadialMenuTool item )
		{
			this[ index ].RadialMenu = null;
			base.SetItem( index, item );
			item.RadialMenu = this.radialMenu;
			this.radialMenu.DirtyMenu();
		}

		protected override void ClearItems()
		{
			foreach ( RadialMenuTool tool in this )
				tool.RadialMenu = null;

			base.ClearItems();
			this.radialMenu.DirtyMenu();
		}
	}

	/// <summary>The tool a <see cref="UltraRadialMenu.ToolClick"/> is about.</summary>
	public class RadialMenuToolClickEventArgs : EventArgs
	{
		private readonly RadialMenuTool tool;

		public RadialMenuToolClickEventArgs( RadialMenuTool tool )
		{
			this.tool = tool;
		}

		/// <summary>The tool clicked.</summary>
		public RadialMenuTool Tool
		{
			get { return this.tool; }
		}
	}

	public delegate void RadialMenuToolClickEventHandler( object sender, RadialMenuToolClickEventArgs e );
}
