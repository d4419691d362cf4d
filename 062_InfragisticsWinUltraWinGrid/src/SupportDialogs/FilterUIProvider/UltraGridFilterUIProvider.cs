using System.ComponentModel;

namespace Infragistics.Win.SupportDialogs.FilterUIProvider
{
	/// <summary>
	/// A component that a grid's override names (<c>UltraGridOverride.FilterUIProvider</c>) to show the
	/// grid's filter drop-downs through it; it is kept in the container of the form that holds it.
	/// </summary>
	[ToolboxItem( true )]
	public class UltraGridFilterUIProvider : Component
	{
		/// <summary>A provider in no container.</summary>
		public UltraGridFilterUIProvider()
		{
		}

		/// <summary>A provider added to the container.</summary>
		public UltraGridFilterUIProvider( IContainer container ) : this()
		{
			if ( null != container )
				container.Add( this );
		}
	}
}
