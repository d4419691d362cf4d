using System;
using System.Collections.Generic;
using System.Reflection;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.AppStyling
{
	public static partial class StyleManager
	{
		private static readonly Dictionary<Assembly, AssemblyStyleInfo[]> assemblyStyleInfos = new Dictionary<Assembly, AssemblyStyleInfo[]>();

		/// <summary>The component types registered so far (through <see cref="VerifyStyleInformationRegistered"/>), in no set order.</summary>
		public static Type[] RegisteredTypes
		{
			get
			{
				lock ( registered )
					return new List<Type>( registered ).ToArray();
			}
		}

		/// <summary>
		/// The definition of the component role of the type (or of its nearest base type that has
		/// one), from the AssemblyStyleInfo classes its assembly names; null when there is none.
		/// </summary>
		public static ComponentRoleDefinition GetComponentRoleDefinition( Type type )
		{
			for ( ; null != type; type = type.BaseType )
			{
				foreach ( AssemblyStyleInfo info in GetAssemblyStyleInfos( type.Assembly ) )
				{
					foreach ( ComponentRoleDefinition definition in info.GetComponents() )
					{
						if ( definition.ComponentTypeName == type.FullName )
							return definition;
					}
				}
			}

			return null;
		}

		/// <summary>The definition of the role of the given name in the assembly of the type; null when there is none.</summary>
		public static UIRoleDefinition GetRoleDefinition( Type componentType, string roleName )
		{
			for ( ; null != componentType; componentType = componentType.BaseType )
			{
				foreach ( AssemblyStyleInfo info in GetAssemblyStyleInfos( componentType.Assembly ) )
				{
					foreach ( UIRoleDefinition definition in info.GetRoles() )
					{
						if ( definition.Name == roleName )
							return definition;
					}
				}
			}

			return null;
		}

		// Each AssemblyStyleInfo class the assembly names in an AssemblyStyleInfoAttribute, made once.
		private static AssemblyStyleInfo[] GetAssemblyStyleInfos( Assembly assembly )
		{
			lock ( assemblyStyleInfos )
			{
				AssemblyStyleInfo[] infos;
				if ( assemblyStyleInfos.TryGetValue( assembly, out infos ) )
					return infos;

				List<AssemblyStyleInfo> list = new List<AssemblyStyleInfo>();
				foreach ( AssemblyStyleInfoAttribute attribute in assembly.GetCustomAttributes( typeof( AssemblyStyleInfoAttribute ), false ) )
					list.Add( (AssemblyStyleInfo)Activator.CreateInstance( attribute.StyleInfoType ) );

				assemblyStyleInfos[ assembly ] = infos = list.ToArray();
				return infos;
			}
		}
	}
}
