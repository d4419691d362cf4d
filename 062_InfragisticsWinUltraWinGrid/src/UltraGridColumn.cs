using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A column of a band: a property of the band's list items.</summary>
	public partial class UltraGridColumn : KeyedSubObjectBase
	{
		internal const int DefaultWidth = 100;

		private UltraGridBand band;
		private PropertyDescriptor propertyDescriptor;
		private ColumnHeader header;
		private EmbeddableEditorBase editor;
		private EmbeddableEditorBase defaultEditor;
		private bool hidden;
		private int width = DefaultWidth;
		private SortIndicator sortIndicator = SortIndicator.None;
		private IValueList valueList;
		private bool autoEdit = true;
		private ColumnStyle style = ColumnStyle.Default;
		private IValueAppearance valueBasedAppearance;

		internal UltraGridColumn( UltraGridBand band, PropertyDescriptor propertyDescriptor ) : base( propertyDescriptor.Name )
		{
			this.band = band;
			this.propertyDescriptor = propertyDescriptor;
		}

		/// <summary>The band.</summary>
		public UltraGridBand Band { get { return this.band; } }

		/// <summary>The column's position in the band's columns.</summary>
		public int Index { get { return this.band.Columns.IndexOf( this ); } }

		/// <summary>The column's header: its caption and position.</summary>
		/// <summary>The size of the column's cells: the column's width and the grid's line height.</summary>
		public System.Drawing.Size CellSizeResolved
		{
			get { return new System.Drawing.Size( this.Width, this.Band.Layout.Grid.Font.Height + 6 ); }
		}

		/// <summary>The editor of the column's cells: the one set, else (once the cells were shown) the default one, else null.</summary>
		public EmbeddableEditorBase Editor
		{
			get { return this.editor; }
			set { this.editor = value; this.band.Layout.DirtyGridElement(); }
		}

		/// <summary>The editor the column's cells are shown with: a check editor for booleans, else a text editor.</summary>
		internal EmbeddableEditorBase EditorResolved
		{
			get
			{
				if ( null == this.editor )
				{
					Type type = Nullable.GetUnderlyingType( this.DataType ) ?? this.DataType;
					this.editor = this.defaultEditor = typeof( bool ) == type ? (EmbeddableEditorBase)new CheckEditor() : new EditorWithText();
				}
				return this.editor;
			}
		}

		/// <summary>The editor set for the column's cells; null while they have none or the default one.</summary>
		internal EmbeddableEditorBase EditorSet
		{
			get { return this.editor != this.defaultEditor ? this.editor : null; }
		}

		public ColumnHeader Header
		{
			get
			{
				if ( null == this.header )
					this.header = new ColumnHeader( this );
				return this.header;
			}
		}

		/// <summary>The type of the column's values.</summary>
		public Type DataType { get { return this.propertyDescriptor.PropertyType; } set { this.SetUnboundDataType( value ); } }

		/// <summary>Whether the column is hidden.</summary>
		public bool Hidden
		{
			get { return this.hidden; }
			set
			{
				this.hidden = value;
				this.band.Layout.DirtyGridElement();
			}
		}

		/// <summary>The width of the column's cells and header.</summary>
		public int Width
		{
			get { return this.width; }
			set
			{
				this.width = value;
				this.band.Layout.DirtyGridElement();
			}
		}

		/// <summary>How the band's rows are sorted by this column; setting it sorts them.</summary>
		public SortIndicator SortIndicator
		{
			get { return this.sortIndicator; }
			set
			{
				if ( value == this.sortIndicator )
					return;

				if ( value != SortIndicator.None )
				{
					// One column sorts a band at a time.
					foreach ( UltraGridColumn column in this.band.Columns )
						column.sortIndicator = SortIndicator.None;
				}
				this.sortIndicator = value;

				if ( null != this.band.Layout.Grid )
					this.band.Layout.Grid.OnSortChanged( this.band );
			}
		}

		/// <summary>How the cells show and edit their values.</summary>
		public ColumnStyle Style
		{
			get { return this.style; }
			set
			{
				this.style = value;
				this.band.Layout.DirtyGridElement();
			}
		}

		/// <summary>The style the cells take: the default is a check box for a Boolean column.</summary>
		public ColumnStyle StyleResolved
		{
			get
			{
				if ( this.style != ColumnStyle.Default )
					return this.style;
				Type type = Nullable.GetUnderlyingType( this.DataType ) ?? this.DataType;
				return type == typeof( bool ) ? ColumnStyle.CheckBox : ColumnStyle.Edit;
			}
		}

		internal bool IsCheckBox
		{
			get { return this.StyleResolved == ColumnStyle.CheckBox || this.StyleResolved == ColumnStyle.TriStateCheckBox; }
		}

		/// <summary>The list of values the cells offer (a ValueList, or a drop-down grid such as an UltraCombo).</summary>
		public IValueList ValueList
		{
			get { return this.valueList; }
			set { this.valueList = value; }
		}

		/// <summary>
		/// The appearance the cells take from their values (a <see cref="ConditionValueAppearance"/>:
		/// conditions mapped to appearances); it is resolved again each time a cell is drawn.
		/// </summary>
		public IValueAppearance ValueBasedAppearance
		{
			get { return this.valueBasedAppearance; }
			set
			{
				this.valueBasedAppearance = value;
				this.band.Layout.DirtyGridElement();
			}
		}

		/// <summary>Whether the column has a value list.</summary>
		public bool HasValueList { get { return null != this.valueList; } }

		/// <summary>Whether typing in a cell completes the text from the value list.</summary>
		public bool AutoEdit
		{
			get { return this.autoEdit; }
			set { this.autoEdit = value; }
		}

		/// <summary>True while a value list selection writes the cell's text.</summary>
		internal bool IsUpdatingTextFromOnSelectionChange { get { return false; } }

		internal PropertyDescriptor PropertyDescriptor { get { return this.propertyDescriptor; } }

		internal bool IsReadOnly { get { return this.propertyDescriptor.IsReadOnly; } }
	}

	/// <summary>The header of a column.</summary>
	public class ColumnHeader : HeaderBase
	{
		private UltraGridColumn column;
		private string caption;
		private EmbeddableEditorBase editor;
		private int visiblePosition = -1;

		internal ColumnHeader( UltraGridColumn column )
		{
			this.column = column;
		}

		/// <summary>The column.</summary>
		public override UltraGridColumn Column { get { return this.column; } }

		/// <summary>The band of the column.</summary>
		public override UltraGridBand Band { get { return this.column.Band; } }

		/// <summary>The editor the header's caption is shown with: a text editor.</summary>
		public EmbeddableEditorBase EditorResolved
		{
			get
			{
				if ( null == this.editor )
					this.editor = new EditorWithText();
				return this.editor;
			}
		}

		/// <summary>The text the header shows (by default the column's key).</summary>
		public string Caption
		{
			get { return null != this.caption ? this.caption : this.column.Key; }
			set
			{
				this.caption = value;
				this.column.Band.Layout.DirtyGridElement();
			}
		}

		/// <summary>The header's place among the band's visible headers (by default the column's index).</summary>
		public int VisiblePosition
		{
			get { return this.visiblePosition >= 0 ? this.visiblePosition : this.column.Index; }
			set
			{
				// The column placed here moves, and the columns between shift one place.
				UltraGridColumn[] ordered = this.column.Band.GetOrderedVisibleColumns();
				int old = Array.IndexOf( ordered, this.column );
				for ( int i = 0; i < ordered.Length; i++ )
					ordered[ i ].Header.visiblePosition = i;
				if ( old >= 0 )
				{
					int target = Math.Max( 0, Math.Min( value, ordered.Length - 1 ) );
					if ( old < target )
					{
						for ( int i = old + 1; i <= target; i++ )
							ordered[ i ].Header.visiblePosition = i - 1;
					}
					else
					{
						for ( int i = target; i < old; i++ )
							ordered[ i ].Header.visiblePosition = i + 1;
					}
				}
				this.visiblePosition = value;
				this.column.Band.Layout.DirtyGridElement();
			}
		}
	}

	/// <summary>The columns of a band.</summary>
	public partial class ColumnsCollection : KeyedSubObjectsCollectionBase
	{
		private UltraGridBand band;

		internal ColumnsCollection( UltraGridBand band )
		{
			this.band = band;
		}

		/// <summary>True: columns come from the list's properties.</summary>
		public override bool IsReadOnly { get { return true; } }

		/// <summary>The initial capacity.</summary>
		protected override int InitialCapacity { get { return 10; } }

		/// <summary>The band.</summary>
		public UltraGridBand Band { get { return this.band; } }

		/// <summary>The column at the index.</summary>
		public UltraGridColumn this[ int index ] { get { return (UltraGridColumn)this.GetItem( index ); } }

		/// <summary>The column with the key (the property name).</summary>
		public UltraGridColumn this[ string key ] { get { return (UltraGridColumn)this.GetItem( key ); } }

		internal void InternalAddColumn( UltraGridColumn column )
		{
			this.InternalAdd( column );
		}
	}
}
