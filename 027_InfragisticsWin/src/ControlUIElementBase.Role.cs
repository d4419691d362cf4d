using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	public abstract partial class ControlUIElementBase
	{
		/// <summary>
		/// The element's role: its own, else the control's component role's role named after the
		/// control's type; null when the control is not styled.
		/// </summary>
		public UIRole UIRoleResolved
		{
			get
			{
				UIRole role = this.UIRole;
				if ( null != role )
					return role;

				ISupportAppStyling styled = this.control as ISupportAppStyling;
				ComponentRole componentRole = null != styled ? styled.ComponentRole : null;
				return null != componentRole ? componentRole.GetRole( this.control.GetType().Name ) : null;
			}
		}
	}
}
