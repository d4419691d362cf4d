/*
 * Builds and runs the Gantt view's right-click menu, with one item per non-None
 * GanttViewContextMenuAction. GanttViewReadOnlyMenuItemsCollection creates those items lazily on
 * first access. Before the menu opens, Initialize records the task it applies to, sets each item's
 * text, visibility and enabled state from that task and the control's settings, and loads the
 * items into the menu. A click comes back through one shared handler, which switches on the item's
 * action and edits the task tree through the control. When the menu collapses, a context menu
 * strip cached earlier is handed back to the control.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Infragistics.Shared;
using Infragistics.Win.WelviLia;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGanttView.Grid;

namespace Infragistics.Win.UltraWinGanttView
{
    #region GanttViewContextMenu Class

    /// <summary>
    /// The GanttViewContextMenu derived from <see cref="ContextMenuManager"/> is the base class for creating custom context menu
    /// for the gantt view.
    /// </summary>
    public class GanttViewContextMenu : ContextMenuManager
    {
        #region MemberVars

        /// <summary>
        /// Owning Gantt view; every setting, event and task operation below goes through it.
        /// </summary>
        private UltraGanttView control;
        /// <summary>
        /// Task the menu was opened for, set by Initialize; may be null, in which case only
        /// task-independent items become usable.
        /// </summary>
        private Task activeTask;
        private GanttViewReadOnlyMenuItemsCollection defaultItems;
        /// <summary>
        /// Single delegate, created on first use, that is attached to every default item in
        /// DefaultItems and detached again in OnDispose.
        /// </summary>
        private EventHandler menuItemClickHandler;
        /// <summary>
        /// Context menu strip stored by CacheControlContextMenuReference and passed back to the
        /// control in OnCollapse.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip controlValueBeforeEvent;

        #endregion MemberVars

        #region Constructor

        internal GanttViewContextMenu(UltraGanttView control)
        {
            this.control = control;
        }

        #endregion Constructor

        #region Properties

        #region Private

        /// <summary>
        /// Creates the handler on first read and returns that same instance afterwards, so
        /// subscription and removal use one delegate.
        /// </summary>
        private EventHandler MenuItemClickHandler
        {
            get
            {
                if (this.menuItemClickHandler == null)
                {
                    this.menuItemClickHandler = new EventHandler(this.OnMenuItemClick);
                }
                return this.menuItemClickHandler;
            }
        }

        #endregion Private

        #region Public
        
        /// <summary>
        /// Contains all the items for the provided menu that can be added to the collection.       
        /// </summary>
        public GanttViewReadOnlyMenuItemsCollection DefaultItems
        {
            get
            {
                // Items are built once per menu instance and each one gets the click handler here,
                // so a click on any item reaches OnMenuItemClick. OnDispose resets this field, so
                // a later read builds and wires a new set.
                if (this.defaultItems == null)
                {
                    this.defaultItems = new GanttViewReadOnlyMenuItemsCollection();
                    foreach (GanttViewContextMenuItem item in this.defaultItems)
                    {
                        item.Click += this.MenuItemClickHandler;
                    }
                }
                
                return this.defaultItems;
            }
        }

        #endregion Public

        #endregion Properties

        #region Methods

        #region Internal/Private

        /// <summary>
        /// The task has to be stored before VerifyItems runs, because every item's state depends on
        /// it. All default items are then re-added, hidden ones included; visibility set by
        /// VerifyItems decides what the user sees.
        /// </summary>
        internal void Initialize(Task task)
        {
            this.activeTask = task;
            this.VerifyItems();

            // Clearing first keeps repeated openings from adding the same items again.
            this.MenuItems.Clear();

            GanttViewReadOnlyMenuItemsCollection itemsToDisplay = this.DefaultItems;
            foreach (GanttViewContextMenuItem menuItem in itemsToDisplay)
            {
                base.MenuItems.Add( menuItem );
            }
        }

        /// <summary>
        /// Recomputes every item's Enabled, Visible and Text from the current active task. With no
        /// active task, the resolved settings are null, so isTaskEnabled and isTaskDeleteAllowed
        /// are false.
        /// </summary>
        private void VerifyItems()
        {
            GanttViewReadOnlyMenuItemsCollection items = this.DefaultItems;
            ResolvedTaskSettings resolvedTaskSettings = this.activeTask != null ?
                this.control.GetResolvedTaskSettings( this.activeTask ) : null;

            bool isTaskEnabled = resolvedTaskSettings != null && resolvedTaskSettings.Enabled;
            // Indent and outdent are allowed either when ShouldSerializeGridSettings returns false
            // or when the grid settings explicitly allow changing indentation.
            bool isIndentationChangingAllowed = !(this.control.ShouldSerializeGridSettings()) ||
                                                control.GridSettings.AllowChangeIndentation;

            bool isTaskDeleteAllowed = resolvedTaskSettings != null && resolvedTaskSettings.AllowDelete;
            bool isAddNewTaskAllowed = this.control.AllowAddNewResolved;

            if (items != null)
            {
                foreach (GanttViewContextMenuItem menuItem in items)
                {
                    if (menuItem == null) continue;

                    GanttViewContextMenuAction action = menuItem.Action;
                    // Each item starts disabled and hidden. An action without a case below, or one
                    // that leaves through continue, stays that way.
                    menuItem.Enabled = false;
                    menuItem.Visible = false;

                    switch (action)
                    {
                            #region InsertTask
                        case GanttViewContextMenuAction.InsertTask:
                            {
                                menuItem.Enabled = isAddNewTaskAllowed;
                                menuItem.Visible = isAddNewTaskAllowed;
                                menuItem.Text = SR.GetString("GanttViewContextMenuItem_InsertTask_Text");
                                break;
                            }
                            #endregion InsertTask

                            #region Indent/OutdentTask
                        case GanttViewContextMenuAction.IndentTask:
                        case GanttViewContextMenuAction.OutdentTask:
                            {
                                // Indent and outdent share this block and differ only in which
                                // flag from CanIndentOutdentHelper they read. The helper runs only
                                // when indentation changes are allowed and a task exists, so
                                // otherwise both flags stay false and the item is disabled.
                                bool isIndent = action == GanttViewContextMenuAction.IndentTask;
                                bool canIndent = false;
                                bool canOutdent = false;
                                if (isIndentationChangingAllowed)
                                {
                                    int nestingLevel = 0;
                                    UltraCalendarInfo calendarInfo = null;
                                    if( activeTask != null )
                                        activeTask.CanIndentOutdentHelper(out canIndent, out canOutdent, out nestingLevel, out calendarInfo);
                                }

                                menuItem.Enabled = isTaskEnabled && (isIndent ? canIndent : canOutdent);
                                // The item stays visible whenever a task is active, even when it
                                // is disabled, while the text reads either indent or outdent.
                                menuItem.Visible = this.activeTask != null;
                                menuItem.Text = isIndent ? SR.GetString("GanttViewContextMenuItem_IndentTask_Text") :
                                                           SR.GetString("GanttViewContextMenuItem_OutdentTask_Text");
                                break;
                            }
                            #endregion Indent/OutdentTask

                            #region AddSubTask
                        case GanttViewContextMenuAction.AddSubTask:
                            {
                                menuItem.Enabled = isTaskEnabled && isAddNewTaskAllowed;
                                // Visibility needs both an active task and permission to add
                                // tasks. Enabled also needs the task itself to be enabled.
                                menuItem.Visible = this.activeTask != null && isAddNewTaskAllowed;
                                // The active task's name is formatted into the item text, with an
                                // empty name when no task is active.
                                string activeTaskName = this.activeTask != null ? this.activeTask.Name : string.Empty;
                                menuItem.Text = SR.GetString("GanttViewContextMenuItem_AddSubTask_Text", activeTaskName);
                                break;
                            }
                            #endregion AddSubTask

                            #region RemoveTask
                        case GanttViewContextMenuAction.RemoveTask:
                            {
                                menuItem.Enabled = isTaskDeleteAllowed && isTaskEnabled;
                                menuItem.Visible = this.activeTask != null;
                                menuItem.Text = SR.GetString("GanttViewContextMenuItem_RemoveTask_Text");
                                break;
                            }
                            #endregion RemoveTask

                            #region Expand/Collapse
                        case GanttViewContextMenuAction.InvertTaskExpandedState:
                            {
                                // A task without subtasks has nothing to expand. Here, continue
                                // leaves the item hidden and disabled, and its text is not
                                // updated.
                                bool taskHasSubTask = this.activeTask != null && this.activeTask.HasTasks;
                                if (!taskHasSubTask)
                                    continue;

                                bool isExpanded = this.control.GetTaskExpanded(this.activeTask);
                                menuItem.Enabled = this.activeTask != null;
                                menuItem.Visible = this.activeTask != null;
                                // The text offers the opposite of the current state: a collapse
                                // text when the control reports the task expanded, an expand text
                                // otherwise.
                                menuItem.Text = isExpanded ? SR.GetString("GanttViewContextMenuItem_CollapseTask_Text") :
                                                                   SR.GetString("GanttViewContextMenuItem_ExpandTask_Text");
                                break;
                            }
                            #endregion Expand/Collapse

                            #region ShowDialog
                        case GanttViewContextMenuAction.ShowDialog:
                            {
                                // This item is always shown. With no active task, isTaskEnabled is
                                // false, so it is enabled only when adding new tasks is allowed.
                                menuItem.Enabled = isTaskEnabled || isAddNewTaskAllowed;
                                menuItem.Visible = true;
                                menuItem.Text = SR.GetString("GanttViewContextMenuItem_ShowDialog_Text");
                                break;
                            }
                            #endregion ShowDialog
                    }
                }
            }
        }

        /// <summary>
        /// Runs the action of the clicked item against the task stored by Initialize. A sender that
        /// is not a GanttViewContextMenuItem maps to None, which matches no case, so nothing
        /// happens.
        /// </summary>
        private void OnMenuItemClick( object sender, EventArgs e)
        {
            Task activeTask = this.control.ActiveTask;
            GanttViewContextMenuItem gvMenuItem = sender as GanttViewContextMenuItem;
            GanttViewContextMenuAction action = gvMenuItem != null ? gvMenuItem.Action : GanttViewContextMenuAction.None;
            UltraCalendarInfo calendarInfo = this.control.CalendarInfo;
            Project project = this.control.Project;
            string projKey = project != null ? project.Key : string.Empty;

            switch (action)
            {
                    #region InsertTask
                case GanttViewContextMenuAction.InsertTask:
                    // The new task goes into the active task's parent collection, or into the
                    // calendar's root tasks when no task is active.
                    TasksCollection newTaskParentCollection = this.activeTask != null ? this.activeTask.ParentCollection :
                                                                                        calendarInfo.Tasks;

                    // A true result from RaiseTaskAdding stops the insertion before anything is
                    // created, as does a missing parent collection.
                    if (newTaskParentCollection == null || this.control.RaiseTaskAdding(newTaskParentCollection))
                        break;

                    // With an active task, its index in the parent collection is the insert
                    // position; without one, the task count places the new task at the end of the
                    // root list.
                    int index = this.activeTask != null ? newTaskParentCollection.IndexOf(this.activeTask) :
                                                                                            calendarInfo.Tasks.Count;

                    string name = newTaskParentCollection.IsRoot ? SR.GetString("NewTask_Text")
                                                                        : SR.GetString("NewSubTask_Text");

                    DateTime startDate = newTaskParentCollection.IsRoot ?
                                                (project != null ? project.StartDate : DateTime.Today)
                                                : newTaskParentCollection.OwningTask.StartDateTime;

                    // Creates the task at the computed index using the control's default duration.
                    Task newTask = this.control.CreateNewTask( newTaskParentCollection, index, control.DefaultTaskDuration, true );

                    // Make the new task's row active and put its name cell into edit mode,
                    // even when the grid columns are not bound.
                    GanttViewGrid grid = control.Grid;
                    // RowNumber is treated as one-based here. For example, RowNumber 3 gives row
                    // index 2, which is used only if the grid has at least 3 rows.
                    int rowIndex = newTask.RowNumber - 1;
                    if (rowIndex >= 0 && rowIndex < grid.Rows.Count && !grid.Rows[rowIndex].Activate())
                    {
                        UltraGridBand band = grid.DisplayLayout.BandZero;
                        // The name column is looked up by key in band zero. If it is absent, the
                        // row is left without an active cell.
                        UltraGridColumn nameColumn = band != null ? band.Columns["Name"] : null;
                        if (nameColumn != null)
                        {
                            grid.ActiveCell = grid.ActiveRow.Cells[nameColumn];
                            grid.ActiveCell.EnterEditMode(false);
                        }
                    }

                    // TaskAdded is raised after the task and its grid row exist, whichever branch
                    // the row handling took.
                    control.RaiseTaskAdded(newTask);
                    break;
                #endregion InsertTask

                #region Indent/OutdentTask
                case GanttViewContextMenuAction.IndentTask:
                case GanttViewContextMenuAction.OutdentTask:
                    {
                        // Unlike the menu state, the click handler asks CanIndentOutdentHelper
                        // again, so a change made since the menu opened cannot push an indent or
                        // outdent that is no longer valid.
                        if( this.activeTask == null )
                            break;

                        bool bIndent = action == GanttViewContextMenuAction.IndentTask;

                        bool canIndent = false;
                        bool canOutdent = false;
                        int nestingLevel = 0;
                        UltraCalendarInfo calInfo = null;
                        this.activeTask.CanIndentOutdentHelper( out canIndent, out canOutdent, out nestingLevel, out calInfo );
                            
                        if( bIndent && canIndent )
                            this.activeTask.Indent( );
                        else if( ! bIndent && canOutdent )
                            this.activeTask.Outdent( );
                    }
                    break;
                #endregion Indent/OutdentTask

                #region AddSubTask
                case GanttViewContextMenuAction.AddSubTask:
                    {
                        // A true result from RaiseTaskAdding cancels the operation. Otherwise, the
                        // subtask starts at the parent's start time, uses the default duration and
                        // gets the localized subtask name.
                        if (this.activeTask == null || this.control.RaiseTaskAdding(this.activeTask.Tasks))
                            break;

                        Task subTask = this.activeTask.Tasks.Add( this.activeTask.StartDateTime, control.DefaultTaskDuration,
                            SR.GetString( "NewSubTask_Text" ) );

                        control.RaiseTaskAdded( subTask );
                        break;
                    }
                #endregion AddSubTask

                #region RemoveTask
                case GanttViewContextMenuAction.RemoveTask:
                    {
                        // A true result from RaiseTaskDeleting keeps the task. A task with no
                        // parent collection cannot be removed and is skipped silently.
                        if (this.activeTask == null || this.control.RaiseTaskDeleting( this.activeTask ))
                            break;

                        TasksCollection parentCollection = this.activeTask.ParentCollection;
                        if (parentCollection == null)
                            break;

                        parentCollection.Remove(this.activeTask);
                        // The deleted notification carries empty event arguments and is sent only
                        // after the removal from the parent collection.
                        this.control.OnTaskDeleted(new TaskDeletedEventArgs());
                        break;
                    }
                #endregion RemoveTask

                #region Expand/Collapse
                case GanttViewContextMenuAction.InvertTaskExpandedState:
                    {
                        if (this.activeTask == null)
                            break;

                        // The new state comes from the control's view of the task's expansion, not
                        // from the task's own Expanded value, and is inverted.
                        bool isExpanded = this.control.GetTaskExpanded(this.activeTask);
                        this.activeTask.Expanded = !isExpanded;
                        break;
                    }
                #endregion Expand/Collapse

                #region ShowDialog
                case GanttViewContextMenuAction.ShowDialog:
                    {
                        // The stored task is passed as is and may be null when no task was active,
                        // since this item can be enabled without one.
                        this.control.DisplayTaskDialog( this.activeTask );                        
                        break;
                    }
                #endregion ShowDialog
            }
        }

        #endregion Internal/Private

        #region Protected
        
        /// <summary>
        /// Disposes of the resources used by this instance.
        /// </summary>
        protected override void OnDispose()
        {
            // Each item is detached from the shared handler before it is disposed. Nulling the
            // field lets a later DefaultItems read build a new set.
            if (this.defaultItems != null)
            {
                foreach (GanttViewContextMenuItem item in this.defaultItems)
                {
                    item.Click -= this.MenuItemClickHandler;
                    item.Dispose();
                }
                
                this.defaultItems = null;
            }

            this.controlValueBeforeEvent = null;
        }

        /// <summary>
        /// Called every time the menu is going to close.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnCollapse(EventArgs e)
        {
            // The strip cached by CacheControlContextMenuReference goes back to the control before
            // the base collapse processing runs. If nothing was cached, the value passed is null.
            ApplyToControl(control, this.controlValueBeforeEvent);

            base.OnCollapse(e);
        }

        /// <summary>
        /// Must be called before the menu is shown so OnCollapse has the strip to hand back to the
        /// control.
        /// </summary>
        internal void CacheControlContextMenuReference(System.Windows.Forms.ContextMenuStrip controlValueBeforeEvent)
        {
            this.controlValueBeforeEvent = controlValueBeforeEvent;
        }

        #endregion Protected

        #endregion Methods
    }

    #endregion GanttViewContextMenu Class

    #region GanttViewContextMenuItem Class

    /// <summary>
    /// Represents the menu item in <see cref="GanttViewContextMenu"/> class. 
    /// </summary>
    public class GanttViewContextMenuItem : ContextMenuItem
    {
        #region MemberVars
        
        /// <summary>
        /// Fixed at construction, and no setter exists. It decides both how VerifyItems configures
        /// the item and what OnMenuItemClick does with it.
        /// </summary>
        private GanttViewContextMenuAction action;
        
        #endregion MemberVars
        
        #region Constructor

        internal GanttViewContextMenuItem(GanttViewContextMenuAction action)
        {
            this.action = action;
        }

        #endregion Constructor

        #region Properties
        
        /// <summary>
        /// Returns an enumeration which describes the action corresponding to this item.
        /// </summary>
        public GanttViewContextMenuAction Action
        {
            get
            {
                return this.action;
            }
        }

        /// <summary>
        /// Returns the key of the menu item.
        /// </summary>
        public string Key
        {
            get
            {
                // The key is the enum member's name, so the string indexer of
                // GanttViewReadOnlyMenuItemsCollection can turn it back into the action.
                return this.action.ToString();
            }
        }
        
        #endregion Properties
    }
    #endregion GanttViewContextMenuItem Class

    #region GanttViewReadOnlyMenuItemsCollection Class

    /// <summary>
    /// Represents a collection of <see cref="GanttViewContextMenuItem"/> objects.
    /// </summary>
    public class GanttViewReadOnlyMenuItemsCollection : IEnumerable<GanttViewContextMenuItem>
    {
        #region MemberVars

        /// <summary>
        /// One item per action, keyed by action. It is created on first use by CreateItems, and
        /// every public member calls that first.
        /// </summary>
        private Dictionary<GanttViewContextMenuAction, GanttViewContextMenuItem> items;
        
        #endregion MemberVars
        
        #region Methods
        
        #region Private
        /// <summary>
        /// Builds the dictionary only once; later calls just read the enum values and return. None
        /// is skipped, so the capacity is one less than the number of enum values.
        /// </summary>
        private void CreateItems()
        {
            var actions = Enum.GetValues( typeof( GanttViewContextMenuAction ) );

            if ( this.items == null )
            {
                this.items = new Dictionary<GanttViewContextMenuAction, GanttViewContextMenuItem>( actions.Length - 1 );

                foreach ( object obj in actions )
                {
                    GanttViewContextMenuAction action = (GanttViewContextMenuAction)obj;

                    // skip over Action.None
                    if ( action == GanttViewContextMenuAction.None )
                        continue;

                    GanttViewContextMenuItem item = new GanttViewContextMenuItem( action );

                    this.items.Add( action, item );
                }                
            }


        }

        #endregion Private

        #region Public
		/// <summary>
		/// Returns a <see cref="GanttViewContextMenuItem"/>.
		/// </summary>
		/// <param name="action">The action used to locate an item.</param>
		public GanttViewContextMenuItem this[GanttViewContextMenuAction action]
		{
			get
			{
				// None is rejected explicitly because it never has an item.
				if( action == GanttViewContextMenuAction.None )
					throw new KeyNotFoundException();

				this.CreateItems();

				return this.items[action];
			}
		}

		/// <summary>
		/// Returns a <see cref="GanttViewContextMenuItem"/>.
		/// </summary>
		/// <param name="key">The key used to locate an item.</param>
		public GanttViewContextMenuItem this[string key]
		{
			get
			{
				this.CreateItems();

				GanttViewContextMenuAction action = GanttViewContextMenuAction.None;
				try
				{
					// Enum.Parse also accepts numeric strings and the name None. Those pass the
					// parse, but they have no entry in the dictionary, so its indexer throws
					// KeyNotFoundException too.
					action = (GanttViewContextMenuAction)Enum.Parse( typeof( GanttViewContextMenuAction ), key );
				}
				catch
				{
					// Any parse failure, including a null or empty key, is reported as
					// KeyNotFoundException rather than the parser's own exception.
					throw new KeyNotFoundException();
				}

				return this.items[action];
			}
		}

		/// <summary>
		/// Returns the number of items in the collection.
		/// </summary>
		public int Count
		{
			get
			{
				this.CreateItems();

				// The result equals the number of enum values minus one, because None is excluded.
				return this.items.Count;
			}
		}

		#endregion Public

		#region IEnumerable<GanttViewContextMenuItem> Members

		/// <summary>
		/// Being an iterator, this runs CreateItems on the first MoveNext rather than when the
		/// enumerator is requested.
		/// </summary>
		IEnumerator<GanttViewContextMenuItem> IEnumerable<GanttViewContextMenuItem>.GetEnumerator()
		{
			this.CreateItems();

			foreach( GanttViewContextMenuItem item in this.items.Values )
				yield return item;
		}

		#endregion IEnumerable<GanttViewContextMenuItem> Members

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			// Goes through the generic interface, so both enumeration paths share the same lazy
			// creation.
			IEnumerable<GanttViewContextMenuItem> enumerableItems = this;
			return enumerableItems.GetEnumerator();
		}

		#endregion IEnumerable Members

		#endregion Methods
	}
	#endregion GanttViewReadOnlyMenuItemsCollection Class
}
