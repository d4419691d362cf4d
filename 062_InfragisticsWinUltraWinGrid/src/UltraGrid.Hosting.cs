using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGrid
	{
		private Control hostedControl;
		private bool syncWithCurrencyManager = true;

		/// <summary>Raised after a cell entered edit mode.</summary>
		public event EventHandler AfterEnterEditMode;

		/// <summary>Whether the active row follows the binding's current position.</summary>
		[DefaultValue( true )]
		public bool SyncWithCurrencyManager
		{
			get { return this.syncWithCurrencyManager; }
			set { this.syncWithCurrencyManager = value; }
		}

		/// <summary>
		/// A cell whose column's editor is a <see cref="ControlContainerEditor"/> is edited in the
		/// editor's editing control: put over the cell with the cell's value in the control's
		/// property the editor names. False for other cells.
		/// </summary>
		private bool EnterHostedEditMode( UltraGridCell cell, CellUIElement element )
		{
			ControlContainerEditor editor = cell.Column.Editor as ControlContainerEditor;
			if ( null == editor || null == editor.EditingControl )
				return false;

			Control control = editor.EditingControl;
			PropertyInfo property = string.IsNullOrEmpty( editor.EditingControlPropertyName ) ? null : control.GetType().GetProperty( editor.EditingControlPropertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic );
			if ( null != property )
				property.SetValue( control, cell.Value, null );

			if ( control.Parent != this )
				this.Controls.Add( control );
			System.Drawing.Rectangle rect = element.RectInsideBorders;
			control.Bounds = rect;
			control.Visible = true;
			control.BringToFront();
			this.hostedControl = control;
			this.OnAfterEnterEditMode();
			return true;
		}

		/// <summary>Hides the editing control of a hosted cell edit.</summary>
		private void ExitHostedEditMode()
		{
			if ( null == this.hostedControl )
				return;
			Control control = this.hostedControl;
			this.hostedControl = null;
			control.Visible = false;
			this.Invalidate();
		}

		private void OnAfterEnterEditMode()
		{
			EventHandler handler = this.AfterEnterEditMode;
			if ( null != handler )
				handler( this, EventArgs.Empty );
		}
	}
}
