using System.ComponentModel;

namespace Infragistics.Win.UltraDataGridView
{
	/// <summary>
	/// The base of the UltraDataGridView columns whose editors can show editor buttons (the text, drop-down
	/// and mask columns): the column settings and cell owner of <see cref="UltraColumnBase"/>.
	/// </summary>
	public abstract class UltraEditorButtonColumnBase : UltraColumnBase
	{
		// Whether the next edit selects the editor's whole text: True when a typed key started it (the key
		// then replaces the text), Default otherwise (F2 and programmatic edits follow the grid's selectAll).
		internal DefaultableBoolean selectAllText = DefaultableBoolean.Default;

		/// <summary>The owner through which the column's editor reads a cell's value and settings.</summary>
		protected new class ColumnOwner : UltraColumnBase.ColumnOwner
		{
			/// <summary>Creates the owner of the column's cells.</summary>
			protected ColumnOwner( UltraEditorButtonColumnBase column )
				: base( column )
			{
			}
		}

		/// <summary>Creates the column.</summary>
		protected UltraEditorButtonColumnBase()
		{
		}

		/// <summary>Creates the column and adds it to the container.</summary>
		protected UltraEditorButtonColumnBase( IContainer container ) : base( container )
		{
		}

		/// <summary>The editor's drop-down closed: the cells are drawn again with the value picked.</summary>
		public virtual void CloseUp()
		{
			this.SafeDirtyChildElements();
		}

		/// <summary>
		/// Puts the column's editor in edit mode on the cell's element (unless the column is not to enter edit
		/// mode, or the cell already is): a text editor's text box then lies over the cell with the whole text
		/// selected when selectAll or a typed key asks for it, else with the caret after the text.
		/// </summary>
		protected internal override void PrepareForEdit( bool selectAll, UltraDataGridViewCell cell )
		{
			bool selectAllText = selectAll || DefaultableBoolean.True == this.selectAllText;
			this.selectAllText = DefaultableBoolean.Default;

			if ( !this.ShouldEnterEditModeResolved || cell.EditorIsInEditMode )
				return;

			if ( !cell.Selected )
				cell.Selected = true;

			EmbeddableUIElementBase element = this.GetElementFromCell( cell );
			if ( null == element || !this.Editor.EnterEditMode( element ) )
				return;

			this.lastEditorInEditMode = this.Editor;

			EditorWithText textEditor = this.Editor as EditorWithText;
			if ( null != textEditor && null != textEditor.TextBox )
			{
				if ( selectAllText )
					textEditor.TextBox.SelectAll();
				else
					textEditor.TextBox.Select( textEditor.TextBox.TextLength, 0 );
			}
		}
	}
}
