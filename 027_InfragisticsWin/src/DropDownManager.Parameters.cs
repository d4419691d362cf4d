using System.Windows.Forms;

namespace Infragistics.Win
{
	public partial class DropDownManager
	{
		/// <summary>The borderless window a drop-down control is shown in.</summary>
		public class DropDownFormBase : Form
		{
			private IDropDownResizeHandleOwner resizeHandleOwner;

			/// <summary>What the drop-down's resize grab handle resizes it for, null without a handle.</summary>
			internal IDropDownResizeHandleOwner ResizeHandleOwner
			{
				get { return this.resizeHandleOwner; }
				set { this.resizeHandleOwner = value; }
			}

			internal IDropDownResizeHandleOwner GetDropDownResizeHandleOwner()
			{
				return this.resizeHandleOwner;
			}
		}

		/// <summary>Shows the drop-down the parameters describe.</summary>
		public static void DropDown( DropDownManagerParameters parameters )
		{
			DropDownManager.DropDown( parameters.OwnerControl, parameters.DropDownControl, parameters.MessageFilterOwner,
				parameters.CloseUpHandler, parameters.ExclusionRect, parameters.Size, parameters.Location, parameters.Activate );

			IDropDownResizeHandleOwner resizeHandleOwner = parameters.DropDownResizeHandleOwner as IDropDownResizeHandleOwner;
			ValueList valueList = resizeHandleOwner as ValueList;
			if ( null != resizeHandleOwner && ( null == valueList || valueList.ShowsDropDownResizeHandle ) )
				DropDownManager.AddResizeHandle( parameters.OwnerControl, resizeHandleOwner );
		}
	}
}
