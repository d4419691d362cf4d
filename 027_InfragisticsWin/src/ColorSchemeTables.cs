using System;
using System.Drawing;
using Microsoft.Win32;

namespace Infragistics.Win
{
	/// <summary>The colour schemes of the Office 2007 look (the values start at 1: they index the scheme colour arrays from 1).</summary>
	public enum Office2007ColorScheme
	{
		/// <summary>Blue</summary>
		Blue = 1,
		/// <summary>Silver</summary>
		Silver = 2,
		/// <summary>Black</summary>
		Black = 3,
	}

	/// <summary>The colour schemes of the Office 2010 look.</summary>
	public enum Office2010ColorScheme
	{
		/// <summary>Blue</summary>
		Blue = 1,
		/// <summary>Silver</summary>
		Silver = 2,
		/// <summary>Black</summary>
		Black = 3,
	}

	/// <summary>
	/// The handlers of a colour table's static ColorSchemeChanged event.
	/// </summary>
	internal sealed class ColorSchemeChangedEvent
	{
		private EventHandler handlers;

		internal void AddHandler( EventHandler value ) { this.handlers += value; }

		internal void RemoveHandler( EventHandler value ) { this.handlers -= value; }

		internal void Raise()
		{
			EventHandler handler = this.handlers;
			if ( null != handler )
				handler( null, EventArgs.Empty );
		}
	}

	public sealed partial class Office2007ColorTable
	{
		private static readonly ColorSchemeChangedEvent colorSchemeChanged = new ColorSchemeChangedEvent();
		private static Office2007ColorScheme colorSchemeResolved = Office2007ColorScheme.Blue;
		private static Color customBlendColorResolved = Color.Empty;
		private static bool lastIsHighContrast = Utilities.IsHighContrast;
		private static bool isNonThemeRefreshNeeded;
		private static readonly Office2007ColorTable colors = new Office2007ColorTable();

		static Office2007ColorTable()
		{
			SystemEvents.UserPreferenceChanged += new UserPreferenceChangedEventHandler( Office2007ColorTable.OnUserPreferenceChanged );
		}

		private Office2007ColorTable() { }

		/// <summary>The table of the current scheme.</summary>
		public static Office2007ColorTable Colors { get { return colors; } }

		/// <summary>The scheme in use.</summary>
		public static Office2007ColorScheme ColorSchemeResolved { get { return colorSchemeResolved; } }

		/// <summary>The scheme to use; a change tells the controls to redraw.</summary>
		public static Office2007ColorScheme ColorScheme
		{
			get { return colorSchemeResolved; }
			set
			{
				if ( colorSchemeResolved == value )
					return;

				colorSchemeResolved = value;
				colorSchemeChanged.Raise();
				Office2007ColorSchemeChangedNotifier.NotifyColorSchemeChanged();
			}
		}

		// The system colours changed (high contrast switched): tell the controls to redraw.
		private static void UpdateResolvedValues( bool updateRibbon, bool refreshColors )
		{
			if ( !refreshColors && !isNonThemeRefreshNeeded )
				return;

			isNonThemeRefreshNeeded = false;
			colorSchemeChanged.Raise();
			Office2007ColorSchemeChangedNotifier.NotifyColorSchemeChanged();
		}
	}

	public sealed partial class Office2010ColorTable
	{
		private static readonly ColorSchemeChangedEvent colorSchemeChanged = new ColorSchemeChangedEvent();
		private static Office2010ColorScheme colorSchemeResolved = Office2010ColorScheme.Blue;
		private static Color customBlendColorResolved = Color.Empty;
		private static bool lastIsHighContrast = Utilities.IsHighContrast;
		private static bool isNonThemeRefreshNeeded;
		private static readonly Office2010ColorTable colors = new Office2010ColorTable();

		static Office2010ColorTable()
		{
			SystemEvents.UserPreferenceChanged += new UserPreferenceChangedEventHandler( Office2010ColorTable.OnUserPreferenceChanged );
		}

		private Office2010ColorTable() { }

		/// <summary>The table of the current scheme.</summary>
		public static Office2010ColorTable Colors { get { return colors; } }

		// The system colours changed (high contrast switched): tell the controls to redraw.
		private static void UpdateResolvedValues( bool updateRibbon, bool refreshColors )
		{
			if ( !refreshColors && !isNonThemeRefreshNeeded )
				return;

			isNonThemeRefreshNeeded = false;
			colorSchemeChanged.Raise();
			Office2010ColorSchemeChangedNotifier.NotifyColorSchemeChanged();
		}
	}

	/// <summary>The colours of the Office 2013 look.</summary>
	public sealed partial class Office2013ColorTable : MicrosoftColorTable
	{
		private static readonly Office2013ColorTable colors = new Office2013ColorTable();
		private Office2013ColorTable() { }
		/// <summary>The table.</summary>
		public static Office2013ColorTable Colors { get { return colors; } }
	}

	/// <summary>The colours of the Office 2003 look.</summary>
	public sealed partial class Office2003ColorTable : MicrosoftColorTable
	{
		private static readonly Office2003ColorTable colors = new Office2003ColorTable();
		private Office2003ColorTable() { }
		/// <summary>The table.</summary>
		public static Office2003ColorTable Colors { get { return colors; } }
	}

	/// <summary>The colours of the Visual Studio 2005 look.</summary>
	public sealed partial class VisualStudio2005ColorTable : MicrosoftColorTable
	{
		private static readonly VisualStudio2005ColorTable colors = new VisualStudio2005ColorTable();
		private VisualStudio2005ColorTable() { }
		/// <summary>The table.</summary>
		public static VisualStudio2005ColorTable Colors { get { return colors; } }
	}

	/// <summary>The colours of the scenic ribbon look.</summary>
	public sealed partial class ScenicRibbonColorTable : MicrosoftColorTable
	{
		private static readonly ScenicRibbonColorTable colors = new ScenicRibbonColorTable();
		private ScenicRibbonColorTable() { }
		/// <summary>The table.</summary>
		public static ScenicRibbonColorTable Colors { get { return colors; } }
	}

	/// <summary>The colours of the Windows Vista look.</summary>
	public sealed partial class WindowsVistaColorTable : MicrosoftColorTable
	{
		private static readonly WindowsVistaColorTable colors = new WindowsVistaColorTable();
		private static EventHandler colorSchemeChanged;

		static WindowsVistaColorTable()
		{
			SystemEvents.UserPreferenceChanged += new UserPreferenceChangedEventHandler( WindowsVistaColorTable.OnUserPreferenceChanged );
		}

		private WindowsVistaColorTable() { }

		/// <summary>The table.</summary>
		public static WindowsVistaColorTable Colors { get { return colors; } }

		/// <summary>Raised when the system colours change.</summary>
		public static event EventHandler ColorSchemeChanged
		{
			add { colorSchemeChanged += value; }
			remove { colorSchemeChanged -= value; }
		}

		private static void OnUserPreferenceChanged( object sender, UserPreferenceChangedEventArgs e )
		{
			if ( e.Category != UserPreferenceCategory.Color )
				return;

			EventHandler handler = colorSchemeChanged;
			if ( null != handler )
				handler( null, EventArgs.Empty );
		}
	}

	// The colours the context menu renderer (WelviLia.ContextMenuManagerToolStripRenderer) draws
	// the dropped menu with: the system colour of the same role, like the form manager's colours.
	public abstract partial class MicrosoftColorTable
	{
		/// <summary>MenuDroppedBackColor</summary>
		public virtual Color MenuDroppedBackColor { get { return SystemColors.Menu; } }

		/// <summary>PopupMenuBorder</summary>
		public virtual Color PopupMenuBorder { get { return SystemColors.ControlDark; } }

		/// <summary>MenuIconAreaGradientLight</summary>
		public virtual Color MenuIconAreaGradientLight { get { return SystemColors.ControlLightLight; } }

		/// <summary>MenuIconAreaGradientDark</summary>
		public virtual Color MenuIconAreaGradientDark { get { return SystemColors.Control; } }

		/// <summary>HighlightPopupMenuItem</summary>
		public virtual Color HighlightPopupMenuItem { get { return SystemColors.ControlLight; } }

		/// <summary>SeparatorDark</summary>
		public virtual Color SeparatorDark { get { return SystemColors.ControlDark; } }
	}

	// The Office 2007 colours of a highlighted and a checked context menu item.
	public sealed partial class Office2007ColorTable
	{
		/// <summary>ButtonHighlightGradientDark</summary>
		public Color ButtonHighlightGradientDark { get { return SystemColors.ControlLight; } }

		/// <summary>ButtonHighlightGradientLight</summary>
		public Color ButtonHighlightGradientLight { get { return SystemColors.ControlLightLight; } }

		/// <summary>ButtonHighlightBorderGradientDark</summary>
		public Color ButtonHighlightBorderGradientDark { get { return SystemColors.Highlight; } }

		/// <summary>ButtonHighlightBorderGradientLight</summary>
		public Color ButtonHighlightBorderGradientLight { get { return SystemColors.Highlight; } }

		/// <summary>ButtonHighlightBorderInner</summary>
		public Color ButtonHighlightBorderInner { get { return SystemColors.ControlLightLight; } }

		/// <summary>ContextMenuImageBackColor</summary>
		public Color ContextMenuImageBackColor { get { return SystemColors.ControlLight; } }

		/// <summary>ColorBoxHotTrackedBorder1</summary>
		public Color ColorBoxHotTrackedBorder1 { get { return SystemColors.Highlight; } }

		/// <summary>ContextMenuForeColor</summary>
		public Color ContextMenuForeColor { get { return SystemColors.MenuText; } }
	}

	// The Office 2010 colours of a highlighted and a checked context menu item.
	public sealed partial class Office2010ColorTable
	{
		/// <summary>ButtonHighlightGradientDark</summary>
		public Color ButtonHighlightGradientDark { get { return SystemColors.ControlLight; } }

		/// <summary>ButtonHighlightGradientLight</summary>
		public Color ButtonHighlightGradientLight { get { return SystemColors.ControlLightLight; } }

		/// <summary>ButtonHighlightBorderColor</summary>
		public Color ButtonHighlightBorderColor { get { return SystemColors.Highlight; } }

		/// <summary>ButtonHighlightBorderInner</summary>
		public Color ButtonHighlightBorderInner { get { return SystemColors.ControlLightLight; } }

		/// <summary>ContextMenuImageBackColor</summary>
		public Color ContextMenuImageBackColor { get { return SystemColors.ControlLight; } }

		/// <summary>ContextMenuImageBorderColor</summary>
		public Color ContextMenuImageBorderColor { get { return SystemColors.Highlight; } }

		/// <summary>MenuItemForeColor</summary>
		public Color MenuItemForeColor { get { return SystemColors.MenuText; } }

		/// <summary>MenuItemForeColorDisabled</summary>
		public Color MenuItemForeColorDisabled { get { return SystemColors.GrayText; } }
	}

	// The Office 2013 colours of a highlighted and a checked context menu item.
	public sealed partial class Office2013ColorTable
	{
		/// <summary>MenuItemBackColor</summary>
		public Color MenuItemBackColor { get { return SystemColors.ControlLight; } }

		/// <summary>ContextMenuImageBackColor</summary>
		public Color ContextMenuImageBackColor { get { return SystemColors.ControlLight; } }

		/// <summary>ContextMenuImageBorderColor</summary>
		public Color ContextMenuImageBorderColor { get { return SystemColors.Highlight; } }

		/// <summary>MenuItemForeColor</summary>
		public Color MenuItemForeColor { get { return SystemColors.MenuText; } }

		/// <summary>MenuItemForeColorDisabled</summary>
		public Color MenuItemForeColorDisabled { get { return SystemColors.GrayText; } }
	}

	// The scenic ribbon colours of a checked context menu item.
	public sealed partial class ScenicRibbonColorTable
	{
		/// <summary>ContextMenuImageBackColor</summary>
		public Color ContextMenuImageBackColor { get { return SystemColors.ControlLight; } }

		/// <summary>ContextMenuImageBorderColor</summary>
		public Color ContextMenuImageBorderColor { get { return SystemColors.Highlight; } }

		/// <summary>MenuItemForeColor</summary>
		public Color MenuItemForeColor { get { return SystemColors.MenuText; } }

		/// <summary>MenuItemForeColorDisabled</summary>
		public Color MenuItemForeColorDisabled { get { return SystemColors.GrayText; } }
	}

	/// <summary>The colours of the Visual Studio 2008 look.</summary>
	public sealed partial class VisualStudio2008ColorTable : MicrosoftColorTable
	{
		private static readonly VisualStudio2008ColorTable colors = new VisualStudio2008ColorTable();
		private VisualStudio2008ColorTable() { }
		/// <summary>The table.</summary>
		public static VisualStudio2008ColorTable Colors { get { return colors; } }

		/// <summary>MenuIconAreaSeparator</summary>
		public Color MenuIconAreaSeparator { get { return SystemColors.ControlDark; } }

		/// <summary>MenuItemHighlightGradientLight</summary>
		public Color MenuItemHighlightGradientLight { get { return SystemColors.ControlLightLight; } }

		/// <summary>MenuItemHighlightGradientDark</summary>
		public Color MenuItemHighlightGradientDark { get { return SystemColors.ControlLight; } }

		/// <summary>MenuItemHighlightBorder</summary>
		public Color MenuItemHighlightBorder { get { return SystemColors.Highlight; } }

		/// <summary>MenuItemCheckmark</summary>
		public Color MenuItemCheckmark { get { return SystemColors.ControlLight; } }

		/// <summary>MenuItemCheckmarkBorder</summary>
		public Color MenuItemCheckmarkBorder { get { return SystemColors.Highlight; } }

		/// <summary>MenuItemCheckmarkHighlight</summary>
		public Color MenuItemCheckmarkHighlight { get { return SystemColors.Control; } }

		/// <summary>MenuItemCheckmarkHighlightBorder</summary>
		public Color MenuItemCheckmarkHighlightBorder { get { return SystemColors.Highlight; } }

		/// <summary>ContextMenuForeColor</summary>
		public Color ContextMenuForeColor { get { return SystemColors.MenuText; } }

		/// <summary>ContextMenuHighlightForeColor</summary>
		public Color ContextMenuHighlightForeColor { get { return SystemColors.MenuText; } }
	}
}
