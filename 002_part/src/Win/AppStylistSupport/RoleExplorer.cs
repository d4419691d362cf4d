using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.AppStylistSupport
{
	/// <summary>
	/// The tree of the components registered with the StyleManager (by their component role
	/// name) and under each the roles of its elements; selecting a node selects that component
	/// role or role in the engine, and so in the property editor.
	/// </summary>
	public class RoleExplorer : TreeView
	{
		private readonly Infragistics.Win.AppStyling.Runtime.AppStylistSupport support;
		private bool selecting;

		internal RoleExplorer( Infragistics.Win.AppStyling.Runtime.AppStylistSupport support )
		{
			this.support = support;
			this.HideSelection = false;
		}

		/// <summary>Lists the registered components and their roles again.</summary>
		public void RefreshRoles()
		{
			SortedDictionary<string, ComponentRoleDefinition> components = new SortedDictionary<string, ComponentRoleDefinition>( StringComparer.OrdinalIgnoreCase );
			foreach ( Type type in StyleManager.RegisteredTypes )
			{
				ComponentRoleDefinition definition = StyleManager.GetComponentRoleDefinition( type );
				if ( null != definition )
					components[ definition.Name ] = definition;
			}

			this.BeginUpdate();
			try
			{
				this.Nodes.Clear();
				foreach ( ComponentRoleDefinition component in components.Values )
				{
					TreeNode componentNode = this.Nodes.Add( component.Name, component.Name );
					componentNode.Tag = component;
					foreach ( string role in component.RelatedRoles )
						componentNode.Nodes.Add( role, role ).Tag = role;
				}

				this.ExpandAll();
			}
			finally
			{
				this.EndUpdate();
			}

			this.SelectObject( this.support.SelectedObjectName );
		}

		/// <summary>The component type the role (or component role) of the given name belongs to; null when none lists it.</summary>
		internal Type GetComponentType( string objectName )
		{
			foreach ( Type type in StyleManager.RegisteredTypes )
			{
				ComponentRoleDefinition definition = StyleManager.GetComponentRoleDefinition( type );
				if ( null != definition && ( definition.Name == objectName || Array.IndexOf( definition.RelatedRoles, objectName ) >= 0 ) )
					return type;
			}

			return null;
		}

		internal void SelectObject( string objectName )
		{
			TreeNode found = null;
			foreach ( TreeNode componentNode in this.Nodes )
			{
				if ( componentNode.Text == objectName )
					found = componentNode;

				foreach ( TreeNode roleNode in componentNode.Nodes )
				{
					if ( null == found && roleNode.Text == objectName )
						found = roleNode;
				}
			}

			this.selecting = true;
			try
			{
				this.SelectedNode = found;
			}
			finally
			{
				this.selecting = false;
			}
		}

		/// <summary>Selects the node's component role or role in the engine.</summary>
		protected override void OnAfterSelect( TreeViewEventArgs e )
		{
			base.OnAfterSelect( e );

			if ( !this.selecting && null != e.Node )
				this.support.SelectedObjectName = e.Node.Text;
		}

		/// <summary>Lists the roles when the explorer is first shown.</summary>
		protected override void OnHandleCreated( EventArgs e )
		{
			base.OnHandleCreated( e );
			this.RefreshRoles();
		}
	}
}
