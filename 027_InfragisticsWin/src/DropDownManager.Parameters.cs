using System.Windows.Forms;

namespace Infragistics.Win
{
	public partial class DropDownManager
	{
		/// <summary>The borderless window a drop-down control is shown in.</summary>
		public class DropDownFormBase : Form
		{
		}

		/// <summary>Shows the drop-down the parameters describe.</summary>
		public static void DropDown( DropDownManagerParameters parameters )
		{
			DropDownManager.DropDown( parameters.OwnerControl, parameters.DropDownControl, parameters.MessageFilterOwner,
				parameters.CloseUpHandler, parameters.ExclusionRect, parameters.Size, parameters.Location, parameters.Activate );
		}
	}
}
