using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	// The manager's customize dialog: shown modally over the manager's container with the
	// manager in customize mode until it closes.
	public partial class UltraToolbarsManager
	{
		/// <summary>Occurs before the customize dialog is shown; a handler may set it up or cancel it.</summary>
		public event BeforeDisplayCustomizeDialogEventHandler BeforeDisplayCustomizeDialog;

		/// <summary>Raises <see cref="BeforeDisplayCustomizeDialog"/>.</summary>
		protected virtual void OnBeforeDisplayCustomizeDialog( BeforeDisplayCustomizeDialogEventArgs e )
		{
			if ( null != this.BeforeDisplayCustomizeDialog )
				this.BeforeDisplayCustomizeDialog( this, e );
		}

		/// <summary>
		/// Shows the customize dialog (its toolbars, commands and options pages) over the
		/// manager's container and waits until the user closes it; the manager is in customize
		/// mode meanwhile. Nothing is shown while it is already customizing.
		/// </summary>
		public void ShowCustomizeDialog()
		{
			if ( this.Customizing )
				return;

			CustomizeDialog dialog = new CustomizeDialog( this, this.DesignMode );
			try
			{
				BeforeDisplayCustomizeDialogEventArgs e = new BeforeDisplayCustomizeDialogEventArgs( dialog );
				this.OnBeforeDisplayCustomizeDialog( e );
				if ( e.Cancel )
					return;

				this.customizer = dialog.ToolCustomizer;
				this.DirtyToolbars();

				Control owner = this.DockWithinContainer;
				Form ownerForm = null != owner ? owner.FindForm() : null;
				if ( null != ownerForm && ownerForm.Visible )
					dialog.ShowDialog( ownerForm );
				else
					dialog.ShowDialog();
			}
			finally
			{
				( (IUltraToolbarsManagerDesignerInfo)this ).ExitCustomizeMode( dialog.ToolCustomizer );
				dialog.Dispose();
			}
		}
	}

	/// <summary>The customize dialog about to be shown.</summary>
	public class BeforeDisplayCustomizeDialogEventArgs : CancelEventArgs
	{
		private readonly Form customizerForm;

		public BeforeDisplayCustomizeDialogEventArgs( Form customizerForm )
		{
			this.customizerForm = customizerForm;
		}

		/// <summary>The dialog (a <see cref="CustomizeDialog"/>).</summary>
		public Form CustomizerForm
		{
			get { return this.customizerForm; }
		}
	}

	/// <summary>Handles <see cref="UltraToolbarsManager.BeforeDisplayCustomizeDialog"/>.</summary>
	public delegate void BeforeDisplayCustomizeDialogEventHandler( object sender, BeforeDisplayCustomizeDialogEventArgs e );
}
