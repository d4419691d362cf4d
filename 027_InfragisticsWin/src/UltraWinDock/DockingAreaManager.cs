using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.WelviLia;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// This is a class which manages the layout logic for windows forms
	/// controls which dock, but don't need to enclose the client area in their
	/// bounds so that other controls, like toolbars can fill into the remaining
	/// space.
	/// </summary>
	public sealed class DockingAreaManager
    {
		#region Private class ControlDockingManager

		/// <summary>
		/// Tracks one parent control and re-sorts its docked children whenever that parent lays
		/// out. Instances live in the static dictionary, keyed by the parent.
		/// </summary>
		private sealed class ControlDockingManager
		{
			#region Private instance members

			private Control	dockingAreaParent;

			/// <summary>
			/// Counts Register calls that have no matching Unregister yet. The manager is disposed
			/// only when this drops below 1.
			/// </summary>
			private int		registerCount;
			private bool	eventsHooked;
			/// <summary>
			/// Guards against re-entry. SetChildIndex and ResumeLayout raise Layout on the parent
			/// again, which calls back into EnsureDockingOrder.
			/// </summary>
			private bool	adjustingDockPosition;

			#endregion Private instance members

			#region Constructor

			internal ControlDockingManager( Control dockingAreaParent )
			{
				this.dockingAreaParent = dockingAreaParent;
			}

			#endregion Constructor

			#region DockingAreaParent

			internal Control DockingAreaParent
			{
				get
				{
					return this.dockingAreaParent;
				}
			}

			#endregion DockingAreaParent

			#region HookEvents

			/// <summary>
			/// The flag is checked once outside the lock and again inside it, so the handlers are
			/// added at most once. The order is enforced right away instead of waiting for the next
			/// layout.
			/// </summary>
			private void HookEvents()
			{
				if ( !this.eventsHooked &&
					this.dockingAreaParent != null )
				{
					lock ( typeof( DockingAreaManager ) )
					{
						try
						{
							if ( !this.eventsHooked &&
								this.dockingAreaParent != null )
							{
								this.eventsHooked = true;

								this.dockingAreaParent.Layout	+= new LayoutEventHandler( OnLayout );
								this.dockingAreaParent.Disposed	+= new EventHandler( OnControlDispose );
							}
						}
						catch ( Exception )
						{
						}
					}

					if ( this.eventsHooked &&
						this.dockingAreaParent != null )
					{
						this.EnsureDockingOrder();
					}
				}
			}

			#endregion HookEvents

			#region UnhookEvents

			/// <summary>
			/// The handlers are removed using the parent reference, so this must run before Dispose
			/// sets that reference to null.
			/// </summary>
			private void UnhookEvents()
			{
				if ( this.eventsHooked )
				{
					this.eventsHooked = false;

					this.dockingAreaParent.Layout	-= new LayoutEventHandler( OnLayout );
					this.dockingAreaParent.Disposed	-= new EventHandler( OnControlDispose );
				}
			}

			#endregion UnhookEvents

			#region OnLayout

			private void OnLayout( object sender, LayoutEventArgs e )
			{
				this.EnsureDockingOrder();
			}

			#endregion OnLayout

			#region EnsureDockingOrder

			/// <summary>
			/// Moves the ranked children so that Front items take indexes 0, 1, 2 and so on in
			/// sorted order, and Back items sit at the end of the collection. Fewer than two
			/// children means there is nothing to order.
			/// </summary>
			private void EnsureDockingOrder()
			{
				if ( this.adjustingDockPosition ||
					 this.dockingAreaParent == null ||
					 this.dockingAreaParent.Controls.Count < 2 )
					return;

				DockOrderHolder dockOrderHolder;
				List<DockOrderHolder> dockOrderHolders = new List<DockOrderHolder>( this.dockingAreaParent.Controls.Count );
				for ( int i = 0; i < this.dockingAreaParent.Controls.Count; i++ )
				{
					Control control = this.dockingAreaParent.Controls[ i ];
					// Hidden controls, and controls with a priority below 1, are left out and stay
					// where they are.
					IDockingArea dockingArea = GetDockingArea( control );
					if ( dockingArea != null &&
						 dockingArea.PriorityLevel >= 1 )
					{
						dockOrderHolder = new DockOrderHolder( dockingArea, i, control );
						dockOrderHolders.Add( dockOrderHolder );
					}
				}

				if ( dockOrderHolders.Count > 1 )
					dockOrderHolders.Sort();

				bool adjustedOrder = false;
				// Checks whether every ranked child already sits where it would be moved. A Back
				// item at sorted slot i belongs at Count - holders.Count + i. For example, with 5
				// children and 3 Back holders, slot 0 belongs at index 2 and slot 2 at index 4.
				for ( int i = 0; i < dockOrderHolders.Count; i++ )
				{
					dockOrderHolder = dockOrderHolders[ i ];
					if ( dockOrderHolder.Position == DockingAreaPosition.Back )
					{
						if ( this.dockingAreaParent.Controls.Count + i - dockOrderHolders.Count == dockOrderHolder.OriginalOrder )
							continue;

						adjustedOrder = true;
						break;
					}
					else if ( i != dockOrderHolder.OriginalOrder )
					{
						adjustedOrder = true;
						break;
					}
				}

				// avoid making the adjustments if there was nothing visible changed, otherwise we'll get infinite looping
				//
				if ( !adjustedOrder )
					return;

				try
				{
					this.adjustingDockPosition = true;
					this.dockingAreaParent.SuspendLayout();

					// Each Back item is moved to the last index in sorted order. Every later move
					// pushes the earlier ones down by one, so they end up in sorted order at the
					// tail, which matches the check above.
					for ( int i = 0; i < dockOrderHolders.Count; i++ )
					{
						dockOrderHolder = dockOrderHolders[ i ];
						Control control = dockOrderHolder.Control;
						if ( control != null )
						{

							if ( dockOrderHolder.Position == DockingAreaPosition.Back )
								this.dockingAreaParent.Controls.SetChildIndex( control, this.dockingAreaParent.Controls.Count - 1 );
							else
								this.dockingAreaParent.Controls.SetChildIndex( control, i );
						}
					}
				}
				finally
				{
					// ResumeLayout runs before the flag is cleared, so the Layout it raises is
					// ignored rather than re-sorting recursively.
					this.dockingAreaParent.ResumeLayout();
					this.adjustingDockPosition = false;
				}
			}

			#endregion EnsureDockingOrder

			#region GetDockingArea

			/// <summary>
			/// Returns null for hidden controls and for controls with no priority. IDockingArea
			/// controls are used directly, and other controls get a wrapper that holds their
			/// computed priority.
			/// </summary>
			private static IDockingArea GetDockingArea( Control control )
			{
				if ( !control.Visible )
					return null;

				if ( control is IDockingArea )
					return (IDockingArea)control;

				int priority = DockingAreaManager.GetPriorityLevel( control );
				if ( priority <= 0 )
					return null;

				return new SurrogateDockingArea( priority );
			}
			#endregion GetDockingArea

			#region class SurrogateDockingArea
			/// <summary>
			/// Does not implement IDockingAreaEx, so its Position is always Back.
			/// </summary>
			private class SurrogateDockingArea : IDockingArea
			{
				private int priority;

				internal SurrogateDockingArea( int priority )
				{
					this.priority = priority;
				}

				#region IDockingArea Members

				int IDockingArea.PriorityLevel
				{
					get { return this.priority; }
				}

				#endregion
			}
			#endregion class SurrogateDockingArea

			#region OnControlDispose

			/// <summary>
			/// When the parent is disposed, this tears the manager down no matter how many
			/// registrations are still outstanding.
			/// </summary>
			private void OnControlDispose(object sender, EventArgs e)
			{
				this.Dispose();
			}

			#endregion OnControlDispose

			#region Register

			internal void Register()
			{
				this.registerCount++;
				this.HookEvents();
			}

			#endregion Register

			#region Unregister

			internal void Unregister()
			{
				this.registerCount--;
				if ( this.registerCount < 1 )
				{
					this.Dispose();
				}
			}

			#endregion Unregister

			#region Dispose

			/// <summary>
			/// Removes the dictionary entry before unhooking, because removal looks up the key
			/// through DockingAreaParent. Any exception is swallowed so teardown always reaches the
			/// null assignment.
			/// </summary>
			private void Dispose()
			{
				lock ( typeof( DockingAreaManager ) )
				{
					try
					{
						DockingAreaManager.RemoveControlDockingManager( this );
						this.UnhookEvents();
					}
					catch ( Exception )
					{
					}
				}

				this.dockingAreaParent = null;
			}

			#endregion Dispose

			#region class DockOrderHolder
			private sealed class DockOrderHolder : IComparable
			{
				#region Member Variables

				private IDockingArea	dockingArea;
				private int				originalOrder;
				private Control			control;

				#endregion //Member Variables

				#region Constructor
				internal DockOrderHolder( IDockingArea dockingArea, int originalOrder, Control control )
				{
					this.dockingArea	= dockingArea;
					this.originalOrder	= originalOrder;
					this.control		= control;
				}
				#endregion //Constructor

				#region Properties

				internal IDockingArea DockingArea
				{
					get { return this.dockingArea; }
				}
				internal int OriginalOrder
				{
					get { return this.originalOrder; }
				}
				/// <summary>
				/// Areas that do not implement IDockingAreaEx are treated as Back.
				/// </summary>
				internal DockingAreaPosition Position
				{
					get
					{
						return this.dockingArea is IDockingAreaEx ?
							((IDockingAreaEx)this.dockingArea).Position :
							DockingAreaPosition.Back;
					}
				}
				internal Control Control
				{
					get { return this.control; }
				}

				#endregion //Properties

				#region IComparable Members

				/// <summary>
				/// Front items sort ahead of other positions. Within the same position, a lower
				/// priority comes first, and ties fall back to the original child index. Two
				/// distinct holders never compare equal.
				/// </summary>
				int IComparable.CompareTo(object obj)
				{
					DockOrderHolder that = obj as DockOrderHolder;
					if ( that == null )
						throw new ArgumentException( SR.GetString( "LE_ArgumentException_8" ) );

					if ( this.Position != that.Position )
					{
						return this.Position == DockingAreaPosition.Front
							? -1
							: 1;
					}

					// Self-comparison must return 0. Otherwise the tie-break below would return -1
					// for an item compared with itself.
					if ( (object)that == (object)this )
						return 0;

					if ( this.dockingArea.PriorityLevel < that.DockingArea.PriorityLevel )
						return -1;

					if ( this.dockingArea.PriorityLevel > that.DockingArea.PriorityLevel )
						return 1;

					if ( this.originalOrder > that.originalOrder )
						return 1;

					return -1;
				}

				#endregion //IComparable Members
			}
			#endregion // class DockOrderHolder
		}

        #endregion Private class ControlDockingManager

		#region Private variables

		/// <summary>
		/// Maps each registered parent to its single manager. It is created lazily, and every
		/// access goes through the lock on typeof(DockingAreaManager).
		/// </summary>
		private static Dictionary<Control, DockingAreaManager.ControlDockingManager> controlDockingManagersHash;

		#endregion Private variables

		#region Public constants

		/// <summary>
		/// First because we always want them over the other controls regardless
		/// of whether they are visible or not. This way if they are made visible
		/// and the parent hasn't maintained the correct order we won't show the user
		/// an empty area.
		/// </summary>
		public const int PRIORITY_LEVEL_DOCKED_WINDOW = 100;

		/// <summary>
		/// Horizontal unpinnded tab areas should be after the dockarea since docked windows
		/// can be unpinned as a tab area along one of the sides
		/// </summary>
		public const int PRIORITY_LEVEL_UNPINNED_TAB_AREA_HORIZONTAL = 200;

		/// <summary>
		/// Vertical unpinnded tab areas should be after the dockarea since docked windows will consume space to the left and right
		/// </summary>
		public const int PRIORITY_LEVEL_UNPINNED_TAB_AREA_VERTICAL = 300;

		/// <summary>
		/// Vertical UltraNavigationBars should come after docked windows and the vertical unpinned tabs
		/// </summary>
		public const int PRIORITY_LEVEL_ULTRANAVBAR_VERTICAL = 340;

		/// <summary>
		/// Horizontal UltraNavigationBars should come after docked windows and the horizontal unpinned tabs
		/// </summary>
		public const int PRIORITY_LEVEL_ULTRANAVBAR_HORIZONTAL = 360;

		/// <summary>
		/// Vertical toolbars should be shown before the horizontal toolbars so that up/down toolbar dropdowns
		/// display property
		/// </summary>
		public const int PRIORITY_LEVEL_TOOLBAR_VERTICAL = 400;

		/// <summary>
		/// Horizonatal toolbars 
		/// </summary>
		public const int PRIORITY_LEVEL_TOOLBAR_HORIZONTAL = 500;

		/// <summary>
		/// The internal levels fit between the public ones. The inbox status bar is 515, after
		/// horizontal toolbars at 500 and before the form-manager borders at 530 and 560.
		/// </summary>
		internal const int PRIORITY_LEVEL_FORMMANAGER_BORDER_VERTICAL	= 530;

		internal const int PRIORITY_LEVEL_FORMMANAGER_BORDER_HORIZONTAL	= 560;

		internal const int PRIORITY_LEVEL_INBOX_STATUSBAR				= 515;

		/// <summary>
		/// StatusBars will always be shown last
		/// </summary>
		public const int PRIORITY_LEVEL_STATUSBAR		= 600;

		/// <summary>
		/// This is for horizontal toolbars that dock to the top. This will make it so that vertical toolbars
		/// can extent past the bottom of horizontal toolbar. When we are looking to see if we can add a vertically
		/// docked control to a dock area we use the top vertical height instead of the full height
		/// </summary>
		public const int PRIORITY_LEVEL_TOOLBAR_HORIZONTAL_TOP = 650;
	
		#endregion Public constants

		#region Private methods

		#region GetControlDockingManagersHash

		/// <summary>
		/// Uses double-checked creation, so concurrent first callers share one dictionary.
		/// </summary>
		private static Dictionary<Control, DockingAreaManager.ControlDockingManager> GetControlDockingManagersHash()
		{
			if ( DockingAreaManager.controlDockingManagersHash == null )
			{
				lock ( typeof( DockingAreaManager ) )
				{
					if ( DockingAreaManager.controlDockingManagersHash == null )
						DockingAreaManager.controlDockingManagersHash = new Dictionary<Control, DockingAreaManager.ControlDockingManager>();
				}
			}

			return DockingAreaManager.controlDockingManagersHash;
		}

		#endregion GetControlDockingManagersHash

		#region GetControlDockingManager(Control)

		/// <summary>
		/// With createIfNotFound false this returns null for an unknown parent. That makes
		/// Unregister on a parent that was never registered a no-op.
		/// </summary>
		private static DockingAreaManager.ControlDockingManager GetControlDockingManager( Control dockingAreaParent, bool createIfNotFound )
		{
			DockingAreaManager.ControlDockingManager controlDockingManager = null;
			Dictionary<Control, DockingAreaManager.ControlDockingManager> registeredControls = DockingAreaManager.GetControlDockingManagersHash();
			if ( registeredControls != null )
			{
				lock ( typeof( DockingAreaManager ) )
				{
					if ( !registeredControls.TryGetValue( dockingAreaParent, out controlDockingManager ) &&
						createIfNotFound )
					{
						controlDockingManager = new ControlDockingManager( dockingAreaParent );
						registeredControls.Add( dockingAreaParent, controlDockingManager );
					}
				}
			}
					
			return controlDockingManager;
		}

		#endregion GetControlDockingManager(Control)

		#region RemoveControlDockingManager

		private static void RemoveControlDockingManager( DockingAreaManager.ControlDockingManager manager )
		{
			Dictionary<Control, DockingAreaManager.ControlDockingManager> managers = DockingAreaManager.GetControlDockingManagersHash();

			if ( managers != null )
			{
				lock ( typeof( DockingAreaManager ) )
				{
					try
					{
						// Remove is a no-op if the key is absent, so a second Dispose does no harm
						// here.
						managers.Remove( manager.DockingAreaParent );
					}
					catch ( Exception )
					{
					}
				}
			}
		}

		#endregion RemoveControlDockingManager

		#endregion Private methods

		#region Public methods

		#region RegisterDockingAreaParent

		/// <summary>
		/// Registers a parent Control to manage its children that implement the IDockingArea interface.
		/// </summary>
		/// <param name="dockingAreaParent">The parent Control whose children implement the IDockingArea interface.</param>
		public static void RegisterDockingAreaParent( Control dockingAreaParent )
		{
			// Registering the same parent again reuses its manager and only raises the register
			// count.
			DockingAreaManager.ControlDockingManager controlDockingManager = DockingAreaManager.GetControlDockingManager( dockingAreaParent, true );

			if ( controlDockingManager != null )
				controlDockingManager.Register();
		}

		#endregion RegisterDockingAreaParent

		#region UnregisterDockingAreaParent

		/// <summary>
		/// Unregisters a parent Control that was previously passed to the RegisterDockingAreaParent method.
		/// </summary>
		/// <param name="dockingAreaParent">The parent Control whose children implement the IDockingArea interface.</param>
		public static void UnregisterDockingAreaParent( Control dockingAreaParent )
		{
			DockingAreaManager.ControlDockingManager controlDockingManager = DockingAreaManager.GetControlDockingManager( dockingAreaParent, false );
			if ( controlDockingManager != null )
				controlDockingManager.Unregister();
		}

		#endregion UnregisterDockingAreaParent

		#region GetPriorityLevel

		/// <summary>
		/// Returns a value indicating the priority level for this control.
		/// </summary>
		/// <param name="control">The control for which the priority level should be returned.</param>
		/// <returns>A value indicating the priority level for this control.</returns>
		public static int GetPriorityLevel( Control control )
		{
			// A control's own IDockingArea priority takes precedence over every type-based rule
			// below.
			if ( control is IDockingArea )
				return ( (IDockingArea)control ).PriorityLevel;

			// Toolbars docked None or Fill get 0, which keeps them out of the ordering. The same
			// applies to ToolStrip below.
			if ( ContextMenuManager.IsWindowsFormsToolBar( control ) )
			{
				switch ( control.Dock )
				{
					case DockStyle.Left:
					case DockStyle.Right:
						return PRIORITY_LEVEL_TOOLBAR_VERTICAL;
					case DockStyle.Bottom:
					case DockStyle.Top:
						return PRIORITY_LEVEL_TOOLBAR_HORIZONTAL;
					default:
						Debug.Assert( false, "Unknown dock style?" );
						return 0;
				}
			}
			
			// StatusStrip derives from ToolStrip, so it must be tested before the ToolStrip case.
			// Otherwise it would get a toolbar priority.
			if ( control is StatusStrip )
			{
				switch ( control.Dock )
				{
					case DockStyle.None:
					case DockStyle.Fill:
						return 0;

					default:

						// The PRIORITY_LEVEL_INBOX_STATUSBAR constant should
						// be below toolbars but above the FormManager composite
						// borders
						return PRIORITY_LEVEL_INBOX_STATUSBAR;
				}
			}

			if ( control is ToolStrip || control is ToolStripPanel )
			{
				switch ( control.Dock )
				{
					case DockStyle.Left:
					case DockStyle.Right:
						return PRIORITY_LEVEL_TOOLBAR_VERTICAL;
					case DockStyle.Bottom:
					case DockStyle.Top:
						return PRIORITY_LEVEL_TOOLBAR_HORIZONTAL;
					default:
						Debug.Assert( false, "Unknown dock style?" );
						return 0;
				}
			}

			return 0;
		}

		#endregion GetPriorityLevel

		#endregion Public methods
	}
}
