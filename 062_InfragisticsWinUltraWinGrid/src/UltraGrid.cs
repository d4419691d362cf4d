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
	public partial class UltraGrid : UltraGridBase
	{
		private UltraLicense license;
		private CellTextBox editBox;
		private UltraGridCell editCell;

		/// <summary>Raised when the grid has an error to show, such as a value the data source refused.</summary>
		public event ErrorEventHandler Error;

		/// <summary>Raised before the selected rows are deleted; it can cancel the deletion or its prompt.</summary>
		public event BeforeRowsDeletedEventHandler BeforeRowsDeleted;

		/// <summary>Raised after rows were deleted.</summary>
		public event EventHandler AfterRowsDeleted;

		/// <summary>Raised before the grid is printed by an <see cref="UltraGridPrintDocument"/>; it sets the page layout.</summary>
		public event InitializePrintEventHandler InitializePrint;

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

		/// <summary>The icon of a changed row's row selector (used when not DPI aware).</summary>
		[Browsable( false )]
		public System.Drawing.Icon RowModifiedIcon
		{
			get { return MakeIcon( false ); }
		}

		/// <summary>The icon of the active changed row's row selector (used when not DPI aware).</summary>
		[Browsable( false )]
		public System.Drawing.Icon ActiveRowModifiedIcon
		{
			get { return MakeIcon( true ); }
		}

		private static System.Drawing.Icon MakeIcon( bool active )
		{
			System.Drawing.Size size = new System.Drawing.Size( 16, 16 );
			using ( System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap( size.Width, size.Height ) )
			{
				using ( System.Drawing.Graphics g = System.Drawing.Graphics.FromImage( bitmap ) )
				{
					ScaledImageDrawingHelper.DrawDataChangedIndicator( g, size );
					if ( active )
						ScaledImageDrawingHelper.DrawActiveRowIndicator( g, size, true );
				}
				return System.Drawing.Icon.FromHandle( bitmap.GetHicon() );
			}
		}

		/// <summary>The display layout.</summary>
		protected override UltraGridLayout CreateLayout()
		{
			return new UltraGridDisplayLayout();
		}

		private DropGuideWnd dropGuide;

		/// <summary>The arrows that show where a dragged column header would go.</summary>
		internal DropGuideWnd DropGuide
		{
			get
			{
				if ( null == this.dropGuide || this.dropGuide.IsDisposed )
					this.dropGuide = new DropGuideWnd( this );
				this.dropGuide.EnsureCorrectParent();
				return this.dropGuide;
			}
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
			if ( edit )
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

		internal override void EnterEditMode( UltraGridCell cell )
		{
			if ( this.DisplayLayout.Override.AllowUpdate == DefaultableBoolean.False || cell.Column.IsReadOnly )
				return;
			// A check box cell changes through its check box.
			if ( cell.Column.IsCheckBox && !cell.Row.IsFilterRow )
				return;

			CellUIElement element = this.GridElement.GetCellElement( cell );
			if ( null == element || !this.FireBeforeEnterEditMode() )
				return;

			if ( this.EnterHostedEditMode( cell, element ) )
				return;

			if ( null == this.editBox )
			{
				this.editBox = new CellTextBox( this );
				this.editBox.Visible = false;
				this.Controls.Add( this.editBox );
			}

			this.editCell = cell;
			System.Drawing.Rectangle rect = element.RectInsideBorders;
			rect.Inflate( -1, -1 );
			this.editBox.Font = this.Font;
			this.editBox.Bounds = rect;
			this.ApplyEditorOwnerSettings( this.editBox, cell, element );
			this.editBox.Text = cell.Text;
			this.editBox.Visible = true;
			this.editBox.Focus();
			this.editBox.SelectAll();
			this.OnAfterEnterEditMode();
		}

		internal override bool ExitEditMode( bool commit )
		{
			this.ExitHostedEditMode();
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
				// A value list's item text stands for the item's value.
				int index = -1;
				object listValue = cell.Column.HasValueList && !cell.Row.IsFilterRow ? cell.Column.ValueList.GetValue( text, ref index ) : null;
				// A text editor set for the column reads the text as it reads typed text.
				EditorWithText editor = cell.Column.EditorSet as EditorWithText;
				value = cell.Row.IsFilterRow ? text : index >= 0 ? listValue : null != editor ? editor.GetTextDataValue( text, cell.Column.EditorOwnerInfo, cell.Row ) : ConvertText( text, cell.Column.DataType );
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

		/// <summary>Raises <see cref="InitializePrint"/>.</summary>
		protected internal virtual void OnInitializePrint( CancelablePrintEventArgs e )
		{
			InitializePrintEventHandler handler = this.InitializePrint;
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>Raises <see cref="Error"/>.</summary>
		protected virtual void OnError( ErrorEventArgs e )
		{
			ErrorEventHandler handler = this.Error;
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>A click on the cell's editor is a click on the grid.</summary>
		internal void Editor_Click( EventArgs e )
		{
			this.OnClick( e );
		}

		/// <summary>A double click on the cell's editor is a double click on the grid.</summary>
		internal void Editor_DoubleClick( EventArgs e )
		{
			this.OnDoubleClick( e );
		}

		/// <summary>
		/// Deletes the selected rows (or the active row when none is selected) from their lists,
		/// after <see cref="BeforeRowsDeleted"/> and, unless it says otherwise, the user's yes.
		/// </summary>
		internal override bool DeleteSelectedRows()
		{
			System.Collections.ArrayList rows = new System.Collections.ArrayList( this.Selected.Rows );
			if ( 0 == rows.Count && null != this.ActiveRow )
				rows.Add( this.ActiveRow );
			if ( 0 == rows.Count || !this.ExitEditMode( false ) )
				return false;

			UltraGridRow[] toDelete = (UltraGridRow[])rows.ToArray( typeof( UltraGridRow ) );
			BeforeRowsDeletedEventArgs e = new BeforeRowsDeletedEventArgs( toDelete, !this.SuppressDeletePrompt );
			BeforeRowsDeletedEventHandler handler = this.BeforeRowsDeleted;
			if ( null != handler )
				handler( this, e );
			if ( e.Cancel )
				return false;
			if ( e.DisplayPromptMsg )
			{
				string prompt = string.Format( CultureInfo.CurrentCulture, "You have selected {0} row(s) for deletion.\nChoose Yes to delete the row(s) or No to exit.", toDelete.Length );
				if ( MessageBox.Show( this, prompt, "Delete Rows", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) != DialogResult.Yes )
					return false;
			}

			foreach ( UltraGridRow row in toDelete )
			{
				row.Selected = false;
				if ( this.ActiveRow == row )
					this.ClearActiveRow();

				DeleteListObject( row );
			}

			EventHandler after = this.AfterRowsDeleted;
			if ( null != after )
				after( this, EventArgs.Empty );
			this.DirtyGridElement();
			return true;
		}

		/// <summary>Deletes a row's list item from its list.</summary>
		private static void DeleteListObject( UltraGridRow row )
		{
			System.Data.DataRowView view = row.ListObject as System.Data.DataRowView;
			if ( null != view )
				view.Delete();
			else
				row.ParentCollection.List.Remove( row.ListObject );
		}
	}
}
