using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.AppStylistSupport
{
	/// <summary>
	/// The editor of the object selected in the role explorer, in the selected style set: a
	/// role's appearance for the chosen state (the states its definition offers), or a component
	/// role's settings; above them a preview of the appearance. Every change is a change of the
	/// library.
	/// </summary>
	public class RolePropertyEditor : UserControl
	{
		private const int PreviewHeight = 28;

		private readonly Infragistics.Win.AppStyling.Runtime.AppStylistSupport support;
		private readonly Panel preview = new Panel();
		private readonly ComboBox stateList = new ComboBox();
		private readonly PropertyGrid grid = new PropertyGrid();
		private StyleSet styleSet;
		private string objectName = string.Empty;
		private Appearance editedAppearance;
		private bool filling;

		internal RolePropertyEditor( Infragistics.Win.AppStyling.Runtime.AppStylistSupport support )
		{
			this.support = support;

			this.grid.Dock = DockStyle.Fill;
			this.grid.ToolbarVisible = false;
			this.grid.PropertyValueChanged += new PropertyValueChangedEventHandler( this.OnGridPropertyValueChanged );

			this.stateList.Dock = DockStyle.Top;
			this.stateList.DropDownStyle = ComboBoxStyle.DropDownList;
			this.stateList.SelectedIndexChanged += new EventHandler( this.OnStateChanged );

			this.preview.Dock = DockStyle.Top;
			this.preview.Height = PreviewHeight;
			this.preview.Paint += new PaintEventHandler( this.OnPreviewPaint );

			this.Controls.Add( this.grid );
			this.Controls.Add( this.stateList );
			this.Controls.Add( this.preview );
		}

		/// <summary>The property grid the selected object is edited in.</summary>
		public PropertyGrid Grid { get { return this.grid; } }

		/// <summary>The state whose appearance is edited.</summary>
		public RoleState SelectedState
		{
			get { return this.stateList.SelectedIndex >= 0 ? (RoleState)this.stateList.SelectedItem : RoleState.Normal; }
			set { this.stateList.SelectedItem = value; }
		}

		/// <summary>Whether the preview of the appearance shows above the editor.</summary>
		public bool PreviewChunkVisibleInRoleEditor
		{
			get { return this.preview.Visible; }
			set { this.preview.Visible = value; }
		}

		/// <summary>The height that shows the preview, the state list and every row of the grid, at the current width.</summary>
		public Size GetPreferredSize()
		{
			int rows = null != this.grid.SelectedObject ? System.ComponentModel.TypeDescriptor.GetProperties( this.grid.SelectedObject ).Count : 0;
			int height = ( this.preview.Visible ? this.preview.Height : 0 ) + this.stateList.Height + ( rows + 2 ) * ( this.Font.Height + 4 );
			return new Size( this.Width, height );
		}

		/// <summary>Shows the object of the given name in the style set: a component role's settings, or a role's appearances.</summary>
		internal void SelectObject( StyleSet styleSet, string objectName )
		{
			this.styleSet = styleSet;
			this.objectName = objectName ?? string.Empty;

			this.filling = true;
			try
			{
				this.stateList.Items.Clear();
				if ( null != styleSet && this.objectName.Length > 0 && !this.IsComponentRole( this.objectName ) )
				{
					RoleState states = RoleState.Normal;
					Type componentType = this.support.RoleExplorer.GetComponentType( this.objectName );
					UIRoleDefinition definition = null != componentType ? StyleManager.GetRoleDefinition( componentType, this.objectName ) : null;
					if ( null != definition )
						states = definition.States;

					this.stateList.Items.Add( RoleState.Normal );
					foreach ( RoleState state in Enum.GetValues( typeof( RoleState ) ) )
					{
						if ( state != RoleState.Normal && 0 != ( states & state ) )
							this.stateList.Items.Add( state );
					}
					this.stateList.SelectedIndex = 0;
				}
			}
			finally
			{
				this.filling = false;
			}

			this.ShowSelected();
		}

		private bool IsComponentRole( string name )
		{
			foreach ( Type type in StyleManager.RegisteredTypes )
			{
				ComponentRoleDefinition definition = StyleManager.GetComponentRoleDefinition( type );
				if ( null != definition && definition.Name == name )
					return true;
			}

			return false;
		}

		private void ShowSelected()
		{
			if ( null != this.editedAppearance )
				this.editedAppearance.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.OnAppearanceChanged );
			this.editedAppearance = null;

			object selected = null;
			if ( null != this.styleSet && this.objectName.Length > 0 )
			{
				if ( this.IsComponentRole( this.objectName ) )
					selected = this.styleSet.GetComponentRole( this.objectName, true );
				else
				{
					this.editedAppearance = this.styleSet.GetRole( this.objectName, true ).GetAppearance( this.SelectedState );
					this.editedAppearance.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.OnAppearanceChanged );
					selected = this.editedAppearance;
				}
			}

			this.grid.SelectedObject = selected;
			this.preview.Invalidate();
		}

		private void OnStateChanged( object sender, EventArgs e )
		{
			if ( !this.filling )
				this.ShowSelected();
		}

		// An appearance notifies every change of its own, whether made in the grid or through its properties.
		private void OnAppearanceChanged( PropChangeInfo propChange )
		{
			this.preview.Invalidate();
			this.support.OnStyleChanged();
		}

		// Changes of a component role's settings come only through the grid.
		private void OnGridPropertyValueChanged( object sender, PropertyValueChangedEventArgs e )
		{
			if ( null == this.editedAppearance )
				this.support.OnStyleChanged();
		}

		private void OnPreviewPaint( object sender, PaintEventArgs e )
		{
			if ( null == this.editedAppearance )
				return;

			AppearanceData data = this.editedAppearance.Data;
			Color back = data.BackColor.IsEmpty ? SystemColors.Control : data.BackColor;
			Color fore = data.ForeColor.IsEmpty ? SystemColors.ControlText : data.ForeColor;
			Rectangle rect = this.preview.ClientRectangle;
			rect.Inflate( -4, -4 );

			using ( SolidBrush brush = new SolidBrush( back ) )
				e.Graphics.FillRectangle( brush, rect );
			if ( !data.BorderColor.IsEmpty )
			{
				using ( Pen pen = new Pen( data.BorderColor ) )
					e.Graphics.DrawRectangle( pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1 );
			}
			using ( Font font = data.CreateFont( this.Font ) )
				TextRenderer.DrawText( e.Graphics, this.objectName, font, rect, fore, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter );
		}
	}
}
