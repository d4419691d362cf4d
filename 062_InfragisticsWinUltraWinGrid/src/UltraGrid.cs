using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The grid: shows the rows of its data source with their child bands; a click on a header sorts
	/// the band's rows by the column (again: descending); a click on a cell edits it, and the value
	/// is written to the row's list item when the cell is left, and to the data source when the row
	/// is left. A value the column's type refuses raises <see cref="Error"/>, which shows the data
	/// error unless a handler cancels it; the cell keeps its old value.
	/// </summary>
	[ToolboxItem( true )]
	[DefaultEvent( "InitializeLayout" )]
	[LicenseProvider( typeof( UltraLicenseProvider ) )]
	[Infragistics.Win.UltraLicense( "UltraGrid" )]
	public class UltraGrid : UltraGridBase
	{
		private UltraLicense license;
		private TextBox editBox;
		private UltraGridCell editCell;

		/// <summary>Raised when the grid has an error to show, such as a value the data source refused.</summary>
		public event ErrorEventHandler Error;

		/// <summary>Creates the grid.</summary>
		public UltraGrid()
		{
			try
			{
				this.license = LicenseManager.Validate( typeof( UltraGrid ), this ) as UltraLicense;
			}
			catch ( FileNotFoundException )
			{
				// No saved licence key at run time; the license stays null.
			}
		}

		/// <summary>The display layout.</summary>
		protected override UltraGridLayout CreateLayout()
		{
			return new UltraGridDisplayLayout();
		}

		internal override TextBox EditBox
		{
			get { return this.editBox; }
		}

		/// <summary>A click on a cell activates it and, unless the override says otherwise, edits it.</summary>
		internal override void OnCellClick( UltraGridCell cell )
		{
			base.OnCellClick( cell );
			if ( this.ActiveCell != cell )
				return;

			UltraGridOverride settings = this.DisplayLayout.Override;
			bool edit = settings.CellClickAction == CellClickAction.Default || settings.CellClickAction == CellClickAction.Edit;
			if ( edit && settings.AllowUpdate != DefaultableBoolean.False && !cell.Column.IsReadOnly )
				this.EnterEditMode( cell );
		}

		/// <summary>Puts the active cell into edit mode: a text box over it with the cell's text.</summary>
		public bool PerformEnterEditMode()
		{
			if ( null == this.ActiveCell )
				return false;
			this.EnterEditMode( this.ActiveCell );
			return this.IsInEditMode;
		}

		/// <summary>Ends the active cell's edit, writing its text to the cell; false if the value was refused.</summary>
		public bool PerformExitEditMode()
		{
			return this.ExitEditMode( true );
		}

		private void EnterEditMode( UltraGridCell cell )
		{
			CellUIElement element = this.GridElement.GetCellElement( cell );
			if ( null == element )
				return;

			if ( null == this.editBox )
			{
				this.editBox = new TextBox();
				this.editBox.BorderStyle = BorderStyle.None;
				this.editBox.Visible = false;
				this.editBox.KeyDown += new KeyEventHandler( this.OnEditBoxKeyDown );
				this.Controls.Add( this.editBox );
			}

			this.editCell = cell;
			System.Drawing.Rectangle rect = element.RectInsideBorders;
			rect.Inflate( -1, -1 );
			this.editBox.Font = this.Font;
			this.editBox.Bounds = rect;
			this.editBox.Text = cell.Text;
			this.editBox.Visible = true;
			this.editBox.Focus();
			this.editBox.SelectAll();
		}

		internal override bool ExitEditMode( bool commit )
		{
			if ( !this.IsInEditMode )
				return true;

			UltraGridCell cell = this.editCell;
			if ( commit && this.editBox.Text != cell.Text && !this.CommitText( cell, this.editBox.Text ) )
				return false;

			this.editCell = null;
			bool hadFocus = this.editBox.Focused;
			this.editBox.Visible = false;
			if ( hadFocus )
				this.Focus();
			this.Invalidate();
			return true;
		}

		/// <summary>Writes the text to the cell as a value of the column's type; a refused value raises <see cref="Error"/>.</summary>
		private bool CommitText( UltraGridCell cell, string text )
		{
			object value;
			try
			{
				value = ConvertText( text, cell.Column.DataType );
				cell.Value = value;
				return true;
			}
			catch ( Exception exception )
			{
				if ( exception is System.Reflection.TargetInvocationException && null != exception.InnerException )
					exception = exception.InnerException;

				string errorText = string.Format( CultureInfo.CurrentCulture, "Unable to update the data value: {0}", exception.Message );
				ErrorEventArgs e = new ErrorEventArgs( new DataErrorInfo( cell.Row, cell, text, exception, errorText ) );
				this.OnError( e );
				if ( !e.Cancel )
					MessageBox.Show( this, e.ErrorText, "Data Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}
		}

		private static object ConvertText( string text, Type type )
		{
			Type underlying = Nullable.GetUnderlyingType( type );
			if ( text.Length == 0 && ( !type.IsValueType || null != underlying ) )
				return type == typeof( string ) ? text : null;
			if ( text.Length == 0 )
				return DBNull.Value;
			if ( type == typeof( string ) || type == typeof( object ) )
				return text;
			return TypeDescriptor.GetConverter( null != underlying ? underlying : type ).ConvertFromString( null, CultureInfo.CurrentCulture, text );
		}

		/// <summary>Raises <see cref="Error"/>.</summary>
		protected virtual void OnError( ErrorEventArgs e )
		{
			ErrorEventHandler handler = this.Error;
			if ( null != handler )
				handler( this, e );
		}

		private void OnEditBoxKeyDown( object sender, KeyEventArgs e )
		{
			if ( e.KeyCode == Keys.Enter )
			{
				this.ExitEditMode( true );
				e.Handled = true;
			}
			else if ( e.KeyCode == Keys.Escape )
			{
				this.ExitEditMode( false );
				e.Handled = true;
			}
		}
	}
}
