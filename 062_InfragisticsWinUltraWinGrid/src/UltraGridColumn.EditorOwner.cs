using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>How the text typed into a column's cells is cased.</summary>
	public enum Case
	{
		/// <summary>The text stays as typed.</summary>
		Unchanged = 0,
		/// <summary>The text is made lower case.</summary>
		Lower = 1,
		/// <summary>The text is made upper case.</summary>
		Upper = 2,
	}

	public partial class UltraGridColumn
	{
		private EmbeddableEditorOwnerInfo editorOwnerInfo;
		private string format;
		private IFormatProvider formatInfo;
		private string maskInput;
		private MaskMode maskDataMode = MaskMode.Raw;
		private MaskMode maskDisplayMode = MaskMode.Raw;
		private MaskMode maskClipMode = MaskMode.Raw;
		private bool useEditorMaskSettings;
		private char padChar = ' ';
		private char promptChar = '_';
		private Case charCase = Case.Unchanged;
		private int fieldLen;
		private object maxValue;
		private object minValue;
		private DefaultableBoolean cellMultiLine = DefaultableBoolean.Default;
		private bool vertScrollBar;
		private AppearanceBase maskLiteralsAppearance;
		private AppearanceBase cellButtonAppearance;

		/// <summary>The owner the column's cell editors are given: it tells them the cells' values and settings.</summary>
		internal EmbeddableEditorOwnerInfo EditorOwnerInfo
		{
			get
			{
				if ( null == this.editorOwnerInfo )
					this.editorOwnerInfo = new EmbeddableEditorOwnerInfo( this );
				return this.editorOwnerInfo;
			}
		}

		/// <summary>The format the cells' values are shown in; null for the default.</summary>
		public string Format { get { return this.format; } set { this.format = value; this.band.Layout.DirtyGridElement(); } }

		/// <summary>The provider the format is applied with; null for the current culture.</summary>
		public IFormatProvider FormatInfo { get { return this.formatInfo; } set { this.formatInfo = value; } }

		/// <summary>The input mask of the cells; null for none.</summary>
		public string MaskInput { get { return this.maskInput; } set { this.maskInput = value; } }

		/// <summary>What of the masked text is written to the cell.</summary>
		public MaskMode MaskDataMode { get { return this.maskDataMode; } set { this.maskDataMode = value; } }

		/// <summary>What of the masked text is shown when the cell is not edited.</summary>
		public MaskMode MaskDisplayMode { get { return this.maskDisplayMode; } set { this.maskDisplayMode = value; } }

		/// <summary>What of the masked text is copied.</summary>
		public MaskMode MaskClipMode { get { return this.maskClipMode; } set { this.maskClipMode = value; } }

		/// <summary>Whether the mask settings come from the column's editor rather than the column.</summary>
		public bool UseEditorMaskSettings { get { return this.useEditorMaskSettings; } set { this.useEditorMaskSettings = value; } }

		internal string NullTextResolved { get { return this.NullText; } }

		/// <summary>The character a mask pads the value with.</summary>
		public char PadChar { get { return this.padChar; } set { this.padChar = value; } }

		/// <summary>The character a mask shows for a position still to be typed.</summary>
		public char PromptChar { get { return this.promptChar; } set { this.promptChar = value; } }

		/// <summary>How typed text is cased.</summary>
		public Case Case { get { return this.charCase; } set { this.charCase = value; } }

		/// <summary>The most characters a cell takes; 0 for no limit.</summary>
		public int FieldLen { get { return this.fieldLen; } set { this.fieldLen = Math.Max( 0, value ); } }

		/// <summary>The largest value a cell takes; null for no limit.</summary>
		public object MaxValue { get { return this.maxValue; } set { this.maxValue = value; } }

		/// <summary>The smallest value a cell takes; null for no limit.</summary>
		public object MinValue { get { return this.minValue; } set { this.minValue = value; } }

		internal bool ShouldSerializeMaxValue() { return null != this.maxValue; }

		internal bool ShouldSerializeMinValue() { return null != this.minValue; }

		/// <summary>Whether the cells' text wraps onto more lines.</summary>
		public DefaultableBoolean CellMultiLine { get { return this.cellMultiLine; } set { this.cellMultiLine = value; this.band.Layout.DirtyGridElement(); } }

		internal bool IsCellMultiLine { get { return DefaultableBoolean.True == this.cellMultiLine; } }

		/// <summary>Whether an edited multi-line cell shows a vertical scroll bar.</summary>
		public bool VertScrollBar { get { return this.vertScrollBar; } set { this.vertScrollBar = value; } }

		/// <summary>The appearance of the mask literals in the cells.</summary>
		public AppearanceBase MaskLiteralsAppearance
		{
			get
			{
				if ( null == this.maskLiteralsAppearance )
					this.maskLiteralsAppearance = new Infragistics.Win.Appearance();
				return this.maskLiteralsAppearance;
			}
			set { this.maskLiteralsAppearance = value; }
		}

		/// <summary>The appearance of the cells' buttons.</summary>
		public AppearanceBase CellButtonAppearance
		{
			get
			{
				if ( null == this.cellButtonAppearance )
					this.cellButtonAppearance = new Infragistics.Win.Appearance();
				return this.cellButtonAppearance;
			}
			set { this.cellButtonAppearance = value; }
		}

		/// <summary>Whether a cell may be left empty: for reference and nullable types.</summary>
		internal bool IsNullable
		{
			get { return !this.DataType.IsValueType || null != Nullable.GetUnderlyingType( this.DataType ); }
		}

		/// <summary>The editor of the row's cell in this column.</summary>
		internal EmbeddableEditorBase GetEditor( UltraGridRow row )
		{
			return this.EditorResolved;
		}

		/// <summary>The value list of the row's cell in this column; null for none.</summary>
		internal IValueList GetValueList( UltraGridRow row )
		{
			return this.valueList;
		}

		/// <summary>The style of the row's cell in this column.</summary>
		internal ColumnStyle GetStyleResolved( UltraGridRow row )
		{
			return this.StyleResolved;
		}

		/// <summary>Whether the row's cell in this column may be changed: the column is writable and the override allows updates.</summary>
		internal bool CanBeModified( UltraGridRow row )
		{
			return !this.IsReadOnly && DefaultableBoolean.False != this.band.Layout.Override.AllowUpdate;
		}

		internal void ResolveMaskLiteralsAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.maskLiteralsAppearance )
				this.maskLiteralsAppearance.MergeData( ref appearance, ref requestedProps );
		}

		internal void ResolveCellButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.cellButtonAppearance )
				this.cellButtonAppearance.MergeData( ref appearance, ref requestedProps );
		}
	}

	public partial class UltraGridCell
	{
		private object embeddableEditorContext;

		/// <summary>What the cell's editor keeps for the cell between uses.</summary>
		internal object EmbeddableEditorContext
		{
			get { return this.embeddableEditorContext; }
			set { this.embeddableEditorContext = value; }
		}

		/// <summary>The editor the cell is edited with.</summary>
		internal EmbeddableEditorBase EditorResolved
		{
			get { return this.column.GetEditor( this.row ); }
		}

		/// <summary>Whether the cell may enter edit mode: it can be modified and is no check box.</summary>
		internal bool CanEnterEditMode
		{
			get { return this.column.CanBeModified( this.row ) && !( this.column.IsCheckBox && !this.row.IsFilterRow ); }
		}
	}

	public partial class UltraGridRow
	{
		/// <summary>The row's cell in the column when it was made, else null.</summary>
		internal UltraGridCell GetCellIfAllocated( UltraGridColumn column )
		{
			return this.HasCell( column ) ? this.Cells[ column ] : null;
		}

		/// <summary>Whether the row's cell in the column was made.</summary>
		internal bool HasCell( UltraGridColumn column )
		{
			return null != this.cells && this.cells.IsAllocated( column );
		}
	}

	public partial class CellsCollection
	{
		internal bool IsAllocated( UltraGridColumn column )
		{
			int index = column.Index;
			return null != this.cells && index >= 0 && index < this.cells.Length && null != this.cells[ index ];
		}
	}

	public partial class UltraGridGroupByRow
	{
		private object editorContext;

		/// <summary>What the editor keeps for the group-by row.</summary>
		internal object EditorContext
		{
			get { return this.editorContext; }
			set { this.editorContext = value; }
		}
	}

	public partial class CellUIElement
	{
		/// <summary>The editor the element was last drawn or edited with.</summary>
		internal EmbeddableEditorBase embeddableEditorLastUsed;

		/// <summary>The mouse went down on the cell's editor: as a click on the cell, it activates (and edits) it.</summary>
		internal void OnEmbeddableElementMouseDown( EmbeddableEditorOwnerInfo owner, EmbeddableMouseDownEventArgs e )
		{
			UltraGridBase grid = this.Row.Layout.Grid;
			if ( null != grid && ( null == e.MouseArgs || e.MouseArgs.Button == MouseButtons.Left ) )
				grid.OnCellClick( this.Cell );
		}
	}

	public partial class RowColRegionIntersectionUIElement
	{
		/// <summary>The row scroll region of the area.</summary>
		public RowScrollRegion RowScrollRegion
		{
			get
			{
				UltraGridBase grid = this.Control as UltraGridBase;
				return null != grid ? grid.ActiveRowScrollRegion : null;
			}
		}

		/// <summary>The column scroll region of the area.</summary>
		public ColScrollRegion ColScrollRegion
		{
			get
			{
				UltraGridBase grid = this.Control as UltraGridBase;
				return null != grid ? grid.ActiveColScrollRegion : null;
			}
		}
	}

	public partial class UltraGridLayout
	{
		private EmbeddableEditorBase hookedEditor;

		/// <summary>The grid's active column scroll region.</summary>
		public ColScrollRegion ActiveColScrollRegion { get { return null != this.Grid ? this.Grid.ActiveColScrollRegion : null; } }

		/// <summary>The grid's active row scroll region.</summary>
		public RowScrollRegion ActiveRowScrollRegion { get { return null != this.Grid ? this.Grid.ActiveRowScrollRegion : null; } }

		/// <summary>The appearance of the row's cell in the column: the row's colors for the cell.</summary>
		internal void ResolvedCachedCellAppearance( UltraGridRow row, UltraGridColumn column, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null != row )
				row.GetStyleShared( column, ref appearance, requestedProps, false, false );
		}

		/// <summary>The editor of the cell being edited: its value changes repaint the grid.</summary>
		internal void HookIntoEditor( EmbeddableEditorBase editor )
		{
			if ( this.hookedEditor == editor )
				return;
			if ( null != this.hookedEditor )
				this.hookedEditor.ValueChanged -= new EventHandler( this.OnHookedEditorValueChanged );
			this.hookedEditor = editor;
			if ( null != editor )
				editor.ValueChanged += new EventHandler( this.OnHookedEditorValueChanged );
		}

		private void OnHookedEditorValueChanged( object sender, EventArgs e )
		{
			this.DirtyGridElement();
		}
	}

	public abstract partial class UltraGridBase
	{
		/// <summary>Whether the grid is on a designer's surface.</summary>
		internal new bool DesignMode { get { return base.DesignMode; } }
	}

	public partial class UltraGrid
	{
		/// <summary>Unselects the selected rows and cells; true when a handler cancelled it.</summary>
		internal bool ClearAllSelected()
		{
			if ( 0 != this.Selected.Rows.Count && !this.FireBeforeSelectChange() )
				return true;
			foreach ( UltraGridRow row in new System.Collections.ArrayList( this.Selected.Rows ) )
				row.Selected = false;
			this.ClearSelectedCells();
			return false;
		}

		/// <summary>The cell's edit box takes its settings from the column's editor owner, with the cell's element as context.</summary>
		private void ApplyEditorOwnerSettings( TextBox box, UltraGridCell cell, CellUIElement element )
		{
			EmbeddableEditorOwnerInfo owner = cell.Column.EditorOwnerInfo;
			int maxLength;
			box.MaxLength = owner.GetMaxLength( element, out maxLength ) && maxLength > 0 ? maxLength : 32767;
			box.CharacterCasing = owner.GetCharacterCasing( element );
			box.ReadOnly = owner.IsReadOnly( element );
			box.Multiline = owner.IsMultiLine( element );
			box.WordWrap = owner.WrapText( element );
			box.ScrollBars = box.Multiline ? owner.GetTextBoxScrollBars( element ) : ScrollBars.None;
			element.embeddableEditorLastUsed = owner.GetEditor( element );
		}
	}
}
