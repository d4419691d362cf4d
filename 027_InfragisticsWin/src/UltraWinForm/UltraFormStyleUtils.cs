using System;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinForm
{
	/// <summary>
	/// The app-styling roles of the form manager and its dock areas.
	/// </summary>
	internal static class UltraFormStyleUtils
	{
		internal enum Role
		{
			UltraFormBorder,
			UltraFormDockArea,
			UltraFormDockAreaLeft,
			UltraFormDockAreaRight,
			UltraFormDockAreaTop,
			UltraFormDockAreaBottom,
			UltraFormMdiParentMenuBar,
		}

		internal static UIRole GetRole( UltraFormManager manager, Role role )
		{
			ResolutionOrderInfo order;
			return GetRole( manager, role, out order );
		}

		internal static UIRole GetRole( UltraFormManager manager, Role role, out ResolutionOrderInfo order )
		{
			order = GetResolutionOrder( manager );
			ComponentRole componentRole = null != manager ? manager.ComponentRole : null;
			return null != componentRole ? componentRole.GetRole( role.ToString() ) : null;
		}

		internal static ResolutionOrderInfo GetResolutionOrder( UltraFormManager manager )
		{
			return ComponentRole.GetResolutionOrderInfo( null != manager ? manager.ComponentRole : null );
		}

		// The style changed: the cached role values of the manager are stale.
		internal static void DirtyCachedPropertyVals( UltraFormManager manager )
		{
			if ( null != manager && null != manager.ComponentRole )
				manager.ComponentRole.BumpVersion();
		}
	}

	/// <summary>
	/// The app-styling role of an <see cref="UltraFormManager"/>.
	/// </summary>
	internal class UltraFormManagerRole : ComponentRole
	{
		internal UltraFormManagerRole( UltraFormManager manager )
			: base( manager, "UltraFormManager" )
		{
		}
	}

	/// <summary>
	/// The designer of the form manager, as the manager calls it at design time.
	/// </summary>
	internal interface IFormManagerDesigner
	{
		void CheckForFillControl( System.Windows.Forms.Control containerControl );
	}

	/// <summary>
	/// The glow border of a form in the Office 2013 style. The glow is drawn in layered windows
	/// around the form, which only Windows has; here it keeps the settings the manager gives it
	/// and shows nothing.
	/// </summary>
	internal class FormGlowManager : IDisposable
	{
		private System.Windows.Forms.Form formToShadow;

		internal FormGlowManager( System.Windows.Forms.Form formToShadow )
		{
			this.formToShadow = formToShadow;
		}

		internal System.Windows.Forms.Form FormToShadow { get { return this.formToShadow; } }

		internal bool HideOnNonActiveForm { get; set; }

		internal DefaultableBoolean IsFormSizable { get; set; }

		public void Dispose()
		{
			this.formToShadow = null;
		}
	}
}
