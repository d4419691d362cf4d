/*
 * Provides the body of a custom row-filter dialog: a lazily created UltraGrid whose rows are
 * FilterConditionRow objects (an Operator and an Operand cell, both picked from drop-down value
 * lists), plus a combo choosing whether all or any of the conditions must hold. InitializeDialog
 * must run first; it stores the column and rows, builds the grid's ArrayList data source, and
 * calls PopulateGrid to turn the existing ColumnFilter conditions into editable rows. While the
 * user edits, grid events call UpdateConditionLabelText to keep the OK, Add and Delete buttons and
 * the logical operator consistent, and BeforeEnterEditMode rebuilds the shared operand list to
 * suit the row's operator. GetColumnFilters then writes the rows back into the same ColumnFilter
 * object that InitializeDialog received. The operand list, the cached cell values and the regex
 * examples are shared across rows and reused between populations.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Resources;

using Infragistics.Shared;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Touch;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Represents a user control for the custom row filter dialog
    /// </summary>
    internal class CustomRowFiltersControl : UserControl
    {
        /// <summary>
        /// All distinct cell values of the filtered column, loaded by PopulateOperandsValueList on
        /// first need and reset to null by InitializeDialog; added to the operand list when Shift
        /// is held during population.
        /// </summary>
        private ValueListItem[] cachedAllCellValues; // refs that are actually owned by the layout
        /// <summary>
        /// Cell values of the rows that pass the current filters; the set added to the operand list
        /// when Shift is not held.
        /// </summary>
        private ValueListItem[] cachedFilteredInCellValues; // refs that are actually owned by the layout
        /// <summary>
        /// Filter being edited; assigned at the end of InitializeDialog and cleared and refilled in
        /// place by GetColumnFilters.
        /// </summary>
        private ColumnFilter columnFilter;
        private CustomRowFiltersDialogSettings dialogSettings;
        private UltraGrid grid;
        /// <summary>
        /// Column being filtered; its band supplies the other-column operands, the filter settings
        /// and the cell values.
        /// </summary>
        private UltraGridColumn internalColumn;
        /// <summary>
        /// Built once on the first GetOperatorsValueList call and reused afterwards.
        /// </summary>
        private ValueList operatorsValueList;
		/// <summary>
		/// Single operand list shared by every row; emptied by each GetOperandsValueLists call and
		/// refilled for the row about to be edited.
		/// </summary>
		private ValueList operandsValueList;
        /// <summary>
        /// Regex example operands, created once so the same instances are reused on each
        /// repopulation.
        /// </summary>
        private ArrayList regexExamples;
		/// <summary>
		/// Rows collection passed to InitializeDialog; handed to the populate events and used as
		/// the value source unless the band filters all rows.
		/// </summary>
		private RowsCollection rows;
        private System.Drawing.Image rowSelectorImage;
        private string styleLibraryName;
        private string styleSetName;
        /// <summary>
        /// Grid that opened the dialog; DialogSettings reads its layout and AdjustForTouchMode
        /// reads its touch settings, so it must be set before either runs.
        /// </summary>
        private UltraGridBase owningGrid;
        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.Panel backgroundPanel;
        private Infragistics.Win.AppStyling.Runtime.InboxControlStyler inboxControlStyler1;
        protected System.Windows.Forms.Button cancelButton;
        protected System.Windows.Forms.Button deleteButton;
        protected System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Panel gridPanel;
        protected System.Windows.Forms.Button addConditionButton;
        protected System.Windows.Forms.Panel controlsPanel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label applyLabel1;
        private ComboBoxWithTouchMetrics logicalOperatorCombo;
        private System.Windows.Forms.Label applyLabel2;
        private bool useAppStyling = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomRowFiltersControl"/> class.
        /// </summary>
        public CustomRowFiltersControl( UltraGridBase owningGrid)
        {
            // This call is required by the Windows Form Designer.
            this.InitializeComponent();

            // Runs after InitializeComponent because it writes texts into the child controls
            // created there.
            this.InitializeDialogStrings();

            // Binds the All/Any items before owningGrid is known; neither this nor the string
            // setup reads DialogSettings.
            this.InitializeCombo();

            // Stored before AdjustForTouchMode, which queries it, and before any DialogSettings
            // access through the image properties.
            this.owningGrid = owningGrid;

            this.AdjustForTouchMode();                        
        }

        /// <summary>
        /// Overridden; updates the button images and arranges the controls when the control becomes visible.
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged (e);

            // Images and layout are applied only when the control actually becomes visible at run
            // time, since the image getters resolve through DialogSettings and the owning grid.
            if (this.DesignMode || this.Visible == false)
                return;

			if (this.addConditionButton != null)
			{
				this.addConditionButton.Image = this.ImageAddButton;
			}

			if (this.deleteButton != null)
			{
				this.deleteButton.Image = this.ImageDeleteButton;
			}

			// Layout is redone after the images are set because the images change the buttons'
			// preferred widths.
			this.ArrangeControls();
        }

		/// <summary>
		/// Overridden; Processes dialog characters such as TAB, ENTER and ESC.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The ProcessDialogKey method processes dialog box keys, such as TAB, ENTER, ESC, and ARROW KEYS, 
		/// representing navigational keys in a form. The contents of this method should be called only 
		/// if the associated form is the topmost form. This is typically performed by form's ProcessDialogKey 
		/// method.
		/// </para>
		/// </remarks>
		/// <param name="keyData">One of the Keys values that represents the key to process.</param>
		/// <returns>True if the key was processed.</returns>
		[UIPermission(SecurityAction.LinkDemand, Window=UIPermissionWindow.AllWindows)]
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Base processing runs first so the normal tab move happens; the grid check below then
			// sees where focus landed.
			bool handled = base.ProcessDialogKey(keyData);

			// Only plain Tab and Shift+Tab qualify; any other modifier combination makes the
			// equality fail.
			if (keyData == Keys.Tab || keyData == (Keys.Tab | Keys.Shift))
			{
				// Reading Grid creates the grid if needed, so the later null check on the field
				// always passes here.
				if (true == this.Grid.ContainsFocus &&
					this.grid != null && false == this.grid.IsDisposed &&
					this.grid.Rows.Count > 0)
				{
					RowsCollection rows = this.grid.Rows;

					UltraGridCell cell;

					// Shift+Tab lands on the last row's Operand cell and Tab on the first row's
					// Operator cell, so tabbing into the grid starts at its near end.
					if ((keyData & Keys.Shift) == Keys.Shift)
						cell = rows[rows.Count - 1].Cells[ "Operand" ];
					else
						cell = rows[0].Cells[ "Operator" ];

					this.grid.ActiveCell = cell;

					this.EnterEditMode();
				}
			}

			// The base result is returned unchanged even when a cell was activated here.
			return handled;
		}


		private CustomRowFiltersDialogSettings DialogSettings
		{
			get
			{
				// Created lazily from the owning grid's layout and disposed in Dispose; owningGrid
				// must be non-null by the first read.
				if (null==this.dialogSettings)
				{
					this.dialogSettings = new CustomRowFiltersDialogSettings(this.owningGrid.DisplayLayout);
				}
				return this.dialogSettings;
			}
		}

        /// <summary>
        /// Returns the CancelButton control.
        /// </summary>
        internal virtual Control CancelButton
        {
            get
            {
                return this.cancelButton;
            }
        }

		/// <summary>
		/// Starts true and only the OK click sets it to false, so closing the dialog any other way
		/// counts as cancelling.
		/// </summary>
		private bool cancellingDialog = true;
        /// <summary>
        /// Returns a value indicating whether the dialog is being cancelled.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal bool CancellingDialog
        {
            get
            {
                return this.cancellingDialog;
            }
            set
            {
                this.cancellingDialog = value;
            }
        }

        /// <summary>
        /// Returns the UltraGrid control.
        /// </summary>
        public UltraGrid Grid
        {
            get
            {
                // The grid is built on first access rather than in InitializeComponent: it is
                // docked into gridPanel, copies the styler's current defaults once, and has its
                // event handlers hooked here.
                if (null==this.grid)
                {
                    this.grid = new UltraGrid();
                    this.gridPanel.Controls.Add(this.grid);
                    this.grid.Dock = DockStyle.Fill;
                    this.grid.DisplayLayout.ViewStyleBand = ViewStyleBand.Vertical;
                    this.grid.DisplayLayout.ViewStyle = ViewStyle.SingleBand;
                    this.grid.Visible = true;
                    this.grid.TabIndex = 2;

                    if (this.inboxControlStyler1 != null)
                    {
                        this.grid.StyleLibraryName = this.inboxControlStyler1.DefaultStyleLibraryName;
                        this.grid.StyleSetName = this.inboxControlStyler1.DefaultStyleSetName;
                        // App styling is on for the grid unless the styler is set to Never; later
                        // styler changes are not copied to this grid property.
                        this.grid.UseAppStyling = ApplyAppStyling.Never != this.inboxControlStyler1.ApplyAppStyling;
                    }

                    // hook into the events to monitor the filter settings.
                    this.grid.AfterRowInsert += new RowEventHandler(this.OnGrid_AfterRowInsert);
					// These handlers keep the buttons and the operand list in step with edits,
					// inserts, deletes and selection.
					this.grid.AfterRowsDeleted += new System.EventHandler(this.OnGrid_AfterRowsDeleted);
					this.grid.BeforeSelectChange += new Infragistics.Win.UltraWinGrid.BeforeSelectChangeEventHandler(this.OnGrid_BeforeSelectChange);
					this.grid.BeforeRowsDeleted += new BeforeRowsDeletedEventHandler(this.OnGrid_BeforeRowsDeleted);
					this.grid.CellListSelect += new CellEventHandler(this.OnGrid_CellListSelect);
					this.grid.AfterRowUpdate += new RowEventHandler(this.OnGrid_AfterRowUpdate);
					this.grid.CellChange += new CellEventHandler(this.OnGrid_CellChange);
					this.grid.AfterSelectChange += new AfterSelectChangeEventHandler( this.OnGrid_AfterSelectChange );
					this.grid.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler(this.OnGrid_BeforeEnterEditMode);
                }
                return this.grid;
            }
        }

        /// <summary>
        /// Returns or sets the dialog icon.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal System.Drawing.Icon IconDialog
        {
            get
            {
                // The getter returns the resolved icon, so it can differ from the value last
                // passed to the setter when that was null.
                return this.DialogSettings.IconDialogResolved;
            }
            set
            {
                this.DialogSettings.IconDialog = value;
            }
        }

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		internal Image ImageAddButton
		{
			get { return this.DialogSettings.ImageAddButtonResolved; }
			set { this.DialogSettings.ImageAddButton = value; }
		}

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		internal Image ImageDeleteButton
		{
			get { return this.DialogSettings.ImageDeleteButtonResolved; }
			set { this.DialogSettings.ImageDeleteButton = value; }
		}

        /// <summary>
        /// Returns the OKButton control.
        /// </summary>
        internal virtual Control OKButton
        {
            get
            {
                return this.okButton;
            }
        }

		/// <summary>
		/// Returns or sets the name of the style library.
		/// </summary>
		/// <seealso cref="StyleSetName"/>
		/// <seealso cref="UseAppStyling"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		internal string StyleLibraryName
		{
			get { return this.styleLibraryName; }
			set
			{
				// The styler is updated only when the name actually changes; the grid reads the
				// styler defaults only when it is created.
				if ( value != this.styleLibraryName )
				{
					this.styleLibraryName = value;
					this.AssignStyleLibraryName( this.styleLibraryName );
				}
			}
		}

		/// <summary>
		/// Returns or sets the name of the style set within the StyleLibrary.
		/// </summary>
		/// <seealso cref="StyleLibraryName"/>
		/// <seealso cref="UseAppStyling"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		internal string StyleSetName
		{
			get { return this.styleSetName; }
			set
			{
				if ( value != this.styleSetName )
				{
					this.styleSetName = value;
					this.AssignStyleSetName( this.styleSetName );
				}
			}
		}

		/// <summary>
		/// Returns or sets whether to use the AppStyling.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// If the UseAppStyling is set to true, the other StyleLibraryName and StyleSetName properties of the control are used.
		/// </para>
		/// </remarks>
		/// <seealso cref="StyleSetName"/>
		/// <seealso cref="StyleLibraryName"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		internal bool UseAppStyling
		{
			get { return this.useAppStyling; }
			set
			{
				// Same change-only rule as the style names; the bool is mapped to a styler setting
				// by AssignUseAppStyling.
				if ( value != this.useAppStyling )
				{
					this.useAppStyling = value;
					this.AssignUseAppStyling( this.useAppStyling );
				}
			}
		}

		protected virtual Control AddButton
		{
			get { return this.addConditionButton; }
		}

		protected virtual Control DeleteButton
		{
			get { return this.deleteButton; }
		}

        internal virtual void ArrangeControls()
        {
			// Both buttons in a pair get the width of the wider one plus 4 px; e.g. preferred
			// widths 70 and 80 give 84 each, and with Delete at x 12 its right edge is 96, so the
			// grid panel starts at 108 and on a 575-wide control is 575 - (96 + 24) = 455 wide.
			const int horizontalSpacing = 12;
			const int verticalSpacing = 4;
			if ( null != this.AddButton )
			{
				Size prefSize1 = this.AddButton.GetPreferredSize(new Size(int.MaxValue, 0));
				Size prefSize2 = this.DeleteButton.GetPreferredSize(new Size(int.MaxValue, 0));
				int width = Math.Max(prefSize1.Width, prefSize2.Width);
				this.AddButton.Width = width + verticalSpacing;
				this.DeleteButton.Width = width + verticalSpacing;

				// The grid panel keeps its top and height and is stretched from 12 px right of the
				// Delete button to 12 px short of the right edge.
				this.gridPanel.SetBounds(this.DeleteButton.Bounds.Right + horizontalSpacing, this.gridPanel.Bounds.Y, this.Width - (this.DeleteButton.Bounds.Right + horizontalSpacing * 2), this.gridPanel.Bounds.Height);
			}

			if ( null != this.OKButton )
			{
				Size prefSize1 = this.OKButton.GetPreferredSize(new Size(int.MaxValue, 0));
				Size prefSize2 = this.CancelButton.GetPreferredSize(new Size(int.MaxValue, 0));
				int width = Math.Max(prefSize1.Width, prefSize2.Width);
				// OK and Cancel are widened by half again; preferred widths 60 and 70 give 105, so
				// each button is 109 wide.
				width = (int)((double)width * 1.5);
				this.OKButton.Width = width + verticalSpacing;
				this.CancelButton.Width = width + verticalSpacing;
				// Cancel is right-aligned 12 px from the edge (575 - 121 = 454) and OK is placed
				// to its left (454 - 117 = 337).
				this.CancelButton.SetBounds(this.Width - (this.CancelButton.Width + horizontalSpacing), this.CancelButton.Bounds.Y, width + verticalSpacing, this.CancelButton.Height );
				this.OKButton.SetBounds(this.CancelButton.Left - (width + horizontalSpacing), this.OKButton.Bounds.Y, width + verticalSpacing, this.OKButton.Height);
			}
        }

        internal void GetColumnFilters()
        {
            // Rows come from the grid's ArrayList data source, whose items are FilterConditionRow
            // objects.
            ArrayList rows = this.Grid.DataSource as ArrayList;
            
			// Existing conditions are cleared first so the filter ends up holding exactly the rows
			// shown, or none if the list is empty.
			this.columnFilter.ClearFilterConditions();
            if (null != rows && rows.Count > 0)
            {
                for (int i = 0; i < rows.Count; i++)
                {
                    FilterConditionRow row = (FilterConditionRow)rows[i];
                    
                    object oper = row.Operator;                    
					// Rows without a defined operator, such as a freshly added blank row, are
					// skipped and produce no condition.
					if (  oper is FilterComparisionOperator
						&& System.Enum.IsDefined(typeof(FilterComparisionOperator), oper)
						)
                    {
                        FilterComparisionOperator comparisonOperator = (FilterComparisionOperator)oper;
                        object oper2 = row.Operand;

                        // Marker operand objects from the drop-down are translated into the values
                        // the filter understands.
                        if (oper2 is BlanksClass)
                            this.columnFilter.FilterConditions.Add(comparisonOperator, FilterCondition.BlankCellValue);
                        else if (oper2 is NonBlanksClass)
                            this.columnFilter.FilterConditions.Add(comparisonOperator, FilterCondition.NonBlankCellValue);
                        else if (oper2 is SpecialOperandClass)
                        {
                            SpecialOperandClass oper2_So = (SpecialOperandClass)oper2;                            
                            if (SpecialOperandClass.SpecialOperandType.Regex == oper2_So.OperandType)
                            {
                                // Regex and wildcard operands are stored as their text; a special
                                // operand of any other type adds no condition.
                                this.columnFilter.FilterConditions.Add(comparisonOperator, oper2_So.ToString());
                            }
                            else if (SpecialOperandClass.SpecialOperandType.Wildcard == oper2_So.OperandType)
                            {
                                this.columnFilter.FilterConditions.Add(comparisonOperator, oper2_So.ToString());
                            }
                        }
                        else if (oper2 is ErrorsClass)
                            this.columnFilter.FilterConditions.Add(new DataErrorFilterCondition(FilterComparisionOperator.Equals == comparisonOperator));
                        else 
                        {
                            // Remaining operands are stored as-is after three substitutions:
                            // empty-text marker to an empty string, DBNull marker to DBNull.Value,
                            // and a column item to the column itself.
                            if (oper2 is EmptyStringClass)
                                oper2 = string.Empty; // Empty text value.
                            else if (oper2 is DBNullClass)
                                oper2 = DBNull.Value; // Means the condition with DBNull.
                            else if (oper2 is ColumnValueListDataValue) 
                                oper2 = ((ColumnValueListDataValue)oper2).column; // Column reference.                            

                            this.columnFilter.FilterConditions.Add(comparisonOperator, oper2);
                        }
                    }
                }
            }			
			// The combo's value column is typed FilterLogicalOperator, so the cast of
			// SelectedValue holds.
			this.columnFilter.LogicalOperator = (FilterLogicalOperator)this.logicalOperatorCombo.SelectedValue;
        }

		internal bool InitializeDialog(UltraGridColumn column, ColumnFilter columnFilter, RowsCollection rows )
        {
			// Caches are dropped on every call, even a failing one, so cell values are reloaded
			// for the new column and rows.
			this.cachedAllCellValues = this.cachedFilteredInCellValues = null;

            // A null column or one not found in its own band leaves the dialog unchanged apart
            // from the cache reset.
            if (column == null)
                return false;

            if ( null == column.Band || false == column.Band.Columns.Contains( column ) )
                return false;

			this.internalColumn = column;
			this.rows = rows;

            string text = ColumnValueListDataValue.GetCaptionAsSingleLine(column);

            // Init the title text to the column's header caption
            //
            this.Text = SR.GetString( "RowFilterDialogTitlePrefix" ) + " " + text;

            // Seeding a one-row list gives the grid a band with Operator and Operand columns
            // before PopulateGrid reuses and clears that same list.
            ArrayList dataSource = new ArrayList();
            dataSource.Add( new FilterConditionRow() );
            this.Grid.DataSource = dataSource;

            this.PopulateGrid(columnFilter);

            // OK starts disabled; UpdateConditionLabelText enables it once any row has an
            // operator.
            this.OKButton.Enabled = false;
            this.Grid.Text = string.Empty;

            this.Grid.UpdateMode = UpdateMode.OnCellChangeOrLostFocus;
            UltraGridLayout displayLayout = this.grid.DisplayLayout;
			displayLayout.Override.AllowColSizing = AllowColSizing.None;
            displayLayout.Override.RowSpacingAfter = 2;
            displayLayout.MaxColScrollRegions = 1;
            displayLayout.MaxRowScrollRegions = 1;
            
            displayLayout.Bands[ 0 ].ColHeadersVisible = false;
			displayLayout.ScrollBounds = ScrollBounds.ScrollToFill;

            // An unbound column repeating the filtered column's caption on each row; NoEdit with
            // RowSelect makes a click select the whole row for the Delete button.
            UltraGridColumn filterColumn = displayLayout.SortedBands[ 0 ].Columns.Add(
                "FilterColumn", text );

            filterColumn.Header.Caption = SR.GetString( "RowFilterDialogFilterColumnCaptionText" );
            filterColumn.NullText = text;
			filterColumn.CellActivation = Activation.NoEdit;
            filterColumn.CellClickAction = CellClickAction.RowSelect;
            filterColumn.Header.VisiblePosition = 0;
			
			filterColumn.CellAppearance.TextHAlign = HAlign.Center;
            filterColumn.CellAppearance.TextVAlign = VAlign.Middle;
			filterColumn.CellAppearance.TextTrimming = TextTrimming.EllipsisCharacter;

            UltraGridColumn operatorsColumn = displayLayout.SortedBands[ 0 ].Columns[ "Operator" ];
            operatorsColumn.Header.Caption = SR.GetString( "RowFilterDialogOperatorColumnCaptionText" );
            // Operators come from the layout's filter-operator list for this column, built once.
            operatorsColumn.ValueList = this.GetOperatorsValueList();
            operatorsColumn.Style = ColumnStyle.DropDownList;  
            operatorsColumn.ButtonDisplayStyle = ButtonDisplayStyle.Always;
			operatorsColumn.CellAppearance.TextVAlign = VAlign.Middle;
			operatorsColumn.CellAppearance.TextTrimming = TextTrimming.EllipsisCharacter;

            UltraGridColumn operandsColumn = displayLayout.SortedBands[ 0 ].Columns[ "Operand" ];
            operandsColumn.Header.Caption = SR.GetString( "RowFilterDialogOperandColumnCaptionText" );
            // The operand list starts empty and is filled below and again before each edit.
            operandsColumn.ValueList = this.GetOperandsValueLists();

            // When the filter's column editor has a data filter, only the cell values are offered;
            // otherwise the list is built for the first row's operator.
            EmbeddableEditorBase cmbEditor = columnFilter != null && columnFilter.Column != null ? columnFilter.Column.Editor : null;
            if ( cmbEditor != null && cmbEditor.DataFilter != null)
                this.PopulateOperandsValueList(false,false, false, false, false, true,false);
            else
            	if (this.Grid.Rows.Count > 0)
                	this.PopulateOperandsCellHelper(this.Grid.Rows[0].Cells[operandsColumn]);
			// An object-typed combo editor lets the Operand cell hold both typed text and marker
			// objects picked from the list.
			DefaultEditorOwnerSettings temp = new DefaultEditorOwnerSettings();
            temp.DataType = typeof(object);
            operandsColumn.Editor = new EditorWithCombo(new DefaultEditorOwner(temp));
            operandsColumn.ButtonDisplayStyle = ButtonDisplayStyle.Always;
            // Empty operand cells show the DBNull item text in parentheses.
            operandsColumn.NullText = string.Format( "({0})", SR.GetString( "RowFilterDialogDBNullItem" ) );
			operandsColumn.CellAppearance.TextTrimming = TextTrimming.EllipsisCharacter;

            displayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            filterColumn.PerformAutoResize( );

            // The caption column is auto-sized once and then pinned at that width plus 5 so the
            // auto-fit style only resizes the other columns.
            filterColumn.MaxWidth = filterColumn.MinWidth = filterColumn.PreferredSize.Width + 5;
            displayLayout.BorderStyle = UIElementBorderStyle.None;
            displayLayout.Override.BorderStyleRow = UIElementBorderStyle.Dotted;
            displayLayout.Override.BorderStyleCell = UIElementBorderStyle.Dotted;
            displayLayout.Override.RowSizing = RowSizing.Fixed;
            displayLayout.Override.CellAppearance.TextVAlign = VAlign.Middle;
            displayLayout.TabNavigation = TabNavigation.NextControlOnLastCell;

			// Turned the row selectors off as we are completely relying on rows not the selectors
			// to display the filter rows.
			//
			displayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;

			// Stored last, so GetColumnFilters writes into the filter passed here.
			this.columnFilter = columnFilter;

            return true;
        }

        internal void PopulateGrid(ColumnFilter columnFilter)
        {
            // The existing ArrayList instance is reused when present and its items replaced.
            ArrayList rows = this.Grid.DataSource as ArrayList;

            if (rows == null)
                rows = new ArrayList();

            rows.Clear();
            // The combo is set before the rows are built so the logical operator matches the
            // filter.
            this.logicalOperatorCombo.SelectedValue = columnFilter.LogicalOperator;

			// Slots hold the last condition index whose compare value is null, DBNull or empty
			// text, counted only for NotEquals under And and for Equals otherwise.
			int[] indexes = new int[] { -1, -1, -1 };
			for ( int i = 0; i < columnFilter.FilterConditions.Count; i++ )
			{
				FilterCondition c = columnFilter.FilterConditions[i];

				// If the logical operator is 'AND' and one of the conditions if '<>' and if DBNull or Blanks item then 
				// the condition is regardind nulls. If the logical operator is 'OR' and one of the conditions if '='
				// and if DBNull or Blanks item then the condition is regarding nulls.
				//
				if ( FilterLogicalOperator.And == columnFilter.LogicalOperator )
				{
					if ( FilterComparisionOperator.NotEquals == c.ComparisionOperator )
					{
						if ( null == c.CompareValue )
							indexes[0] = i;
						else if ( c.CompareValue is DBNull )
							indexes[1] = i;
						else if ( c.CompareValue.ToString().Length <= 0 )
							indexes[2] = i;
					}
				}
				else if ( FilterComparisionOperator.Equals == c.ComparisionOperator )
				{
					if ( null == c.CompareValue )
						indexes[0] = i;
					else if ( c.CompareValue is DBNull )
						indexes[1] = i;
					else if ( c.CompareValue.ToString().Length <= 0 )
						indexes[2] = i;
				}
			}

			// The three conditions collapse into one Blanks row only when all three are present;
			// e.g. Or with "= null", "= DBNull" and "= empty" becomes a single "= Blanks" row,
			// otherwise every slot is reset and each condition gets its own row.
			if ( indexes[0] >= 0 && indexes[1] >= 0 && indexes[2] >= 0 )
			{
				FilterConditionRow row01 = new FilterConditionRow();
				row01.Operator = FilterLogicalOperator.Or == columnFilter.LogicalOperator ? FilterComparisionOperator.Equals : FilterComparisionOperator.NotEquals;
				row01.Operand = new BlanksClass();
				rows.Add( row01 );
			}
			else
				indexes[0] = indexes[1] = indexes[2] = -1;

            // Conditions already folded into the Blanks row are skipped by index.
            for (int i = 0; i < columnFilter.FilterConditions.Count; i++)
            {
				if ( Array.IndexOf( indexes, i ) < 0  )
				{
					FilterCondition c = columnFilter.FilterConditions[i];
					FilterConditionRow row = new FilterConditionRow(); 

					row.Operator = c.ComparisionOperator;
					object val = c.CompareValue;
					// Empty strings and DBNull are replaced by the marker objects the operand list
					// uses, so they display as list items.
					if ( null != val && val is string && 0 == ((string)val).Length )
						val = new EmptyStringClass();
					else if ( null != val && val is DBNull )
						val = new DBNullClass();
					else if ( val is SpecialFilterOperand )
					{
						// No support exists in the row-filter dialog to show such filter conditions (special filter operands
						// such as DataErrorFilterCondition cannot be displayed in the row-filter drop-down and are usually
						// show in the column-filter drop-down but the row-filter drop-down cannot show special filter operands).
                        rows.Clear();
						// A special filter operand clears every row built so far and stops, so the
						// grid falls back to one empty row below.
						break;
					}

					row.Operand = val;
					rows.Add( row );
				}
            }

            // The grid always shows at least one row to edit.
            if (rows.Count <= 0)
                rows.Add(new FilterConditionRow());

			this.Grid.DataSource = rows;
			// Refresh the rows explicitly so the description column gets populated.
			// Note that we are trying to re-use the row instances. This assumes that
			// row instances are the same in number as the rows collection data source
			// items. If this is not the case then we need to explicitly recreate the
			// rows instances.
			//
			if ( null != this.Grid.Rows )
				this.Grid.Rows.Refresh( RefreshRow.RefreshDisplay, false );
        }

		private object GetCellValue( UltraGridCell cell )
		{
			// Starts from the stored cell value; the editor's value is preferred only for the
			// active cell while it is being edited with unsaved changes, and an exception there
			// keeps the stored value.
			object val = cell.Value;

			if ( cell == this.Grid.ActiveCell && cell.IsInEditMode && cell.DataChanged )
			{
				try
				{
					// Get the value from the editor instead of cell.Value because cell.Value
					// could be offlist value and cell.Value might be a string.
					//
					object editorVal = cell.Column.Editor.Value;

					val = editorVal;
				}
				catch ( Exception ) { }
			}

			// A string is mapped through the column's value list: first matched as display text,
			// and failing that matched as a data value; the matched item's data value replaces the
			// string, so typed operator text yields the operator value.
			if ( val is string )
			{
				IValueList vl = cell.Column.ValueList;
				if ( null != vl )
				{
					int tmp = -1;
					object tmpVal = vl.GetValue((string)val, ref tmp);

					if ( tmp < 0 )
					{
						vl.GetText( val, ref tmp );
						if ( tmp >= 0 )
							tmpVal = vl.GetValue( tmp );
					}

					if ( null != tmpVal )
						val = tmpVal;
				}
			}

			return val;
		}

		internal void UpdateConditionLabelText()
        {
            // OK is enabled when at least one row has an operator that is not null, DBNull or
            // empty text.
            bool fOKEnabled = false;
            
            if (this.internalColumn != null)
            {
                if (this.Grid.Rows.Count > 0)
                {
                    for (int i = 0; i < this.Grid.Rows.Count; i++)
                    {
						UltraGridRow row = this.Grid.Rows[ i ];

						object oper = this.GetCellValue( row.Cells[ "Operator" ] );

                        if (oper != null && !(oper is DBNull))
                        {
							if ( ! ( oper is string ) || 0 != ((string)oper).Length )
							{
								fOKEnabled = true;
								break;
							}
                        }
                    }
                }
            }

            this.OKButton.Enabled = fOKEnabled;
            // With no rows at all OK stays enabled and shows the no-filters text.
            if (this.Grid.Rows.Count <= 0)
            {
                this.OKButton.Text = SR.GetString("FilterDialogOkButtonNoFiltersText");
                this.OKButton.Enabled = true;
            }
            else
			{
                this.OKButton.Text = SR.GetString("FilterDialogOkButtonText");
			}

            if (this.Grid.Rows.Count <= 1)
            {
                this.AddButton.Enabled = true;

                // With a single row holding Blanks or NonBlanks, an operator other than Equals or
                // NotEquals resets the operand to DBNull; Equals selects Any and NotEquals selects
                // All so the collapsed null conditions keep their meaning.
                if (1 == this.Grid.Rows.Count)
                {
					UltraGridColumn cOper = this.Grid.DisplayLayout.SortedBands[0].Columns["Operand"];
					UltraGridColumn cComparison = this.Grid.DisplayLayout.SortedBands[0].Columns["Operator"];
					object valOper = this.GetCellValue( this.Grid.Rows[0].Cells[cComparison] );

					object valCompare = this.GetCellValue( this.Grid.Rows[0].Cells[cOper] );

					if ( valOper is FilterComparisionOperator
						&& System.Enum.IsDefined(typeof(FilterComparisionOperator), valOper)
						)
					{
						FilterComparisionOperator oper = (FilterComparisionOperator)valOper;
						if (valCompare is BlanksClass || valCompare is NonBlanksClass)
						{
							if (FilterComparisionOperator.Equals != oper && FilterComparisionOperator.NotEquals != oper)
							{
								this.Grid.Rows[0].Cells[cOper].Value = new DBNullClass( );
							}
							else
							{
								this.AddButton.Enabled = true;
								if ( FilterComparisionOperator.Equals == oper )
									this.logicalOperatorCombo.SelectedValue = FilterLogicalOperator.Or;
								else if ( FilterComparisionOperator.NotEquals == oper )
									this.logicalOperatorCombo.SelectedValue = FilterLogicalOperator.And;
							}
						}
					}
                }
            }
            else
            {
                // With several rows, the first row whose operand is Blanks or NonBlanks decides
                // the logical operator the same way; scanning stops there, or at such a row whose
                // stored operator is not an operator value.
                this.AddButton.Enabled = true;
                for (int i = 0; i < this.Grid.Rows.Count; i++)
                {
					object val = this.Grid.Rows[ i ].Cells[ "Operand" ].Value;
					if ( val is BlanksClass || val is NonBlanksClass )
					{
						object oper = this.Grid.Rows[i].Cells["Operator"].Value;
						if ( ! ( oper is FilterComparisionOperator ) )
							break;

						if ( FilterComparisionOperator.Equals == (FilterComparisionOperator)oper )
						{
							this.logicalOperatorCombo.SelectedValue = FilterLogicalOperator.Or;
							break;
						}
						else if ( FilterComparisionOperator.NotEquals == (FilterComparisionOperator)oper )
						{
							this.logicalOperatorCombo.SelectedValue = FilterLogicalOperator.And;
							break;
						}
					}
                }
            }

            // Delete depends only on the selection, so it is refreshed last whatever branch ran.
            this.RefreshDeleteButtonEnabled();
        }

		/// <summary>
		/// Responsible for assigning the style library name to the control styler.
		/// </summary>
		/// <param name="libraryName">The style library name.</param>
		protected virtual void AssignStyleLibraryName(string libraryName)
		{
            // Assign to the control styler
            //
            this.inboxControlStyler1.DefaultStyleLibraryName = libraryName;
        }

		/// <summary>
		/// Responsible for assigning the style set name to the control styler.
		/// </summary>
		/// <param name="styleSetName">The style set name.</param>
		protected virtual void AssignStyleSetName(string styleSetName)
		{
            // Assign to the control styler
            //
            this.inboxControlStyler1.DefaultStyleSetName = styleSetName;
        }

		protected virtual void AssignUseAppStyling(bool useAppStyling)
		{
            // True turns styling on for all controls in the layout and all per-app panels and
            // tools; false turns it off.
            if (useAppStyling)
                this.inboxControlStyler1.ApplyAppStyling = ApplyAppStyling.AllControlsInLayoutAndAllPerAppPanelsTools;
            else
                this.inboxControlStyler1.ApplyAppStyling = ApplyAppStyling.Never;
		}

		protected static ValueListItem FindValueListItem( ValueList valueList, object dataValue )
        {
            // Returns null for a missing or empty list; otherwise the first item whose data value
            // equals the argument under object ==.
            if (valueList == null || valueList.ValueListItems == null || valueList.ValueListItems.Count <= 0)
                return null;

            for (int i = 0; i < valueList.ValueListItems.Count; i++)
            {
                if (dataValue == valueList.ValueListItems[i].DataValue)
                {
                    return valueList.ValueListItems[i];
                }
            }
            return null;
        }

		/// <summary>
		/// Initializes the dialog strings.
		/// </summary>
		protected virtual void InitializeDialogStrings( )
		{
			this.addConditionButton.Text = SR.GetString( "FilterDialogConditionAddButtonText" );
			this.cancelButton.Text = SR.GetString( "FilterDialogCancelButtonText" );
			this.okButton.Text = SR.GetString( "FilterDialogOkButtonText" );
			this.deleteButton.Text = SR.GetString( "FilterDialogConditionDeleteButtonText" );

			// The localized sentence is split at its {0} placeholder: the text before goes to the
			// first label and the text after to the second, so the combo sits in the gap inside
			// the flow panel, e.g. "A {0} B" gives "A " and " B".
			string[] parts = SR.GetString( "FilterDialogApplyLabelText" ).Split( new string[] { "{0}" }, StringSplitOptions.None );

			int len = parts.Length;
			if ( len > 0 )
				this.applyLabel1.Text = parts[0];
			if ( len > 1 )
				this.applyLabel2.Text = parts[1];

			// Assign some accessible names and descriptions for accessibility.
			//
			this.AccessibleName = this.Text;
            this.addConditionButton.AccessibleName = this.addConditionButton.Text;           
            this.cancelButton.AccessibleName = this.cancelButton.Text;
            this.okButton.AccessibleName = this.okButton.Text;
            this.deleteButton.AccessibleName = this.deleteButton.Text;
			this.deleteButton.AccessibleDescription = SR.GetString( "FilterDialogDeleteButton_AccessibleDescription" );
			this.applyLabel1.AccessibleName = this.applyLabel1.Text;
			this.applyLabel2.AccessibleName = this.applyLabel2.Text;
		}

		protected virtual void RefreshDeleteButtonEnabled()
		{
			bool b = false;
			if ( null != this.Grid )
			{
				// Stops at the first selected row that is still valid; Delete is enabled only if
				// such a row exists.
				for ( int i = 0; ! b && i < this.Grid.Selected.Rows.Count; b = this.Grid.Selected.Rows[i].IsStillValid, i++ );
			}

			this.DeleteButton.Enabled = b;
		}

		private void AddColumnOperands( ValueList valueList )
		{
			// Every other visible column of the same band is offered as an operand, letting a
			// condition compare against another column's value; GetColumnFilters turns the item
			// back into the column.
			if ( null != this.internalColumn && null != this.internalColumn.Band && null != this.internalColumn.Band.Columns )
			{
				for ( int i = 0; i < this.internalColumn.Band.Columns.Count; i++ )
				{
					UltraGridColumn column = this.internalColumn.Band.Columns[i];
					if ( column != this.internalColumn && ! column.HiddenResolved )
					{
						if ( null == FindValueListItem( valueList, new ColumnValueListDataValue( column ) ) )
						{
							valueList.ValueListItems.Add( new ColumnValueListDataValue( column ) );
							valueList.BumpContentsVersion( );
						}
					}
				}
			}
		}

		private void AddRegexExamples( ValueList valueList )
		{
			// The example list is built once per control instance and then reused.
			if ( null == this.regexExamples )
			{
				this.regexExamples = new ArrayList();
				string[] examples = new string[] {
													 "^[A-Z]",
													 "^[a-z]", 
													 "^[0-9]",
													 "^[A-Za-z]",
													 "^[^A-Za-z]",
													 "^[^0-9]+$",
													 @"^[A-Za-z0-9][A-Za-z0-9_]*$"
												 };

				for ( int i = 0; i < examples.Length; i++ )
					this.regexExamples.Add( new SpecialOperandClass( SpecialOperandClass.SpecialOperandType.Regex, examples[i] ) );
			}

			for ( int i = 0; i < this.regexExamples.Count; i++ )
			{
				// Because the cached instances are reused, the lookup can find an example already
				// in the list and skip adding it again.
				if ( null == FindValueListItem( valueList, this.regexExamples[i] ) )
				{
					valueList.ValueListItems.Add( this.regexExamples[i], this.regexExamples[i].ToString() );
					valueList.BumpContentsVersion( );
				}
			}
		}
		
		private void DelayedEnterEditMode()
		{
			// Posts EnterEditMode to the message queue so it runs after the current event, such as
			// Load, has finished.
			if ( false == this.IsDisposed && null != this.grid && ! this.grid.IsDisposed )
				this.BeginInvoke( new MethodInvoker( this.EnterEditMode ) );
		}

		private void EnterEditMode()
		{
			if ( null != this.grid && ! this.grid.IsDisposed )
			{
				// Makes sure an active row exists, activates its Operator cell if no cell is
				// active, then enters edit mode only if that cell isn't already editing.
				this.Grid.EnsureTempActiveRowAssigned();
				UltraGridCell cell = this.grid.ActiveCell;
				if ( null == cell )
				{
					UltraGridRow row = this.Grid.ActiveRow;
					if ( null != row && row.Band.Columns.Exists( "Operator" ) )
					{
						row.Cells[ "Operator" ].Activate();
						cell = this.grid.ActiveCell;
					}
				}

				if ( null != cell && ! cell.IsInEditMode )
				{
					grid.PerformAction( UltraGridAction.EnterEditMode );
				}
			}
		}

        /// <summary>
        /// Returns the operands value list after clearing its items.
        /// </summary>
        private ValueList GetOperandsValueLists()
        {
            // Created once; every call empties it, so each population starts from a blank list.
            if ( null == this.operandsValueList )
            {
                this.operandsValueList = new ValueList();
                this.operandsValueList.DropDownResizeHandleStyle = Infragistics.Win.DropDownResizeHandleStyle.AllowResizing;
            }

            this.operandsValueList.ValueListItems.Clear( );
			return this.operandsValueList;
        }

        private ValueList GetOperatorsValueList()
        {
            // Requires internalColumn, which InitializeDialog sets before calling; later calls
            // return the same list without rebuilding it.
            if ( null == this.operatorsValueList )
            {
				this.operatorsValueList = new FilterOperatorValueList();
				this.internalColumn.Layout.LoadFilterOperatorValueList( this.operatorsValueList, this.internalColumn.FilterOperatorDropDownItemsResolved );
                this.operatorsValueList.DropDownResizeHandleStyle = Infragistics.Win.DropDownResizeHandleStyle.AllowResizing;
            }

            return this.operatorsValueList;
        }

        private void PopulateOperandsCellHelper(UltraGridCell operandsCell)
		{
			UltraGridCell cell = operandsCell;

			// Only Operand cells are handled; when the active cell is an Operator cell nothing is
			// repopulated.
			if ( null != cell && "Operand".Equals( cell.Column.Key ) )
			{
				object oper = this.GetCellValue( cell.Row.Cells[ "Operator" ] );
				ValueList vl = cell.Column.ValueList as ValueList;

				if ( null == vl )
					return;

				bool hasRegExExamples = false;
				
				bool hasColumns = false;
				
				bool hasBlanksItem = false;
				bool hasEmptyTextItem = false;
				
				bool hasDBNullItem = false;

				bool hasCellValues = false;
				bool hasErrors = false;

				// Operand options come from the filter's column, or Default when no filter column
				// is known yet.
				FilterOperandDropDownItems enumOptions = (FilterOperandDropDownItems)(null != this.columnFilter && null != this.columnFilter.Column ? this.columnFilter.Column.FilterOperandDropDownItemsResolved : FilterOperandDropDownItems.Default);

				if ( oper is FilterComparisionOperator 
					&& System.Enum.IsDefined(typeof(FilterComparisionOperator), oper)
					)
				{
					FilterComparisionOperator co = (FilterComparisionOperator)oper;
					// Each operator enables its own set of operand kinds; an operator not listed
					// here, or a missing operator, leaves every flag false so only the populate
					// events run.
					switch ( co )
					{
						case FilterComparisionOperator.Match:
						case FilterComparisionOperator.DoesNotMatch:
							hasRegExExamples = true;
							break;
						case FilterComparisionOperator.Equals:
							hasBlanksItem = true;
							hasColumns = true;
							hasDBNullItem = true;
							hasEmptyTextItem = true;
							hasCellValues = true;
							hasErrors = ( enumOptions & FilterOperandDropDownItems.Errors ) == FilterOperandDropDownItems.Errors;
							break;
						case FilterComparisionOperator.NotEquals:
							hasBlanksItem = true;
							hasColumns = true;
							hasEmptyTextItem = true;
							hasDBNullItem = true;
							hasCellValues = true;
							hasErrors = ( enumOptions & FilterOperandDropDownItems.Errors ) == FilterOperandDropDownItems.Errors;
							break;
						case FilterComparisionOperator.LessThan:
						case FilterComparisionOperator.LessThanOrEqualTo:
							hasColumns = true;
							hasCellValues = true;
							break;
						case FilterComparisionOperator.GreaterThan:
							hasBlanksItem = true;
							hasDBNullItem = true;
							hasEmptyTextItem = true;
							hasColumns = true;
							hasCellValues = true;
							break;
						case FilterComparisionOperator.GreaterThanOrEqualTo:
							hasEmptyTextItem = true;
							hasColumns = true;
							hasCellValues = true;
							break;
					}
				}

				// Blanks and cell values are further limited by the column's operand drop-down
				// options, as Errors already is above.
				hasBlanksItem = hasBlanksItem && (enumOptions & FilterOperandDropDownItems.Blanks) == FilterOperandDropDownItems.Blanks;
				hasCellValues = hasCellValues && (enumOptions & FilterOperandDropDownItems.CellValues) == FilterOperandDropDownItems.CellValues;

				if ( hasBlanksItem )
				{
					// Blanks is offered only if no other row already uses it, so at most one
					// Blanks row exists.
					for ( int i = 0; i < this.Grid.Rows.Count; i++ )
					{
						if ( operandsCell.Row != this.Grid.Rows[i] )
						{
							if ( this.Grid.Rows[i].Cells[ "Operand" ].Value is BlanksClass )
							{
								hasBlanksItem = false;
								break;
							}
						}
					}
				}

				this.PopulateOperandsValueList( hasBlanksItem, hasEmptyTextItem, hasDBNullItem, hasColumns, hasRegExExamples, hasCellValues, hasErrors );
			}
		}

        private void PopulateOperandsValueList(bool hasBlanksItem, bool hasEmptyTextItem, bool hasDBNullItem, bool hasColumns, bool hasRegExExamples, bool hasCellValues, bool hasErrors) 
        {
            // Clears the shared list; because each marker is inserted at index 0, the final order
            // is Blanks, DBNull, empty text, Errors, followed by columns, regex examples and cell
            // values appended in that order.
            ValueList vl = this.GetOperandsValueLists();

			if ( hasErrors )
				vl.ValueListItems.Insert( 0, ErrorsClass.Value, ErrorsClass.Value.ToString() );

            if (hasEmptyTextItem)
                vl.ValueListItems.Insert(0, EmptyStringClass.Value, EmptyStringClass.Value.ToString());

            if (hasDBNullItem)
                vl.ValueListItems.Insert(0, DBNullClass.Value, DBNullClass.Value.ToString());

            if (hasBlanksItem)
                vl.ValueListItems.Insert(0, BlanksClass.Value, BlanksClass.Value.ToString());

            if (hasColumns)
                this.AddColumnOperands(vl);

            if (hasRegExExamples)
                this.AddRegexExamples(vl);

            // Walks column to band to layout to grid, stopping at the first null, so the events
            // fire only when the whole chain exists.
            UltraGridColumn column = this.internalColumn;
            UltraGridBand band = null == column ? null : column.Band;
            UltraGridLayout layout = null == band ? null : band.Layout;
            UltraGridBase grid = null == layout ? null : layout.Grid;

            // Fire BeforeRowFilterDropDownPopulate and AfterRowFilterDropDownPopulate events.
            // 
            if ( null != grid )
            {
				BeforeRowFilterDropDownPopulateEventArgs args =
					new BeforeRowFilterDropDownPopulateEventArgs( column, this.rows, vl );

				// Don't populate anything if the user is not allowed to use filtering.
				// 
				if ( RowFilterAction.None == band.RowFilterActionResolved )
					args.Handled = true;

				grid.FireCommonEvent( CommonEventIds.BeforeRowFilterDropDownPopulate, args );

				if ( args.Handled )
					hasCellValues = false;
            }

			if ( hasCellValues )
			{
				// Both caches are filled together, once per InitializeDialog, from a temporary
				// list: the first pass goes to the all-values cache and the second to the
				// filtered-in cache.
				if ( null != band && 
					 ( null == this.cachedAllCellValues || null == this.cachedFilteredInCellValues ) )
				{
					using ( ValueList tmpVL = new ValueList( ) )
					{
						band.LoadFilterValueListHelper( tmpVL, 
							RowFilterMode.AllRowsInBand == band.RowFilterModeResolved ? null : this.rows, this.internalColumn, 
							true, FilterValueListOptions.CellValuesOnly, false );

						ValueListItemsCollection items = tmpVL.ValueListItems;
						this.cachedAllCellValues = new ValueListItem[ items.Count ];
						for ( int i = 0; i < items.Count; i++ )
							this.cachedAllCellValues[i] = items[i];

						// Items are cleared out of the temporary list before it is refilled and
						// before the using block disposes it; the cached arrays keep the item
						// references.
						tmpVL.ValueListItems.Clear( );

						band.LoadFilterValueListHelper( tmpVL,
							RowFilterMode.AllRowsInBand == band.RowFilterModeResolved ? null : this.rows, this.internalColumn,
							false, FilterValueListOptions.CellValuesOnly, false );

						items = tmpVL.ValueListItems;
						this.cachedFilteredInCellValues = new ValueListItem[ items.Count ];
						for ( int i = 0; i < items.Count; i++ )
							this.cachedFilteredInCellValues[i] = items[i];

						tmpVL.ValueListItems.Clear( );
					}
				}
			}

            if ( hasCellValues )
            {                
                ValueListItemsCollection items = vl.ValueListItems;
                
                // Holding Shift while the list is populated offers all values; otherwise only
                // values of rows that pass the current filters.
                object[] cachedCellValues = System.Windows.Forms.Control.ModifierKeys == Keys.Shift
                    ? this.cachedAllCellValues : this.cachedFilteredInCellValues;
                object[] arr = cachedCellValues;
                if ( null != arr )
                    for ( int i = 0; i < arr.Length; i++ )
                        items.Add(arr[i]);
            }

            // The After event receives the finished list, so handlers can still edit its items.
            if ( null != grid )
            {
                AfterRowFilterDropDownPopulateEventArgs args =
                    new AfterRowFilterDropDownPopulateEventArgs( column, this.rows, vl );

                grid.FireCommonEvent( CommonEventIds.AfterRowFilterDropDownPopulate, args );
            }
        }

		private void InitializeCombo()
		{	
			// A typed Value column makes SelectedValue return a FilterLogicalOperator, which
			// GetColumnFilters and PopulateGrid rely on.
			DataTable dt = new DataTable();
			dt.Columns.Add("DisplayText");
			dt.Columns.Add("Value", typeof(FilterLogicalOperator));

			dt.Rows.Add(new object[] {SR.GetString("FilterDialogAllComboItem"), FilterLogicalOperator.And});
			dt.Rows.Add(new object[] {SR.GetString("FilterDialogAnyComboItem"), FilterLogicalOperator.Or});

			this.logicalOperatorCombo.DisplayMember = "DisplayText";
			this.logicalOperatorCombo.ValueMember = "Value";
			this.logicalOperatorCombo.DataSource = dt;

			// Since the combo height changed when we assigned the data source, we need to adjust the
			// padding of the lables in the flow layout panel so the lables are vertically centered.
			// 
			Padding padding = this.applyLabel1.Padding;
			// Centers the labels on the combo: a 21 px combo, a 13 px label and zero padding give
			// (21 - 13 - 0) / 2 + 2 = 6 px above and below.
			int topBottom = ( this.logicalOperatorCombo.Height - this.applyLabel1.Height - padding.Vertical ) / 2 + 2;
			Padding newPadding = new Padding( 0, topBottom, 0, topBottom );
			this.applyLabel1.Padding = newPadding;
			this.applyLabel2.Padding = newPadding;
		}

		private void AdjustForTouchMode()
        {
            // Nothing changes unless touch metrics are enabled for the owning grid.
            bool areTouchMetricsEnabled = TouchProviderManager.AreTouchMetricsEnabled(this.owningGrid);
            if (areTouchMetricsEnabled)
            {                
                this.logicalOperatorCombo.AreTouchMetricsEnabled = true;
                int topHeightBefore = this.flowLayoutPanel1.Height;
                
                // By default logicalOperatorCombo.Height is 21 which could lead to text cutoff
                // when setting a very large FontSize, so size the panel from the combo's item height
                // and then update the topHeights accordingly.
                this.flowLayoutPanel1.Height = this.logicalOperatorCombo.ItemHeight + 4;

                // Controls below the top panel and anchored to the top move down by the height
                // change, and those also anchored to the bottom shrink by it so their bottom edge
                // stays put; e.g. 25 px growing to 34 moves the grid panel from 43 to 52 and
                // shrinks it from 79 to 70.
                int topHeightChange = this.flowLayoutPanel1.Height - topHeightBefore;

                foreach (Control control in this.controlsPanel.Controls)
                {
                    bool isControlAnchroedToTop = (int)(control.Anchor & AnchorStyles.Top) != 0;                    
                    if (isControlAnchroedToTop && control.Top > this.flowLayoutPanel1.Top)
                    {
                        control.Top += topHeightChange;

                        bool isControlAnchroedToBottom = (int)(control.Anchor & AnchorStyles.Bottom) != 0;
                        if (isControlAnchroedToBottom)
                        {
                            control.Height -= topHeightChange;
                        }
                    }
                }
            }
        }
		#region Event Handlers

        /// <summary>
        /// Handles the button click event of the 'Add Condition' button.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments</param>
        protected void addConditionButton_Click(object sender, System.EventArgs e)
		{
            // An ArrayList raises no change notifications, so the grid is refreshed explicitly
            // after the new row is appended.
            ArrayList rows = this.Grid.DataSource as ArrayList;
            if (rows != null)
            {
                rows.Add(new FilterConditionRow());
                this.Grid.Rows.Refresh(RefreshRow.RefreshDisplay, false );
                // Moves to the new last row so the user can fill it in.
                this.Grid.PerformAction(UltraGridAction.LastRowInGrid);
            }
            else
            {
                // Without a list, a new one with a single row becomes the data source.
                rows = new ArrayList();
                rows.Add(new FilterConditionRow());
                this.Grid.DataSource = rows;
                this.Grid.PerformAction(UltraGridAction.LastRowInGrid);
            }

            // Recomputes the button states now that the row count changed.
            UpdateConditionLabelText();
		}

        /// <summary>
        /// Handles the button click event of the 'Cancel' button.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments</param>
        protected void cancelButton_Click(object sender, System.EventArgs e)
		{
			// Set a flag indicating that we are cancelling the dialog via cancel button.
			//
			this.cancellingDialog = true;
		}

        /// <summary>
        /// Handles the Load event of the CustomRowFiltersControl object.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments</param>
        private void CustomRowFiltersControl_Load(object sender, System.EventArgs e)
        {
			// Enter edit mode when the dialog gets loaded rather than when the whole
			// control gets focus.
			//
			this.DelayedEnterEditMode();
		}

        /// <summary>
        /// Handles the button click event of the 'Delete' button.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments</param>
		protected void deleteButton_Click(object sender, System.EventArgs e)
		{
			// The selected condition rows are removed without a prompt, since BeforeRowsDeleted
			// also turns the prompt off; the selection is then cleared so Delete is disabled.
			this.Grid.DeleteSelectedRows( false );
			this.Grid.ClearSelectedRows( );

			this.RefreshDeleteButtonEnabled( );
		}

        /// <summary>
        /// Handles the button click event of the 'OK' button.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments</param>
        protected void okButton_Click(object sender, System.EventArgs e)
		{
			// Set a flag indicating that we are not cancelling the dialog via cancel button.
			//
			this.cancellingDialog = false;
		}

        /// <summary>
        /// Called after the rows are deleted.
        /// </summary>
        private void OnGrid_AfterRowsDeleted(object sender, System.EventArgs e)
		{
			// Display the OK button correctly.
			//
			this.UpdateConditionLabelText( );
		}

        /// <summary>
        /// Hooked into the UltraGrid.AfterRowInsert to update the dialog.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments</param>
        private void OnGrid_AfterRowInsert(object sender, RowEventArgs e)
		{
			// Display the OK button correctly.
			//
			this.UpdateConditionLabelText( );
		}

        /// <summary>
        /// Called after a row has been updated.
        /// </summary>
        /// <param name="sender">Sender object that fired the event</param>
        /// <param name="e">A RowEventArgs object that contains the row that was interested in the state change as well as information about the causes of the event</param>
        private void OnGrid_AfterRowUpdate(object sender, Infragistics.Win.UltraWinGrid.RowEventArgs e)
		{
            // A committed row may have gained or lost an operator, which decides whether OK is
            // enabled.
            UpdateConditionLabelText();
		}

        private void OnGrid_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            this.RefreshDeleteButtonEnabled();
        }

		private void OnGrid_BeforeEnterEditMode(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if ( null != this.grid && ! this.grid.IsDisposed )
			{
				// Rebuilds the shared operand list before the editor opens, so the drop-down
				// matches this row's current operator.
				this.PopulateOperandsCellHelper( this.grid.ActiveCell );
			}
		}

        /// <summary>
        /// Hooked into the UltraGrid.BeforeRowsDeleted event.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments</param>
        private void OnGrid_BeforeRowsDeleted(object sender, Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventArgs e)
		{
			// Row deletes come only from the Delete button, so no confirmation is shown.
			e.DisplayPromptMsg = false;
		}

        /// <summary>
        /// Called before the selection changes in the grid.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments</param>
        private void OnGrid_BeforeSelectChange(object sender, BeforeSelectChangeEventArgs  e)
		{
			// Column selection is cancelled so only rows can be selected for deletion.
			if ( null != e && null != e.NewSelections.Columns && e.NewSelections.Columns.Count > 0 )
				e.Cancel = true;			
		}

        /// <summary>
        /// Hooked into the UltraGrid.CellChange event
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments</param>
        private void OnGrid_CellChange(object sender, CellEventArgs e)
		{
			// While an Operand cell is being edited, any non-empty text other than the Blanks item
			// text enables Add; a failure reading the editor text is ignored and leaves Add as is.
			if ( null != e.Cell && "Operand".Equals( e.Cell.Column.Key ) && e.Cell.IsInEditMode )
			{
				UltraGrid grid = e.Cell.Layout.Grid as UltraGrid;

				if (grid != null)
				{
					EmbeddableEditorBase ee = e.Cell.Column.Editor;			
					if (ee != null && ee.IsInEditMode)
					{
						string strContents = null;
						try
						{
							strContents = ee.CurrentEditText;
						}
						catch (System.Exception )
						{
						}
				    
						if ( null != strContents && strContents.Length > 0 && BlanksClass.Value.ToString( ) != strContents )
						{
							if (!this.AddButton.Enabled)
								this.AddButton.Enabled = true;
						}
					}
				}
            }

            // Runs for every cell change, not only Operand edits, so the OK state follows the
            // operator as well.
            UpdateConditionLabelText();
        }

        /// <summary>
        /// Hooked into UltraGrid.CellListSelect event
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments</param>
        private void OnGrid_CellListSelect(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
		{
            UpdateConditionLabelText();
        }

        /// <summary>
        /// Handles the CheckedChanged event by refreshing the dialog state.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments</param>
        private void radioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            this.UpdateConditionLabelText();
        }

        #endregion

        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True to release managed resources.</param>
        protected override void Dispose( bool disposing )
        {
            // Designer components are disposed only on an explicit dispose; the cleanup below runs
            // on either path.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }

            // Handlers are detached before the grid is disposed and the field is nulled, so Grid
            // would create a new grid if read later.
            if (null != this.grid)
            {
                this.grid.AfterRowInsert -= new RowEventHandler(this.OnGrid_AfterRowInsert);
                this.grid.AfterRowsDeleted -= new System.EventHandler(this.OnGrid_AfterRowsDeleted);
                this.grid.BeforeSelectChange -= new BeforeSelectChangeEventHandler(this.OnGrid_BeforeSelectChange);
                this.grid.BeforeRowsDeleted -= new BeforeRowsDeletedEventHandler(this.OnGrid_BeforeRowsDeleted);
                this.grid.CellListSelect -= new CellEventHandler(this.OnGrid_CellListSelect);
                this.grid.AfterRowUpdate -= new RowEventHandler(this.OnGrid_AfterRowUpdate);
                this.grid.CellChange -= new CellEventHandler(this.OnGrid_CellChange);

                this.grid.Dispose();
                this.grid = null;

                if (null != this.rowSelectorImage)
                {
                    this.rowSelectorImage.Dispose();
                    this.rowSelectorImage = null;
                }
            }

            // Both value lists are owned by this control and disposed with it.
            if (null != this.operandsValueList)
                this.operandsValueList.Dispose();

            if (null != this.operatorsValueList)
                this.operatorsValueList.Dispose();

            // Button images are detached because they come from DialogSettings, which is disposed
            // next.
            if (null != this.addConditionButton) 
				this.addConditionButton.Image = null;
            
            if (null != this.deleteButton)   
				this.deleteButton.Image = null;

            this.internalColumn = null;


			if ( null != this.dialogSettings )
			{
				this.dialogSettings.Dispose();
				this.dialogSettings = null;
			}
			// Releases the owning grid reference after everything that reads it has been cleaned
			// up.
			this.owningGrid = null;

            base.Dispose( disposing );
        }
		#region Infragistics Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.backgroundPanel = new System.Windows.Forms.Panel();
			this.controlsPanel = new System.Windows.Forms.Panel();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.applyLabel1 = new System.Windows.Forms.Label();
			this.logicalOperatorCombo = new ComboBoxWithTouchMetrics();
			this.applyLabel2 = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.deleteButton = new System.Windows.Forms.Button();
			this.gridPanel = new System.Windows.Forms.Panel();
			this.addConditionButton= new System.Windows.Forms.Button();
			this.inboxControlStyler1 = new Infragistics.Win.AppStyling.Runtime.InboxControlStyler(this.components);
			this.backgroundPanel.SuspendLayout();
			this.controlsPanel.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).BeginInit();
			this.SuspendLayout();
			// 
			// backgroundPanel
			// 
			this.backgroundPanel.Controls.Add(this.controlsPanel);
			this.backgroundPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.backgroundPanel.Location = new System.Drawing.Point(0, 0);
			this.backgroundPanel.Name = "backgroundPanel";
			this.backgroundPanel.Size = new System.Drawing.Size(575, 164);
			this.inboxControlStyler1.SetStyleSettings(this.backgroundPanel, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			this.backgroundPanel.TabIndex = 10;
			// 
			// controlsPanel
			// 
			this.controlsPanel.BackColor = System.Drawing.Color.Transparent;
			this.controlsPanel.Controls.Add(this.flowLayoutPanel1);
			this.controlsPanel.Controls.Add(this.okButton);
			this.controlsPanel.Controls.Add(this.cancelButton);
			this.controlsPanel.Controls.Add(this.deleteButton);
			this.controlsPanel.Controls.Add(this.gridPanel);
			this.controlsPanel.Controls.Add(this.addConditionButton);

			this.controlsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.controlsPanel.Location = new System.Drawing.Point(0, 0);
			this.controlsPanel.Name = "controlsPanel";
			this.controlsPanel.Size = new System.Drawing.Size(575, 164);
			this.inboxControlStyler1.SetStyleSettings(this.controlsPanel, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
			this.controlsPanel.TabIndex = 0;
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));

			this.flowLayoutPanel1.Controls.Add(this.applyLabel1);
			this.flowLayoutPanel1.Controls.Add(this.logicalOperatorCombo);
			this.flowLayoutPanel1.Controls.Add(this.applyLabel2);
			this.flowLayoutPanel1.Location = new System.Drawing.Point(13, 12);
			this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(549, 25);
			this.inboxControlStyler1.SetStyleSettings(this.flowLayoutPanel1, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
			this.flowLayoutPanel1.TabIndex = 19;
			// 
			// applyLabel1
			// 
			this.applyLabel1.AutoSize = true;
			this.applyLabel1.Location = new System.Drawing.Point(3, 0);
			this.applyLabel1.Name = "applyLabel1";
			this.applyLabel1.Size = new System.Drawing.Size(0, 13);
			this.inboxControlStyler1.SetStyleSettings(this.applyLabel1, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			this.applyLabel1.TabIndex = 3;
			// 
			// logicalOperatorCombo
			// 
			this.logicalOperatorCombo.AreTouchMetricsEnabled = false;
			this.logicalOperatorCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.logicalOperatorCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.logicalOperatorCombo.Location = new System.Drawing.Point(9, 3);
			this.logicalOperatorCombo.Name = "logicalOperatorCombo";
			this.logicalOperatorCombo.Size = new System.Drawing.Size(150, 21);
			this.inboxControlStyler1.SetStyleSettings(this.logicalOperatorCombo, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			this.logicalOperatorCombo.TabIndex = 1;
			// 
			// applyLabel2
			// 
			this.applyLabel2.AutoSize = true;
			this.applyLabel2.Location = new System.Drawing.Point(165, 0);
			this.applyLabel2.Name = "applyLabel2";
			this.applyLabel2.Size = new System.Drawing.Size(0, 13);
			this.inboxControlStyler1.SetStyleSettings(this.applyLabel2, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			this.applyLabel2.TabIndex = 5;
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Enabled = false;
			this.okButton.Location = new System.Drawing.Point(388, 128);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(84, 23);
			this.inboxControlStyler1.SetStyleSettings(this.okButton, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			this.okButton.TabIndex = 5;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(478, 128);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(84, 23);
			this.inboxControlStyler1.SetStyleSettings(this.cancelButton, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			this.cancelButton.TabIndex = 6;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// deleteButton
			// 
			this.deleteButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.deleteButton.Location = new System.Drawing.Point(12, 72);
			this.deleteButton.Name = "deleteButton";
			this.deleteButton.Size = new System.Drawing.Size(75, 23);
			this.inboxControlStyler1.SetStyleSettings(this.deleteButton, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			this.deleteButton.TabIndex = 4;
			this.deleteButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
			// 
			// gridPanel
			// 
			this.gridPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gridPanel.BackColor = System.Drawing.Color.Transparent;
			this.gridPanel.Location = new System.Drawing.Point(99, 43);
			this.gridPanel.Name = "gridPanel";
			this.gridPanel.Size = new System.Drawing.Size(463, 79);
			this.inboxControlStyler1.SetStyleSettings(this.gridPanel, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
			this.gridPanel.TabIndex = 10;
			this.gridPanel.Tag = "";
			// 
			// addConditionButton
			// 
			this.addConditionButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.addConditionButton.Location = new System.Drawing.Point(12, 43);
			this.addConditionButton.Name = "addConditionButton";
			this.addConditionButton.Size = new System.Drawing.Size( 75, 23);
			this.inboxControlStyler1.SetStyleSettings(this.addConditionButton, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			this.addConditionButton.TabIndex = 3;
			this.addConditionButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.addConditionButton.Click += new System.EventHandler(this.addConditionButton_Click);
			// 
			// CustomRowFiltersControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.backgroundPanel);
			this.Name = "CustomRowFiltersControl";
			this.Size = new System.Drawing.Size(575, 164);
			this.inboxControlStyler1.SetStyleSettings(this, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			this.backgroundPanel.ResumeLayout(false);
			this.controlsPanel.ResumeLayout(false);
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).EndInit();
			this.ResumeLayout(false);
        }
		#endregion // Infragistics Code
	}
}
