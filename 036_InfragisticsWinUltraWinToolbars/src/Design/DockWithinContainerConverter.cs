using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// Converts the manager's DockWithinContainer for the property grid: the container by its
	/// site's name; the values offered are the containers on the designer's surface.
	/// </summary>
	public class DockWithinContainerConverter : ReferenceConverter
	{
		public DockWithinContainerConverter() : base( typeof( Control ) )
		{
		}

		/// <summary>Only controls that can contain others are offered.</summary>
		protected override bool IsValueAllowed( ITypeDescriptorContext context, object value )
		{
			Control control = value as Control;
			return null != control && ( control is ContainerControl || control is Panel || control is UserControl );
		}
	}
}
