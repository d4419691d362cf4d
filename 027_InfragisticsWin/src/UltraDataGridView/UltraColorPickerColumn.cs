using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraDataGridView
{
	/// <summary>
	/// A column class that displays a drop down list of color swatches in its display area when activated.
	/// </summary>
	[ToolboxBitmap( typeof( UltraControlBase ), "ToolboxBitmaps.CLR2.UltraColorPicker.png" )]
	public class UltraColorPickerColumn : UltraTextDropDownEditorColumnBase
	{
		#region Private Vars

		/// <summary>
		/// Until a cell is in edit mode, these fields hold the column's values; they are copied
		/// into the shared editor each time it enters edit mode.
		/// </summary>
		private bool allowEmpty = true;
		private Color defaultColorValue = System.Drawing.SystemColors.Control;
		#endregion //Private Vars

		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="UltraColorPickerColumn"/>.
		/// </summary>
		public UltraColorPickerColumn() : base()
		{
		}

		/// <summary>
		/// Initializes a new <see cref="UltraColorPickerColumn"/>.
		/// </summary>
		/// <param name="container">The container to add this column to.</param>
		public UltraColorPickerColumn( IContainer container ) : base( container )
		{
		}

		/// <summary>
		/// Creates an <see cref="EmbeddableEditorBase"/> of the type required by the column.
		/// </summary>
		/// <returns></returns>
		protected override EmbeddableEditorBase CreateEditor()
		{
			return new ColorPickerEditor( this.Owner );
		}

		/// <summary>
		/// Executed during construction to initialize the <see cref="Editor"/> associated with the column.
		/// </summary>
		protected override void InitializeEditor()
		{
			base.InitializeEditor();

			// AfterEnterEditMode is unhooked nowhere in this class, only the three pass-through
			// events are.
			this.Editor.AfterEnterEditMode += new EventHandler( this.Editor_AfterEnterEditMode );
			this.Editor.AfterCloseUp       += new EventHandler( this.Editor_AfterCloseUp );
			this.Editor.AfterDropDown      += new EventHandler( this.Editor_AfterDropDown );
			this.Editor.BeforeDropDown     += new CancelEventHandler( this.Editor_BeforeDropDown );         
		}

		/// <summary>
		/// Creates the <see cref="UltraColumnBase.ColumnOwner">cell owner</see> for the column.
		/// </summary>
		/// <returns>A <see cref="UltraColumnBase.ColumnOwner"/> instance.</returns>
		protected override UltraColumnBase.ColumnOwner CreateOwner()
		{
			return new UltraColorPickerColumn.ColumnOwner( this );
		}
		#endregion //Constructor

		#region Dispose

		/// <summary>
		/// Releases the unmanaged resources used by the UltraColorPickerColumn class.
		/// </summary>
		/// <param name="disposing" />
		[System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Security", "CA2119:SealMethodsThatSatisfyPrivateInterfaces" )]
		protected override void Dispose(bool disposing)
		{
			this.Editor.AfterCloseUp       -= new EventHandler( this.Editor_AfterCloseUp );
			this.Editor.AfterDropDown      -= new EventHandler( this.Editor_AfterDropDown );
			this.Editor.BeforeDropDown     -= new CancelEventHandler( this.Editor_BeforeDropDown ); 
			base.Dispose(disposing);
		}
		#endregion //Dispose

		#region InitializeFrom

		/// <summary>
		/// Initializes this column by copying the specified values from another column instance.
		/// </summary>
		/// <param name="source"></param>
		protected override void InitializeFrom( UltraColumnBase source )
		{
			base.InitializeFrom( source );

			UltraColorPickerColumn sourceCol = source as UltraColorPickerColumn;
			if ( sourceCol == null )
				return;

			// The backing fields are copied directly rather than through the properties, so the
			// copy does not depend on whether this column's editor is in edit mode.
			this.allowEmpty = sourceCol.allowEmpty;
			this.defaultColorValue = sourceCol.defaultColorValue;
		}
		#endregion //InitializeFrom

		#region ColorPickerEditor

		private ColorPickerEditor ColorPickerEditor
		{
			get
			{
				return this.Editor as ColorPickerEditor;
			}
		}
		#endregion // ColorPickerEditor

		#region AllowEmpty

		/// <summary>
		/// Controls whether selecting the 'Empty' item will produce a null value.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property will only have an effect if the user is allowed to click on 'Empty' within the color picker. Please see the MiscFlags property for more information.
		/// </para>
		/// </remarks>
		///	<seealso cref="ColorPickerEditor.AllowEmpty"/>
		///	<seealso cref="Infragistics.Win.MiscFlags"/>
		[LocalizedDescription("LD_UltraColorPickerColumn_P_AllowEmpty")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( true )]
		public bool AllowEmpty
		{
			get
			{
				// While editing, the live value is the editor's; otherwise it is the column's
				// stored field. A value set during edit mode goes only to the editor and is lost
				// from the column when the next edit starts.
				if ( !this.ColorPickerEditor.IsInEditMode )
				{
					return allowEmpty;
				}
				else
				{
					return this.ColorPickerEditor.AllowEmpty;
				}
			}
			set
			{
				if ( !this.ColorPickerEditor.IsInEditMode )
				{
					this.allowEmpty = value;
				}
				else
				{
					this.ColorPickerEditor.AllowEmpty = value;
				}
				// Repaint in both branches so cells redraw with the new setting.
				this.SafeDirtyChildElements();
			}
		}
		#endregion //AllowEmpty

		#region CustomColors

		/// <summary>
		/// Returns or sets the array of custom colors to be displayed in the drop down.
		/// </summary>
		/// <remarks>
		/// <seealso cref="ColorPickerEditor.CustomColors"/>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public CustomColor[] CustomColors
		{
			get
			{
				return this.ColorPickerEditor.CustomColors;
			}
			set
			{
				this.ColorPickerEditor.CustomColors = value;
			}
		}
		#endregion //CustomColors

		#region DefaultColor

		/// <summary>
		/// Controls which color is considered 'Default'.
		/// </summary>
		/// <remarks>
		/// <seealso cref="ColorPickerEditor.DefaultColor"/>
		/// </remarks>
		[LocalizedDescription("LD_UltraColorPickerColumn_P_DefaultColor")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( (string)null )]
		public Color DefaultColor
		{
			get
			{
				// Same split as AllowEmpty: the field outside edit mode, the editor's value while
				// editing.
				if ( !this.ColorPickerEditor.IsInEditMode )
				{
					return this.defaultColorValue;
				}
				else
				{
					return this.ColorPickerEditor.DefaultColor;
				}
			}
			set
			{
				if ( !this.ColorPickerEditor.IsInEditMode )
				{
					this.defaultColorValue = value;
				}
				else
				{
					this.ColorPickerEditor.DefaultColor = value;
				}
				this.SafeDirtyChildElements();
			}
		}
		#endregion //DefaultColor

		#region Event Handlers

		/// <summary>
		/// The editor is shared by every cell in the column. Pushing the column's settings in on
		/// each entry keeps a cell from showing values left over from an earlier edit.
		/// </summary>
		private void Editor_AfterEnterEditMode(object sender, EventArgs e)
		{
			//Here, we grab our values from the Column's properties and update the Editor's properties
			this.ColorPickerEditor.AllowEmpty   = allowEmpty;
			this.ColorPickerEditor.DefaultColor = defaultColorValue;
		}

		private void Editor_AfterCloseUp(object sender, System.EventArgs e)
		{
			this.OnAfterCloseUp( e );
		}

		private void Editor_AfterDropDown(object sender, System.EventArgs e)
		{
			this.OnAfterDropDown( e );
		}

		private void Editor_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.OnBeforeDropDown( e );
		}
		#endregion //Event Handlers

		#region "Passthrough" Events

		#region AfterDropDown

		/// <summary>
		/// Event that occurs immediately after the chooser portion of the column is dropped down.
		/// </summary>
		/// <seealso cref="ColorPickerEditor.AfterDropDown"/>
		[LocalizedDescription("LD_UltraColorPickerColumn_E_AfterDropDown")]
		public event System.EventHandler AfterDropDown
		{
			add
			{
				this.Events.AddHandler( EVENT_AFTERDROPDOWN, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_AFTERDROPDOWN, value );
			}
		}
		private static readonly object EVENT_AFTERDROPDOWN = new object();
		#endregion //AfterDropDown

		#region AfterCloseup

		/// <summary>
		/// Event that occurs immediately after the chooser portion of the column is closed up.
		/// </summary>
		/// <seealso cref="ColorPickerEditor.AfterCloseUp"/>
		[LocalizedDescription("LD_UltraColorPickerColumn_E_AfterCloseUp")]
		public event EventHandler AfterCloseUp
		{
			add
			{
				this.Events.AddHandler( EVENT_AFTERCLOSEUP, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_AFTERCLOSEUP, value );
			}
		}
		private static readonly object EVENT_AFTERCLOSEUP = new object();
		#endregion //AfterCloseup

		#region BeforeDropDown

		/// <summary>
		/// Event that occurs before the chooser portion of the column is dropped down.
		/// </summary>
		/// <seealso cref="ColorPickerEditor.BeforeDropDown"/>
		[LocalizedDescription("LD_UltraColorPickerColumn_E_BeforeDropDown")]
		public event CancelEventHandler BeforeDropDown
		{
			add
			{
				this.Events.AddHandler( EVENT_BEFOREDROPDOWN, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_BEFOREDROPDOWN, value );
			}
		}
		private static readonly object EVENT_BEFOREDROPDOWN = new object();
		#endregion //BeforeDropDown

		#region Event Raising/Overrides

		/// <summary>
		/// Fires the AfterCloseUp event
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnAfterCloseUp( EventArgs e )
		{
			EventHandler eDelegate = (EventHandler)this.Events[ EVENT_AFTERCLOSEUP ];
			if ( eDelegate != null )
				eDelegate( this, e );
		}

		/// <summary>
		/// Fires the AfterDropDown event
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnAfterDropDown( EventArgs e )
		{
			EventHandler eDelegate = (EventHandler)this.Events[ EVENT_AFTERDROPDOWN ];
			if ( eDelegate != null )
				eDelegate( this, e );
		}

		/// <summary>
		/// Fires the BeforeDropDown event
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnBeforeDropDown( EventArgs e )
		{
			CancelEventHandler eDelegate = (CancelEventHandler)this.Events[ EVENT_BEFOREDROPDOWN ];
			if ( eDelegate != null )
				eDelegate( this, e as CancelEventArgs ?? new CancelEventArgs() );
		}

		#endregion //Event Raising/Overrides

		#endregion // "Passthrough" Events

		/// <summary>
		/// Represents the cell owner object for an UltraColorPickerColumn.
		/// </summary>
		protected new class ColumnOwner : UltraTextDropDownEditorColumnBase.ColumnOwner
		{
			/// <summary>
			/// Initializes a new <see cref="ColumnOwner"/>
			/// </summary>
			/// <param name="column"></param>
			public ColumnOwner(UltraColorPickerColumn column) : base(column)
			{
			}
		}
	}
}
