using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using Infragistics.Win.WelviLia.Internal;

namespace Infragistics.Win.WelviLia
{
	/// <summary>
	/// Controls a pop-up or layout-based menu.
	/// </summary>
	public class ContextMenuManager : ContextMenuItemBase
	{
		#region Non-Public Members

		private readonly ContextMenuStrip contextMenu;
		private MenuStyle style = MenuStyle.OfficeXP;
		internal const string CONTEXTMENUITEM_SEPARATOR_TEXT = "-";
		private ImageList imageList;
		private RightToLeft rightToLeft;
		private bool showShortcuts;
		private bool touchMetricsEnabled;
		/// <summary>
		/// Nullable, so a null zoom factor can be stored; it starts at 1.0.
		/// </summary>
		private float? zoomFactor = 1.0F;

		// These values are used to interrogate a context menu for if it is a specialized one created by the
		// designer for a WF ToolBar (Divider property) or WF Control (ContextMenu property).
		private static bool? windowsFormsContextMenuExists;
		/// <summary>
		/// Resolves to null when the loaded Windows Forms assembly has no ToolBar type;
		/// IsWindowsFormsToolBar checks for that.
		/// </summary>
		private static Type windowsFormsToolbarType = Type.GetType("System.Windows.Forms.ToolBar, " + typeof(Control).Assembly.FullName);

		private DefaultableBoolean highlightDisableItems;

		internal static readonly Size ImageSizeDefault = new Size(16, 16);
		private Size imageSize = ImageSizeDefault;

		private ContextMenuManagerToolStripRenderer toolStripRenderer;

		#endregion Non-Public Members

		#region Constructor

		/// <summary>
		/// Initializes a new ContextMenuManager instance.
		/// </summary>
		public ContextMenuManager()
        {
            // The strip must exist before any hook or renderer call below, since they all touch
            // it.
            contextMenu = new ContextMenuStrip();
			
			// The Closed handler is attached here and again on the first Collapse subscriber, but
			// it is never attached more than once; it stays attached until dispose, so OnCollapse
			// overrides run without subscribers.
			this.HookCollapseEvent(true);
			// Opening must always be hooked, because OnPopup cancels showing an empty menu.
			this.HookPopupEvent(true);

			// initialize the toolstrip renderer we use with this context menu
			this.ToolStripRenderer.Style = this.Style;
			// The renderer is created lazily by the property, so its style is set before it is
			// handed to the strip.
			this.contextMenu.Renderer = this.ToolStripRenderer;
		}
		#endregion //Constructor

		#region Collapse

		private void OnCollapse()
		{
			this.OnCollapse(EventArgs.Empty);
		}

		/// <summary>
		/// Occurs when the ContextMenuManager collapses.
		/// </summary>
		protected virtual void OnCollapse(EventArgs e)
		{
			if (this.collapseEventHandler != null)
			{
				this.collapseEventHandler(this, e);
			}
		}

		private void OnCollapse(object sender, EventArgs e)
		{
			this.OnCollapse();
		}

		private EventHandler collapseEventHandler;

		///<summary>
		///Occurs when the ContextMenuManager collapses.
		///</summary>
		public event EventHandler Collapse
		{
			add
			{
				if (null == this.collapseEventHandler)
				{
					this.HookCollapseEvent(true);
				}

				this.collapseEventHandler += value;
			}
			remove
			{
				this.collapseEventHandler -= value;
			}
		}

		#endregion Collapse 

		#region ResolveOwnerStyledMenuAppearance

		internal void OnResolveOwnerStyledMenuAppearance(object sender, IGMenuResolveAppearanceEventArgs e)
		{
			if (this.ResolveOwnerStyledMenuAppearanceEventHandler != null)
			{
				this.ResolveOwnerStyledMenuAppearanceEventHandler(this, e);
			}
		}

		private EventHandler<IGMenuResolveAppearanceEventArgs> ResolveOwnerStyledMenuAppearanceEventHandler;

		/// <summary>
		/// This event is fired when a UIElement needs to resolve its Appearance property. It is simply an event forwarded form the underlying OwnerStyledMenuAppearance.
		/// </summary>
		public event EventHandler<IGMenuResolveAppearanceEventArgs> ResolveOwnerStyledMenuAppearance
		{
			add
			{
				if (null == this.ResolveOwnerStyledMenuAppearanceEventHandler)
				{
					this.HookResolveOwnerStyledMenuAppearanceEvent(true);
				}

				this.ResolveOwnerStyledMenuAppearanceEventHandler += value;
			}
			remove
			{
				this.ResolveOwnerStyledMenuAppearanceEventHandler -= value;

				if (null == this.ResolveOwnerStyledMenuAppearanceEventHandler)
				{
					this.HookResolveOwnerStyledMenuAppearanceEvent(false);
				}
			}
		}		

		#endregion ResolveOwnerStyledMenuAppearance

		#region ResolveOwnerStyledMenuItemAppearance

		private void OnResolveOwnerStyledMenuItemAppearance(object sender, IGMenuItemResolveAppearanceEventArgs e)
		{
			if (this.ResolveOwnerStyledMenuItemAppearanceEventHandler != null)
			{
				this.ResolveOwnerStyledMenuItemAppearanceEventHandler(sender, e);
			}
		}

		private EventHandler<IGMenuItemResolveAppearanceEventArgs> ResolveOwnerStyledMenuItemAppearanceEventHandler;

		/// <summary>
		/// This event is fired when a UIElement needs to resolve its Appearance property. It is simply an event forwarded form the underlying OwnerStyledMenuItemAppearance.
		/// </summary>
		public event EventHandler<IGMenuItemResolveAppearanceEventArgs> ResolveOwnerStyledMenuItemAppearance
		{
			add
			{
				if (null == this.ResolveOwnerStyledMenuItemAppearanceEventHandler)
				{
					this.HookResolveOwnerStyledMenuItemAppearanceEvent(true);
				}

				this.ResolveOwnerStyledMenuItemAppearanceEventHandler += value;
			}
			remove
			{
				this.ResolveOwnerStyledMenuItemAppearanceEventHandler -= value;

				if (null == this.ResolveOwnerStyledMenuItemAppearanceEventHandler)
				{
					this.HookResolveOwnerStyledMenuItemAppearanceEvent(false);
				}
			}
		}

		#endregion ResolveOwnerStyledMenuItemAppearance

		/// <summary>
		/// Returns the <see cref="ContextMenuManager"/> instance. (Overrides 
		/// <see cref="ContextMenuItemBase.Manager"/>.)
		/// </summary>
		public override ContextMenuManager Manager { get { return this; } }

		internal ContextMenuManagerToolStripRenderer ToolStripRenderer
		{
			get
			{
				if (null == this.toolStripRenderer)
					this.toolStripRenderer = new ContextMenuManagerToolStripRenderer(this);

				return this.toolStripRenderer;
			}
		}

		internal override ToolStripItemCollection ViewItems { get { return this.contextMenu.Items; } }

		internal static MenuStyle DisplayStyleToMenuStyle(EmbeddableElementDisplayStyle displayStyle)
		{
			switch (displayStyle)
			{
				// Unknown values fall back to System, the same result as Default.
				default:
				case EmbeddableElementDisplayStyle.Default:
					return MenuStyle.System;
				case EmbeddableElementDisplayStyle.Office2000:
					return MenuStyle.Office2000;
				case EmbeddableElementDisplayStyle.Office2003:
					return MenuStyle.Office2003;
				case EmbeddableElementDisplayStyle.Office2007:
					return MenuStyle.Office2007;
				case EmbeddableElementDisplayStyle.OfficeXP:
					return MenuStyle.OfficeXP;
				case EmbeddableElementDisplayStyle.Standard:
					return MenuStyle.Standard;
				case EmbeddableElementDisplayStyle.VisualStudio2005:
					return MenuStyle.VisualStudio2005;
				case EmbeddableElementDisplayStyle.WindowsVista:
					return MenuStyle.WindowsVistaToolbar;
				case EmbeddableElementDisplayStyle.ScenicRibbon:
					return MenuStyle.ScenicRibbon;
				case EmbeddableElementDisplayStyle.Office2010:
					return MenuStyle.Office2010;
				case EmbeddableElementDisplayStyle.Office2013:
					return MenuStyle.Office2013;
			}
		}

		internal AppearanceData FireResolveOwnerStyledMenuAppearanceEvent()
		{
			IGMenuResolveAppearanceEventArgs resolveAppearanceArgs = new IGMenuResolveAppearanceEventArgs();
			this.OnResolveOwnerStyledMenuAppearance(this, resolveAppearanceArgs);

			return resolveAppearanceArgs.Appearance;
		}

		internal AppearanceData FireResolveOwnerStyledMenuItemAppearanceEvent(ToolStripItemRenderEventArgs args, ContextMenuItem item, ref UIElementBorderStyle borderStyle)
		{
			IGMenuItemResolveAppearanceEventArgs e = new IGMenuItemResolveAppearanceEventArgs(args, item);
			this.OnResolveOwnerStyledMenuItemAppearance(this, e);
			// The menu-level handlers get the same args after the item-level ones, so they can
			// override what the item handlers set.
			this.OnResolveOwnerStyledMenuAppearance(this, e);
			borderStyle = e.BorderStyle;
			return e.Appearance;
		}

		internal static ContextMenuItem GetContextMenuItemFromToolStripItem(ToolStripItem item)
		{
			IProvideContextMenuItem provider = item as IProvideContextMenuItem;
			return (provider == null) ? null : provider.ContextMenuItem;
		}

		internal Image GetImage(ToolStripItem item)
		{
			// An image set directly on the item takes precedence over the ImageList.
			if (item.Image != null)
				return item.Image;

			ImageList imageList = this.ImageList;
			if (imageList != null)
			{
				int imageIndex = item.ImageIndex;
				// An out-of-range or negative index yields no image rather than throwing.
				if (imageIndex >= 0 && imageIndex < imageList.Images.Count)
					return imageList.Images[imageIndex];
			}

			return null;
		}

		internal static int GetItemIndex(ToolStripItem item)
		{
			int idx = -1;
			if (item is IProvideContextMenuItem)
			{
				ContextMenuItem gmi = GetContextMenuItemFromToolStripItem(item);
				// An item with no owner or parent collection reports -1, the same value IndexOf
				// gives when an item is not found.
				if (gmi.Owner == null)
					return -1;

				ContextMenuItemCollection gmic = gmi.ParentCollection;
				if (gmic == null)
					return -1;

				idx = gmic.IndexOf(gmi);
			}
			else
			{
				ToolStrip parent = item.GetCurrentParent();
				idx = parent.Items.IndexOf(item);
			}
			return idx;
		}

		internal static bool GetMakeTransparent(ToolStripItem item)
		{
			ContextMenuItem gmi = GetContextMenuItemFromToolStripItem(item);
			// Items that are not ContextMenuItems default to transparent images.
			return (gmi == null) ? true : gmi.MakeImageTransparent;
		}

		internal static string GetShortcutKeyDisplayString(ToolStripItem item)
		{
			ToolStripMenuItem tsmi = item as ToolStripMenuItem;
			if (tsmi == null)
				return null;

			string keyDisplayString = tsmi.ShortcutKeyDisplayString;
			if (!string.IsNullOrEmpty(keyDisplayString))
				return keyDisplayString;

			Keys shortcutKeys = tsmi.ShortcutKeys;
			// No shortcut gives an empty string, while a non-menu item gives null.
			if (shortcutKeys == Keys.None)
				return string.Empty;

			return TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString(shortcutKeys);
		}


		private static object GetWindowsFormsContextMenu(Control control)
		{
			// Older Control types may lack the ContextMenu property, so reflection is attempted
			// only when the property is known to exist.
			if (!ContextMenuManager.WindowsFormsContextMenuExists)
				return null;
			Type t = control.GetType();
			PropertyInfo info = t.GetProperty("ContextMenu");
			object menu = info.GetValue(control, null);
			return menu;
		}

		internal void HookCollapseEvent(bool hook)
		{
			if (hook)
			{
				this.contextMenu.Closed -= new ToolStripDropDownClosedEventHandler(this.OnCollapse);
				this.contextMenu.Closed += new ToolStripDropDownClosedEventHandler(this.OnCollapse);
			}
			else
				this.contextMenu.Closed -= new ToolStripDropDownClosedEventHandler(this.OnCollapse);
		}

		internal override void HookPopupEvent(bool hook)
		{
			if (hook)
				this.contextMenu.Opening += new CancelEventHandler(this.OnPopup);
			else
				this.contextMenu.Opening -= new CancelEventHandler(this.OnPopup);
		}

		internal void HookResolveOwnerStyledMenuAppearanceEvent(bool hook)
		{
			//nothing to do here anymore since ContextMenuManager just forwards it raw - value only HAS to be in the args
		}

		internal void HookResolveOwnerStyledMenuItemAppearanceEvent(bool hook)
		{
		}

		internal static bool IsItemChecked(ToolStripItem item)
		{
			ToolStripMenuItem tsmi = item as ToolStripMenuItem;
			if (tsmi == null)
				return false;

			return tsmi.Checked;
		}

		/// <summary>
		/// Causes the <see cref="ContextMenuItem"/> to dispose itself and release managed resources. (Overrides 
		/// <see cref="ContextMenuItemBase.OnDispose"/>.)
		/// </summary>
		protected override void OnDispose()
		{
			this.HookCollapseEvent(false);
			this.HookPopupEvent(false);

			base.OnDispose();
		}

		private void OnPopup(object sender, CancelEventArgs e)
		{
			this.OnPopup();

			// Cancelling when there are no items keeps an empty popup from appearing.
			if (this.ViewItems.Count > 0)
				e.Cancel = false;
			else
				e.Cancel = true;
		}

		private static bool WindowsFormsContextMenuExists
		{
			get
			{
				// Reflection runs once and the result is cached in a static field shared by all
				// instances.
				if (!ContextMenuManager.windowsFormsContextMenuExists.HasValue)
				{
					Type type = typeof(Control);
					PropertyInfo info = type.GetProperty("ContextMenu");
					ContextMenuManager.windowsFormsContextMenuExists = new Nullable<bool>(info != null);
				}
				return ContextMenuManager.windowsFormsContextMenuExists.Value;
			}
		}

		/// <summary>
		/// Returns the underlying ContextMenu instance.
		/// </summary>
        public ContextMenuStrip ContextMenu
        {
			get { return this.contextMenu; }
		}

		/// <summary>
		/// Applies the ContextMenuManager to the specified control.
		/// </summary>
		public void ApplyToControl(Control control)
        {
			ContextMenuManager.ApplyToControl(control, this.contextMenu);
		}

		/// <summary>
		/// Applies the specified ContextMenu to the control to show the same menu when any location in the control
		/// is right clicked.
		/// </summary>
		/// <param name="control">Control to get the new ContextMenu</param>
		/// <param name="contextMenu">ContextMenu to assign to the control</param>
		public static void ApplyToControl(Control control, ContextMenuStrip contextMenu)
        {
            control.ContextMenuStrip = contextMenu;
		}

		/// <summary>
		/// Assigns an empty System.Windows.Forms.ContextMenu to the control if the framework version supports it.
		/// </summary>
		/// <param name="control"></param>
		public static void AssignEmptyWindowsFormsContextMenu(Control control)
		{
			if (!ContextMenuManager.WindowsFormsContextMenuExists)
				return;

			try
			{
				Type controlType = control.GetType();
				PropertyInfo info = controlType.GetProperty("ContextMenu");
				// The instance is created from the property type, so no compile-time reference to
				// the older menu type is needed.
				object menu = Activator.CreateInstance(info.PropertyType);
				info.SetValue(control, menu, null);
			}
			catch (System.Reflection.TargetInvocationException)
			{
				// if the activator fails then ignore any exception
				ContextMenuManager.windowsFormsContextMenuExists = new Nullable<bool>(false);
			}
		}

		/// <summary>
		/// Clears the System.Windows.Forms.ContextMenu property on the specified Control
		/// </summary>
		/// <param name="control"></param>
		public static void ClearWindowsFormsContextMenu(Control control)
		{
			if (!ContextMenuManager.WindowsFormsContextMenuExists)
				return;

			Type controlType = control.GetType();
			PropertyInfo info = controlType.GetProperty("ContextMenu");
			info.SetValue(control, null, null);
		}

		/// <summary>
		/// Creates a ContextMenuItem separator.
		/// </summary>
		/// <returns>A new separator.</returns>
		public static ContextMenuItem CreateSeparator()
		{
			ContextMenuItem item = new ContextMenuItem(null, true);
			return item;
		}

		/// <summary>
		/// Returns the ContextMenu that will be displayed when the control is right clicked.
		/// </summary>
		public static ContextMenuStrip GetContextMenu(Control control)
		{
			return control.ContextMenuStrip;
		}

		internal static Keys GetShortcutKeys(Shortcut shortCut)
		{
			bool alt = false;
			bool ctrl = false;
			bool shift = false;
			string name = shortCut.ToString();
			string strJustKey;
			// Prefix order matters: "CtrlShift" must be tested before "Ctrl". Names beginning with
			// "Alt" are all treated as Alt alone.
			if (name.StartsWith("Alt"))
			{
				alt = true;
				strJustKey = name.Substring("Alt".Length);
			}
			else if (name.StartsWith("CtrlShift"))
			{
				ctrl = true;
				shift = true;
				strJustKey = name.Substring("CtrlShift".Length);
			}
			else if (name.StartsWith("Shift"))
			{
				shift = true;
				strJustKey = name.Substring("Shift".Length);
			}
			else if (name.StartsWith("Ctrl"))
			{
				ctrl = true;
				strJustKey = name.Substring("Ctrl".Length);
			}
			else
				strJustKey = name;

			switch (strJustKey)
			{
				case "0":
				case "1":
				case "2":
				case "3":
				case "4":
				case "5":
				case "6":
				case "7":
				case "8":
				case "9":
					// Digit keys are named D0 to D9 in Keys, so "Ctrl5" becomes "D5" before
					// parsing.
					strJustKey = string.Format("D{0}", strJustKey);
					break;
			}

			// Parse the Key enum, stripping out the function and modifier
			Keys key;
			bool parsed = Enum.TryParse<Keys>(strJustKey, out key);

			// Shortcut names that differ from Keys names are mapped by hand; any other unparsed
			// name gives Keys.None.
			if (!parsed)
				switch (strJustKey)
				{
					case "Bksp":
						key = Keys.Back;
						break;
					case "DownArrow":
						key = Keys.Down;
						break;
					case "LeftArrow":
						key = Keys.Left;
						break;
					case "RightArrow":
						key = Keys.Right;
						break;
					case "UpArrow":
						key = Keys.Up;
						break;
					case "Del":
						key = Keys.Delete;
						break;
					case "Ins":
						key = Keys.Insert;
						break;
					default:
						return Keys.None;
				}

			// Modifier flags are ORed on only after the base key has been resolved.
			if (alt)
				key |= Keys.Alt;
			if (shift)
				key |= Keys.Shift;
			if (ctrl)
				key |= Keys.Control;

			return key;
		}

		private static ToolStripDropDownDirection GetToolStripDropDownDirection(LeftRightAlignment leftRightAlignment)
		{
			// Any value other than Left opens to the right.
			if (leftRightAlignment == LeftRightAlignment.Left)
				return ToolStripDropDownDirection.Left;
			
			return ToolStripDropDownDirection.Right;
		}

		/// <summary>
		/// Returns true if a Windows Forms ContextMenu has been applied to this control.
		/// </summary>
		/// <param name="control"></param>
		/// <returns></returns>
		public static bool HasWindowsFormsContextMenu(Control control)
		{
			object menu = GetWindowsFormsContextMenu(control);
			return (menu != null);
		}

		/// <summary>
		/// Determines if the given form has a menu.
		/// </summary>
		/// <param name="form"></param>
		/// <returns></returns>
		public static bool HasWindowsFormsMainMenu(Form form)
		{
			Type t = typeof(Form);
			PropertyInfo pi = t.GetProperty("Menu");
			if (null == pi)
				return false;

			object val = pi.GetValue(form, null);
			if (val == null)
				return false;

			// MenuItems and Count are read by reflection because the menu type is known only at
			// run time.
			pi = val.GetType().GetProperty("MenuItems");
			object coll = pi.GetValue(val, null);
			PropertyInfo countPropert = coll.GetType().GetProperty("Count");
			int count = (int)countPropert.GetValue(coll, null);
			return count > 0;
		}

		/// <summary>
		/// Returns true if the control is a ToolBar providing a MenuStyle.
		/// </summary>
		/// <param name="control"></param>
		/// <returns></returns>
		public static bool IsWindowsFormsToolBar(Control control)
		{
			if (null == ContextMenuManager.windowsFormsToolbarType)
				return false;
			return ContextMenuManager.windowsFormsToolbarType.IsInstanceOfType(control);
		}

		/// <summary>
		/// Removes this ContextMenu from the specified control if the ContextMenu is currently applied.
		/// </summary>
		/// <param name="control"></param>
		public void RemoveFromControlIfNeeded(Control control)
		{
			if (control.ContextMenuStrip == this.contextMenu)
                control.ContextMenuStrip = null;
				
		}

		/// <summary>
		/// Shows the ContextMenu on the specified Control at the specified location.
		/// </summary>
		/// <param name="control">Control owning this ContextMenu</param>
		/// <param name="position">Location</param>
		public void Show(Control control, Point position)
		{
			// Plain Show opens child menus to the right.
			show(control, position, LeftRightAlignment.Right);
		}

		/// <summary>
		/// Shows the ContextMenu on the specified Control at the specified location.
		/// </summary>
		/// <param name="control">Control owning this ContextMenu</param>
		/// <param name="position">Location</param>
		/// <param name="leftRightAlignment">Specifies what side of the popup element should the child popup element be shown</param>
		public void Show(Control control, Point position, LeftRightAlignment leftRightAlignment)
		{
			show(control, position, leftRightAlignment);
		}

		private void show(Control control, Point position, LeftRightAlignment leftRightAlignment)
		{

			//Info: Ok, here is something to note, normally ToolStrip Show event allows you to set the owner control, position, ANd pass in a ToolStripDropDownDirection.
			//However, what it does not allow you to specify, is what positioning rule the direction should follow (for example should it follow FixedSize rule or a resizable rule).

			ToolStripDropDownDirection dropDirection = GetToolStripDropDownDirection(leftRightAlignment);
			this.contextMenu.Show(control, position, dropDirection);
		}

		/// <summary>
		/// Shows the Windows Forms ContextMenu applied to the control, if any, at the specified client location.
		/// </summary>
		/// <param name="control">Control that has the Windows Forms ContextMenu</param>
		/// <param name="clientPos">Location in client coordinates</param>
		/// <returns>True if a Windows Forms ContextMenu was shown.</returns>
		public static bool ShowWindowsFormsContextMenu(Control control, Point clientPos)
		{
			if (!ContextMenuManager.WindowsFormsContextMenuExists)
				return false;

			object menu = GetWindowsFormsContextMenu(control);
			if (menu != null)
			{
				// Show is looked up by its (Control, Point) signature on the older menu type.
				MethodInfo showMethod = menu.GetType().GetMethod("Show", new Type[] { typeof(Control), typeof(Point) });
				showMethod.Invoke(menu, new object[] { control, clientPos });
				return true;
			}

			return false;
		}

		/// <summary>
		/// Toggles the Divider property of a Windows Forms ToolBar and restores its original value.
		/// </summary>
		/// <param name="control">The ToolBar control</param>
		public static void ToggleDividerProperty(Control control)
		{
			// This uses windowsFormsToolbarType without the null check that IsWindowsFormsToolBar
			// makes.
			PropertyInfo info = ContextMenuManager.windowsFormsToolbarType.GetProperty("Divider");
			if (null != info)
			{
				bool divider = (bool)info.GetValue(control, null);
				// Setting the opposite value and then the original one makes the ToolBar process
				// the property change twice, and it ends at its starting value.
				info.SetValue(control, !divider, null);
				info.SetValue(control, divider, null);
			}
		}

		/// <summary>
		/// Gets or sets whether to highlight disabled items.
		/// </summary>
		public DefaultableBoolean HighlightDisableItems
		{
			get
			{
				return this.highlightDisableItems;
			}
			set
			{
				this.highlightDisableItems = value;
			}
		}


		/// <summary>
		/// This property return the value that will be used for determining if the highlight will
		/// be enabled for disabled items.
		/// </summary>
		public DefaultableBoolean HighlightDisableItemsResolved
		{
			get
			{
				// An explicit True or False wins; Default resolves from Style, so that Office-like
				// styles do not highlight disabled items.
				if (this.highlightDisableItems != DefaultableBoolean.Default)
					return this.highlightDisableItems;

				switch (this.Style)
				{
					case MenuStyle.Office2000:
					case MenuStyle.OfficeXP:
					case MenuStyle.Office2007:
					case MenuStyle.Office2010:
					case MenuStyle.Office2013:
					case MenuStyle.ScenicRibbon:
						return DefaultableBoolean.False;
					default:
						return DefaultableBoolean.True;
				}
			}
		}

		/// <summary>
		/// Gets or sets the ImageList used with the ContextMenu.
		/// </summary>
		public ImageList ImageList
		{
			get
			{
				return this.imageList;
			}
			set
			{
				this.imageList = value;
				// Kept in step with the strip so its items can look up images by index.
				this.contextMenu.ImageList = value;
			}
		}

		/// <summary>
		/// Gets or sets the size of items' images.
		/// </summary>
		public System.Drawing.Size ImageSize
		{
			get
			{
				return this.imageSize;
			}
			set
			{
				if (value == this.imageSize)
				{
					return;
				}

				// Verify the new value.
				if (this.imageSize.Width < 0 || this.imageSize.Height < 0)
				{
					throw new ArgumentOutOfRangeException("Width and Height must be at least 0.");
				}

				this.imageSize = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating to which the flow of text in various visual elements
		/// within this ContextMenuManager is controlled.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property specifies the option to control the flow of text in various visual elements within
		/// this ContextMenuManager instance.
		/// </p>
		/// </remarks>
		/// <exception cref="System.ComponentModel.InvalidEnumArgumentException">The value assigned is not one of the <see cref="System.Windows.Forms.RightToLeft"/> values.</exception>
		/// <seealso cref="System.Windows.Forms.RightToLeft"/>
		/// <seealso cref="ContextMenuItem.RightToLeft"/>
		public virtual RightToLeft RightToLeft
		{
			get { return this.rightToLeft; }
			set
			{
				if (this.rightToLeft == value)
					return;

				// Throws when the value is not a defined RightToLeft member; an equal value
				// returns before the check.
				Utilities.VerifyEnumIsValid(value, "RightToLeft");

				this.rightToLeft = value;
			}
		}

		/// <summary>
		/// Gets or sets the appearence of the ContextMenu
		/// </summary>
		public MenuStyle Style
		{
			get { return this.style; }
			set
			{
				this.style = value;
				// The renderer style is updated along with the field so that drawing follows the
				// new style.
				this.ToolStripRenderer.Style = this.Style;
			}
		}

		/// <summary>
		/// Returns true if the item is RightToLeft.
		/// </summary>
		public bool IsRightToLeft { get { return this.RightToLeft == RightToLeft.Yes; } }

		/// <summary>
		/// Gets or sets whether to show shortcut keys within the ContextMenu.
		/// </summary>
		public bool ShowShortcuts
		{
			get{ return this.showShortcuts; }
			set
			{
				this.showShortcuts = value;
			}
		}

		/// <summary>
		/// Gets the object that has the ContextMenu assigned to it.
		/// </summary>
		public Control SourceControl
		{
			get { return this.contextMenu.SourceControl; }
		}

		/// <summary>
		/// Gets or sets whether to enable touch support within the ContextMenu.
		/// </summary>
		public bool TouchMetricsEnabled
		{
			get
			{
				return this.touchMetricsEnabled;
			}
			set
			{
                this.touchMetricsEnabled = value;
			}
		}

		/// <summary>
		/// Gets / sets the additional zoom factor to be used when displaying the ContextMenuManager
		/// in an in-place control that is zoomed.
		/// </summary>
		public float? ZoomFactor
		{
			get
			{
				return this.zoomFactor;
			}

			set
			{
				this.zoomFactor = value;
			}
		}
	}
}
