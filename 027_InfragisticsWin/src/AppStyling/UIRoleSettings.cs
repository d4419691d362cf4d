using System;
using System.Collections.Generic;

namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// What a style set gives one role (a named part of the user interface): an appearance per
	/// state and the border style.
	/// </summary>
	public class UIRoleSettings
	{
		private readonly string name;
		private readonly Dictionary<RoleState, Appearance> appearances = new Dictionary<RoleState, Appearance>();
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;

		/// <summary>Creates the settings of the role of the given name.</summary>
		public UIRoleSettings( string name )
		{
			this.name = name;
		}

		/// <summary>The role name.</summary>
		public string Name { get { return this.name; } }

		/// <summary>The border style of the role's elements; Default leaves the control's.</summary>
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set { this.borderStyle = value; }
		}

		/// <summary>The appearance for the state, created empty on first use.</summary>
		public Appearance GetAppearance( RoleState state )
		{
			Appearance appearance;
			if ( !this.appearances.TryGetValue( state, out appearance ) )
				this.appearances[ state ] = appearance = new Appearance();

			return appearance;
		}

		/// <summary>True when the state's appearance sets something.</summary>
		public bool HasAppearance( RoleState state )
		{
			Appearance appearance;
			return this.appearances.TryGetValue( state, out appearance ) && appearance.ShouldSerialize();
		}

		/// <summary>The states whose appearances set something.</summary>
		public RoleState[] States
		{
			get
			{
				List<RoleState> states = new List<RoleState>();
				foreach ( KeyValuePair<RoleState, Appearance> pair in this.appearances )
				{
					if ( pair.Value.ShouldSerialize() )
						states.Add( pair.Key );
				}

				states.Sort();
				return states.ToArray();
			}
		}
	}
}
