using System;

namespace Infragistics.Win.AppStyling.Definitions
{
	/// <summary>
	/// Describes a component that can be styled: its role name, its type, the roles its elements
	/// use and what else of the style set it takes.
	/// </summary>
	public class ComponentRoleDefinition
	{
		private readonly string name;
		private readonly string componentTypeName;
		private Type editorType;
		private string[] relatedRoles = new string[0];
		private string[] customProperties = new string[0];
		private string[] supportedProperties = new string[0];
		private string[] sharedObjects = new string[0];
		private bool usesScrollbars;
		private bool usesToolTips;

		/// <summary>Creates the definition of the component of the given role name and type (its full name).</summary>
		public ComponentRoleDefinition( string name, string componentTypeName )
		{
			this.name = name;
			this.componentTypeName = componentTypeName;
		}

		/// <summary>The component's role name.</summary>
		public string Name { get { return this.name; } }

		/// <summary>The full name of the component's type.</summary>
		public string ComponentTypeName { get { return this.componentTypeName; } }

		/// <summary>The type of the embeddable editor the component uses; null for none.</summary>
		public Type EditorType
		{
			get { return this.editorType; }
			set { this.editorType = value; }
		}

		/// <summary>The names of the roles the component's elements use.</summary>
		public string[] RelatedRoles
		{
			get { return this.relatedRoles; }
			set { this.relatedRoles = value ?? new string[0]; }
		}

		/// <summary>The component's own properties a style set may set.</summary>
		public string[] CustomProperties
		{
			get { return this.customProperties; }
			set { this.customProperties = value ?? new string[0]; }
		}

		/// <summary>The component role's properties (button style, themes ...) the component honours.</summary>
		public string[] SupportedProperties
		{
			get { return this.supportedProperties; }
			set { this.supportedProperties = value ?? new string[0]; }
		}

		/// <summary>The shared objects of the style set the component takes.</summary>
		public string[] SharedObjects
		{
			get { return this.sharedObjects; }
			set { this.sharedObjects = value ?? new string[0]; }
		}

		/// <summary>Whether the component shows scroll bars (and so takes the scroll bar roles).</summary>
		public bool UsesScrollbars
		{
			get { return this.usesScrollbars; }
			set { this.usesScrollbars = value; }
		}

		/// <summary>Whether the component shows tool tips (and so takes the tool tip role).</summary>
		public bool UsesToolTips
		{
			get { return this.usesToolTips; }
			set { this.usesToolTips = value; }
		}
	}
}
