using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraDataGridView
{
	/// <summary>
	/// A column class that represents a <see cref="UltraDataGridView"/> column that displays a boolean (and optionally null) checkmark.
	/// </summary>
	/// <remarks>
	/// <para class="body">Most of the members of the <see cref="UltraCheckEditorColumn"/> class are essentially wrapper properties and methods
	/// that simply expose corresponding members from the <see cref="CheckEditor"/> instance associated with the column itself.</para>
	/// </remarks>
	/// <seealso cref="UltraColumnBase"/>
	/// <seealso cref="UltraDataGridView"/>
	/// <seealso cref="UltraTextDropDownEditorColumnBase"/>
	/// <seealso cref="UltraComboColumn"/>
	/// <seealso cref="UltraDropDownColumn"/>
	/// <seealso cref="UltraDateTimeEditorColumn"/>
	/// <seealso cref="UltraCurrencyEditorColumn"/>
	/// <seealso cref="UltraPercentEditorColumn"/>
	/// <seealso cref="UltraNumericEditorColumn"/>
	[ToolboxBitmap( typeof( UltraControlBase ), "ToolboxBitmaps.CLR2.UltraCheckEditor.png" )]
	public class UltraCheckEditorColumn : UltraColumnBase
	{
		/// <summary>
		/// Initializes a new <see cref="UltraCheckEditorColumn"/>.
		/// </summary>
		public UltraCheckEditorColumn() : base()
		{
		}

		/// <summary>
		/// Initializes a new <see cref="UltraCheckEditorColumn"/>.
		/// </summary>
		/// <param name="container">The container to add this column to.</param>
		public UltraCheckEditorColumn( IContainer container ) : base( container )
		{
		}

		/// <summary>
		/// Creates an <see cref="EmbeddableEditorBase"/> of the type required by the column.
		/// </summary>
		/// <returns></returns>
		protected override EmbeddableEditorBase CreateEditor()
		{
			return new CheckEditor( this.Owner );
		}

		/// <summary>
		/// Executed during construction to initialize the <see cref="Editor"/> associated with the column.
		/// </summary>
		protected override void InitializeEditor()
		{
			base.InitializeEditor();

			// Centre the check glyph in the cell as the column's starting alignment; this matches
			// the DefaultValue of MiddleCenter declared on CheckAlign.
			this.CheckEditor.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;

			// The editor's three check-state events are re-raised from the column, so handlers
			// attached to the column see the column as sender rather than the shared editor.
			this.CheckEditor.AfterCheckStateChanged += new ToggleEditorBase.AfterCheckStateChangedHandler( this.CheckEditor_AfterCheckStateChanged );
			this.CheckEditor.BeforeCheckStateChanged += new ToggleEditorBase.BeforeCheckStateChangedHandler( this.CheckEditor_BeforeCheckStateChanged );
			this.CheckEditor.ValidateCheckState += new ToggleEditorBase.ValidateCheckStateHandler( this.CheckEditor_ValidateCheckState );
		}

		/// <summary>
		/// Creates the <see cref="UltraColumnBase.ColumnOwner">cell owner</see> for the column.
		/// </summary>
		/// <returns>A <see cref="UltraColumnBase.ColumnOwner"/> instance.</returns>
		protected override UltraColumnBase.ColumnOwner CreateOwner()
		{
			return new UltraCheckEditorColumn.ColumnOwner( this );
		}

		/// <summary>
		/// Releases the unmanaged resources used by the UltraCheckEditorColumn class.
		/// </summary>
		/// <param name="disposing" />
		[System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Security", "CA2119:SealMethodsThatSatisfyPrivateInterfaces" )]
		protected override void Dispose( bool disposing )
		{
			// Unhook from the editor before base disposal so the editor holds no delegate back to
			// a disposed column. Removing with a new delegate works because delegates over the
			// same method and target compare equal.
			this.CheckEditor.AfterCheckStateChanged -= new ToggleEditorBase.AfterCheckStateChangedHandler( this.CheckEditor_AfterCheckStateChanged );
			this.CheckEditor.BeforeCheckStateChanged -= new ToggleEditorBase.BeforeCheckStateChangedHandler( this.CheckEditor_BeforeCheckStateChanged );
			this.CheckEditor.ValidateCheckState -= new ToggleEditorBase.ValidateCheckStateHandler( this.CheckEditor_ValidateCheckState );

			base.Dispose( disposing );
		}

		/// <summary>
		/// Puts a specific cell into edit mode. If the column is specified as needing to enter edit mode automatically then this method does nothing.
		/// </summary>
		/// <param name="selectAll"></param>
		/// <param name="cell"></param>
		/// <seealso cref="Infragistics.Win.UltraDataGridView.UltraColumnBase.PrepareForEdit"/>
		protected internal override void PrepareForEdit( bool selectAll, UltraDataGridViewCell cell )
		{
			// Only act when the column wants automatic edit mode and the cell is not already
			// editing; entering twice would restart editing on a live cell.
			if ( this.ShouldEnterEditModeResolved && !cell.EditorIsInEditMode )
			{
				// The cell is selected before the editor enters edit mode, so the editor starts on
				// a selected cell.
				if ( !cell.Selected )
					cell.Selected = true;

				// The editor is attached to the UI element found for this cell, so the element
				// lookup must work for the cell at this point.
				this.CheckEditor.EnterEditMode( ControlUIElement.GetElementFromCell( cell ) );

				// this ensures that the left/right keys in the grid can still navigate after in edit mode
				this.ProcessMouseDown( cell );
				// Down and up are replayed as a pair, so nothing is left in a pressed state after
				// this call.
				this.ProcessMouseUp(cell);

				// Record which editor went into edit mode so later code can tell which editor to
				// take out of edit mode.
				this.lastEditorInEditMode = this.Editor;
			}
		}

		/// <summary>
		/// Returns the type of object returned by the <see cref="UltraColumnBase.Editor"/> when formatting for the grid is desired.
		/// </summary>
		protected internal override System.Type FormattedValueType
		{
			get
			{
				// Object rather than bool, because a three-state check can hold an indeterminate
				// value that a bool cannot represent.
				return typeof( Object );
			}
		}

		/// <summary>
		/// Handles the <see cref="ControlUIElementBase.MouseDown"/> notification for a cell to which this column is associated.
		/// </summary>
		/// <param name="e"></param>
		protected internal override void OnCellMouseDown( System.Windows.Forms.DataGridViewCellMouseEventArgs e )
		{
			// A mouse press marks the column as wanting edit mode before the base handler runs, so
			// base processing already sees the flag set.
			this.shouldEnterEditMode = true;
			base.OnCellMouseDown( e );
		}

		/// <summary>
		/// Customizes the resolution phase.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <param name="area"></param>
		/// <param name="hotTracking"></param>
		/// <param name="customArea"></param>
		/// <param name="phase"></param>
		protected internal override void ResolveAppearancePhase( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea, AppearancePhase phase )
		{
			// Only the Normal phase in a Custom area is intercepted. The editor names a custom
			// area after the CheckState it is drawing, so the string compare picks the
			// state-specific appearance.
			if ( phase == AppearancePhase.Normal &&
				area == EmbeddableEditorArea.Custom )
			{
				// Unchecked has no branch here, so an unchecked glyph gets only the base
				// appearance.
				if ( customArea == System.Windows.Forms.CheckState.Indeterminate.ToString() )
				{
					this.IndeterminateAppearance.MergeData( ref appearance, ref requestedProps );
				}
				else if ( customArea == System.Windows.Forms.CheckState.Checked.ToString() )
				{
					this.CheckedAppearance.MergeData( ref appearance, ref requestedProps );
				}				
			}

			// The state appearance is merged first and the base phase runs after it. MergeData
			// fills only the requested properties still unset, so the state look wins over base
			// values.
			base.ResolveAppearancePhase( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea, phase );
		}

		/// <summary>
		/// Initializes this column by copying the specified values from another column instance.
		/// </summary>
		/// <param name="source"></param>
		protected override void InitializeFrom( UltraColumnBase source )
		{
			base.InitializeFrom( source );

			UltraCheckEditorColumn sourceColumn = source as UltraCheckEditorColumn;
			// A source of another column type copies only the base settings.
			if ( sourceColumn == null ) return;

			this.CheckAlign = sourceColumn.CheckAlign;
			this.Style = sourceColumn.Style;
			this.ThreeState = sourceColumn.ThreeState;

			// Each appearance is cloned so the two columns never share one mutable object. When
			// the source has none, any appearance this column already holds is reset, so the
			// target matches the source and does not keep stale settings.
			if ( sourceColumn.CheckEditor.HasCheckedAppearance )
                this.CheckedAppearance = sourceColumn.CheckedAppearance.Clone( ) as AppearanceBase;
			else if ( this.CheckEditor.HasCheckedAppearance )
				this.CheckEditor.ResetCheckedAppearance( );

			if ( sourceColumn.CheckEditor.HasHotTrackingAppearance )
				this.HotTrackingAppearance = sourceColumn.HotTrackingAppearance.Clone( ) as AppearanceBase;
			else if ( this.CheckEditor.HasHotTrackingAppearance )
				this.CheckEditor.ResetHotTrackingAppearance( );

			if ( sourceColumn.CheckEditor.HasIndeterminateAppearance )
				this.IndeterminateAppearance = sourceColumn.IndeterminateAppearance.Clone( ) as AppearanceBase;
			else if ( this.CheckEditor.HasIndeterminateAppearance )
				this.CheckEditor.ResetIndeterminateAppearance( );
 
		}

		/// <summary>
		/// Returns null if Editor is not a CheckEditor. CreateEditor always makes one, so the
		/// wrappers below assume non-null.
		/// </summary>
		private CheckEditor CheckEditor
		{
			get
			{
				return this.Editor as CheckEditor;
			}
		}

		#region CheckAlign

		/// <summary>
		/// Returns or sets the way in which the check mark is aligned within the cell.
		/// </summary>
		///	<seealso cref="ToggleEditorBase.CheckAlign"/>
		[LocalizedDescription("LD_UltraCheckEditorColumn_P_CheckAlign")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( ContentAlignment.MiddleCenter )]
		public ContentAlignment CheckAlign
		{
			get
			{
				return this.CheckEditor.CheckAlign;
			}
			set
			{
				this.CheckEditor.CheckAlign = value;
				// Editor-level changes do not repaint the grid themselves; the cell elements are
				// dirtied so they redraw with the new layout.
				this.SafeDirtyChildElements();
			}
		}
		#endregion //CheckAlign

		#region CheckedAppearance

		/// <summary>
		/// Returns or sets the <see cref="Infragistics.Win.AppearanceBase"/> which controls the cell's appearance when it has a checked state.
		/// </summary>
		///	<seealso cref="ToggleEditorBase.CheckedAppearance"/>
		[LocalizedDescription( "LD_UltraCheckEditorColumn_P_CheckedAppearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase CheckedAppearance
		{
			get
			{
				return this.CheckEditor.CheckedAppearance;
			}
			set
			{
				this.CheckEditor.CheckedAppearance = value;
			}
		}
		#endregion //CheckedAppearance

		#region HotTrackingAppearance

		/// <summary>
		/// Returns or sets the <see cref="Infragistics.Win.AppearanceBase"/> which controls the cell's appearance when it is hot tracked.
		/// </summary>
		///	<seealso cref="ToggleEditorBase.HotTrackingAppearance"/>
		[LocalizedDescription( "LD_UltraCheckEditorColumn_P_HotTrackingAppearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase HotTrackingAppearance
		{
			get
			{
				return this.CheckEditor.HotTrackingAppearance;
			}
			set
			{
				this.CheckEditor.HotTrackingAppearance = value;
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="HotTrackingAppearance"/> property has been set to a custom appearance. (read-only)
		/// </summary>
		/// <remarks>
		/// <seealso cref="ToggleEditorBase.HasHotTrackingAppearance"/>
		/// <seealso cref="HotTrackingAppearance"/>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[Browsable( false )]
		public bool HasHotTrackingAppearance
		{
			get
			{
				return this.CheckEditor.HasHotTrackingAppearance;
			}
		}
		#endregion //HotTrackingAppearance

		#region IndeterminateAppearance

		/// <summary>
		/// Returns or sets the <see cref="Infragistics.Win.AppearanceBase"/> which controls the cell's appearance when it is in the indeterminate state.
		/// </summary>
		///	<seealso cref="ToggleEditorBase.IndeterminateAppearance"/>
		[LocalizedDescription("LD_UltraCheckEditorColumn_P_IndeterminateAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase IndeterminateAppearance
		{
			get
			{
				return this.CheckEditor.IndeterminateAppearance;
			}
			set
			{
				this.CheckEditor.IndeterminateAppearance = value;
			}
		}
		#endregion //IndeterminateAppearance

		#region Style

		/// <summary>
		/// Returns or sets the display style of the check editor (checkbox or radio button).
		/// </summary>
		///	<seealso cref="ToggleEditorBase.Style"/>
		[LocalizedDescription("LD_UltraCheckEditorColumn_P_Style")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( EditCheckStyle.Check )]
		public EditCheckStyle Style
		{
			get
			{
				return this.CheckEditor.Style;
			}
			set
			{
				this.CheckEditor.Style = value;
				this.SafeDirtyChildElements();
			}
		}
		#endregion //Style

		#region ThreeState

		/// <summary>
		/// Returns or sets a value that indicates whether the <see cref="UltraCheckEditorColumn"/> allows three check box states rather than two.
		/// </summary>
		///	<seealso cref="ToggleEditorBase.ThreeState"/>
		[LocalizedDescription("LD_UltraCheckEditorColumn_P_ThreeState")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( false )]
		public bool ThreeState
		{
			get
			{
				return this.CheckEditor.ThreeState;
			}
			set
			{
				this.CheckEditor.ThreeState = value;
				this.SafeDirtyChildElements();
			}
		}
		#endregion //ThreeState

		#region "Passthrough" Events

		#region AfterCheckStateChanged

		/// <summary>
		/// Event that occurs after the check state of the check box has changed.
		/// </summary>
		///	<seealso cref="ToggleEditorBase.AfterCheckStateChanged"/>
		[LocalizedDescription("LD_UltraCheckEditorColumn_E_AfterCheckStateChanged")]
		public event ToggleEditorBase.AfterCheckStateChangedHandler AfterCheckStateChanged
		{
			add
			{
				this.Events.AddHandler( EVENT_AFTERCHECKSTATECHANGED, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_AFTERCHECKSTATECHANGED, value );
			}
		}
		private static readonly object EVENT_AFTERCHECKSTATECHANGED = new object();
		#endregion //AfterCheckStateChanged

		#region BeforeCheckStateChanged

		/// <summary>
		/// Event that occurs before the check state of the check box has changed.
		/// </summary>
		///	<seealso cref="ToggleEditorBase.BeforeCheckStateChanged"/>
		[LocalizedDescription("LD_UltraCheckEditorColumn_E_BeforeCheckStateChanged")]
		public event ToggleEditorBase.BeforeCheckStateChangedHandler BeforeCheckStateChanged
		{
			add
			{
				this.Events.AddHandler( EVENT_BEFORECHECKSTATECHANGED, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_BEFORECHECKSTATECHANGED, value );
			}
		}
		private static readonly object EVENT_BEFORECHECKSTATECHANGED = new object();
		#endregion //BeforeCheckStateChanged

		#region ValidateCheckState

		/// <summary>
		/// Event that occurs when a check's state is validated, usually before the 
		/// <see cref="BeforeCheckStateChanged"/> event is fired, but it might also fire when tabbing
		/// into the control and attempting to exit the cell.
		/// </summary>
		///	<seealso cref="ToggleEditorBase.ValidateCheckState"/>
		[LocalizedDescription("LD_UltraCheckEditorColumn_E_ValidateCheckState")]
		public event ToggleEditorBase.ValidateCheckStateHandler ValidateCheckState
		{
			add
			{
				this.Events.AddHandler( EVENT_VALIDATECHECKSTATE, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_VALIDATECHECKSTATE, value );
			}
		}
		private static readonly object EVENT_VALIDATECHECKSTATE = new object();
		#endregion //ValidateCheckState

		#region Event Handlers

		private void CheckEditor_AfterCheckStateChanged(object sender, System.EventArgs e)
		{
			this.OnAfterCheckStateChanged( e );
		}

		private void CheckEditor_BeforeCheckStateChanged(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.OnBeforeCheckStateChanged( e );
		}

		private void CheckEditor_ValidateCheckState(object sender, ValidateCheckStateEventArgs e)
		{
			this.OnValidateCheckState( e );
		}
		#endregion //Event Handlers

		#region Event Raising/Overrides

		/// <summary>
		/// Raises the <see cref="AfterCheckStateChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs"/> instance.</param>
		protected virtual void OnAfterCheckStateChanged( System.EventArgs e )
		{
			// Handlers are kept in the component's EventHandlerList under a static key, so no
			// storage is used until a handler is attached.
			ToggleEditorBase.AfterCheckStateChangedHandler eDelegate = (ToggleEditorBase.AfterCheckStateChangedHandler)this.Events[EVENT_AFTERCHECKSTATECHANGED];
			if ( eDelegate != null )
				eDelegate( this, e );
		}

		/// <summary>
		/// Raises the <see cref="BeforeCheckStateChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="System.ComponentModel.CancelEventArgs"/> instance.</param>
		protected virtual void OnBeforeCheckStateChanged( System.ComponentModel.CancelEventArgs e )
		{
			ToggleEditorBase.BeforeCheckStateChangedHandler eDelegate = (ToggleEditorBase.BeforeCheckStateChangedHandler)this.Events[EVENT_BEFORECHECKSTATECHANGED];
			if ( eDelegate != null )
				eDelegate( this, e );
		}

		/// <summary>
		/// Raises the <see cref="ValidateCheckState"/> event.
		/// </summary>
		/// <param name="e">An <see cref="ValidateCheckStateEventArgs"/> instance.</param>
		protected virtual void OnValidateCheckState( ValidateCheckStateEventArgs e )
		{
			ToggleEditorBase.ValidateCheckStateHandler eDelegate = (ToggleEditorBase.ValidateCheckStateHandler)this.Events[EVENT_VALIDATECHECKSTATE];
			if ( eDelegate != null )
				eDelegate( this, e );
		}

		#endregion //Event Raising/Overrides

		#endregion // "Passthrough" Events
	
		/// <summary>
		/// Represents the cell owner object for an UltraCheckEditorColumn.
		/// </summary>
		protected new class ColumnOwner : UltraColumnBase.ColumnOwner
		{
			/// <summary>
			/// Initializes a new <see cref="ColumnOwner"/>
			/// </summary>
			/// <param name="column"></param>
			public ColumnOwner(UltraCheckEditorColumn column) : base(column)
			{
			}
		}
	}
}
