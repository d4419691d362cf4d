using System;
using System.Collections.Generic;

namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// What a style set gives one component role (all components of a kind): the resolution
	/// order, flat mode and themes, and values of the component's own properties by name.
	/// Default values fall back to the style set's.
	/// </summary>
	public class ComponentRoleSettings
	{
		private readonly string name;
		private ResolutionOrder resolutionOrder = ResolutionOrder.Default;
		private DefaultableBoolean useFlatMode = DefaultableBoolean.Default;
		private DefaultableBoolean useOsThemes = DefaultableBoolean.Default;
		private readonly Dictionary<string, string> properties = new Dictionary<string, string>();

		/// <summary>Creates the settings of the component role of the given name.</summary>
		public ComponentRoleSettings( string name )
		{
			this.name = name;
		}

		/// <summary>The component role name.</summary>
		public string Name { get { return this.name; } }

		/// <summary>Whether the style's or the control's values win; Default takes the style set's.</summary>
		public ResolutionOrder ResolutionOrder
		{
			get { return this.resolutionOrder; }
			set { this.resolutionOrder = value; }
		}

		/// <summary>Flat mode for the components; Default takes the style set's.</summary>
		public DefaultableBoolean UseFlatMode
		{
			get { return this.useFlatMode; }
			set { this.useFlatMode = value; }
		}

		/// <summary>Operating system themes for the components; Default takes the style set's.</summary>
		public DefaultableBoolean UseOsThemes
		{
			get { return this.useOsThemes; }
			set { this.useOsThemes = value; }
		}

		/// <summary>The values of the component's own properties, by property name, as invariant strings.</summary>
		public Dictionary<string, string> Properties { get { return this.properties; } }
	}
}
