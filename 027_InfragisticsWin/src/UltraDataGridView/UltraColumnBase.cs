#pragma warning disable
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;

using Infragistics.Shared;

namespace Infragistics.Win.UltraDataGridView
{
	#region UltraColumnBase

	/// <summary>
	/// Base class for UltraDataGridView columns.
	/// </summary>
	[ LicenseProvider( typeof( UltraLicenseProvider ) )]
	[ UltraLicense( "UltraColumnBase" ) ]
	public abstract class UltraColumnBase : DataGridViewColumn, IUltraControl, IUltraControlElement, IUltraLicensedComponent
	{
		#region Private Members
		private EmbeddableEditorBase					editor;
		private UltraColumnBase.ColumnOwner				owner;
		private object									defaultNewRowValue;
		private EmbeddableElementDisplayStyle			displayStyle;
		private UIElementButtonStyle					buttonStyle;
		private IUIElementCreationFilter				creationFilter;
		private IUIElementCursorFilter					cursorFilter;
		private	IUIElementDrawFilter					drawFilter;
		private EventHandlerDictionary					events;
		private	bool									flatMode;
		private AppearanceHolder						cellAppearanceHolder		= null;
		private AppearanceHolder						selectedCellAppearanceHolder= null;
		private AppearanceHolder						editCellAppearanceHolder	= null;
		private DataGridView							cachedGrid					= null;
		private UltraColumnControlUIElement				controlUIElement			= null;
		internal bool shouldEnterEditMode = false;
		internal EmbeddableEditorBase   lastEditorInEditMode = null;

		private SubObjectPropChangeEventHandler			subObjectPropChangeEventHandler;

		private Infragistics.Shared.UltraLicense		license;

		// '06 Vol 2 Beginning support for ImageTransparentColor
		private Color transparentColor = System.Drawing.Color.Transparent;
		
		// '08 Vol 3 Visual Styles setup
		private System.Boolean						supportsThemes = true;

		/// <summary>
		/// Thread-static because each UI thread keeps its own last mouse-down arguments; a
		/// WeakReference lets the grid's event arguments be collected once the grid is done with
		/// them, so the cached value may come back null and every reader has to check for that.
		/// </summary>
		[ThreadStatic]
		internal static WeakReference lastCellMouseDownEventArgs = null;
		/// <summary>
		/// Same rule as the mouse-down cache: per thread and weakly held, so a reader may find the
		/// target already gone.
		/// </summary>
		[ThreadStatic]
		internal static WeakReference lastCellMouseUpEventArgs = null;

		private static readonly object EVENT_AFTERENTEREDITMODE = new object();
		private static readonly object EVENT_AFTEREXITEDITMODE = new object();
		private static readonly object EVENT_MOUSEENTERELEMENT = new object();
		private static readonly object EVENT_MOUSELEAVEELEMENT = new object();
		#endregion

        #region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraColumnBase"/> class.
		/// </summary>
		public UltraColumnBase()
		{
			// A missing license file is ignored and the license stays null.
			try
			{
				this.license = System.ComponentModel.LicenseManager.Validate(typeof(UltraColumnBase), this) as Infragistics.Shared.UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}

			// we need to explicitly set the SortMode property
			//
			this.SortMode = this.DefaultSortMode;

			// Cells of this column are created from this template type; the edit and appearance
			// code casts cells to it.
			this.CellTemplate = new UltraDataGridViewCell();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraColumnBase"/> class.
		/// </summary>
        public UltraColumnBase( System.ComponentModel.IContainer container ) : this()
        {
            if ( container != null )
                container.Add( this );
        }
		#endregion Constructors    

		#region Events

		#region AfterEnterEditMode

		/// <summary>
		/// Called after the column has entered edit mode.
		/// </summary>
        [LocalizedDescription("LD_UltraColumnBase_E_AfterEnterEditMode")]
        public event System.EventHandler AfterEnterEditMode
        {
			add
			{
                this.Events.AddHandler(UltraColumnBase.EVENT_AFTERENTEREDITMODE, value);
			}
			remove
			{
                this.Events.RemoveHandler(UltraColumnBase.EVENT_AFTERENTEREDITMODE, value);
			}
		}

		#endregion AfterEnterEditMode

		#region AfterExitEditMode

		/// <summary>
		/// Called after the column has exited edit mode.
		/// </summary>
        [LocalizedDescription("LD_UltraColumnBase_E_AfterExitEditMode")]
        public event System.EventHandler AfterExitEditMode
        {
			add
			{
				this.Events.AddHandler(UltraColumnBase.EVENT_AFTEREXITEDITMODE, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraColumnBase.EVENT_AFTEREXITEDITMODE, value);
			}
        }

		#endregion AfterExitEditMode

		#region MouseEnterElement

		/// <summary>
		/// Called when the mouse enters an element.
		/// </summary>
        [LocalizedDescription("LD_UltraColumnBase_E_MouseEnterElement")]
        [LocalizedCategory("LC_Mouse")]
		public event UIElementEventHandler MouseEnterElement
		{
			add
			{
                this.Events.AddHandler(UltraColumnBase.EVENT_MOUSEENTERELEMENT, value);
			}
			remove
			{
                this.Events.RemoveHandler(UltraColumnBase.EVENT_MOUSEENTERELEMENT, value);
			}
		}

		#endregion MouseEnterElement

		#region MouseLeaveElement

		/// <summary>
		/// Called when the mouse leaves an element.
		/// </summary>
        [LocalizedDescription("LD_UltraColumnBase_E_MouseLeaveElement")]
        [LocalizedCategory("LC_Mouse")]
		public event UIElementEventHandler MouseLeaveElement
		{
			add
			{
                this.Events.AddHandler(UltraColumnBase.EVENT_MOUSELEAVEELEMENT, value);
			}
			remove
			{
                this.Events.RemoveHandler(UltraColumnBase.EVENT_MOUSELEAVEELEMENT, value);
			}
		}

		#endregion MouseLeaveElement

		#endregion Events

		#region Event Handlers
		/// <summary>
		/// Event called by the grid before the cell enters edit mode. We use the event to determine whether or not 
		/// the cell should enter edit mode.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The event arguents.</param>
		private void grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{	
			// not our column, do nothing
			//
			if ( e.ColumnIndex != this.Index )
				return;

			// Cells of this column that are not UltraDataGridViewCell are left alone, and their
			// edit is never cancelled here.
			UltraDataGridViewCell cell = this.DataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] as UltraDataGridViewCell;

			if ( cell == null )
				return;

			// Cancelling here stops the grid from starting an edit whenever the column does not
			// want one; in EditProgrammatically mode the resolved value is always true, so an edit
			// is never cancelled.
			if ( cell.Column.ShouldEnterEditModeResolved == false )
			{
				// cancel the edit
				//
				e.Cancel = true;
			}
		}

		/// <summary>
		/// The event called by the grid after a cell has exited edit mode.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The event arguments.</param>
		private void grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			// not our column, do nothing
			//
			if ( e.ColumnIndex != this.Index )
				return;

			// Commits the editor that was last in edit mode (the second argument asks for a
			// commit) and clears the reference, so a later CellEndEdit or size change does not act
			// on it again.
			if ( this.lastEditorInEditMode != null )
			{
				this.lastEditorInEditMode.ExitEditMode( true, true );
				this.lastEditorInEditMode = null;
			}
		}

		/// <summary>
		/// Mono's grid calls no cell's OnKeyDown or OnKeyPress, so there the column passes the grid's keys on to
		/// its own current cell, which may start the edit and hand them to the editor.
		/// </summary>
		private static readonly bool gridCallsNoCellKeys = Type.GetType( "Mono.Runtime" ) != null;

		private void grid_KeyDown(object sender, KeyEventArgs e)
		{
			UltraDataGridViewCell cell = this.DataGridView.CurrentCell as UltraDataGridViewCell;
			if ( cell != null && cell.ColumnIndex == this.Index && !e.Handled )
				this.OnCellKeyDown( e, cell.RowIndex );
		}

		private void grid_KeyPress(object sender, KeyPressEventArgs e)
		{
			UltraDataGridViewCell cell = this.DataGridView.CurrentCell as UltraDataGridViewCell;
			if ( cell != null && cell.ColumnIndex == this.Index && !e.Handled )
				this.OnCellKeyPress( e, cell.RowIndex );
		}

		/// <summary>
		/// Called by the grid when an element's size changes.
		/// </summary>
		private void grid_ElementSizeChanged(object sender, EventArgs e)
		{
			// If the cell is in edit mode and the layout changed for any reason
			// other than a change of the rows collection, commit the edit.
            //
			if ( this.lastEditorInEditMode != null )
			{
				// A change to the rows collection does not end the edit; every other layout change
				// commits it first, because the editor element's bounds would no longer match the
				// cell.
				CollectionChangeEventArgs cce = e as CollectionChangeEventArgs;
				if ( cce == null )
					this.DataGridView.EndEdit( DataGridViewDataErrorContexts.Commit );
			}

			// Runs on every layout event, whether or not an edit is active, so cached child
			// elements are rebuilt at the new positions.
			this.SafeDirtyChildElements();
		}

		/// <summary>
		/// Called when the grid is disposed, so this column knows to unhook grid events and get rid of the control element.
		/// </summary>
		private void grid_Disposed(object sender, EventArgs e)
		{
			// Unhooks from the cached grid rather than DataGridView, since this reference is the
			// one whose events were hooked.
			this.UnHookGridEvents( this.cachedGrid );
			
			// dispose the editor
			//
			if ( this.editor != null )
			{
				// The editor is disposed together with the grid; the Editor getter creates a new
				// one through CreateEditor if the column is used again.
				this.editor.Dispose();
				this.editor = null;
			}

			this.cachedGrid = null;

			// Dropping the control element makes it be rebuilt against the next grid's client
			// rectangle.
			this.controlUIElement = null;
		}

		/// <summary>
		/// Event called when the editor value has changed.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void editor_ValueChanged( object sender, System.EventArgs e )
		{
			// Marks the current cell dirty on every editor value change so that the grid commits
			// the value when the edit ends.
			this.DataGridView.NotifyCurrentCellDirty( true );
		}

		/// <summary>
		/// Event called when a key is pressed while the editor is active.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">Arguments for the key down event.</param>
		private void editor_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if ( e.KeyData == Keys.Escape )
			{				
				// Escape leaves the editor without keeping its value (second argument false)
				// before the grid is told to end its own edit, so the grid does not read the
				// abandoned text back.
				editor.ExitEditMode( true, false );

				// Let the grid know it needs to exit cell edit mode
				//
				this.DataGridView.EndEdit( DataGridViewDataErrorContexts.Parsing | DataGridViewDataErrorContexts.CurrentCellChange );
			}
		}

		/// <summary>
		/// After enter edit mode event.
		/// </summary>
		private void editor_AfterEnterEditMode(object sender, System.EventArgs e)
		{
			this.OnAfterEnterEditMode( e );
		}

		/// <summary>
		/// After exit edit mode event.
		/// </summary>
		private void editor_AfterExitEditMode(object sender, System.EventArgs e)
		{
			this.OnAfterExitEditMode( e );
		}
		#endregion Event Handlers

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a sub object has been modified.  Forces the column to dirty invalid area of the grid.
		/// </summary>
		/// <param name="propChange">Property that has been changed.</param>
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.SafeDirtyChildElements();
		}
		#endregion OnSubObjectPropChanged

		#region OnDataGridViewChanged
		protected override void OnDataGridViewChanged()
		{
			// Unhook from the previous grid before the cache is replaced; otherwise the old grid
			// would keep calling into this column.
			this.UnHookGridEvents( cachedGrid );

			this.cachedGrid = this.DataGridView;

			// The old element was sized to the previous grid's client rectangle, so it is dropped
			// and created again lazily.
			this.controlUIElement = null;

			// Passing a null grid (column removed) is allowed; HookGridEvents returns early in
			// that case.
			this.HookGridEvents( this.DataGridView );
		}
		#endregion OnDataGridViewChanged

		#region Dispose

		/// <summary>
		/// Cleans up the columns resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // The license is disposed once and the field cleared, so running Dispose again skips
            // this block.
            if(license != null)
            {
                ((System.ComponentModel.License)license).Dispose();
                license = null;
            }

			// Detaches only the handlers added in InitializeEditor; the editor itself is disposed
			// when the grid is disposed.
			if ( this.editor != null )
			{
				this.editor.KeyDown			-= new System.Windows.Forms.KeyEventHandler( this.editor_KeyDown );
                this.editor.ValueChanged	-= new System.EventHandler( this.editor_ValueChanged );
                this.editor.AfterEnterEditMode -= new System.EventHandler( this.editor_AfterEnterEditMode );
                this.editor.AfterExitEditMode  -= new System.EventHandler( this.editor_AfterExitEditMode );
			}

			// unhook subobject events
			//
			if ( cellAppearanceHolder != null)
			{
				// Each appearance holder is unhooked and released so that a shared appearance does
				// not keep this column alive or dirty it later.
				this.cellAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeEventHandler;
				this.cellAppearanceHolder = null;
			}

			if ( this.editCellAppearanceHolder != null )
			{
				this.editCellAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeEventHandler;
				this.editCellAppearanceHolder = null;
			}

			if ( this.selectedCellAppearanceHolder != null )
			{
				this.selectedCellAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeEventHandler;
				this.selectedCellAppearanceHolder = null;
			}

			base.Dispose( disposing );
		}

		#endregion Dispose

		#region FormattedValueType

		protected internal virtual System.Type FormattedValueType 
		{
			get
			{				
				// With no ValueType the formatted type falls back to object.
				if (this.ValueType != null)
					return this.ValueType;
				
				return typeof(object); 
			}
		}

		#endregion FormattedValueType
		
		#region Clone
		public override object Clone()
		{
			// base.Clone copies the DataGridViewColumn state; InitializeFrom then copies this
			// class's appearances and settings onto the clone.
			UltraColumnBase clone = base.Clone() as UltraColumnBase;

			if ( clone != null )
				clone.InitializeFrom( this );

			return clone;
		}
		#endregion Clone

		#region GetPreferredWidth
		public override int GetPreferredWidth(DataGridViewAutoSizeColumnMode autoSizeColumnMode, bool fixedHeight)
		{
			// These modes do not depend on cell content, so the base measurement is used without
			// asking the editor.
			if ( 
				autoSizeColumnMode == System.Windows.Forms.DataGridViewAutoSizeColumnMode.None ||
				autoSizeColumnMode == System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill ||
				autoSizeColumnMode == System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader )
			{
				// just let the base calculate it
				//
                return base.GetPreferredWidth(autoSizeColumnMode, fixedHeight);
			}

			// set the minimum width according to the column header
			//
            int preferredWidth = 0;
            // Only the modes that include the header start from the base width; the ExceptHeader
            // modes start from zero, so an empty column then measures 0.
            bool includeColumnHeader = autoSizeColumnMode == System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells 
                                        || autoSizeColumnMode == System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            if (includeColumnHeader)
                preferredWidth = base.GetPreferredWidth(autoSizeColumnMode, fixedHeight);
            
			// determine the range of rows (first to the last displayed)
			//
			bool displayedCellsOnly = autoSizeColumnMode == System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader 
                || autoSizeColumnMode == System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;

			// For the displayed-cells modes the scan starts at the first displayed row; with no
			// displayed cell it starts at row 0.
			int firstRow = displayedCellsOnly && this.DataGridView.FirstDisplayedCell != null ? this.DataGridView.FirstDisplayedCell.RowIndex : 0;

			for ( int i = firstRow; i < this.DataGridView.RowCount; i++ )
			{
				// if only consider displayed cells - check whether the row is displayed
				//
				if ( displayedCellsOnly )
				{
					// Displayed rows are contiguous, so the first row with an empty display
					// rectangle ends the scan.
					if ( this.DataGridView.GetRowDisplayRectangle(i, false).IsEmpty )
						break;
				}
				
				// re-calc preferred width for specific row
				//
				UltraDataGridViewCell cell = this.DataGridView.Rows[i].Cells[this.Index] as UltraDataGridViewCell;
                // The widest editor size over the scanned rows wins, e.g. widths 40, 95 and 60
                // give 95, unless the header width already set is larger.
                Size desiredSize = this.Editor.GetSize(this.Owner, cell, false, true, false);
				preferredWidth = Math.Max(desiredSize.Width, preferredWidth);
			}
			
			return preferredWidth;
		}
		#endregion GetPreferredWidth
		
		#region KeyEntersEditMode
		/// <summary>
		/// Returns a value indicating whether the key will put the cell into edit mode.
		/// </summary>
		protected internal virtual bool KeyEntersEditMode( System.Windows.Forms.KeyEventArgs e )
		{
			// Default is that no key starts editing; derived columns override this.
			return false;
		}
		#endregion KeyEntersEditMode
		
		#region PrepareForEdit
		protected internal virtual void PrepareForEdit( bool selectAll, UltraDataGridViewCell cell )
		{
		}
		#endregion PrepareForEdit
		
		#region FormattedValue
		/// <summary>
		/// Sets the cells value.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected internal virtual object FormattedValue
		{
			set
			{
				// Check whether the cell is currently being edited
				// during validation.
				if (this.Editor.IsInEditMode)
				{
					// Only pushes the value while the editor is editing; at other times the setter
					// does nothing.
					this.Editor.Value = value;
				}
			}
		}
		#endregion FormattedValue

		#region GetFormattedValue
		protected internal virtual object GetFormattedValue(DataGridViewDataErrorContexts context, UltraDataGridViewCell cell)
		{
			// Check whether the cell is currently being edited
			// during validation.
			if (cell.EditorIsInEditMode && this.editor.IsValid)
			{
				return this.Editor.Value;
			}
			return this.Owner.GetValue(cell);		
		}
		#endregion GetFormattedValue
		
		#region GetPreferredCellSize
		internal Size GetPreferredCellSize(int rowIndex)
		{
			UltraDataGridViewCell cell = this.DataGridView.Rows[rowIndex].Cells[this.Index] as UltraDataGridViewCell;

			Size desiredSize = this.Editor.GetSize	( 
													this.Owner, 
													cell, 
													false, 
													true, 
													false
												);

			return desiredSize;
		}
		#endregion GetPreferredCellSize
		
		#region GetValueAreaRect
		/// <summary>
		/// Returns the bounds of the area in the cell where the value is drawn.
		/// </summary>
		protected internal virtual Rectangle GetValueAreaRect( UltraDataGridViewCell cell )
		{
			UIElement element = this.GetElementFromCell(cell);

			// Returns Rectangle.Empty when no element exists for the cell, e.g. it is not laid
			// out.
			if (element == null)
				return Rectangle.Empty;
			
			return element.Rect;
		}
		#endregion GetValueAreaRect
		
		#region IsInputKey
		protected internal virtual bool IsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
		{
			// The editor alone decides; the grid's own opinion in dataGridViewWantsInputKey is not
			// consulted.
			return Editor.IsInputKey(keyData);
		}
		#endregion IsInputKey
		
		#region ParseFormattedValue
		// ParseFormattedValue is required to implement our Value back to our underlying value (i.e. to unformat it)
		// however, since the UDGV implements Format and Parse internally, we won't have to deal directly with Format and Parse.
		// The value that is returned from the cell.Value setter should simply be the value that was passed in here
		// since it's stored internally as we told it to in the first place.
		protected internal virtual object ParseFormattedValue( object formattedValue, DataGridViewCellStyle cellStyle)
		{
			// Values are stored unformatted already, so parsing returns its input unchanged.
			return formattedValue;
		}
		#endregion ParseFormattedValue
		
		#region Cell mouse event handlers

		/// <summary>
		/// Function called by the grids cell when the an mouse down while in edit mode.
		/// </summary>
		protected internal virtual void OnCellMouseDown( DataGridViewCellMouseEventArgs e )
		{
			// Caches these arguments before anything else so that ProcessMouseDown can replay them
			// later, even when the editor only enters edit mode after this call returns.
			lastCellMouseDownEventArgs = new WeakReference( e );
			
			UltraDataGridViewCell cell = this.DataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] as UltraDataGridViewCell;
			
			// Mouse input reaches the editor only while the cell is editing; otherwise it is only
			// cached.
			if ( cell.EditorIsInEditMode )
				this.ProcessMouseDown( e );
		} 
	

		/// <summary>
		/// Function called by the grids cell when the an mouse up while in edit mode.
		/// </summary>
		protected internal virtual void OnCellMouseUp( DataGridViewCellMouseEventArgs e )
		{
			lastCellMouseUpEventArgs = new WeakReference( e );
			
			UltraDataGridViewCell cell = this.DataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] as UltraDataGridViewCell;
			
			// Uses the cell looked up from the event's indices, and ProcessMouseUp still checks
			// them against the cached arguments.
			if ( cell.EditorIsInEditMode )
			{
				// Even though the mouse up event should've given us valid rowIndex and columnIndex,
				// we'll use our cell we're editing that we've kept track of.
				//
				this.ProcessMouseUp(cell);
				// Clears the cache once the mouse-up has been replayed, so a later ProcessMouseUp
				// call finds nothing and does not send the same mouse-up twice.
				lastCellMouseUpEventArgs = null;
			}
		}
		#endregion Cell mouse event handlers

		#region OnCellKeyPress
		protected internal virtual void OnCellKeyPress( System.Windows.Forms.KeyPressEventArgs e, int rowIndex )
		{
		}
		#endregion OnCellKeyPress

		#region OnCellKeyDown
		protected internal virtual void OnCellKeyDown( System.Windows.Forms.KeyEventArgs e, int rowIndex )
		{
		}
		#endregion OnCellKeyDown

		#region ProcessMouseDown

		internal void ProcessMouseDown(DataGridViewCell cell)
		{
			// We need to check the cell being edited matches the cell
			// associated with the last arguement we cached.
			//
			DataGridViewCellMouseEventArgs lastDownArgs = Utilities.GetWeakReferenceTarget( lastCellMouseDownEventArgs ) as DataGridViewCellMouseEventArgs;   
				
			// We also check that the cell belongs to the current grid, since the cached
			// arguments may stem from another grid.
			//
			if ((lastDownArgs != null) && (cell.DataGridView == this.DataGridView) && 
                (lastDownArgs.RowIndex == cell.RowIndex) && (lastDownArgs.ColumnIndex == cell.ColumnIndex))
			{
				// and dispatch to the control - mousedown message
				//
				this.ProcessMouseDown(lastDownArgs);
			}
		}
		#endregion ProcessMouseDown

		#region ProcessMouseDown

		protected internal void ProcessMouseDown()
		{
			DataGridViewCellMouseEventArgs e = Utilities.GetWeakReferenceTarget( lastCellMouseDownEventArgs ) as DataGridViewCellMouseEventArgs;
			
			// Null or collected arguments are tolerated; the private overload returns early.
			this.ProcessMouseDown(e);
		}
		
		/// <summary>
		/// Processes the mouse down event.
		/// </summary>
		private void ProcessMouseDown(DataGridViewCellMouseEventArgs e)
		{
			// The weak reference may already have been cleared or collected.
			if ( e == null )
				return;

			// translate args
			Rectangle cellBounds = this.DataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);

			// just shifting the client area won't work here; it will miss top level elements
			//
			MouseEventArgs tranlatedMouseEventArgs = new MouseEventArgs(e.Button,
														e.Clicks,
														cellBounds.X + e.X,
														cellBounds.Y + e.Y,
														e.Delta);

			// dispatch to the control - mouse down message
			//
			this.ControlUIElement.InternalProcessMouseDown( this.DataGridView, tranlatedMouseEventArgs );
		}
		#endregion ProcessMouseDown

		#region ProcessMouseUp

		internal void ProcessMouseUp(DataGridViewCell cell)
		{
			// We need to check the cell being edited matches the cell
			// associated with the last arguement we cached.
			//
			DataGridViewCellMouseEventArgs lastUpArgs = Utilities.GetWeakReferenceTarget( lastCellMouseUpEventArgs ) as DataGridViewCellMouseEventArgs;
			
			// Same guard as the mouse-down path: cached mouse-up arguments are replayed only for
			// the matching row and column of this grid.
			if (lastUpArgs != null && cell.DataGridView == this.DataGridView && lastUpArgs.RowIndex == cell.RowIndex && lastUpArgs.ColumnIndex == cell.ColumnIndex)
			{
				// and dispatch to the control - mouseup message
				//
				this.ProcessMouseUp(lastUpArgs);
			}
		}
		#endregion ProcessMouseUp
		
		#region ProcessMouseUp

		protected internal void ProcessMouseUp()
		{
			DataGridViewCellMouseEventArgs e = Utilities.GetWeakReferenceTarget( lastCellMouseUpEventArgs ) as DataGridViewCellMouseEventArgs;
			
			// Same as ProcessMouseDown: a missing target makes this a no-op.
			this.ProcessMouseUp(e);
		}

		/// <summary>
		/// Processes the mouse up event.
		/// </summary>
		private void ProcessMouseUp(DataGridViewCellMouseEventArgs e)
		{
			if ( e == null )
				return;
			
			// translate args
			Rectangle cellBounds = this.DataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);

			// just shifting the client area won't work here; it will miss top level elements
			//
			MouseEventArgs tranlatedMouseEventArgs = new MouseEventArgs(e.Button,
				e.Clicks,
				cellBounds.X + e.X,
				cellBounds.Y + e.Y,
				e.Delta);

			// dispatch to the control - mouse up message
			//
			this.ControlUIElement.InternalProcessMouseUp( this.DataGridView, tranlatedMouseEventArgs );
		}
		#endregion ProcessMouseUp

		#region HookGridEvents
		private void HookGridEvents(DataGridView grid)
		{
			// No grid means nothing to hook, e.g. after the column is removed.
			if ( grid == null )
				return;

			grid.CellBeginEdit					+= new DataGridViewCellCancelEventHandler( this.grid_CellBeginEdit );
			grid.CellEndEdit					+= new DataGridViewCellEventHandler( this.grid_CellEndEdit );
			if ( gridCallsNoCellKeys )
			{
				grid.KeyDown					+= new KeyEventHandler( this.grid_KeyDown );
				grid.KeyPress					+= new KeyPressEventHandler( this.grid_KeyPress );
			}
			// All of these events change cell geometry or order, so they share one handler that
			// commits the edit and dirties the elements.
			grid.BorderStyleChanged				+= new System.EventHandler( this.grid_ElementSizeChanged );
			
			grid.CellBorderStyleChanged			+= new System.EventHandler( this.grid_ElementSizeChanged );
			grid.ColumnHeadersHeightChanged		+= new System.EventHandler( this.grid_ElementSizeChanged );
			grid.ColumnWidthChanged				+= new DataGridViewColumnEventHandler( this.grid_ElementSizeChanged );
			grid.MarginChanged					+= new System.EventHandler( this.grid_ElementSizeChanged );
			grid.RowHeadersWidthChanged			+= new System.EventHandler( this.grid_ElementSizeChanged );
			grid.RowHeightChanged				+= new DataGridViewRowEventHandler( this.grid_ElementSizeChanged );
			grid.Scroll							+= new System.Windows.Forms.ScrollEventHandler( this.grid_ElementSizeChanged );
			grid.Sorted							+= new System.EventHandler( this.grid_ElementSizeChanged );
			// Disposal of the grid is what releases the editor and unhooks these handlers.
			grid.Disposed						+= new System.EventHandler( this.grid_Disposed );

			// Row collection changes raise CollectionChangeEventArgs, which
			// grid_ElementSizeChanged uses to avoid committing the edit.
			grid.Rows.CollectionChanged			+= new System.ComponentModel.CollectionChangeEventHandler( this.grid_ElementSizeChanged );
            grid.ColumnDisplayIndexChanged += new DataGridViewColumnEventHandler(grid_ElementSizeChanged);
		}
		#endregion HookGridEvents
		
		#region UnHookGridEvents
		private void UnHookGridEvents(DataGridView grid)
		{
			if ( grid != null )
			{
				// Must mirror HookGridEvents one for one; any handler left attached keeps this
				// column reachable from the grid.
				grid.CellBeginEdit					-= new DataGridViewCellCancelEventHandler( this.grid_CellBeginEdit );
				grid.CellEndEdit					-= new DataGridViewCellEventHandler( this.grid_CellEndEdit );
				grid.KeyDown						-= new KeyEventHandler( this.grid_KeyDown );
				grid.KeyPress						-= new KeyPressEventHandler( this.grid_KeyPress );
				grid.BorderStyleChanged				-= new EventHandler( this.grid_ElementSizeChanged );
				grid.CellBorderStyleChanged			-= new EventHandler( this.grid_ElementSizeChanged );
				grid.ColumnHeadersHeightChanged		-= new EventHandler( this.grid_ElementSizeChanged );
				grid.ColumnWidthChanged				-= new DataGridViewColumnEventHandler( this.grid_ElementSizeChanged );
				grid.MarginChanged					-= new EventHandler( this.grid_ElementSizeChanged );
				grid.RowHeadersWidthChanged			-= new EventHandler( this.grid_ElementSizeChanged );
				grid.RowHeightChanged				-= new DataGridViewRowEventHandler( this.grid_ElementSizeChanged );
				grid.Scroll							-= new System.Windows.Forms.ScrollEventHandler( this.grid_ElementSizeChanged );
				grid.Sorted							-= new System.EventHandler( this.grid_ElementSizeChanged );
				grid.Disposed						-= new System.EventHandler( this.grid_Disposed );

				grid.Rows.CollectionChanged			-= new System.ComponentModel.CollectionChangeEventHandler( this.grid_ElementSizeChanged );
				grid.ColumnDisplayIndexChanged		-= new DataGridViewColumnEventHandler( this.grid_ElementSizeChanged );
			}
		}
		#endregion UnHookGridEvents
		
		#region GetElementFromCell

		/// <summary>
		/// Used for getting the element given the cell.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected internal EmbeddableUIElementBase GetElementFromCell(UltraDataGridViewCell cell)
		{
			// if we don't have any elements, call control element verify to create
			// them
			//
			if ( this.ControlUIElement.ChildElements.Count == 0 )
				this.ControlUIElement.VerifyChildElements();

			return this.GetElementFromCell( cell, this.ControlUIElement.ChildElements );
		}
		#endregion GetElementFromCell

		#region GetElementFromCell

		/// <summary>
		/// Get the element for the specified cell.
		/// </summary>
		/// <param name="cell">Cell of interest</param>
		/// <param name="elements">UIElement that cell is contained in.</param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected internal EmbeddableUIElementBase GetElementFromCell( 
			UltraDataGridViewCell cell,
			UIElementsCollection elements )
		{
			// Linear search that matches by OwnerContext identity; the first element for the cell
			// wins and null means none.
			foreach ( UIElement childElement in elements )
			{
				EmbeddableUIElementBase element = childElement as EmbeddableUIElementBase;

				if (element != null && element.OwnerContext == cell)
				{
					return element;
				}
			}

			return null;
		}
		#endregion GetElementFromCell
		
		#region OnAfterEnterEditMode

		/// <summary>
		/// AfterEnterEditMode
		/// </summary>
		protected virtual void OnAfterEnterEditMode( System.EventArgs e )
		{
			// Events are kept in a shared dictionary keyed by static objects, so a subscriber-less
			// event costs no field.
			EventHandler handler =  (EventHandler)this.Events[UltraColumnBase.EVENT_AFTERENTEREDITMODE];
			if (handler != null)
            {
				handler(this, e);
            }
		}
		#endregion OnAfterEnterEditMode

		#region OnAfterExitEditMode

		/// <summary>
		/// AfterExitEditMode
		/// </summary>
		protected virtual void OnAfterExitEditMode( System.EventArgs e )
		{
			EventHandler handler =  (EventHandler)this.Events[UltraColumnBase.EVENT_AFTEREXITEDITMODE];
			if (handler != null)
            {
				handler(this, e);
            }
		}
		#endregion OnAfterExitEditMode
		
		#region OnMouseEnterElement
		/// <summary>
		/// Called when the mouse enters any element of this column control.
		/// </summary>
		/// <param name="e">Element event arguments.</param>
		protected virtual void OnMouseEnterElement( UIElementEventArgs e )
		{
			// call the handler
			//
			UIElementEventHandler handler = (UIElementEventHandler)this.Events[UltraColumnBase.EVENT_MOUSEENTERELEMENT];

			if (handler != null)
			{
				handler( this, e );
			}
		}
		#endregion OnMouseEnterElement
		
		#region OnMouseLeaveElement
		/// <summary>
		/// Called when the mouse leaves any element of this column control.
		/// </summary>
		/// <param name="e">Element event arguments.</param>
		protected virtual void OnMouseLeaveElement( UIElementEventArgs e )
		{
            // call the handler
			//
			UIElementEventHandler handler = (UIElementEventHandler)this.Events[UltraColumnBase.EVENT_MOUSELEAVEELEMENT];

			if (handler != null)
			{
				handler( this, e );
			}
		}
		#endregion OnMouseLeaveElement
		
		#region ResolveAppearance

		/// <summary>
		/// Resolves the appearance for the cell.
		/// </summary>
		/// <param name="ownerContext">Object responsible for determining the appearance.</param>
		/// <param name="appearance">Appearance that will need to be filled out.</param>
		/// <param name="requestedProps">Properties that need to be returned.</param>
		/// <param name="area">Area of the cell.</param>
		protected internal void ResolveAppearance(object ownerContext,
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			EmbeddableEditorArea area,
			bool hotTracking,
			string customArea)
		{
			// Appearance is merged from the most specific phase down: edit mode, then selected,
			// then normal. A property set by an earlier phase is not overwritten by a later one.
			UltraDataGridViewCell upDownEditorCell = ownerContext as UltraDataGridViewCell;

			// first check whether we're in edit mode and need to resolve the appearance
			// otherwise, the cell style.
			//
			if (upDownEditorCell.EditorIsInEditMode)
				this.ResolveAppearancePhase(ownerContext, ref appearance, 
					ref requestedProps, 
					area, 
					hotTracking, 
					customArea, 
					AppearancePhase.EditMode);

			// if the cell is selected - use the selected cell appearance
			//
			if ( upDownEditorCell.Selected )
				this.ResolveAppearancePhase(ownerContext, 
					ref appearance, 
					ref requestedProps, 
					area, 
					hotTracking, 
					customArea, 
					AppearancePhase.Selected);
			
			// Normal is always resolved last, so any property still requested falls back to the
			// column and cell style defaults.
			this.ResolveAppearancePhase(ownerContext, 
				ref appearance, 
				ref requestedProps, 
				area,
				hotTracking, 
				customArea, 
				AppearancePhase.Normal);
		}
		#endregion ResolveAppearance

		#region ResolveStylePhase

		/// <summary>
		/// Resolves the appearance.
		/// </summary>
		/// <param name="ownerContext">Context responsible for resolving.</param>
		/// <param name="appearance">Appearance data.</param>
		/// <param name="requestedProps">Requested properties.</param>
		/// <param name="area">Area being drawn.</param>
		/// <param name="phase">Phase we're trying to resolved in (normal, selection or edit).</param>
		protected internal virtual void ResolveAppearancePhase(
			object ownerContext,
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			EmbeddableEditorArea area,
			bool hotTracking, 
			string customArea,
			AppearancePhase phase)
		{
			// The phase decides which column appearance is merged; the phases themselves do not
			// check cell state.
			switch ( phase )
			{
				case AppearancePhase.EditMode:

					// check whether the column has an edit cell appearance
					//
					if ( this.HasEditCellAppearance )
					{
						// merge the column edit appearance
						//
						this.EditCellAppearance.MergeData( ref appearance, ref requestedProps );
					}

					break;

				case AppearancePhase.Selected:
					
					// resolve selection appearance
					//
					this.ResolveSelectedCellAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );
					
					break;

				case AppearancePhase.Normal:
					
					// first, resolve not selected cells - if the column has cell appearance - use it
					//
					if ( this.HasCellAppearance )
					{
						// Column cell appearance is merged before the cell style, so it wins over
						// DataGridView style colours and fonts.
						this.CellAppearance.MergeData( ref appearance, ref requestedProps );
					}

					// resolve the style based on the cell state
					//
					ResolveCellStyle( ownerContext, 
                        ref appearance,
						ref requestedProps,
						area,
						hotTracking,
						customArea );

					break;
			}
		}

		private void ResolveSelectedCellAppearance( 
			object ownerContext,
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			EmbeddableEditorArea area,
			bool hotTracking,
			string customArea )
		{
			// An explicit selected appearance comes first; cell style selection colours only fill
			// what it left unset.
			if ( this.HasSelectedCellAppearance )
				this.SelectedCellAppearance.MergeData( ref appearance, ref requestedProps );

			UltraDataGridViewCell upDownEditorCell = ownerContext as UltraDataGridViewCell;
			DataGridViewCellStyle cellStyle = upDownEditorCell.InheritedStyle;

			if ( UltraColumnBase.ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.BackColor ) )
			{
				// An empty style colour falls back to the system highlight colours.
				if ( cellStyle.SelectionBackColor == System.Drawing.Color.Empty )
					appearance.BackColor = System.Drawing.SystemColors.Highlight;
				else
					appearance.BackColor = cellStyle.SelectionBackColor;

				// Clearing the flag stops later phases from setting back colour again.
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			if ( UltraColumnBase.ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor ) )
			{
				if ( cellStyle.SelectionForeColor == System.Drawing.Color.Empty )
					appearance.ForeColor = System.Drawing.SystemColors.HighlightText;
				else
					appearance.ForeColor = cellStyle.SelectionForeColor;

				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}
		}

		private static void ResolveCellStyle( object ownerContext,
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			EmbeddableEditorArea area,
			bool hotTracking, 
			string customArea )
		{
			UltraDataGridViewCell upDownEditorCell = ownerContext as UltraDataGridViewCell;
			DataGridViewCellStyle cellStyle = upDownEditorCell.InheritedStyle;

			if ( UltraColumnBase.ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.BackColor ) )
			{
				// Both normal and selected branches are handled here, because Normal resolution
				// also runs for selected cells.
				if ( !upDownEditorCell.Selected )
				{
					if ( cellStyle.BackColor == System.Drawing.Color.Empty )
						appearance.BackColor = System.Drawing.SystemColors.Window; 
					else
						appearance.BackColor = cellStyle.BackColor;
				}
				else
				{
					if ( cellStyle.SelectionBackColor == System.Drawing.Color.Empty )
						appearance.BackColor = System.Drawing.SystemColors.Highlight;
					else
						appearance.BackColor = cellStyle.SelectionBackColor;
				}

				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			if ( UltraColumnBase.ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor ) )
			{
				if ( !upDownEditorCell.Selected )
				{
					if ( cellStyle.ForeColor == System.Drawing.Color.Empty )
						appearance.ForeColor = System.Drawing.SystemColors.WindowText;
					else
						appearance.ForeColor = cellStyle.ForeColor;
				}
				else
				{
					if ( cellStyle.SelectionForeColor == System.Drawing.Color.Empty )
						appearance.ForeColor = System.Drawing.SystemColors.HighlightText;
					else
						appearance.ForeColor = cellStyle.SelectionForeColor;
				}

				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}
			
			// Do not have a disable style as yet
			if ( UltraColumnBase.ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled ) )
			{
				// Disabled colours always come from system colours, since the cell style has none.
				appearance.BackColorDisabled = System.Drawing.SystemColors.Control;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColorDisabled;
			}

			// Do not have a disable style as yet
			if ( UltraColumnBase.ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.ForeColorDisabled ) )
			{
				appearance.ForeColorDisabled = System.Drawing.SystemColors.ControlDark;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColorDisabled;
			}

			#region Inheritable appearance
            //
			if ( cellStyle.Font != null )
			{
				if ( UltraColumnBase.ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.FontSize ) )
				{
					appearance.FontData.SizeInPoints = cellStyle.Font.SizeInPoints;
					requestedProps = requestedProps & ~AppearancePropFlags.FontSize;
				}

				if ( UltraColumnBase.ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.TextHAlign ) )
				{
					// Alignment is split into separate horizontal and vertical parts, e.g.
					// MiddleRight gives Right and Middle.
					appearance.TextHAlign = UltraColumnBase.GetHAlign( cellStyle.Alignment );
					requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
				}

				if ( UltraColumnBase.ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.TextVAlign ) )
				{
					appearance.TextVAlign = UltraColumnBase.GetVAlign( cellStyle.Alignment );
					requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
				}

				if ( UltraColumnBase.ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.FontName ) )
				{
					appearance.FontData.Name = cellStyle.Font.Name;
					requestedProps = requestedProps & ~AppearancePropFlags.FontName;
				}

				if ( UltraColumnBase.ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.FontBold ) )
				{
					appearance.FontData.Bold = UltraColumnBase.GetDefaultableBoolean( cellStyle.Font.Bold );
					requestedProps = requestedProps & ~AppearancePropFlags.FontBold;
				}

				if ( UltraColumnBase.ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.FontItalic ) )
				{
					appearance.FontData.Italic = UltraColumnBase.GetDefaultableBoolean( cellStyle.Font.Italic );
					requestedProps = requestedProps & ~AppearancePropFlags.FontItalic;
				}

				if ( UltraColumnBase.ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.FontStrikeout ) )
				{
					appearance.FontData.Strikeout = UltraColumnBase.GetDefaultableBoolean( cellStyle.Font.Strikeout );
					requestedProps = requestedProps & ~AppearancePropFlags.FontStrikeout;
				}

				if ( UltraColumnBase.ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.FontUnderline ) )
				{
					appearance.FontData.Underline = UltraColumnBase.GetDefaultableBoolean( cellStyle.Font.Underline );
					requestedProps = requestedProps & ~AppearancePropFlags.FontUnderline;
				}

				if ( UltraColumnBase.ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.TextTrimming ) )
				{
					// Trimming is always an ellipsis when requested and unset.
					appearance.TextTrimming = TextTrimming.EllipsisCharacter;
					requestedProps = requestedProps & ~AppearancePropFlags.TextTrimming;
				}
			}
			#endregion // Inheritable appearance
		}

		internal protected static bool ShouldSetAppearanceProp( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearancePropFlags propFlag )
		{
			// True only when the property is requested and no earlier merge has set it; this is
			// what keeps the phase order meaningful.
			return ( requestedProps & propFlag ) != 0 && !appearance.HasPropertyBeenSet( propFlag );
		}
		#endregion ResolveStyle

		#region GetDefaultableBoolean

		/// <summary>
		/// Converts a System.Boolean to a DefaultableBoolean.
		/// </summary>
		private static DefaultableBoolean GetDefaultableBoolean( bool value )
		{
			return value ? DefaultableBoolean.True : DefaultableBoolean.False;
		}

		#endregion // GetDefaultableBoolean

		#region GetHAlign

		/// <summary>
		/// Converts ContentAlignment to HAlign.
		/// </summary>
		private static HAlign GetHAlign( System.Windows.Forms.DataGridViewContentAlignment dataGridViewContentAlignment )
		{
			switch ( dataGridViewContentAlignment )
			{
				case DataGridViewContentAlignment.BottomLeft:
				case DataGridViewContentAlignment.TopLeft:
				case DataGridViewContentAlignment.MiddleLeft:
					return HAlign.Left;

				case DataGridViewContentAlignment.BottomCenter:
				case DataGridViewContentAlignment.TopCenter:
				case DataGridViewContentAlignment.MiddleCenter:
					return HAlign.Center;

				case DataGridViewContentAlignment.MiddleRight:
				case DataGridViewContentAlignment.BottomRight:
				case DataGridViewContentAlignment.TopRight:
					return HAlign.Right;

				// NotSet and any other value map to Default.
				default:
					return HAlign.Default;
			}
		}

		#endregion // GetHAlign

		#region GetVAlign

		/// <summary>
		/// Converts ContentAlignment to VAlign.
		/// </summary>
		private static VAlign GetVAlign( System.Windows.Forms.DataGridViewContentAlignment dataGridViewContentAlignment )
		{
			switch ( dataGridViewContentAlignment )
			{

				case DataGridViewContentAlignment.TopLeft:
				case DataGridViewContentAlignment.TopCenter:
				case DataGridViewContentAlignment.TopRight:
					return VAlign.Top;

				case DataGridViewContentAlignment.MiddleLeft:
				case DataGridViewContentAlignment.MiddleCenter:
				case DataGridViewContentAlignment.MiddleRight:
					return VAlign.Middle;

				case DataGridViewContentAlignment.BottomLeft:
				case DataGridViewContentAlignment.BottomCenter:
				case DataGridViewContentAlignment.BottomRight:
					return VAlign.Bottom;

				// NotSet and any other value map to Default.
				default:
					return VAlign.Default;
			}
		}

		#endregion // GetVAlign

		#region SafeDirtyChildElements
		/// <summary>
		/// Redraws the columns elements, including the column header elements.
		/// </summary>
		protected internal void SafeDirtyChildElements()
		{
			// check whether the control ui element has been realized
			//
			if ( this.controlUIElement != null )
			{
				// force the UIElement to dirty all child elements
				//
                this.controlUIElement.DirtyChildElements(false);
				
                //Bug 16332 : Insead of calling DirtyScreenAreas (which calls DirtyChildElements a second time) we call Invalidate on the column only
                // Mono's DataGridView clears its rows after taking the columns out on Dispose.
                if (this.DataGridView != null && this.DataGridView.Columns.Contains(this))
                    this.DataGridView.Invalidate(this.DataGridView.GetColumnDisplayRectangle(this.Index, true));
			}
		}
		#endregion SafeDirtyChildElements

		#region InitializeEditor
		/// <summary>
		/// Initializes the column editor.
		/// </summary>
		protected virtual void InitializeEditor()
		{
			// Called once, right after CreateEditor; the matching removals are in Dispose.
			this.editor.KeyDown						+= new System.Windows.Forms.KeyEventHandler( this.editor_KeyDown );
			this.editor.ValueChanged				+= new System.EventHandler( this.editor_ValueChanged );
			this.editor.AfterEnterEditMode			+= new System.EventHandler( this.editor_AfterEnterEditMode );
			this.editor.AfterExitEditMode			+= new System.EventHandler( this.editor_AfterExitEditMode );
			this.editor.SubObjectPropChanged		+= this.SubObjectPropChangeEventHandler;
		}
		#endregion InitializeEditor

        #region CreateEditor
		/// <summary>
		/// Column method to create the instance of the editor to be used for this column.
		/// </summary>
		protected abstract EmbeddableEditorBase CreateEditor();
		#endregion CreateEditor

		#region CreateOwner
		/// <summary>
		/// Column method to create the object responsible for owning the column.
		/// </summary>
		protected abstract UltraColumnBase.ColumnOwner CreateOwner();
		#endregion CreateOwner

		#region InitializeFrom
		/// <summary>
		/// Initializes the column from the source column.
		/// </summary>
		protected virtual void InitializeFrom( UltraColumnBase source )
		{
			// The clone path always passes a source; a null source throws.
			if ( source == null )
				throw new System.ArgumentNullException();

			// Appearances are cloned, not shared, so later edits on one column do not affect the
			// other; a source without one resets the target.
			if ( source.HasCellAppearance )
				this.CellAppearance = source.CellAppearance.Clone() as AppearanceBase;
			else if ( this.HasCellAppearance )
				this.ResetCellAppearance();

			if ( source.HasEditCellAppearance )
				this.EditCellAppearance = source.EditCellAppearance.Clone() as AppearanceBase;
			else if ( this.HasEditCellAppearance )
				this.ResetEditCellAppearance();

			if ( source.HasSelectedCellAppearance )
				this.SelectedCellAppearance = source.SelectedCellAppearance.Clone() as AppearanceBase;
			else if ( this.HasSelectedCellAppearance )
				this.ResetSelectedCellAppearance();

			this.buttonStyle			= source.buttonStyle;
			// Filters are copied by reference and shared between the columns; cursorFilter is not
			// copied.
			this.creationFilter			= source.creationFilter;
			this.defaultNewRowValue		= source.defaultNewRowValue;
			this.displayStyle			= source.displayStyle;
			this.drawFilter				= source.drawFilter;
			this.flatMode				= source.flatMode;
			this.supportsThemes			= source.supportsThemes;
			this.transparentColor		= source.transparentColor;
		}
		#endregion InitializeFrom

		#region Class ColumnOwner
		/// <summary>
		/// Adapter through which the embedded editor reads the value, style, format and appearance
		/// of the cell passed to it as ownerContext.
		/// </summary>
		protected internal class ColumnOwner : EmbeddableEditorOwnerBase
		{
			private UltraColumnBase column;

			protected ColumnOwner( UltraColumnBase column )
			{
				this.column = column;
			}

			#region Column

			public UltraColumnBase Column
			{
				get
				{
					return this.column;
				}
			}

			#endregion Column

			#region DesignMode

			public override bool DesignMode
			{
				get
				{
					return column.Site != null && column.Site.DesignMode;
				}
			}

			#endregion DesignMode

			/// <summary>
			/// Clicks never enter edit mode from the editor side; the grid's CellBeginEdit handling
			/// decides.
			/// </summary>
			public override bool EnterEditModeOnClick( object ownerContext )
			{
				return false;
			}

			#region GetControl
			public override System.Windows.Forms.Control GetControl( object ownerContext )
			{
				return this.Column.DataGridView;
			}
			#endregion GetControl
			
			#region GetBorderStyle

			public override bool GetBorderStyle( object ownerContext, out UIElementBorderStyle borderStyle )
			{
				// No editor border, because the grid draws the cell borders.
				borderStyle = UIElementBorderStyle.None;
				return true;
			}

			#endregion GetBorderStyle

			#region GetButtonStyle

			public override bool GetButtonStyle( object ownerContext, out UIElementButtonStyle buttonStyle)
			{
				buttonStyle = this.Column.ButtonStyle;
				return true;
			}

			#endregion GetButtonStyle

			#region GetDataType
			public override System.Type GetDataType(object ownerContext) 
			{
				if ( this.Column.ValueType != null )
					return this.Column.ValueType;
				
				// Without a ValueType the editor's own default data type is used.
				return base.GetDataType( ownerContext );
			}
			#endregion GetDataType
			
			#region GetDisplayStyle

			public override EmbeddableElementDisplayStyle GetDisplayStyle(object ownerContext)
			{
				return this.Column.DisplayStyleResolved;
			}

			#endregion GetDisplayStyle

			#region GetEditor
			public override EmbeddableEditorBase GetEditor(object ownerContext)
			{
				UltraDataGridViewCell upDownEditorCell = ownerContext as UltraDataGridViewCell;

				return upDownEditorCell.Column.Editor;
			}
			#endregion GetEditor

			#region GetEditorContext
			public override object GetEditorContext(object ownerContext)
			{
				UltraDataGridViewCell upDownEditorCell = ownerContext as UltraDataGridViewCell;

				return upDownEditorCell.editorContext;
			}
			#endregion GetEditorContext
			
			#region GetEditorElement
			public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
			{
				UltraDataGridViewCell upDownEditorCell = ownerContext as UltraDataGridViewCell;
				EmbeddableEditorBase editor = this.GetEditor( ownerContext );

				if ( editor == null )
					return null;

				return editor.GetEmbeddableElement( upDownEditorCell.Column.GetElementFromCell( upDownEditorCell ),
					this, ownerContext, null );
			}
			#endregion GetEditorElement

			#region GetFormatInfo
			public override void GetFormatInfo(object ownerContext, out string format, out System.IFormatProvider provider)
			{
				UltraDataGridViewCell upDownEditorCell = ownerContext as UltraDataGridViewCell;

				format = upDownEditorCell.InheritedStyle.Format;
				provider = upDownEditorCell.InheritedStyle.FormatProvider;
			}
			#endregion GetFormatInfo
			
			#region GetImageTransparentColor

			public override Color GetImageTransparentColor(object ownerContext)
			{
				return this.column.ImageTransparentColor;
			}

			#endregion GetImageTransparentColor

			#region GetNullText
			public override bool GetNullText( object ownerContext, out string nullText)
			{
				UltraDataGridViewCell upDownEditorCell = ownerContext as UltraDataGridViewCell;

				DataGridViewCellStyle inheritedStyle = upDownEditorCell != null ? upDownEditorCell.InheritedStyle : null;
				object formattedNullValue = inheritedStyle != null ? inheritedStyle.NullValue : null;
				
				// Null text comes from the inherited style's NullValue; with no cell, style or
				// value it reports false.
				nullText = formattedNullValue != null ? formattedNullValue.ToString() : null;

				return nullText != null;
			}
			#endregion GetNullText
			
			#region GetValue
			public override object GetValue(object ownerContext)
			{
				UltraDataGridViewCell upDownEditorCell = ownerContext as UltraDataGridViewCell;

				return upDownEditorCell.Value;
			}
			#endregion GetValue

			#region IsReadOnly

			public override bool IsReadOnly( object ownerContext)
			{
				UltraDataGridViewCell upDownEditorCell = ownerContext as UltraDataGridViewCell;

				// Only the column's ReadOnly flag is used, not the cell's.
				return this.Column.ReadOnly;
			}
			#endregion IsReadOnly
			
			#region ResolveAppearance

			public override bool ResolveAppearance(object ownerContext,
				ref AppearanceData appearance,
				ref AppearancePropFlags requestedProps,
				EmbeddableEditorArea area,
				bool hotTracking,
				string customArea)
			{
				this.Column.ResolveAppearance(ownerContext, 
											ref appearance, 
											ref requestedProps, 
											area, 
											hotTracking, 
											customArea);

				// Always reports that it resolved the appearance.
				return true;
			}

			#endregion ResolveAppearance

			#region SetEditorContext
			public override void SetEditorContext(object ownerContext, object editorContext)
			{
				UltraDataGridViewCell upDownEditorCell = ownerContext as UltraDataGridViewCell;

				upDownEditorCell.editorContext = editorContext;
			}
			#endregion SetEditorContext

			#region WrapText
			public override bool WrapText( object ownerContext)
			{
				UltraDataGridViewCell upDownEditorCell = ownerContext as UltraDataGridViewCell;

				// Both True and NotSet wrap; only False turns wrapping off.
				return upDownEditorCell.InheritedStyle.WrapMode != DataGridViewTriState.False;
			}
			#endregion WrapText
		}
		#endregion Class ColumnOwner

		#region Enum AppearancePhase
		protected internal enum AppearancePhase
		{
			EditMode,
			Selected,
			Normal
		}
		#endregion Enum AppearancePhase

		#region Protected and Private Properties

		#region Events

		protected Infragistics.Shared.EventHandlerDictionary Events
		{
			get
			{
				if ( this.events == null )
					this.events = new EventHandlerDictionary( 8 );

				return this.events;
			}
		}

		#endregion Events

		#region SubObjectPropChangeEventHandler

		protected SubObjectPropChangeEventHandler SubObjectPropChangeEventHandler
		{
			get
			{
				// One cached delegate instance, so the -= in Dispose removes the same delegate
				// that was added.
				if ( this.subObjectPropChangeEventHandler == null )
					this.subObjectPropChangeEventHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeEventHandler;
			}
		}
		#endregion SubObjectPropChangeEventHandler

		#region Owner

		protected internal UltraColumnBase.ColumnOwner Owner
		{
			get
			{
				if ( this.owner == null )
					this.owner = this.CreateOwner();

				return this.owner;
			}
		}

		#endregion Owner
		
		#region ControlUIElement
		protected internal UltraColumnControlUIElement ControlUIElement
		{
			get
			{
				if ( this.controlUIElement == null )
				{
					// Created on first use and sized to the whole grid client area, so
					// cell-relative input must be converted to grid coordinates before it is
					// dispatched.
					this.controlUIElement = new UltraColumnControlUIElement( this.DataGridView, this );
					this.controlUIElement.Rect = this.DataGridView.ClientRectangle;
				}

				return this.controlUIElement;
			}
		}
		#endregion ControlUIElement

		#region DefaultValueType

		protected internal virtual System.Type DefaultValueType
		{
			get
			{
				return typeof(System.Object);
			}
		}

		#endregion DefaultValueType
		
		#region DisplayStyleResolved
		internal EmbeddableElementDisplayStyle DisplayStyleResolved
		{
			get
			{
				EmbeddableElementDisplayStyle retValue = this.DisplayStyle;

				// Default resolves to Standard.
				if ( retValue == EmbeddableElementDisplayStyle.Default)
					retValue = EmbeddableElementDisplayStyle.Standard;
				
				return retValue;
			}
		}
		#endregion DisplayStyleResolved

		#region ShouldEnterEditModeResolved
		internal bool ShouldEnterEditModeResolved
		{
			get
			{
				// Programmatic editing always allowed; otherwise shouldEnterEditMode decides.
				if (this.DataGridView.EditMode == DataGridViewEditMode.EditProgrammatically)
				{
					return true;
				}

				return shouldEnterEditMode;
			}
		}
		#endregion ShouldEnterEditModeResolved
		#endregion Protected Properties

		#region Public Properties

		#region CellAppearance

		/// <summary>
		/// A reference to the <see cref="Infragistics.Win.AppearanceBase"/> object
		/// that contains the formatting for the data cells in the column.
		/// </summary>
		[LocalizedDescription( "LD_UltraColumnBase_P_CellAppearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public 	AppearanceBase CellAppearance 
		{
			get
			{
				// delayed creation of appearance holder
				//
				if (this.cellAppearanceHolder == null )
				{
					this.cellAppearanceHolder = new AppearanceHolder();
					this.cellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
				}

				return this.cellAppearanceHolder.Appearance; 
			}

			set
			{
				// Assigns when there is no holder, no appearance yet, or a different value;
				// re-assigning the same appearance does nothing.
				if ( 
					this.cellAppearanceHolder == null || 
					!this.cellAppearanceHolder.HasAppearance ||
					value != this.cellAppearanceHolder.Appearance)
				{
					// delayed creation of appearance holder
					//
					if (this.cellAppearanceHolder == null)
					{
						this.cellAppearanceHolder = new AppearanceHolder();
						this.cellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
					}

					this.cellAppearanceHolder.Appearance = value;
					
					SafeDirtyChildElements();
				}
			}
		}

		/// <summary>
		/// Returns or sets a value indicating whether the column has a cell appearance.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[Browsable( false )]
		public bool HasCellAppearance
		{
			get
			{
				return 	( this.cellAppearanceHolder != null &&
					this.cellAppearanceHolder.HasAppearance );
			}
		}

		/// <summary>
		/// Indicates that the contents of the CellAppearance needs to be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeCellAppearance()
		{
			return this.HasCellAppearance && this.cellAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the CellAppearance property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCellAppearance()
		{
			if ( this.HasCellAppearance )
				this.cellAppearanceHolder.Reset();
		}
		#endregion CellAppearance

		#region ButtonStyle

		/// <summary>
		/// A value used to specify the style of the button for cells that require buttons.
		/// </summary>
		[LocalizedDescription( "LD_UltraColumnBase_P_ButtonStyle" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DefaultValue( UIElementButtonStyle.Default )]
		public UIElementButtonStyle ButtonStyle
		{
			get
			{
				return this.buttonStyle;

			}
			set
			{
				this.buttonStyle = value;

				this.SafeDirtyChildElements();
			}
		}
		#endregion ButtonStyle

		#region CreationFilter

		/// <summary>
		/// The object used for determining whether to create the exact cell styles of the column.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public IUIElementCreationFilter CreationFilter
		{
			get
			{
				return this.creationFilter;

			}
			set
			{
				this.creationFilter = value;
			}
		}

		#endregion CreationFilter

		#region CursorFilter

		/// <summary>
		/// Cursor filter
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public IUIElementCursorFilter CursorFilter
		{
			get
			{
				return this.cursorFilter;
			}
			set
			{
				this.cursorFilter = value;
			}
		}
		#endregion CursorFilter

		#region DefaultNewRowValue

		/// <summary>
		/// Returns or sets the default value for new empty rows.
		/// </summary>
		[LocalizedDescription("LD_UltraColumnBase_P_DefaultNewRowValue")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(null)]
		[TypeConverter( typeof( Infragistics.Shared.PrimitiveTypeConverter ) )]
		[Editor( typeof( Infragistics.Shared.PrimitiveTypeUITypeEditor ), typeof( UITypeEditor ) )]
		public object DefaultNewRowValue
		{
			get
			{
				// A null stored value is reported as DBNull.Value, so callers never see null.
				if ( this.defaultNewRowValue == null )
					return System.DBNull.Value;

				return this.defaultNewRowValue;
			}
			set
			{
				this.defaultNewRowValue = value;
			}
		}
		#endregion DefaultNewRowValue

		#region DisplayStyle

		/// <summary>
		/// Used to specify how the cell should render its value, button, or area next to the value on the right.
		/// </summary>
		[LocalizedDescription("LD_UltraColumnBase_P_DisplayStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(EmbeddableElementDisplayStyle.Standard)]
		public EmbeddableElementDisplayStyle DisplayStyle
		{
			get
			{
				return this.displayStyle;

			}
			set
			{
				this.displayStyle = value;

				this.SafeDirtyChildElements();
			}
		}
		#endregion DisplayStyle

		#region DrawFilter

		/// <summary>
		/// Returns or sets an object that can participate in the drawing of the element.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IUIElementDrawFilter DrawFilter
		{
			get
			{
				return this.drawFilter;

			}
			set
			{
				this.drawFilter = value;
			}
		}

		#endregion DrawFilter
		
		#region EditCellAppearance

		/// <summary>
		/// A reference to the <see cref="Infragistics.Win.AppearanceBase"/> object that contains the formatting for the data cells in the column
		/// while the cell is in edit mode.
		/// </summary>
		[LocalizedDescription( "LD_UltraColumnBase_P_EditCellAppearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public 	AppearanceBase EditCellAppearance 
		{
			get
			{
				// delayed creation of appearance holder
				//
				if (this.editCellAppearanceHolder == null )
				{
					this.editCellAppearanceHolder = new AppearanceHolder();
					this.editCellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
				}

				return this.editCellAppearanceHolder.Appearance; 
			}

			set
			{
				if ( 
					this.editCellAppearanceHolder == null || 
					!this.editCellAppearanceHolder.HasAppearance ||
					value != this.editCellAppearanceHolder.Appearance)
				{
					// delayed creation of appearance holder
					//
					if (this.editCellAppearanceHolder == null)
					{
						this.editCellAppearanceHolder = new AppearanceHolder();
						this.editCellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
					}

					this.editCellAppearanceHolder.Appearance = value;
					
					SafeDirtyChildElements();
				}
			}
		}

		/// <summary>
		/// Returns or sets a value indicating whether the column has an edit cell appearance.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool HasEditCellAppearance
		{
			get
			{
				return 	( this.editCellAppearanceHolder != null &&
					this.editCellAppearanceHolder.HasAppearance );
			}
		}

		/// <summary>
		/// Indicates that the contents of the EditCellAppearance needs to be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeEditCellAppearance()
		{
			return this.HasEditCellAppearance && this.editCellAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the EditCellAppearance property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetEditCellAppearance()
		{
			if ( this.HasEditCellAppearance )
				this.editCellAppearanceHolder.Reset();
		}
		#endregion EditCellAppearance
		
		#region Editor
		/// <summary>
		/// Returns the editor associated with the column.
		/// </summary>
		[LocalizedDescription("LD_UltraColumnBase_P_Editor")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public EmbeddableEditorBase Editor
		{
			get
			{
				if (this.editor == null)
				{
					// CreateEditor must return an editor; null throws here instead of failing
					// later.
					this.editor = this.CreateEditor();

					if (this.editor == null)
						throw new System.NullReferenceException("CreateEditor must return a valid editor");

					this.InitializeEditor();
				}

				return this.editor;
			}
		}
		#endregion Editor
		
		#region FlatMode

		/// <summary>
		/// Returns or sets a value indicating whether the controls built-in embeddable elements are displayed in flat mode.
		/// </summary>
		[DefaultValue(false)]
		[LocalizedDescription("LD_UltraColumnBase_P_FlatMode")]
		[LocalizedCategory("LC_Appearance")]
		public bool FlatMode
		{
			get
			{
				return this.flatMode;

			}
			set
			{
				this.flatMode = value;

				this.SafeDirtyChildElements();
			}
		}
		#endregion FlatMode

		#region SelectedCellAppearance

		/// <summary>
		/// A reference to the <see cref="Infragistics.Win.AppearanceBase"/> object that contains the formatting for selected cells in the column.
		/// </summary>
		[LocalizedDescription( "LD_UltraColumnBase_P_SelectedCellAppearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public 	AppearanceBase SelectedCellAppearance 
		{
			get
			{
				// delayed creation of appearance holder
				//
				if (this.selectedCellAppearanceHolder == null )
				{
					this.selectedCellAppearanceHolder = new AppearanceHolder();
					this.selectedCellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
				}

				return this.selectedCellAppearanceHolder.Appearance; 
			}

			set
			{
				if ( 
					this.selectedCellAppearanceHolder == null || 
					!this.selectedCellAppearanceHolder.HasAppearance ||
					value != this.selectedCellAppearanceHolder.Appearance)
				{
					// delayed creation of appearance holder
					//
					if (this.selectedCellAppearanceHolder == null)
					{
						this.selectedCellAppearanceHolder = new AppearanceHolder();
						this.selectedCellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
					}

					this.selectedCellAppearanceHolder.Appearance = value;
					
					SafeDirtyChildElements();
				}
			}
		}

		/// <summary>
		/// Returns or sets a value indicating whether the column has a selected cell appearance.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool HasSelectedCellAppearance
		{
			get
			{
				return 	( this.selectedCellAppearanceHolder != null &&
					this.selectedCellAppearanceHolder.HasAppearance );
			}
		}

		/// <summary>
		/// Indicates that the contents of the SelectedCellAppearance needs to be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeSelectedCellAppearance()
		{
			return this.HasSelectedCellAppearance && this.selectedCellAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the SelectedCellAppearance property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSelectedCellAppearance()
		{
			if ( this.HasSelectedCellAppearance )
				this.selectedCellAppearanceHolder.Reset();
		}
		#endregion SelectedCellAppearance

		#region SupportsThemes

		/// <summary>
		/// Indicates whether the UltraDataGridView's Visual Styles, if any, should be applied to the column and its column cells.
		/// </summary>
		[DefaultValue(true)]
		[LocalizedDescription("LD_UltraColumnBase_P_SupportsThemes")]
		[LocalizedCategory("LC_Appearance")]
		public System.Boolean SupportsThemes
		{
			get
			{
				return this.supportsThemes;
			}
			set
			{
				this.supportsThemes = value;

				this.SafeDirtyChildElements();
			}
		}

		#endregion SupportsThemes

		#region ImageTransparentColor
		[LocalizedDescription("LD_UltraColumnBase_P_ImageTransparentColor")]
		[LocalizedCategory("LC_Appearance")]
		public Color ImageTransparentColor
		{
			get
			{
				return this.transparentColor;
			}
			set
			{
				// Redraws only on an actual change.
				if (value != this.transparentColor)
				{
					this.transparentColor = value;
				
					this.SafeDirtyChildElements();
				}
			}
		}
		#endregion ImageTransparentColor

		#region ShouldSerializeImageTransparentColor

		/// <summary>
		/// Indicates whether the ImageTransparentColor should be serialized.
		/// </summary>
		protected bool ShouldSerializeImageTransparentColor()
		{
			return this.transparentColor != Color.Transparent;
		}
		#endregion ShouldSerializeImageTransparentColor

		#region ResetImageTransparentColor

		/// <summary>
		/// Resets the ImageTransparentColor to its default value of Color.Transparent.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetImageTransparentColor()
		{
			this.transparentColor = Color.Transparent;
			this.SafeDirtyChildElements();
		}
		#endregion ResetImageTransparentColor


		#region SortMode
		
		protected virtual DataGridViewColumnSortMode DefaultSortMode
		{
			get
			{
				return System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			}
		}

		/// <summary>
		/// Redeclared so designer serialization uses ShouldSerializeSortMode and ResetSortMode,
		/// which compare with DefaultSortMode.
		/// </summary>
		public new System.Windows.Forms.DataGridViewColumnSortMode SortMode
		{
			get
			{
				return base.SortMode;
			}
			set
			{
				base.SortMode = value;
			}
		}
	
		/// <summary>
		/// Indicates whether the SortMode should be serialized.
		/// </summary>
		protected bool ShouldSerializeSortMode()
		{
			// Serialized only when it differs from the column's default, which derived columns can
			// override.
			return base.SortMode != this.DefaultSortMode;
		}

		/// <summary>
		/// Resets the SortMode of the column to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public new void ResetSortMode()
		{
			base.SortMode = this.DefaultSortMode;
		}
		#endregion SortMode
        
		#endregion Public Properties

        #region IUltraControl Members
        Infragistics.Win.AppStyling.ComponentRole IUltraControl.ComponentRole
	    {
	        get { return null; }
	    }

        IUIElementCreationFilter IUltraControl.CreationFilter
        {
            get { return CreationFilter; }
        }

        IUIElementCursorFilter IUltraControl.CursorFilter
        {
            get { return CursorFilter; }
        }

        System.Windows.Forms.Cursor IUltraControl.DefaultCursor
        {
            get { return Cursors.Default; }
        }

        IUIElementDrawFilter IUltraControl.DrawFilter
        {
            get { return DrawFilter; }
        }

        void IUltraControl.FireMouseEnterElement(UIElementEventArgs e)
        {
            this.OnMouseEnterElement(e);
        }

        void IUltraControl.FireMouseLeaveElement(UIElementEventArgs e)
        {
            this.OnMouseLeaveElement(e);
        }

        bool IUltraControl.IsFlatMode
        {
            get { return this.FlatMode; }
        }

        ISelectionManager IUltraControl.SelectionManager
        {
            get { return null; }
        }

        bool IUltraControl.SupportThemes
        {
            get { return SupportsThemes; }
        }
        #endregion

        #region IUltraLicensedComponent Members

        Infragistics.Shared.UltraLicense IUltraLicensedComponent.License
        {
            get { return this.license; }
        }

        #endregion

        #region IUltraControlElement Members

        ControlUIElementBase IUltraControlElement.MainUIElement
        {
            get
            {
                return this.ControlUIElement;
            }
        }

        #endregion
	}
	#endregion Class UltraColumnBase
}

#pragma warning restore
