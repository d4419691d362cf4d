using System;
using System.Collections;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// The application styling facts of the tab components: their names and types and the roles
	/// of their elements.
	/// </summary>
	internal static class StyleUtils
	{
		/// <summary>The tab components, one flag each.</summary>
		[Flags]
		internal enum ComponentType
		{
			TabControl = 1,
			TabStripControl = 2,
			All = TabControl | TabStripControl,
		}

		/// <summary>
		/// The names of the roles the given components' elements use. The tab controls' elements
		/// are in no part, so no role is known here.
		/// </summary>
		internal static string[] GetRoleNames( ComponentType componentType )
		{
			return new string[0];
		}

		/// <summary>The definitions of the roles the given components' elements use.</summary>
		internal static UIRoleDefinition[] GetRoleDefinitions( ComponentType componentType )
		{
			string[] names = GetRoleNames( componentType );
			UIRoleDefinition[] definitions = new UIRoleDefinition[ names.Length ];

			for ( int i = 0; i < names.Length; i++ )
				definitions[ i ] = new UIRoleDefinition( names[ i ] );

			return definitions;
		}

		/// <summary>The role name of the component.</summary>
		internal static string GetComponentName( ComponentType componentType )
		{
			switch ( componentType )
			{
				case ComponentType.TabControl:
					return "UltraTabControl";
				case ComponentType.TabStripControl:
					return "UltraTabStripControl";
				default:
					throw new ArgumentException( "Not a single tab component: " + componentType, "componentType" );
			}
		}

		/// <summary>The full name of the component's type.</summary>
		internal static string GetComponentType( ComponentType componentType )
		{
			return typeof( StyleUtils ).Namespace + "." + GetComponentName( componentType );
		}

		/// <summary>The embeddable editor the component uses: none for the tab components.</summary>
		internal static Type GetComponentEditorType( ComponentType componentType )
		{
			return null;
		}

		/// <summary>The component's own properties a style set may set: none known here.</summary>
		internal static string[] GetCustomProperties( ComponentType componentType )
		{
			return new string[0];
		}

		/// <summary>The tab components scroll their tabs with scroll buttons, not scroll bars.</summary>
		internal static bool UseScrollbars( ComponentType componentType )
		{
			return false;
		}

		/// <summary>The tab components show tool tips for their tabs.</summary>
		internal static bool UseToolTips( ComponentType componentType )
		{
			return true;
		}

		/// <summary>The component role properties the tab components honour: none known here.</summary>
		internal static string[] GetSupportedProperties( ComponentType componentType )
		{
			return new string[0];
		}

		/// <summary>The shared objects of the style set the tab components take: none.</summary>
		internal static string[] GetSharedObjects( ComponentType componentType )
		{
			return new string[0];
		}
	}
}
