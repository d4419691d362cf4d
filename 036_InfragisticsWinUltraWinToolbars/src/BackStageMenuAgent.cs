/*
 * Runs the backstage style of a ribbon's application menu. It sizes a full-width view, places it
 * inside the toolbars manager's docking container below the ribbon tab row, and raises the before
 * and after displayed and closed events. On close it restores the container's size, its minimum
 * size and the selected tab. A nested keyboard navigation manager remembers, for each menu-items
 * collection, which item has focus. It turns navigation keys into ordered key actions that move
 * focus between the navigation menu, its submenus and hosted controls. A nested UI Automation stub
 * exposes the navigation area as a menu, and separator drawing and appearance change with the
 * display style.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UIAutomation;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Automation.Provider;
using System.Windows.Automation;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraWinToolbars
{
	#region BackStageMenuAgent Class
	/// <summary>
	/// This is the 'context' that we plug into the BackStageView control. From this we should get all the
	/// data we need to properly display.
	/// </summary>
	internal class BackStageMenuAgent : ApplicationMenuAgentBase
	{
		/// <summary>
		/// UI Automation provider for the agent: it reports a Menu control type, takes its bounds
		/// from the navigation menu area element and resolves child providers by hit testing a
		/// client point.
		/// </summary>
		internal class BackStageMenuAgentUiaProviderStub : MenuAgentBaseUiaProviderStub, Infragistics.Win.UIAutomation.IAutomationProviderFromPoint
		{
			#region Constructor

			internal BackStageMenuAgentUiaProviderStub(MenuAgentBase menuAgent)
				: base(menuAgent) { }

			#endregion

			#region CreateAutomationId

			protected override string CreateAutomationId()
			{
				// string.Format with no arguments returns the literal unchanged, so the automation
				// id is always this fixed text.
				return string.Format("Navigation Menu");
			}

			#endregion // CreateAutomationId

			#region GetControlType

			public override ControlType GetControlType()
			{
				return ControlType.Menu;
			}

			#endregion // GetControlType

			#region GetDefaultName

			protected override string GetDefaultName()
			{
				// The accessible name is the ribbon's resolved file menu button caption, and the
				// base default is used only when that caption is null or empty.
				string caption = this.MenuAgent.ToolbarsManager.Ribbon.FileMenuButtonCaptionResolved;
				if (string.IsNullOrEmpty(caption) == false)
					return caption;

				return base.GetDefaultName();
			}

			#endregion // GetDefaultName

			#region UIElement

			internal override Infragistics.Win.UIElement UIElement
			{
				// Bound by type lookup to the navigation menu area element, so the provider's
				// rectangle follows that area rather than the whole backstage view.
				get { return this.MenuAgent.ToolbarsManager.GetUIElement(typeof(NavigationMenuAreaUIElement)); }
			}

			#endregion // UIElement

			#region BackStageMenuAgent

			internal BackStageMenuAgent BackStageMenuAgent
			{
				// Cast with 'as', so this is null whenever the context is not a
				// BackStageMenuAgent.
				get { return this.Context as BackStageMenuAgent; }
			}

			#endregion // BackStageMenuAgent

			#region IAutomationProviderFromPoint Members

			/// <summary>
			/// Explicit interface implementation that hands hit testing to GetProviderFromPoint.
			/// </summary>
			System.Windows.Automation.Provider.IRawElementProviderFragment Win.UIAutomation.IAutomationProviderFromPoint.AutomationProviderFromPoint(Point clientPoint)
			{
				return this.GetProviderFromPoint(clientPoint);
			}

			#endregion // IAutomationProviderFromPoint Members
		}

		#region KeyboardNavigationManager

		/// <summary>
		/// Tracks keyboard focus inside the backstage. collectionWithFocus is the collection being
		/// navigated, and toolWithFocus remembers the last focused item of each collection, so
		/// stepping back to a parent restores its selection. A key flows through GetActions, which
		/// picks the actions and target collection, then PerformAction, then RefreshDisplay.
		/// </summary>
		internal class KeyboardNavigationManager
		{
			#region Constants

			/// <summary>
			/// Aliases so the switch cases in GetActions read by role; ENTER is Keys.Return, which
			/// has the same value as Keys.Enter.
			/// </summary>
			private const Keys ARROW_LEFT = Keys.Left;
			private const Keys ARROW_RIGHT = Keys.Right;
			private const Keys ARROW_UP = Keys.Up;
			private const Keys ARROW_DOWN = Keys.Down;
			private const Keys TAB = Keys.Tab;
			private const Keys ENTER = Keys.Return;
			private const Keys SPACE = Keys.Space;

			#endregion // Constants

			#region KeyAction Enum

			/// <summary>
			/// None means the key was not handled, so the list form of PerformAction returns false
			/// and the agent falls back to its base. NoOp means the key is consumed but nothing
			/// changes.
			/// </summary>
			internal enum KeyAction
			{
				None,
				NoOp,
				FocusCollection,
				FocusControl,
				FocusLeafContentArea,

				ActivateTool,
				NextTool,
				PreviousTool,
				FirstTool,
				LastTool,

				OpenActiveContentTool,
				ToolClick,
			}

			#endregion // KeyAction Enum

			#region Member Variables

			private BackStageMenuAgent menuAgent;

			/// <summary>
			/// Reusable buffer refilled by PopulateMenuItemList on each GetListWithFocus call; its
			/// contents are only valid until the next call.
			/// </summary>
			private List<MenuItemBase> listWithFocus;

			private MenuItemsCollection collectionWithFocus;
			/// <summary>
			/// Focus memory keyed by collection instance, created lazily in SetToolWithFocus;
			/// entries are replaced, never removed, until Dispose drops the whole map.
			/// </summary>
			private Dictionary<MenuItemsCollection, MenuItemBase> toolWithFocus;
			/// <summary>
			/// True only while OpenPopup runs with byKeyboard set. The opened handler checks it so
			/// a popup opened by key navigation does not re-sync focus and hide the focus
			/// rectangle.
			/// </summary>
			private bool isOpeningPopupByKeyboard;
			/// <summary>
			/// Set to SetFocusRect after every navigation key and reset to None by SyncFocus when
			/// asked; ShouldDrawFocused draws the focus rectangle only in the SetFocusRect state.
			/// </summary>
			private UIActionNotification.UIAction lastUIAction;

			#endregion // Member Variables

			#region Constructor

			/// <summary>
			/// Initialize runs at once, so event subscriptions and initial focus are in place as
			/// soon as the manager exists.
			/// </summary>
			internal KeyboardNavigationManager(BackStageMenuAgent menuAgent)
			{
				if (menuAgent == null)
					throw new ArgumentNullException("menuAgent");

				this.menuAgent = menuAgent;

				this.Initialize();
			}

			#endregion // Constructor

			#region Methods

			#region Initialize

			internal void Initialize()
			{
				UltraToolbarsManager tbManager = this.menuAgent.ToolbarsManager;

				ApplicationMenu2010 appMenu = this.menuAgent.ApplicationMenu2010;
				BackStageManager backStageManager = appMenu != null && appMenu.HasBackStageManager ? appMenu.BackStageManager : null;
				if (backStageManager != null)
				{
					// Since we have a reference to the same manager in two spots, we don't want to end up with duplcated.
					BackStageManager.PopupToolHandler activeContentToolOpenedHandler = new BackStageManager.PopupToolHandler(this.OnActiveContentToolOpened);
					// Removing a new delegate with the same target and method matches an earlier
					// one, because delegate equality compares both, so repeated Initialize calls
					// leave exactly one subscription.
					backStageManager.ActiveContentToolOpened -= activeContentToolOpenedHandler;
					backStageManager.ActiveContentToolOpened += activeContentToolOpenedHandler;

					// Since we have a reference to the same manager in two spots, we don't want to end up with duplcated.
					BackStageManager.PopupToolHandler activeContentToolClickedWhileOpenHandler = new BackStageManager.PopupToolHandler(this.OnActiveContentToolClickedWhileOpen);
					backStageManager.ActiveContentToolClickedWhileOpen -= activeContentToolClickedWhileOpenHandler;
					backStageManager.ActiveContentToolClickedWhileOpen += activeContentToolClickedWhileOpenHandler;
				}

				if (tbManager != null)
				{
					EventHandler displayedHandler = new EventHandler(this.OnAfterApplicationMenu2010Displayed);
					// Same remove-then-add pattern, so SetInitialFocus runs once per display of
					// the menu however often Initialize is called.
					tbManager.AfterApplicationMenu2010Displayed -= displayedHandler;
					tbManager.AfterApplicationMenu2010Displayed += displayedHandler;
				}

				this.SetInitialFocus(tbManager);
			}

			/// <summary>
			/// Focus restarts at the navigation menu's top-level items. The active content tool
			/// becomes the focused item there only when it maps to an activatable menu item;
			/// remembered focus in other collections is left as is.
			/// </summary>
			private void SetInitialFocus(UltraToolbarsManager tbManager)
			{
				NavigationMenu navMenu = this.NavigationMenu;
				this.collectionWithFocus = navMenu.MenuItems;

				PopupToolBase activeContentTool = navMenu.ActiveContentTool;
				MenuItemBase menuItem = ToMenuItem(activeContentTool);

				if (menuItem != null && CanActivate(menuItem))
					this.SetToolWithFocus(menuItem, this.collectionWithFocus);
			}

			#endregion // Initialize

			#region NavigationMenu

			/// <summary>
			/// Returns null when HasNavigationMenu is false.
			/// </summary>
			internal NavigationMenu NavigationMenu
			{
				get
				{
					ApplicationMenu2010 appMenu = this.menuAgent.ApplicationMenu2010;
					if (appMenu.HasNavigationMenu == false)
						return null;

					return appMenu.NavigationMenu;
				}
			}

			#endregion // NavigationMenu

			#region GetListWithFocus

			/// <summary>
			/// Returns null for a null, disposed or empty collection. Otherwise it returns the
			/// shared buffer holding only activatable items, which can still be empty, so callers
			/// check Count.
			/// </summary>
			private List<MenuItemBase> GetListWithFocus(MenuItemsCollection menuItems)
			{
				if (menuItems == null || menuItems.Disposed)
					return null;

				if (menuItems.Count == 0)
					return null;

				PopulateMenuItemList(ref this.listWithFocus, menuItems);
				return this.listWithFocus;
			}

			#endregion // GetListWithFocus

			#region ToolWithFocus

			internal MenuItemBase FocusedTool
			{
				get { return this.GetToolWithFocus(this.collectionWithFocus); }
			}

			/// <summary>
			/// Null when the collection is null, nothing has been recorded yet, or this collection
			/// has no entry.
			/// </summary>
			private MenuItemBase GetToolWithFocus(MenuItemsCollection collection)
			{
				if (collection == null ||
					this.toolWithFocus == null ||
					this.toolWithFocus.ContainsKey(collection) == false)
				{
					return null;
				}

				return this.toolWithFocus[collection];
			}

			/// <summary>
			/// Returns false and leaves the map unchanged when the collection is null or the item
			/// is null, has no tool, or cannot activate. Otherwise the item replaces whatever was
			/// recorded for that collection and the result is true.
			/// </summary>
			private bool SetToolWithFocus(MenuItemBase menuItem, MenuItemsCollection collection)
			{
				if (collection == null)
					return false;

				ToolBase tool = menuItem != null ? menuItem.Tool : null;
				if (tool == null || CanActivate(menuItem) == false)
					return false;

				if (this.toolWithFocus == null)
					this.toolWithFocus = new Dictionary<MenuItemsCollection, MenuItemBase>();

				if (this.toolWithFocus.ContainsKey(collection) == false)
					this.toolWithFocus.Add(collection, null);

				this.toolWithFocus[collection] = menuItem;
				return true;
			}

			#endregion // ToolWithFocus

			#region PopulateMenuItemList

			/// <summary>
			/// The list is passed by ref so a null buffer can be allocated, sized to the collection
			/// count. Items failing CanActivate are skipped, so indexes in the list count
			/// activatable items only. For example, items A, disabled B and C give A at 0 and C at
			/// 1.
			/// </summary>
			private static void PopulateMenuItemList(ref List<MenuItemBase> list, MenuItemsCollection menuItems)
			{
				if (list == null)
					list = new List<MenuItemBase>(menuItems.Count);
				else
					list.Clear();

				for (int i = 0, count = menuItems.Count; i < count; i++)
				{
					MenuItemBase menuItem = menuItems[i];

					if (CanActivate(menuItem))
						list.Add(menuItem);
				}
			}

			#endregion // PopulateMenuItemList

			#region ToMenuItem

			/// <summary>
			/// Finds the menu item wrapping a popup tool. It asks the owning popup menu's agent, or
			/// the ribbon's active application menu agent when the tool has no owning menu. It
			/// returns null for a null tool or when no agent is found.
			/// </summary>
			private static MenuItemBase ToMenuItem(PopupToolBase tool)
			{
				if (tool == null)
					return null;

				UltraToolbarsManager tbManager = tool.ToolbarsManager;
				Ribbon ribbon = tbManager != null ? tbManager.Ribbon : null;
				ApplicationMenuBase appMenu = ribbon != null ? ribbon.ActiveApplicationMenu : null;

				PopupMenuTool owningMenu = tool.OwningMenu;
				MenuAgentBase menuAgent = owningMenu != null ? owningMenu.MenuAgent : appMenu.MenuAgent;

				if (menuAgent == null)
					return null;

				return menuAgent.GetMenuItemFromTool(tool);
			}

			#endregion // ToMenuItem

			#region ProcessNavigationKey

			/// <summary>
			/// Modifier state is read live from Control.ModifierKeys; real key input is never
			/// marked as a simulation.
			/// </summary>
			internal bool ProcessNavigationKey(Keys keyCode)
			{
				bool controlKey = ((Control.ModifierKeys & Keys.Control) == Keys.Control);
				bool shiftKey = ((Control.ModifierKeys & Keys.Shift) == Keys.Shift);

				return this.ProcessNavigationKey(keyCode, controlKey, shiftKey, false);
			}

			/// <summary>
			/// The display is repainted only when something was processed. lastUIAction is set to
			/// SetFocusRect for every key, handled or not, so the focused item shows its focus
			/// rectangle after any navigation key.
			/// </summary>
			internal bool ProcessNavigationKey(Keys keyCode, bool controlKey, bool shiftKey, bool isSimulation)
			{
				bool processed = false;

				MenuItemsCollection collectionToFocus;
				List<KeyAction> actions = this.GetActions(keyCode, controlKey, shiftKey, out collectionToFocus);
				processed = this.PerformAction(actions, collectionToFocus, isSimulation);

				if (processed)
					this.RefreshDisplay();

				this.lastUIAction = UIActionNotification.UIAction.SetFocusRect;

				return processed;
			}
			/// <summary>
			/// Maps a key and its modifiers to an ordered action list and returns, through the out
			/// parameter, the collection those actions target. Some keys are rewritten as another
			/// key and resolved recursively. The list is never empty, because None is added when
			/// nothing was chosen.
			/// </summary>
			private List<KeyAction> GetActions(Keys keyCode, bool controlKey, bool shiftKey, out MenuItemsCollection collectionToFocus)
			{
				List<KeyAction> actions = new List<KeyAction>(1);
				PopupToolBase activeContentTool = this.NavigationMenu.ActiveContentTool;
				MenuItemsCollection menuItems = this.NavigationMenu.MenuItems;
				// Before any collection has focus, the focused item is looked up in the top-level
				// navigation items.
				MenuItemBase menuItem = this.GetToolWithFocus(this.collectionWithFocus ?? menuItems);
				ToolBase tool = menuItem != null ? menuItem.Tool : null;

				PopupToolBase popupTool = tool as PopupToolBase;
				PopupMenuTool popupMenuTool = tool as PopupMenuTool;
				PopupControlContainerToolBase controlContainerTool = tool as PopupControlContainerToolBase;

				// While a control hosted in the active content has focus, every key yields None,
				// leaving it to that control.
				if (this.menuAgent.PopupControlContainerToolHasFocus)
				{
					collectionToFocus = null;

					actions.Clear();
					actions.Add(KeyAction.None);
					return actions;
				}

				if (this.collectionWithFocus == null)
					this.collectionWithFocus = menuItems;

				collectionToFocus = this.collectionWithFocus;

				switch (keyCode)
				{
					case ARROW_UP:
					case ARROW_DOWN:
						// Ctrl with Up or Down adds nothing, so it ends as None.
						if (controlKey == false)
						{
							bool isUpArrow = keyCode == ARROW_UP;
							actions.Add(isUpArrow ? KeyAction.PreviousTool : KeyAction.NextTool);
						}
						break;

					case TAB:
						// Ctrl+Tab and Ctrl+Shift+Tab always return to the top-level navigation
						// items and step next or previous there, where movement wraps at both
						// ends.
						if (controlKey)
						{
							collectionToFocus = menuItems;
							actions.Add(KeyAction.FocusCollection);
							actions.Add(shiftKey ? KeyAction.PreviousTool : KeyAction.NextTool);
						}
						else if (shiftKey && this.collectionWithFocus == menuItems)
						{
							// Shift+Tab from the top level moves into the open content. The last
							// MenuInfoList entry is the innermost opened menu. A popup menu there
							// gets its items focused, a container tool gets its control focused,
							// and anything else becomes NoOp so the key is still consumed.
							bool shouldFocusControl = false;

							BackStageManager backStageManager = this.menuAgent.ApplicationMenu2010.BackStageManager;
							List<BackStageManager.MenuInfo> menuInfoList = backStageManager != null ? backStageManager.MenuInfoList : null;

							if (menuInfoList != null && menuInfoList.Count > 0)
							{
								BackStageManager.MenuInfo currentMenu = menuInfoList[menuInfoList.Count - 1];
								PopupControlContainerToolBase containerTool = currentMenu.Tool as PopupControlContainerToolBase;
								PopupMenuTool tempPopupMenuTool = currentMenu.Tool as PopupMenuTool;

								if (containerTool != null || tempPopupMenuTool != null)
								{
									// A null collection tells FocusLeafContentArea to focus the
									// container tool's control rather than a menu collection.
									collectionToFocus = tempPopupMenuTool != null
										? tempPopupMenuTool.MenuAgent.MenuItems
										: null;

									shouldFocusControl = true;
								}
							}

							actions.Add(shouldFocusControl
								? KeyAction.FocusLeafContentArea
								: KeyAction.NoOp);
						}
						else if (this.collectionWithFocus != null)
						{
							// Tab on a popup tool: Shift+Tab moves focus to the parent collection,
							// where its remembered item stays focused, and plain Tab behaves like
							// the Right arrow and enters the popup.
							if (tool is PopupToolBase)
							{
								if (shiftKey)
								{
									collectionToFocus = this.GetParentCollection(this.collectionWithFocus);
									actions.Add(KeyAction.FocusCollection);
								}
								else
								{
									actions = this.GetActions(ARROW_RIGHT, false, false, out collectionToFocus);
								}
							}
							else
							{
								// On a non-popup item, Shift+Tab on the first activatable item
								// moves up to the parent collection. It activates that
								// collection's remembered item, or its last item when none is
								// remembered. Otherwise Tab and Shift+Tab act as Down and Up.
								if (shiftKey)
								{
									List<MenuItemBase> list = this.GetListWithFocus(this.collectionWithFocus);
									// Index is -1 when the list is null or the item is not in it,
									// and only index 0 triggers the move to the parent.
									int index = list != null ? list.IndexOf(menuItem) : -1;

									if (index == 0)
									{
										collectionToFocus = this.GetParentCollection(this.collectionWithFocus);
										actions.Add(KeyAction.FocusCollection);

										MenuItemBase parentMenuItem = this.GetToolWithFocus(collectionToFocus);
										actions.Add(parentMenuItem == null
											? KeyAction.LastTool
											: KeyAction.ActivateTool);

										break;
									}
								}

								// The recursive call writes its out value straight into
								// collectionWithFocus. That value is the same collection already
								// held there, because the arrow cases leave collectionToFocus
								// unchanged.
								actions = this.GetActions(shiftKey ? ARROW_UP : ARROW_DOWN, false, false, out this.collectionWithFocus);
							}
						}
						break;

					case ARROW_RIGHT:
						// Right arrow enters a popup menu only when its tools collection exists
						// and is not empty. It focuses the menu's items and activates the
						// remembered item, or the first one. A container tool instead hands focus
						// to its control, with no collection focused.
						if (popupMenuTool != null && popupMenuTool.HasToolsCollectionBeenCreated && popupMenuTool.Tools.Count > 0)
						{
							collectionToFocus = popupMenuTool.MenuAgent.MenuItems;
							actions.Add(KeyAction.FocusCollection);

							MenuItemBase parentMenuItem = this.GetToolWithFocus(collectionToFocus);
							actions.Add(parentMenuItem == null
								? KeyAction.FirstTool
								: KeyAction.ActivateTool);
						}
						else if (controlContainerTool != null)
						{
							collectionToFocus = null;

							actions.Add(KeyAction.FocusControl);
						}
						break;

					case ENTER:
					case SPACE:
						// Enter or Space opens a popup tool exactly as the Right arrow does; any
						// other tool gets a ToolClick.
						if (popupTool != null)
							return this.GetActions(ARROW_RIGHT, false, false, out collectionToFocus);
						else
							actions.Add(KeyAction.ToolClick);
						break;

					// These keys and Left add no action and end as None, so the agent's base
					// navigation handles them.
					case Keys.PageUp:
					case Keys.PageDown:
					case Keys.End:
					case Keys.Home:
					case ARROW_LEFT:
						break;
				}

				if (actions.Count == 0)
					actions.Add(KeyAction.None);

				return actions;
			}

			/// <summary>
			/// A leading None means unhandled and returns false, and a leading NoOp means consumed
			/// and returns true. Otherwise every action runs in order against the same target
			/// collection, and the result is true whatever each action returns. For example,
			/// Ctrl+Tab runs FocusCollection and then NextTool.
			/// </summary>
			private bool PerformAction(List<KeyAction> actions, MenuItemsCollection collectionToFocus, bool isSimulation)
			{
				if (actions == null || actions.Count == 0 || actions[0] == KeyAction.None)
					return false;

				if (actions[0] == KeyAction.NoOp)
					return true;

				foreach (KeyAction action in actions)
					this.PerformAction(action, collectionToFocus, isSimulation);

				return true;
			}

			/// <summary>
			/// Runs one action, possibly by recursing into ActivateTool, OpenActiveContentTool or
			/// LastTool; each processed action repaints the application menu.
			/// </summary>
			private bool PerformAction(KeyAction action, MenuItemsCollection collectionToFocus, bool isSimulation)
			{
				bool processed = false;

				NavigationMenu navMenu = this.NavigationMenu;

				switch (action)
				{
					case KeyAction.None:
						processed = true;
						break;

					case KeyAction.FocusCollection:
						this.collectionWithFocus = collectionToFocus;
						processed = true;
						break;

					case KeyAction.FocusControl:
						// The item is read before the collection is switched, so the control to
						// focus comes from the item that had focus, and collectionWithFocus then
						// becomes the target, which is null on the Right arrow path.
						MenuItemBase menuItem = this.GetToolWithFocus(this.collectionWithFocus);
						PopupControlContainerToolBase controlContainerTool = menuItem != null ? menuItem.Tool as PopupControlContainerToolBase : null;
						this.collectionWithFocus = collectionToFocus;

						Control control = controlContainerTool != null ? controlContainerTool.Control : null;
						FocusControl(control);

						processed = true;
						break;

					case KeyAction.FirstTool:
					case KeyAction.LastTool:
						// First or Last picks from the activatable list, records the choice for
						// the current collection and activates it; nothing happens when that list
						// is empty.
						if (this.collectionWithFocus != null)
						{
							List<MenuItemBase> list = this.GetListWithFocus(this.collectionWithFocus);
							if (list != null && list.Count > 0)
							{
								bool isFirst = action == KeyAction.FirstTool;
								MenuItemBase newMenuItem = isFirst ? list[0] : list[list.Count - 1];

								this.SetToolWithFocus(newMenuItem, this.collectionWithFocus);
								this.PerformAction(KeyAction.ActivateTool, this.collectionWithFocus, isSimulation);
							}
						}
						break;

					case KeyAction.NextTool:
					case KeyAction.PreviousTool:
						{
							bool isPrev = action == KeyAction.PreviousTool;

							List<MenuItemBase> list = this.GetListWithFocus(this.collectionWithFocus);
							var count = list != null ? list.Count : 0;
							if (count > 0)
							{
								MenuItemBase menuItem2 = this.GetToolWithFocus(this.collectionWithFocus);
								// With nothing focused, the start index is -1 for Next and count
								// for Previous, so the first press lands on the first or last
								// item. For example, with count 4, Previous gives index 4 and
								// newIndex 3. At the top level, Next from 3 gives 4, which wraps
								// to 0. In submenus a move past either end is ignored but still
								// counts as processed.
								var index = menuItem2 != null ? list.IndexOf(menuItem2) : isPrev ? count : -1;
								var newIndex = isPrev ? index - 1 : index + 1;

								if (this.collectionWithFocus == navMenu.MenuItems)
								{
									if (newIndex >= count)
										newIndex = 0;
									else if (newIndex < 0)
										newIndex = count - 1;
								}

								if (newIndex >= 0 && newIndex < count)
								{
									this.SetToolWithFocus(list[newIndex], this.collectionWithFocus);
									this.PerformAction(KeyAction.ActivateTool, this.collectionWithFocus, isSimulation);
								}

								processed = true;
							}
							break;
						}
					case KeyAction.OpenActiveContentTool:
						if (this.collectionWithFocus != null)
						{
							// Pending Windows messages are pumped with Application.DoEvents only
							// for simulated input.
							if (isSimulation)
								System.Windows.Forms.Application.DoEvents();

							MenuItemBase menuItem2 = this.GetToolWithFocus(this.collectionWithFocus);
							PopupToolBase popupTool = menuItem2 != null ? menuItem2.Tool as PopupToolBase : null;

							// The popup opens only when it is enabled, not open and not opening,
							// and it is opened with the keyboard flag set.
							if (popupTool != null && CanOpen(popupTool))
							{
								this.OpenPopup(popupTool, true);
								processed = true;
							}
						}
						break;

					case KeyAction.ToolClick:
						MenuItemBase mi = this.GetToolWithFocus(this.collectionWithFocus);
						ToolBase t = mi != null ? mi.Tool : null;

						// Popup menu tools never click. The manager's ActiveTool is set first, and
						// the click goes ahead only if the tool really became active and is
						// visible. Tools that close the application menu have it closed before the
						// item's click is raised.
						if (GeneratesToolClick(t))
						{
							UltraToolbarsManager tbManager = navMenu.ToolbarsManager;

							if (tbManager != null)
							{
								tbManager.ActiveTool = t;

								if (t == tbManager.ActiveTool && t.VisibleResolved)
								{
									if (CloseOnToolClick(t))
										this.menuAgent.ApplicationMenu2010.CloseDropDown();

									mi.OnClick();
									processed = true;
								}
							}
						}
						break;

					case KeyAction.ActivateTool:
						if (isSimulation)
							System.Windows.Forms.Application.DoEvents();

						MenuItemBase menuItem3 = this.GetToolWithFocus(this.collectionWithFocus);
						ToolBase tool = menuItem3 != null ? menuItem3.Tool : null;
						PopupToolBase popupTool2 = tool as PopupToolBase;

						UltraToolbarsManager tbManager2 = this.NavigationMenu.ToolbarsManager;
						if (tbManager2 != null)
						{
							// Activation goes through the menu item when there is one; otherwise
							// ActiveTool is set directly, which at that point is null.
							if (menuItem3 != null)
								menuItem3.Activate();
							else
								tbManager2.ActiveTool = tool;
						}

						BackStageViewControl backStageViewControl = this.menuAgent.PopupControl as BackStageViewControl;
						backStageViewControl.BringIntoView(tool);

						// A popup tool that became the ActiveTool is then opened, so its content
						// shows. A non-popup tool that can edit enters edit mode.
						if (popupTool2 != null && tbManager2.ActiveTool == popupTool2)
						{
							this.PerformAction(KeyAction.OpenActiveContentTool, this.collectionWithFocus, isSimulation);
						}
						else if (popupTool2 == null && tool != null && tool.CanEnterEditMode)
						{
							tool.EnterEditMode(false);
						}

						processed = true;

						break;

					case KeyAction.FocusLeafContentArea:
						// With a collection, the submenu's items get focus and their last item is
						// activated. Without one, the innermost open container tool's control is
						// focused, but only when that tool has an owning menu.
						if (collectionToFocus != null)
						{
							this.collectionWithFocus = collectionToFocus;
							this.PerformAction(KeyAction.LastTool, this.collectionWithFocus, isSimulation);
						}
						else
						{
							BackStageManager backStageManager = this.menuAgent.ApplicationMenu2010.BackStageManager;
							List<BackStageManager.MenuInfo> menuInfoList = backStageManager != null ? backStageManager.MenuInfoList : null;

							if (menuInfoList != null && menuInfoList.Count > 0)
							{
								BackStageManager.MenuInfo currentMenu = menuInfoList[menuInfoList.Count - 1];
								PopupControlContainerToolBase containerTool = currentMenu.Tool as PopupControlContainerToolBase;

								if (containerTool != null && containerTool.OwningMenu != null)
								{
									FocusControl(containerTool.Control);
								}
							}
						}

						processed = true;
						break;

					default:
						processed = false;
						break;
				}

				if (processed)
					this.RefreshDisplay();

				return processed;
			}
			/// <summary>
			/// Parent of a submenu's collection: the top-level navigation items when the popup is
			/// owned by the navigation menu, or else its owning popup menu's items. It is null for
			/// a collection whose agent has no popup tool.
			/// </summary>
			private MenuItemsCollection GetParentCollection(MenuItemsCollection collectionWithFocus)
			{
				if (collectionWithFocus == null)
					return null;

				NavigationMenu navMenu = this.NavigationMenu;

				MenuItemsCollection collection = null;

				if (collectionWithFocus.MenuAgent.PopupTool != null)
				{
					PopupToolBase parentTool = collectionWithFocus.MenuAgent.PopupTool;

					if (parentTool.OwnerIsApplicationMenu2010NavigationMenu)
						collection = navMenu.MenuItems;
					else
					{
						PopupMenuTool owningMenu = parentTool.OwningMenu;
						MenuAgentBase menuAgent = owningMenu != null ? owningMenu.MenuAgent : null;

						collection = menuAgent != null ? menuAgent.MenuItems : null;
					}
				}

				return collection;
			}

			/// <summary>
			/// Collection that holds a tool: its owning popup menu's items, then the navigation
			/// menu's items, and otherwise null.
			/// </summary>
			private MenuItemsCollection GetParentCollection(ToolBase tool)
			{
				if (tool == null)
					return null;

				PopupMenuTool owningMenu = tool.OwningMenu;
				if (owningMenu != null)
					return owningMenu.MenuAgent.MenuItems;

				NavigationMenu navMenu = tool.OwningApplicationMenu2010NavigationMenu;
				if (navMenu != null)
					return navMenu.MenuItems;

				return null;
			}

			/// <summary>
			/// The keyboard flag is set only for the DropDown call and cleared in finally, even if
			/// DropDown throws. The result is whether the popup is open afterwards.
			/// </summary>
			private bool OpenPopup(PopupToolBase popup, bool byKeyboard)
			{
				if (popup == null)
					return false;

				try
				{
					if (byKeyboard)
						this.isOpeningPopupByKeyboard = true;

					popup.DropDown();
					return popup.IsOpen;
				}
				finally
				{
					if (byKeyboard)
						this.isOpeningPopupByKeyboard = false;
				}
			}

			/// <summary>
			/// Marks the application menu's UI element dirty so focus visuals are redrawn.
			/// </summary>
			private void RefreshDisplay()
			{
				ApplicationMenu2010 fileMenu = this.menuAgent.ApplicationMenu2010;

				fileMenu.DirtyUIElement();
			}

			#endregion // ProcessNavigationKey

			#region IsFocused

			/// <summary>
			/// True only when the focused item of the current collection wraps this tool; items
			/// remembered in other collections never count as focused.
			/// </summary>
			internal bool IsFocused(ToolBase tool)
			{
				if (tool == null ||
					this.collectionWithFocus == null ||
					this.toolWithFocus == null)
				{
					return false;
				}

				MenuItemBase menuItemWithFocus = null;
				this.toolWithFocus.TryGetValue(this.collectionWithFocus, out menuItemWithFocus);

				return menuItemWithFocus != null && menuItemWithFocus.Tool == tool;
			}

			/// <summary>
			/// Same test as above, comparing the menu item itself rather than its tool.
			/// </summary>
			internal bool IsFocused(MenuItemBase tool)
			{
				if (tool == null ||
					this.collectionWithFocus == null ||
					this.toolWithFocus == null)
				{
					return false;
				}

				MenuItemBase menuItemWithFocus = null;
				this.toolWithFocus.TryGetValue(this.collectionWithFocus, out menuItemWithFocus);

				return tool == menuItemWithFocus;
			}

			#endregion // IsFocused

			#region ShouldDrawFocused
			/// <summary>
			/// The focus rectangle shows only for the focused item and only while the last action
			/// was keyboard navigation.
			/// </summary>
			internal bool ShouldDrawFocused(ToolBase tool)
			{
				if (this.IsFocused(tool) == false)
					return false;

				return this.lastUIAction == UIActionNotification.UIAction.SetFocusRect;
			}

			internal bool ShouldDrawFocused(MenuItemBase tool)
			{
				if (this.IsFocused(tool) == false)
					return false;

				return this.lastUIAction == UIActionNotification.UIAction.SetFocusRect;
			}
			#endregion // ShouldDrawFocused

			#region Event Handlers

			private void OnAfterApplicationMenu2010Displayed(object sender, EventArgs e)
			{
				this.SetInitialFocus(sender as UltraToolbarsManager);
			}

			private void OnPopupDropDown(UltraToolbarsManager sender, PopupToolBase popupTool)
			{
				if (this.isOpeningPopupByKeyboard == false)
					this.SyncFocus(popupTool, true, true);
			}

			/// <summary>
			/// Focus follows a content tool opened by anything other than this manager's keyboard
			/// path, and the focus rectangle is hidden.
			/// </summary>
			private void OnActiveContentToolOpened(BackStageManager sender, PopupToolBase popupTool)
			{
				if (popupTool != null && this.isOpeningPopupByKeyboard == false)
					this.SyncFocus(popupTool, true, true);
			}

			/// <summary>
			/// Focus follows a content tool clicked while already open; the focus rectangle is
			/// kept.
			/// </summary>
			private void OnActiveContentToolClickedWhileOpen(BackStageManager sender, PopupToolBase popupTool)
			{
				if (popupTool != null)
					this.SyncFocus(popupTool, false, false);
			}

			/// <summary>
			/// Does nothing while the application menu is closed. Otherwise it switches to the
			/// tool's parent collection, records the tool's item there and activates it, which can
			/// open the popup. When the item cannot be found, SetToolWithFocus refuses and the
			/// previous focus is activated instead.
			/// </summary>
			private void SyncFocus(ToolBase tool, bool isOpening, bool removeFocusRect)
			{
				ApplicationMenu2010 fileMenu = this.menuAgent.ApplicationMenu2010;

				if (fileMenu.IsOpen == false)
					return;

				PopupToolBase popup = tool as PopupToolBase;
				MenuItemsCollection collection = this.GetParentCollection(tool);

				if (this.collectionWithFocus != collection)
					this.PerformAction(KeyAction.FocusCollection, collection, false);

				MenuAgentBase menuAgent = this.collectionWithFocus != null ? this.collectionWithFocus.MenuAgent : null;
				MenuItemBase menuItem = menuAgent != null ? menuAgent.GetMenuItemFromTool(tool) : null;

				MenuItemBase menuItemWithFocus = this.GetToolWithFocus(this.collectionWithFocus);

				if (menuItemWithFocus != menuItem)
					this.SetToolWithFocus(menuItem, this.collectionWithFocus);

				this.PerformAction(KeyAction.ActivateTool, this.collectionWithFocus, false);

				if (removeFocusRect)
					this.lastUIAction = UIActionNotification.UIAction.None;
			}
			#endregion // Event Handlers

			#region Dispose

			/// <summary>
			/// Clears all focus state and unsubscribes; method-group delegates compare equal to the
			/// ones added, so the removal matches.
			/// </summary>
			internal void Dispose()
			{
				this.collectionWithFocus = null;
				this.toolWithFocus = null;
				this.listWithFocus = null;

				UltraToolbarsManager tbManager = this.menuAgent.ToolbarsManager;

				ApplicationMenu2010 appMenu = this.menuAgent.ApplicationMenu2010;
				BackStageManager backStageManager = appMenu != null && appMenu.HasBackStageManager ? appMenu.BackStageManager : null;
				if (backStageManager != null)
				{
					backStageManager.ActiveContentToolOpened -= this.OnActiveContentToolOpened;
					backStageManager.ActiveContentToolClickedWhileOpen -= this.OnActiveContentToolClickedWhileOpen;
				}

				if (tbManager != null)
					tbManager.AfterApplicationMenu2010Displayed -= this.OnAfterApplicationMenu2010Displayed;
			}

			#endregion // Dispose

			#region Static Utility Methods

			/// <summary>
			/// Tools that are not popups cannot open.
			/// </summary>
			internal static bool CanOpen(ToolBase tool)
			{
				return CanOpen(tool as PopupToolBase);
			}

			/// <summary>
			/// A popup can open only when it is enabled, not open and not already opening.
			/// </summary>
			internal static bool CanOpen(PopupToolBase popupTool)
			{
				return popupTool != null &&
					popupTool.EnabledResolved &&
					popupTool.IsOpen == false &&
					popupTool.IsOpening == false;
			}

			/// <summary>
			/// The tool form uses the tool's resolved enabled and visible state; the menu item form
			/// uses the item's own Enabled and CanActivate.
			/// </summary>
			internal static bool CanActivate(ToolBase tool)
			{
				return tool != null &&
					tool.EnabledResolved &&
					tool.VisibleResolved &&
					tool.CanActivate;
			}

			internal static bool CanActivate(MenuItemBase menuItem)
			{
				return menuItem != null && menuItem.Enabled && menuItem.CanActivate;
			}

			/// <summary>
			/// Every tool except a PopupMenuTool generates a click, including other popup kinds
			/// such as container tools.
			/// </summary>
			internal static bool GeneratesToolClick(ToolBase tool)
			{
				return tool != null && (tool is PopupMenuTool) == false;
			}

			/// <summary>
			/// Popup tools never close the application menu on click, whatever their setting.
			/// </summary>
			internal static bool CloseOnToolClick(ToolBase tool)
			{
				return tool != null &&
					tool.ClosesApplicationMenuOnToolClick &&
					(tool is PopupToolBase) == false;
			}

			/// <summary>
			/// Returns false for a null or unfocusable control; otherwise it returns whether the
			/// control actually has focus after the attempt.
			/// </summary>
			private static bool FocusControl(Control control)
			{
				if (control == null || control.CanFocus == false)
					return false;

				ToolbarsManagerUtilities.FocusControl(control);

				return control.Focused;
			}

			#endregion // Static Utility Methods

			#endregion // Methods
		}

		#endregion // KeyboardNavigationManager

		#region Member Variables

		/// <summary>
		/// Last preferred size computed in GetPopupControl.
		/// </summary>
		private Size preferredSize;
		private Rectangle fileMenuButtonRect;
		/// <summary>
		/// Container size and minimum size saved when the menu opens and restored in
		/// PerformUpdatesAfterDropDownClose.
		/// </summary>
		private Size originalSizeOfContainer;
		/// <summary>
		/// Container size after the form's minimum size was raised; the original size is restored
		/// only if the size still equals this.
		/// </summary>
		private Size autoSizedContainerSize;
		private Size originalMinSizeOfContainer;
		/// <summary>
		/// Tab that was selected before opening; selection is cleared while open.
		/// </summary>
		private ITabItem lastSelectedTab;
		private KeyboardNavigationManager keyNavigationManager;
		private bool isCalculatingDropDownSize = false;
		/// <summary>
		/// Control sizes recorded elsewhere through InitialControlsSize and put back when the popup
		/// closes.
		/// </summary>
		private IDictionary<Control, Size> initialControlsSize;
		/// <summary>
		/// Preferred size returned when there is no container or toolbars manager.
		/// </summary>
		private Size MIN_BACKSTAGE_CONTAINER_SIZE = new Size(500, 400);

		#endregion Member Variables

		#region Constructor

		internal BackStageMenuAgent( ApplicationMenu2010 fileMenu )
			: base( fileMenu ) { }

		#endregion Constructor

		#region Base Class Overrides

		#region CreateUIAutomationStub

		protected override MenuAgentBaseUiaProviderStub CreateUIAutomationStub()
		{
			return new BackStageMenuAgentUiaProviderStub(this);
		}

		#endregion // CreateUIAutomationStub

		#region CalculateRequiredDropDownSize

		/// <summary>
		/// Computes a size that fills the container below the ribbon tab row; the min,
		/// preferred-min and max outputs are always zero. For example, a 1000x700 client area with
		/// the tab area ending at 120 and a border of 4 gives 992x576. RibbonSimplified uses a
		/// border of 1 and gives 998x579.
		/// </summary>
		internal override void CalculateRequiredDropDownSize( out Size minSize, out Size preferredMinSize, out Size preferredSize, out Size maxSize ) 
		{
			// get our container control
			Control container = this.ContainerControl;

			preferredSize = this.MIN_BACKSTAGE_CONTAINER_SIZE;
			maxSize = preferredMinSize = minSize = new Size(0, 0);

			if (container == null)
				return;

			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
			if ( toolbarsManager == null )
				return;

			Size backStageMinSize = this.MIN_BACKSTAGE_CONTAINER_SIZE;
			bool isForm = false;

			if ( container is Form ) 
			{
				if ( toolbarsManager.IsDesignMode == false ) 
				{
					// we only want to do this for a backstageview in a form
					ApplicationMenu2010 fileMenu = this.ApplicationMenu2010;
					if ( fileMenu != null )
						backStageMinSize = fileMenu.MinimumFormSize;

					isForm = ( (Form)container ).WindowState == FormWindowState.Maximized;
				}
			}

			Ribbon ribbon = this.FileMenu.Ribbon;

			// The previous flag value is restored in finally, so nested calls keep the outer value
			// and an exception cannot leave it set while the ribbon is re-laid out.
			bool prevIsCalculatingDropDownSize = this.isCalculatingDropDownSize;
			try
			{
				this.isCalculatingDropDownSize = true;

				UIElement ribbonUIElement = ribbon.UIElement;
				// Forces the ribbon's child elements to be rebuilt so the tab area rectangle read
				// next is current.
				ribbonUIElement.DirtyChildElements();
				ribbonUIElement.VerifyChildElements();

				UIElement tabItemAreaUIElement = ribbon.GetRibbonElement(typeof(RibbonTabItemAreaUIElement)) as RibbonTabItemAreaUIElement;
				Rectangle tabItemElementRectRelativeToContainer = Rectangle.Empty;
				if (tabItemAreaUIElement != null)
				{
					tabItemElementRectRelativeToContainer = GetElementRectRelativeToContainer(tabItemAreaUIElement, container);
				}
				else
				{
					// Without a tab item area, the tab row is taken from the ribbon area, moved
					// down by the caption height and given the tab item area height.
					UIElement captionAreaUIElement = ribbon.GetRibbonElement(typeof(RibbonAreaUIElement));
					if (captionAreaUIElement != null) 
					{
						tabItemElementRectRelativeToContainer = captionAreaUIElement.Rect;
						tabItemElementRectRelativeToContainer.Height = ribbon.Metrics.TabItemAreaElementHeight;
						tabItemElementRectRelativeToContainer.Y += ribbon.Metrics.CaptionAreaHeight;
					}
				}

				// The same border is taken off the bottom once and off the width twice, left and
				// right.
				int shrinkHeightBy = toolbarsManager.StyleResolved == ToolbarStyle.RibbonSimplified ? 1 : toolbarsManager.RoundedFormBorderWidth;  
				Size containerClientSize = container.ClientSize;
				int maxHeight = containerClientSize.Height - tabItemElementRectRelativeToContainer.Bottom - shrinkHeightBy;

				Size containerClientSizeTick = container.ClientSize;
				int maxWidth = containerClientSizeTick.Width - (shrinkHeightBy * 2);

				preferredSize = new Size(maxWidth, maxHeight);
			}
			finally
			{
				this.isCalculatingDropDownSize = prevIsCalculatingDropDownSize;
			}
		}

		#endregion CalculateRequiredDropDownSize

		#region CancelPendingSubmenuDropDowns
		internal override void CancelPendingSubmenuDropDowns()
		{
			// Cancels pending submenu drop-downs among the navigation menu's items.
			MenuAgentBase.CancelPendingDropDowns(this.ApplicationMenu2010.NavigationMenu.MenuItems);
		}
		#endregion //CancelPendingSubmenuDropDowns

		#region ContainsTool
		internal override bool ContainsTool( ToolBase tool )
		{
			if ( tool == null )
				return false;

			// do we have a tool that lives inside the backstageview's navigation bar?
			return tool.OwnerIsApplicationMenu2010NavigationMenu;
		}

		#endregion ContainsTool

		#region DropDown

		internal override void DropDown( Rectangle fileMenuButtonRect )
		{
			// A normal drop-down always resets the active content tool to its default.
			this.DropDown(fileMenuButtonRect, true);
		}

		internal void DropDown(Rectangle fileMenuButtonRect, bool resetActiveContentTool)
		{
			this.fileMenuButtonRect = fileMenuButtonRect;

			// Calling this while open or opening closes the menu instead, so it acts as a toggle.
			if ( this.IsOpen || this.IsOpening ) 
			{
				CloseDropDown( false );
				return;
			}

			// get our container control
			Control container = this.ContainerControl;
			if ( container == null )
				return;

			Ribbon ribbon = this.FileMenu.Ribbon;

			Control ribbonContainer = ribbon.RibbonContainer;

			// we need the ribbon's container to be able to 'place' the dropdown
			if ( ribbonContainer == null )
				return;

			PopupToolBase prevActiveContentTool = null;
			NavigationMenu navMenu = this.ApplicationMenu2010.NavigationMenu;
			if (navMenu != null)
			{
				// The default content tool is assigned before the previous one is captured, so the
				// event reports the default.
				if (resetActiveContentTool)
					this.ApplicationMenu2010.BackStageManager.AssignDefaultContentTool();

				prevActiveContentTool = navMenu.ActiveContentTool;
			}
			// Handlers can cancel the display or choose another active content tool, which is
			// applied only when it changed and a navigation menu exists.
			BeforeApplicationMenu2010DisplayedEventArgs e = new BeforeApplicationMenu2010DisplayedEventArgs(prevActiveContentTool);
			// avoid null reference exception - don't fire event if the 
			// toolbarsmanager is null
			if (this.ToolbarsManager != null)
				this.ToolbarsManager.FireEvent(ToolbarEventIds.BeforeApplicationMenu2010Displayed, e);

			if (e.Cancel)
				return;

			if (e.ActiveContentTool != prevActiveContentTool && navMenu != null)
				navMenu.ActiveContentTool = e.ActiveContentTool;

			// before we can show the dropdown, we need to update the contents
			this.ApplicationMenu2010.RefreshDropDownContents();

			// deactivate the 'activeTab'
			this.lastSelectedTab = ribbon.TabManager.SelectedTabItem;
			ribbon.TabManager.SelectedTabItem = null;

			if (ribbon.IsAutoHidePopupOpen)
				ribbon.AutoHideMenuAgent.CloseDropDown(false);

			// At run time the view becomes a child control of the container, anchored on all four
			// sides so it resizes with it; at design time it is shown as a positioned drop-down
			// below the file menu button instead.
			if (this.ToolbarsManager.IsDesignMode == false)
			{
				// we want to grow the container to fit the full width so that the 'panel' displayed does
				// not get semi-clipped
				this.originalSizeOfContainer = container.Size;
				this.originalMinSizeOfContainer = container.MinimumSize;

				// Setting a Form's MinimumSize above its current size enlarges the form;
				// autoSizedContainerSize records the size after that. For example, an 800x600 form
				// with a 1000x700 minimum becomes 1000x700, and it returns to 800x600 on close
				// only if still 1000x700.
				if (container is Form && this.ApplicationMenu2010 != null)
					container.MinimumSize = this.ApplicationMenu2010.MinimumFormSize;

				this.autoSizedContainerSize = container.Size;

				BackStageManager backstageManager = this.ApplicationMenu2010.BackStageManager;
				backstageManager.FireBeforeDropDownEvents(navMenu.ActiveContentTool);

				// Set the dropdown location below the ribbon.
				int tabItemAreaBottom = fileMenuButtonRect.Bottom;
				UIElement tabItemAreaUIElement = ribbon.GetRibbonElement(typeof(RibbonTabItemAreaUIElement));
				if (tabItemAreaUIElement != null)
				{
					// The view starts at the bottom of the tab item area; in compact mode it uses
					// the tab area's top plus the tab item area height.
					tabItemAreaBottom = GetElementRectRelativeToContainer(tabItemAreaUIElement, container).Bottom;
				}
				else
				{
					tabItemAreaUIElement = ribbon.GetRibbonElement(typeof(RibbonTabAreaUIElement));
					if (tabItemAreaUIElement != null)
					{
						// handle compact displaymode
						tabItemAreaBottom = GetElementRectRelativeToContainer(tabItemAreaUIElement, container).Top + ribbon.Metrics.TabItemAreaElementHeight;
					}
				}

				// The left offset matches the border removed from the width in
				// CalculateRequiredDropDownSize: the rounded border width, or 1 for
				// RibbonSimplified.
				int formBorders = this.ToolbarsManager.RoundedFormBorderWidth;
				if (ribbon.ToolbarsManager.StyleResolved == ToolbarStyle.RibbonSimplified)
					formBorders = 1;

				Point location = new Point(formBorders, tabItemAreaBottom);
				// Creates a new view each time, already sized by CalculateRequiredDropDownSize.
				PopupControlBase popupControl = this.GetPopupControl();
				popupControl.Location = location;
				popupControl.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;

				// PopupControl is assigned before the control is added; IsOpen becomes true once
				// the container's Controls contains it.
				this.PopupControl = popupControl;

				// notify the popup manager
				this.ToolbarsManager.PopupManager.PopupOpened(this, null);

				// show the dropdown
				container.Controls.Add(popupControl);
				popupControl.BringToFront();

				backstageManager.FireAfterDropDownEvents(navMenu.ActiveContentTool);

				// also invalidate the ribbonUIElement when we've completed the dropdown is showing
				ribbon.UIElement.DirtyChildElements(true);
			}
			else
			{
				// figure out the dropdown location
				Rectangle screenRect = ribbonContainer.RectangleToScreen(fileMenuButtonRect);
				Point screenLocation = new Point(screenRect.Left, screenRect.Bottom);

				ToolbarStyle resolvedStyle = this.ToolbarsManager.StyleResolved;
				if (resolvedStyle == ToolbarStyle.Office2010 || 
					resolvedStyle == ToolbarStyle.Office2013 || 
					resolvedStyle==ToolbarStyle.RibbonSimplified)
				{
					// the height shouldn't matter. make it small since we're going to
					// assume its just a line
					screenRect.Size = new Size(screenRect.Width, Math.Max(0, screenRect.Height));

					if (resolvedStyle == ToolbarStyle.Office2013)
						screenLocation.X -= ApplicationMenu2010.FileMenuButtonOffsetFromLeftBorder;
				}
				else
				{
					// offset the drop down location
					Point offset = this.ApplicationMenu2010.OffsetFromButton;
					// Other styles offset by OffsetFromButton and extend the rectangle by that
					// offset plus the tab item area height.
					screenLocation.Offset(offset.X, offset.Y);

					screenRect.Size = new Size(screenRect.Width, Math.Max(0, screenRect.Height + offset.Y + ribbon.Metrics.TabItemAreaElementHeight));
				}

				this.DropDown(container, screenLocation, screenRect, DropDownPosition.TopLeft, false, true, false, !this.ToolbarsManager.Customizing);

				// Mark the ribbon element dirty so the application menu will be updated
				if (this.ApplicationMenu2010.DisplayStyleResolved == ApplicationMenu2010DisplayStyle.Office2013)
				{
					UIElement ribbonElement = ribbon.UIElement;
					if (ribbonElement != null)
					{
						ribbonElement.DirtyChildElements();
						ribbonElement.VerifyChildElements();
					}
				}
			}

			// Raised in both modes after showing; the keyboard manager's handler for it resets
			// initial focus.
			if (this.ToolbarsManager != null)
				this.ToolbarsManager.FireEvent(ToolbarEventIds.AfterApplicationMenu2010Displayed, EventArgs.Empty);
		}

		#endregion DropDown

		#region DropDownBorderStyle
		internal override UIElementBorderStyle DropDownBorderStyle
		{
			get { return UIElementBorderStyle.None; }
		}
		#endregion //DropDownBorderStyle

		#region GetImageBaseSize

		protected internal override Size GetImageBaseSize(object context)
		{
			// The navigation menu's large-image setting chooses between the manager's large and
			// small resolved image sizes.
			bool useLargeImages = this.ApplicationMenu2010.NavigationMenu.SettingsResolved.UseLargeImagesResolved;

			if (useLargeImages == false)
				return this.ApplicationMenu2010.Ribbon.ToolbarsManager.ImageSizeSmallResolved;

			return this.ApplicationMenu2010.Ribbon.ToolbarsManager.ImageSizeLargeResolved;
		}

		#endregion // GetImageBaseSize

		#region GetMenuItems

		internal override MenuItemsCollection GetMenuItems( object context )
		{
			return this.MenuItems;
		}

		#endregion GetMenuItems

		#region GetPopupControl

		protected internal override PopupControlBase GetPopupControl()
		{
			BackStageViewControl control = BackStageViewControl.Create( this );

			// Calculate preferred size
			Size minSize, maxSize, preferredMinSize;
			// Writes the preferred size straight into the preferredSize field.
			this.CalculateRequiredDropDownSize(out minSize, out preferredMinSize, out this.preferredSize, out maxSize);

			// Apply preferred size
			control.Size = this.preferredSize;

			return control;
		}

		#endregion GetPopupControl

		#region GetWidthConstraint
		internal override int GetWidthConstraint(object context)
		{
			return this.ApplicationMenu2010.NavigationMenu.MaxWidthResolved;
		}
		#endregion //GetWidthConstraint

		#region HasMenuItems
		internal override bool HasMenuItems( object context )
		{
			return this.MenuItems.Count > 0;
		}

		#endregion HasMenuItems

		#region IncludePaddingAroundMenuItems

		internal override bool IncludePaddingAroundMenuItems { get { return true; } }

		#endregion IncludePaddingAroundMenuItems

		#region IsOpen

		internal override bool IsOpen
		{
			get
			{
				// At design time the base state is used; at run time open means the container's
				// Controls contains the current popup control.
				if (this.ToolbarsManager.IsDesignMode)
				{
					return base.IsOpen;
				}

				Control containerControl = this.ContainerControl;
				return containerControl != null && this.PopupControl != null &&
					containerControl.Controls.Contains(this.PopupControl);
			}
		}

		#endregion // IsOpen

		#region OkToDropDown

		/// <summary>
		/// Drop-down is allowed only when there are menu items.
		/// </summary>
		protected internal override bool OkToDropDown { get { return this.MenuItems.Count > 0; } }

		#endregion OkToDropDown

		#region OnDispose

		protected override void OnDispose()
		{
			// Checks the field rather than KeyNavigationManager so disposal never creates a
			// manager.
			if ( this.keyNavigationManager != null )
			{
				this.keyNavigationManager.Dispose();
			}

			this.lastSelectedTab = null;

			base.OnDispose();
		}

		#endregion OnDispose

		#region OnMenuItemActivated

		protected internal override void OnMenuItemActivated(MenuItemBase item)
		{
			base.OnMenuItemActivated(item);

			NavigationMenu navMenu = this.ApplicationMenu2010.NavigationMenu;
			// The navigation menu is made the tool owner with capture, and it is assigned only
			// when it differs.
			if (this.ToolbarsManager.ToolOwnerWithCapture != navMenu)
				this.ToolbarsManager.ToolOwnerWithCapture = navMenu;
		}

		#endregion // OnMenuItemActivated

		#region OnPopupClosing

		/// <summary>
		/// Returning true cancels the close. When validation on close is enabled, a failed
		/// ValidateChildren on the popup's container control cancels it. A SecurityException is
		/// ignored and the close continues, and then the before-closed event may cancel it.
		/// </summary>
		protected internal override bool OnPopupClosing() 
		{
			if (this.ApplicationMenu2010.CausesValidationOnClose)
			{
				Control containingControl = this.PopupControl;
				if (containingControl.IsHandleCreated && containingControl.IsDisposed == false)
				{
					try
					{
						// In this case, the ContainerControl is the BackStageView itself, so ValidateChildren would always fail.
						ContainerControl containerControl = this.PopupControl.GetContainerControl() as ContainerControl;
						if (containerControl != null && containerControl.ValidateChildren() == false)
							return true;
					}
					catch (SecurityException)
					{

					}
				}
			}

			BeforeApplicationMenu2010ClosedEventArgs dArgs = new BeforeApplicationMenu2010ClosedEventArgs();

			// avoid null reference exception - don't fire event if the 
			// toolbarsmanager is null
			if (this.ToolbarsManager != null)
				this.ToolbarsManager.FireEvent(ToolbarEventIds.BeforeApplicationMenu2010Closed, dArgs);

			return dArgs.Cancel;
		}

		#endregion OnPopupClosing

		#region OnPopupClosed

		protected internal override void OnPopupClosed(object sender, EventArgs e)
		{
			ApplicationMenu2010 fileMenu = this.ApplicationMenu2010;
			Ribbon ribbon = fileMenu != null ? fileMenu.Ribbon : null;
			RibbonItem itemWithFocus = ribbon != null ? ribbon.ItemWithFocus : null;

			// Re-select the first visible tab
			if ( itemWithFocus != null && itemWithFocus.ItemType == RibbonItemType.ApplicationMenu ) 
			{
				// When ribbon focus was on the application menu, it moves to the first visible
				// tab, or to null when no tab is visible.
				IList tabs = ribbon.Tabs.VisibleTabs;

				RibbonItem item = null;

				if ( tabs.Count > 0 ) 
					item = new RibbonItem( RibbonItemType.TabItem, tabs[0] );

				ribbon.SetItemWithFocus( item );
			}

			this.ApplicationMenu2010.BackStageManager.FireCloseUpEvents( this.ApplicationMenu2010.NavigationMenu.ActiveContentTool );

			if ( this.FileMenu.Ribbon != null &&
				 this.FileMenu.Ribbon.UIElement != null)
				 this.FileMenu.Ribbon.UIElement.DirtyChildElements(true);

			if (this.ToolbarsManager != null && 
				 this.ToolbarsManager.DockWithinContainer != null)
				 this.ToolbarsManager.DockWithinContainer.Update();

			// restore the sizes of the controls that were resized while the dropdown was open
			if (this.initialControlsSize != null && this.initialControlsSize.Count > 0)
			{
				// Iterates a snapshot of the keys, puts each recorded size back, and then clears
				// the map so the next open records fresh sizes.
				foreach (Control control in this.initialControlsSize.Keys.ToList())
					control.Size = this.initialControlsSize[control];

				this.initialControlsSize.Clear();
			}

			// avoid null reference exception - don't fire event if the 
			// toolbarsmanager is null
			if (this.ToolbarsManager != null)
				this.ToolbarsManager.FireEvent(ToolbarEventIds.AfterApplicationMenu2010Closed, EventArgs.Empty);

			base.OnPopupClosed(sender, e);
		}

		#endregion OnPopupClosed

		#region PerformUpdatesAfterDropDownClose
		/// <summary>
		/// The minimum size is always restored, but the size only if it still equals the auto-sized
		/// size, so a user resize while open is kept. The remembered tab is reselected only if none
		/// is selected.
		/// </summary>
		internal override void PerformUpdatesAfterDropDownClose()
		{
			UltraToolbarsManager tm = this.ToolbarsManager;
			Control containerControl = null;
			if (tm != null)
				containerControl = tm.DockWithinContainer;
			if (containerControl != null && tm.IsDesignMode == false)
			{
				containerControl.MinimumSize = this.originalMinSizeOfContainer;
				if (containerControl.Size == this.autoSizedContainerSize)
					containerControl.Size = this.originalSizeOfContainer;
			}

			Ribbon ribbon = this.FileMenu.Ribbon;

			if (ribbon.TabManager.SelectedTabItem == null)
				ribbon.TabManager.SelectedTabItem = this.lastSelectedTab;
		}
		#endregion //PerformUpdatesAfterDropDownClose

		#region ProcessMnemonic

		protected internal override bool ProcessMnemonic(char charCode)
		{
			return base.ProcessMnemonic(charCode);
		}

		#endregion // ProcessMnemonic

		#region ProcessNavigationKey

		protected internal override bool ProcessNavigationKey(Keys keyCode)
		{
			// The keyboard manager goes first. An unhandled key while a hosted control has focus
			// returns false without base handling; other unhandled keys go to the base.
			bool processed = this.KeyNavigationManager.ProcessNavigationKey(keyCode);

			if (processed == false && this.PopupControlContainerToolHasFocus)
				return false;

			return processed ? processed : base.ProcessNavigationKey(keyCode);
		}

		#endregion // ProcessNavigationKey

		#region ResolveMenuAppearance

		/// <summary>
		/// Separator colors fill only properties that were requested and not explicitly set, and
		/// each filled flag is cleared so later resolution skips it. Office2010 uses an elliptical
		/// gradient to transparent, and Office2013 a flat look.
		/// </summary>
		protected internal override void ResolveMenuAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, object context )
		{
			// Resolve the separator appearance
			if ( context is PopupMenuSeparatorItemUIElement )
			{
				switch ( this.ApplicationMenu2010.DisplayStyleResolved )
				{
					case ApplicationMenu2010DisplayStyle.Office2010:
						if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor &&
							appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) == false )
						{
							appearance.BackColor = Office2010ColorTable.Colors.ApplicationMenu2010MenuSeparatorBackColor;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}
						if ( ( requestedProps & AppearancePropFlags.ForeColor ) == AppearancePropFlags.ForeColor &&
							appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) == false )
						{
							appearance.ForeColor = Office2010ColorTable.Colors.ApplicationMenu2010MenuSeparatorForeColor;
							requestedProps &= ~AppearancePropFlags.ForeColor;
						}
						if ( ( requestedProps & AppearancePropFlags.BackColor2 ) == AppearancePropFlags.BackColor2 &&
							appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) == false )
						{
							appearance.BackColor2 = Color.Transparent;
							requestedProps &= ~AppearancePropFlags.BackColor2;
						}
						if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) == AppearancePropFlags.BackGradientStyle &&
							appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) == false )
						{
							appearance.BackGradientStyle = GradientStyle.Elliptical;
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
						break;

					case ApplicationMenu2010DisplayStyle.Office2013:
						if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor &&
							appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) == false )
						{
							appearance.BackColor = Office2013ColorTable.Colors.ApplicationMenu2010MenuSeparatorBackColor;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}
						if ( ( requestedProps & AppearancePropFlags.ForeColor ) == AppearancePropFlags.ForeColor &&
							appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) == false )
						{
							appearance.ForeColor = Office2013ColorTable.Colors.ApplicationMenu2010MenuSeparatorForeColor;
							requestedProps &= ~AppearancePropFlags.ForeColor;
						}
						if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) == AppearancePropFlags.BackGradientStyle &&
							appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) == false )
						{
							appearance.BackGradientStyle = GradientStyle.None;
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
						break;
				}
			}
		}

		#endregion // ResolveMenuAppearance

		#region ShowDropShadows
		protected override bool ShowDropShadows { get { return false; } }
		#endregion //ShowDropShadows

		#region ShouldShowImages

		protected internal override bool ShouldShowImages(object context)
		{
			// Never show images for separator items
			if (context is PopupMenuSeparatorItemUIElement)
				return false;

			// Images follow the navigation menu's resolved ShowIconArea setting.
			return this.ApplicationMenu2010.NavigationMenu.SettingsResolved.ShowIconAreaResolved;
		}

		#endregion ShouldShowImages

		#region ShouldHandleNavigationKey

		internal override bool ShouldHandleNavigationKey(Keys keyCode)
		{
			// Returns false while a hosted content control has focus, leaving navigation keys to
			// that control.
			if (this.PopupControlContainerToolHasFocus)
				return false;

			return base.ShouldHandleNavigationKey(keyCode);
		}

		#endregion // ShouldHandleNavigationKey

		#endregion Base Class Overrides

		#region Properties

		#region ContainerControl

		private Control ContainerControl
		{
			get
			{
				UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

				Control container = null;

				// The container is the toolbars manager's DockWithinContainer, or null without a
				// manager.
				if (toolbarsManager != null)
					container = toolbarsManager.DockWithinContainer;

				return container;
			}
		}

		#endregion // ContainerControl

		#region ApplicationMenu2010

		internal ApplicationMenu2010 ApplicationMenu2010
		{
			get { return this.FileMenu as ApplicationMenu2010; }
		}

		#endregion // ApplicationMenu2010

		#region IsCalculatingDropDownSize

		internal bool IsCalculatingDropDownSize
		{
			get { return this.isCalculatingDropDownSize; }
		}

		#endregion IsCalculatingDropDownSize

		#region KeyNavigationManager

		internal KeyboardNavigationManager KeyNavigationManager
		{
			get
			{
				if (this.keyNavigationManager == null)
				{
					this.keyNavigationManager = new KeyboardNavigationManager(this);
				}

				return this.keyNavigationManager;
			}
		}

		internal bool HasKeyNavigationManager
		{
			get { return this.keyNavigationManager != null; }
		}

		/// <summary>
		/// Checks the active content tool when it is a container tool, otherwise the innermost menu
		/// in MenuInfoList. It is true when that tool's control or any of its children has focus.
		/// </summary>
		internal bool PopupControlContainerToolHasFocus
		{
			get
			{
				ApplicationMenu2010 appMenu = this.ApplicationMenu2010;
				BackStageManager backstageManager = appMenu != null ? appMenu.BackStageManager : null;
				PopupControlContainerTool activeTool = null;

				if (backstageManager != null)
				{
					activeTool = backstageManager.ActiveContentTool as PopupControlContainerTool;

					if (activeTool == null && backstageManager.HasMenuInfoList)
					{
						List<BackStageManager.MenuInfo> menuInfoList = backstageManager.MenuInfoList;

						if (0 < menuInfoList.Count)
							activeTool = menuInfoList[menuInfoList.Count - 1].Tool as PopupControlContainerTool;
					}
				}

				Control control = activeTool != null ? activeTool.Control : null;

				if (control == null)
					return false;

				return control.ContainsFocus;
			}
		}

		#endregion // KeyNavigationManager

		#region InitialControlsSize

		/// <summary>
		/// Created on first access so callers can record control sizes before they change.
		/// </summary>
		internal IDictionary<Control, Size> InitialControlsSize
		{
			get
			{
				if (this.initialControlsSize == null)
					this.initialControlsSize = new Dictionary<Control, Size>();

				return this.initialControlsSize;
			}
		}

		#endregion // InitialControlsSize

		#endregion Properties

		#region Methods

		#region Private Methods

		#region GetElementRectRelativeToContainer

		/// <summary>
		/// Maps an element's rectangle to container client coordinates through screen coordinates.
		/// When the rectangle's Y is 0, it adds a caption height estimated from the container. For
		/// example, an 816x639 form with an 800x600 display rectangle gives heightOfMenuBar 8 and a
		/// caption of 639 - 600 - 8 = 31.
		/// </summary>
		private static Rectangle GetElementRectRelativeToContainer(UIElement element, Control container)
		{
			Rectangle rectToAdjust = element.Rect;

			if (rectToAdjust.Y == 0)
			{
				// Since the element is invisible on caption bar display styles, we need to adjust the rect a bit
				int heightOfMenuBar = (container.Width - container.DisplayRectangle.Width) / 2;

				int heightOfCaptionBar = container.Height - container.DisplayRectangle.Height - heightOfMenuBar;
				rectToAdjust.Y += heightOfCaptionBar;
			}

			Rectangle relativeRect = element.Control.RectangleToScreen(rectToAdjust);
			return container.RectangleToClient(relativeRect);
		}

		#endregion // GetElementRectRelativeToContainer

		#region DrawSeparator

		/// <summary>
		/// Returns true when it drew the separator. Office2010 paints background phases as a
		/// gradient from BackColor2 at the edges to BackColor at the center, and foreground phases
		/// as a line fading in and out. The halves overlap by one pixel; a width of 101 gives a
		/// left half of 50 and a right half of 51 starting at 49. Office2013 fills one solid line
		/// in AfterDrawForeground only.
		/// </summary>
		internal bool DrawSeparator(ref UIElementDrawParams drawParams, Rectangle rect, DrawPhase phase)
		{
			bool handled = false;

			switch (this.ApplicationMenu2010.DisplayStyleResolved)
			{
				case ApplicationMenu2010DisplayStyle.Office2010:
					switch (phase)
					{
						case DrawPhase.AfterDrawBackColor:
						case DrawPhase.BeforeDrawImageBackground:
						{
							handled = true;

							// The background band is lowered and shortened by 2 pixels.
							rect.Y += 2;
							rect.Height -= 2;

							Rectangle leftRect = rect;
							leftRect.Width = rect.Width / 2;

							Rectangle rightRect = rect;
							rightRect.X = leftRect.Right - 1;
							rightRect.Width = rect.Width - leftRect.Width;

							using (LinearGradientBrush leftBrush = new LinearGradientBrush(leftRect, drawParams.AppearanceData.BackColor2, drawParams.AppearanceData.BackColor, LinearGradientMode.Horizontal))
								drawParams.Graphics.FillRectangle(leftBrush, leftRect);

							using (LinearGradientBrush rightBrush = new LinearGradientBrush(rightRect, drawParams.AppearanceData.BackColor, drawParams.AppearanceData.BackColor2, LinearGradientMode.Horizontal))
								drawParams.Graphics.FillRectangle(rightBrush, rightRect);

							break;
						}
						case DrawPhase.AfterDrawForeground:
						case DrawPhase.BeforeDrawChildElements:
						{
							handled = true;

							// The line is moved down 1 pixel and its height reduced by 2.
							rect.Y += 1;
							rect.Height -= 2;

							Rectangle lineLeft = rect;
							lineLeft.Width = rect.Width / 2;

							Rectangle lineRight = rect;
							lineRight.X = lineLeft.Right - 1;
							lineRight.Width = rect.Width - lineLeft.Width;

							using (LinearGradientBrush l = new LinearGradientBrush(lineLeft, Color.Transparent, drawParams.AppearanceData.ForeColor, LinearGradientMode.Horizontal))
								drawParams.Graphics.FillRectangle(l, lineLeft);
							using (LinearGradientBrush r = new LinearGradientBrush(lineRight, drawParams.AppearanceData.ForeColor, Color.Transparent, LinearGradientMode.Horizontal))
								drawParams.Graphics.FillRectangle(r, lineRight);

							break;
						}
					}
					break;

				case ApplicationMenu2010DisplayStyle.Office2013:
					if (phase == DrawPhase.AfterDrawForeground)
					{
						handled = true;

						rect.Y += 1;
						rect.Height -= 2;

						// Office2013 draws the separator as a flat rectangle in the foreground
						// color.
						using (SolidBrush b = new SolidBrush(drawParams.AppearanceData.ForeColor))
							drawParams.Graphics.FillRectangle(b, rect);
					}
					break;
			}

			return handled;
		}

		#endregion // DrawSeparator

		#endregion Private Methods

		#endregion Methods
	}
	#endregion BackStageMenuAgent Class
}
