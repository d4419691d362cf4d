using System;
using System.Collections.Generic;

namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// A named look in a style library: settings per component role and appearances per role
	/// and state, with the resolution order, flat mode and themes of every component that uses it.
	/// </summary>
	public class StyleSet
	{
		private string name;
		private ResolutionOrder resolutionOrder = ResolutionOrder.Default;
		private DefaultableBoolean useFlatMode = DefaultableBoolean.Default;
		private DefaultableBoolean useOsThemes = DefaultableBoolean.Default;
		private readonly Dictionary<string, UIRoleSettings> roles = new Dictionary<string, UIRoleSettings>();
		private readonly Dictionary<string, ComponentRoleSettings> components = new Dictionary<string, ComponentRoleSettings>();

		/// <summary>Creates an empty style set of the given name.</summary>
		public StyleSet( string name )
		{
			this.name = name;
		}

		/// <summary>The style set's name.</summary>
		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		/// <summary>Whether the style's or the control's values win.</summary>
		public ResolutionOrder ResolutionOrder
		{
			get { return this.resolutionOrder; }
			set { this.resolutionOrder = value; }
		}

		/// <summary>Flat mode for the components.</summary>
		public DefaultableBoolean UseFlatMode
		{
			get { return this.useFlatMode; }
			set { this.useFlatMode = value; }
		}

		/// <summary>Operating system themes for the components.</summary>
		public DefaultableBoolean UseOsThemes
		{
			get { return this.useOsThemes; }
			set { this.useOsThemes = value; }
		}

		/// <summary>The settings of the role of the given name; created when asked to, else null when there are none.</summary>
		public UIRoleSettings GetRole( string roleName, bool create )
		{
			UIRoleSettings role;
			if ( !this.roles.TryGetValue( roleName, out role ) && create )
				this.roles[ roleName ] = role = new UIRoleSettings( roleName );

			return role;
		}

		/// <summary>The settings of the component role of the given name; created when asked to, else null when there are none.</summary>
		public ComponentRoleSettings GetComponentRole( string componentRoleName, bool create )
		{
			ComponentRoleSettings component;
			if ( !this.components.TryGetValue( componentRoleName, out component ) && create )
				this.components[ componentRoleName ] = component = new ComponentRoleSettings( componentRoleName );

			return component;
		}

		/// <summary>The roles the style set has settings for.</summary>
		public ICollection<UIRoleSettings> Roles { get { return this.roles.Values; } }

		/// <summary>The component roles the style set has settings for.</summary>
		public ICollection<ComponentRoleSettings> ComponentRoles { get { return this.components.Values; } }
	}
}
