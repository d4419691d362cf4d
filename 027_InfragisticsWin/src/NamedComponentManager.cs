using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Keeps the named components (INamedComponent) that are not controls, so they can be found
	/// by name from the control that contains them.
	/// </summary>
	public class NamedComponentManager
	{
		private static readonly List<INamedComponent> components = new List<INamedComponent>();

		private NamedComponentManager()
		{
		}

		/// <summary>Adds the component to the ones found by name.</summary>
		public static void RegisterNamedComponent( INamedComponent component )
		{
			lock ( components )
			{
				if ( null != component && !components.Contains( component ) )
					components.Add( component );
			}
		}

		/// <summary>Removes the component from the ones found by name.</summary>
		public static void UnRegisterNamedComponent( INamedComponent component )
		{
			lock ( components )
				components.Remove( component );
		}

		/// <summary>
		/// The registered component named <paramref name="name"/> whose containing control is
		/// <paramref name="container"/>, or null.
		/// </summary>
		public static INamedComponent GetNamedComponent( Control container, string name )
		{
			lock ( components )
			{
				foreach ( INamedComponent component in components )
				{
					if ( component.ContainingControl == container && string.Equals( component.Name, name, StringComparison.Ordinal ) )
						return component;
				}
			}

			return null;
		}
	}
}
