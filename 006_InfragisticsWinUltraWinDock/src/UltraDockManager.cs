/*
 * Shows the dock manager's navigator form on request, including from a thread-wide Ctrl+Tab
 * message filter, and resolves touch- and right-to-left-dependent layout values for the host
 * control. The message filter holds weak references to every registered dock manager on its thread
 * and installs itself only while at least one manager is registered. When Ctrl+Tab arrives, it
 * defers to any navigator that is already open and otherwise opens the navigator of the first
 * manager that can show one. MdiTabStopHelper records the TabStop of the inactive MDI children,
 * switches it off and later puts it back. The settings class keeps saved layout as binary or XML
 * data per user.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Collections.Generic;

using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using Microsoft.Win32;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Serialization;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.Design;
using Infragistics.Win.Touch;

namespace Infragistics.Win.UltraWinDock
{
	public partial class UltraDockManager : UltraComponentControlManagerBase, IUltraLicensedComponent, System.ComponentModel.ISupportInitialize, ISerializable, IDeserializationCallback, IImageListProvider, IPersistComponentSettings
	{
		/// <summary>
		/// Showing runs in a fixed order: refuse if already showing, drop a leftover form, raise
		/// the cancellable BeforeNavigatorDisplayed event, create the form, show it, and only then
		/// set isShowingNavigator. If the event is cancelled or no form is created, the flag stays
		/// false, so a later Ctrl+Tab can try again.
		/// </summary>
		private void ShowNavigatorInternal(bool userRequested, bool isShiftKeyDown)
		{
			// The Ctrl+Tab filter reads this same flag to decide whether an open navigator should
			// get the keystroke instead of a new one being opened.
			if (this.isShowingNavigator)
				return;

			// A form that still exists while the flag is false is stale and is destroyed before a
			// new one is built.
			if (null != this.navigatorForm)
				DestroyNavigatorForm();

			// Fire BeforeNavigatorDisplayed event
			BeforeNavigatorDisplayedEventArgs beforeNavigatorDisplayedArgs =
				new BeforeNavigatorDisplayedEventArgs();

			this.FireEvent(DockManagerEventIds.BeforeNavigatorDisplayed, beforeNavigatorDisplayedArgs);

			if (beforeNavigatorDisplayedArgs.Cancel)
				return;

			// The field is assigned even when creation returns null, so a failed creation also
			// clears the reference to any earlier form.
			NavigatorForm navigatorForm = this.navigatorForm = this.CreateNavigatorForm(userRequested, isShiftKeyDown);

			if (null == navigatorForm)
				return;

			navigatorForm.Show();

			this.isShowingNavigator = true;
		}

		internal bool AreTouchMetricsEnabled
		{
			get
			{
				// Without a host control there is nothing to measure touch metrics against, so
				// touch sizing is off.
				if (null == this.HostControl)
					return false;

				return TouchProviderManager.AreTouchMetricsEnabled(this.HostControl);
			}
		}

		internal void OnTouchModeChanged()
		{
			// Redimension stuff
			this.InvalidateAutoHideControl(true, true);
			this.InvalidatePaneControls(true, false, true);
			this.InvalidateUnpinnedTabAreas(true, true);
			this.DirtyTabManagers(Utilities.GetTabChangeType(PropertyIds.Appearance));
			this.DirtyChildElements();
		}

		internal int SplitterBarWidthResolved
		{
			get
			{
				// With touch metrics on, a non-zero width is raised to at least the touch
				// scrollbar arrow width. For example, a width of 4 with a touch width of 16
				// resolves to 16. A width of 0 stays 0, so a hidden splitter stays hidden.
				int value = this.SplitterBarWidth;
				if (this.AreTouchMetricsEnabled && value > 0)
				{
					Size touchSize = TouchUtilities.GetTouchElementSize(this.HostControl, TouchElementSizes.ScrollbarArrowWidth);
					return Math.Max(value, touchSize.Width);
				}
				return value;
			}
		}

		internal DockedLocation AdjustLocationForRightToLeftLayout(DockedLocation location)
		{
			// Left and right are swapped only when the host is a Form with RightToLeft set to Yes
			// and RightToLeftLayout on. For example, DockedLeft becomes DockedRight, while top,
			// bottom and any other location pass through unchanged.
			if (!this.IsHostRightToLeftLayoutResolved)
				return location;
				
			switch(location)
			{
				case DockedLocation.DockedLeft:
					location = DockedLocation.DockedRight;
					break;
				case DockedLocation.DockedRight:
					location = DockedLocation.DockedLeft;
					break;
			}

			return location;
		}

		internal bool IsHostRightToLeft
		{
			get
			{
				// Unlike the layout check below, this accepts any ContainerControl, not only a
				// Form.
				ContainerControl	control = this.HostControl;

				if (null == control)
					return false;

				return control.RightToLeft == RightToLeft.Yes;
			}
		}

		internal bool IsHostRightToLeftLayoutResolved
		{
			get
			{
				Form control = this.HostControl as Form;

				if (null == control)
					return false;

				return control.RightToLeft == RightToLeft.Yes &&
					control.RightToLeftLayout;
			}
		}

		private void OnHostControlRightToLeftChanged(object sender, System.EventArgs e)
		{
			// Children are brought into line first; the tab managers and element tree are then
			// dirtied so their metrics are rebuilt for the new direction.
			this.InitializeControlRightToLeft();

			this.DirtyTabManagers(Utilities.TabManagerChangeType.AllMetrics);
			this.DirtyChildElements();
		}

		private void InitializeControlRightToLeft()
		{
			if (null == this.HostControl)
				return;

			// The host's setting is copied to each unpinned tab area, each window docking area and
			// the auto-hide control, skipping null entries.
			RightToLeft controlRightToLeft = this.HostControl.RightToLeft;

			UnpinnedTabArea[] unpinnedTabAreas = this.UnpinnedTabAreas;

			foreach(UnpinnedTabArea unpinnedTabArea in unpinnedTabAreas)
				if (null != unpinnedTabArea)
					unpinnedTabArea.RightToLeft = controlRightToLeft;

			foreach( WindowDockingArea windowDockingArea in this.WindowDockingAreas)
				if ( windowDockingArea != null )
					windowDockingArea.RightToLeft = controlRightToLeft;

			if (null != this.AutoHideControl)
				this.AutoHideControl.RightToLeft = controlRightToLeft;
		}

		/// <summary>
		/// Pairs a pane with the action that a menu item performs on it.
		/// </summary>
		private struct MenuItemInfo
		{
			public MenuItemAction action;

			public DockablePaneBase pane;

			internal MenuItemInfo(DockablePaneBase pane, MenuItemAction action)
			{
				this.action = action;
				this.pane = pane;
			}
		}

		private class MessageFilterManager : System.Windows.Forms.IMessageFilter
		{		
			/// <summary>
			/// ThreadStatic gives every UI thread its own filter and manager list, so Ctrl+Tab on
			/// one thread never reaches managers created on another.
			/// </summary>
			[ThreadStatic()]
			private static MessageFilterManager instance;
			/// <summary>
			/// Weak references let a registered dock manager be collected even if it is never
			/// removed; dead entries are pruned on each pass over the list.
			/// </summary>
			private List<WeakReference> managerList;
			private bool isMessageFilterActive;


			private static MessageFilterManager Instance
			{
				get
				{
					if (null == instance)
						instance = new MessageFilterManager();

					return instance;
				}
			}

			internal static void AddManager( UltraDockManager manager )
			{
				MessageFilterManager.Instance.AddDockManager( manager );
			}

			internal static void RemoveManager ( UltraDockManager manager )
			{
				MessageFilterManager.Instance.RemoveDockManager( manager );
			}

			private MessageFilterManager() 
			{ 
			}

			private void AddDockManager( UltraDockManager manager )
			{
				if ( null == this.managerList )
					this.managerList = new List<WeakReference>();

				bool foundManager = false;

				// The loop runs backwards so that RemoveAt never shifts an entry that is still to
				// be visited. A manager already in the list is not added a second time.
				for ( int i = this.managerList.Count - 1; i >= 0; i-- )
				{
					UltraDockManager managerInList = (UltraDockManager)Utilities.GetWeakReferenceTarget(this.managerList[i]);

					if ( null == managerInList )
						this.managerList.RemoveAt( i );
					else if ( managerInList.Equals( manager ) ) 
						foundManager = true;
				}

				if ( false == foundManager )
					this.managerList.Add( new WeakReference( manager ) );

				// Make sure the MessageFilter is active
				if ( !isMessageFilterActive ) 
				{
					// Any failure is swallowed and leaves isMessageFilterActive false, so the next
					// registration tries to install the filter again.
					try 
					{
						SecurityPermission permission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
						if (Infragistics.Win.Utilities.CanAssert)
							permission.Assert();
						Infragistics.Win.Utilities.AddMessageFilter(this);
						this.isMessageFilterActive = true;
					} 
					catch 
					{
					}
				}
			}

			private void RemoveDockManager( UltraDockManager manager )
			{
				if ( null == this.managerList || this.managerList.Count == 0 )
					return;

				// Removes every entry for this manager and any dead entries. The filter is
				// uninstalled only once the list is empty.
				for ( int i = this.managerList.Count - 1; i >= 0; i-- )
				{
					UltraDockManager managerInList = (UltraDockManager)Utilities.GetWeakReferenceTarget(this.managerList[i]);

					if ( null == managerInList )
						this.managerList.RemoveAt( i );
					else if ( managerInList.Equals ( manager ) )
						this.managerList.RemoveAt( i );
				}

				if ( this.isMessageFilterActive && this.managerList.Count == 0) 
				{
					try 
					{
						SecurityPermission permission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
						if (Infragistics.Win.Utilities.CanAssert)
							permission.Assert();
						Infragistics.Win.Utilities.RemoveMessageFilter(this);
						this.isMessageFilterActive = false;
					} 
					catch 
					{
					}
				}
			}

			bool System.Windows.Forms.IMessageFilter.PreFilterMessage(ref System.Windows.Forms.Message msg)
			{
				if ( null == this.managerList || this.managerList.Count == 0 )
					return false;

				// Only a WM_KEYDOWN for Tab while Ctrl is held is handled; every other message
				// returns false and continues normally.
				bool ctrlKeyDown = (Control.ModifierKeys & Keys.Control) != 0;

				if ( ctrlKeyDown && Win32.WM_KEYDOWN == msg.Msg && (int)Keys.Tab == (int)msg.WParam ) 
				{
					UltraDockManager manager = null;

					bool isNavigatorOpen = false;

					// This first pass prunes collected managers and notes whether any navigator is
					// already open. If one is, the key is not consumed, so the open navigator can
					// react to it.
					for ( int i = managerList.Count - 1; i >= 0; i-- ) 
					{
						manager = (UltraDockManager)Utilities.GetWeakReferenceTarget(this.managerList[i]);

						if ( null == manager )
							this.managerList.RemoveAt( i );
						else if ( manager.isShowingNavigator ) 
							isNavigatorOpen = true;
					}
					
					// if one of the navigator's was open, let ShowNavigator handle the change
					if ( isNavigatorOpen )
						return false;

					// Bring up the Navigator on our HostControl
					for ( int i = 0; i < this.managerList.Count; i++ ) 
					{
						// Managers are tried in list order, which is registration order. The first
						// one that can show a navigator opens it, with Shift choosing the
						// direction, and true consumes the keystroke.
						manager = (UltraDockManager)Utilities.GetWeakReferenceTarget(this.managerList[i]);

						if ( null != manager && true == manager.CanShowNavigator ) 
						{
							bool shiftKeyDown = (Control.ModifierKeys & Keys.Shift) != 0;
							manager.ShowNavigatorInternal ( true, shiftKeyDown );
								
							return true;
						}
					}
				}
			
				return false;
			}

		}
		
        #region UltraDockManagerApplicationSettings

        /// <summary>
        /// <para>Provides settings that can be stored for per-user and per-application use.</para>
        /// </summary>
        [System.Configuration.SettingsGroupName("Infragistics.Win.UltraWinDock.UltraDockManager")]
        public class UltraDockManagerApplicationSettings : UltraApplicationSettingsBase
        {
            #region Constructor

            /// <summary>
            /// Initializes a new instance of the <see cref="UltraDockManagerApplicationSettings"/> class.
            /// </summary>
            /// <param name="owner">Owner Component.</param>
            /// <param name="settingsKey">Settings Key.</param>
            public UltraDockManagerApplicationSettings(IComponent owner, string settingsKey)
                : base(owner, settingsKey) { }

            #endregion Constructor

            /// <summary>
            /// Gets/sets the serialized binary data for a user or application.
            /// </summary>
            [UserScopedSetting()]
            public byte[] BinaryData
            {
                // Each value is stored under the setting name that matches its property name.
                get { return (byte[])this["BinaryData"]; }
                set { this["BinaryData"] = value; }
            }

            /// <summary>
            /// Gets/sets the serialized xml data for a user or application.
            /// </summary>
            [UserScopedSetting()]
            public string XmlData
            {
                get { return (string)this["XmlData"]; }
                set { this["XmlData"] = value; }
            }
        }


        #endregion //UltraDockManagerApplicationSettings

		#region MdiTabStopHelper class

		/// <summary>
		/// Created only through PrepareTabStops, which returns null for a null form or a non-MDI
		/// container, so callers must check for null before calling Restore.
		/// </summary>
		private class MdiTabStopHelper
		{
			private Form mdiForm;
			private Hashtable oldTabStops;

			private MdiTabStopHelper( Form mdiForm )
			{
				this.mdiForm = mdiForm;

				Form[] mdiChildren = mdiForm.MdiChildren;

				oldTabStops = new Hashtable( mdiChildren.Length );
				for ( int i = 0; i < mdiChildren.Length; i++ )
				{
					Form child = mdiChildren[i];

					// The active child is neither recorded nor changed, so Restore leaves its
					// TabStop alone.
					if ( child != mdiForm.ActiveMdiChild )
					{
						oldTabStops.Add( child, child.TabStop );
						child.TabStop = false;
					}
				}
			}

			internal static MdiTabStopHelper PrepareTabStops( Form mdiForm )
			{
				if ( null != mdiForm && mdiForm.IsMdiContainer )
					return new MdiTabStopHelper( mdiForm );

				return null;
			}

			public void Restore( )
			{
				IDictionaryEnumerator enumerator = oldTabStops.GetEnumerator( );
				while ( enumerator.MoveNext( ) )
				{
					Form form = (Form)enumerator.Key;
					bool tabStop = (bool)enumerator.Value;

					// Children disposed in the meantime are skipped rather than touched.
					if ( ! form.Disposing && ! form.IsDisposed )
						form.TabStop = tabStop;
				}
			}
		}

		#endregion // MdiTabStopHelper class

		/// <summary>
		/// Test used to pick panes that match a caller-supplied criteria object.
		/// </summary>
		private delegate bool DoesPaneMeetCriteria(DockablePaneBase pane, object criteria);

		internal delegate bool FindElementHandler(Control control, UIElement element, Point pt);

		/// <summary>
		/// Actions a pane menu item can perform; the values are explicit and stable.
		/// </summary>
		private enum MenuItemAction
		{
			Hide = 0,
			Float = 1,
			AutoHide = 2,
			Activate = 3,
			MdiChild = 4,
		}

		private delegate void ProcessNavigatorItemActivationHandler(ValueListItem selectedItem, bool isSelectedItemInPaneList);
	}
}
