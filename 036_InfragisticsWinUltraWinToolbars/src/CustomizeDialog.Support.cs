global using CategoryType = Infragistics.Win.UltraWinToolbars.CategoryWrapper.CategoryType;

using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The field of the customize dialog's basic properties the user is editing.</summary>
	internal enum ActiveEditType
	{
		None,
		Caption,
		Key,
		Shortcut,
		Category,
	}

	/// <summary>An entry of the customize dialog's toolbars list: the toolbar, shown by its text.</summary>
	internal class ToolbarListWrapper
	{
		private readonly IUltraToolbarDesignerInfo toolbar;

		internal ToolbarListWrapper( IUltraToolbarDesignerInfo toolbar )
		{
			this.toolbar = toolbar;
		}

		internal IUltraToolbarDesignerInfo Toolbar
		{
			get { return this.toolbar; }
		}

		public override string ToString()
		{
			return this.toolbar.Text;
		}
	}

	/// <summary>An entry of the customize dialog's categories: all commands, the unassigned ones, or a category by name.</summary>
	internal class CategoryWrapper
	{
		/// <summary>The kind of category entry.</summary>
		internal enum CategoryType
		{
			AllCommands,
			UnassignedCommands,
			UserDefined,
			Category = UserDefined,
		}

		private readonly CategoryType type;
		private readonly string text;

		internal CategoryWrapper( CategoryType type, string text )
		{
			this.type = type;
			this.text = text;
		}

		internal CategoryType Type
		{
			get { return this.type; }
		}

		internal string Text
		{
			get { return this.text; }
		}

		/// <summary>True when the tool is listed under this entry.</summary>
		internal bool Contains( IToolBaseDesignerInfo tool )
		{
			string category = tool.SharedProps.Category;
			switch ( this.type )
			{
				case CategoryType.AllCommands:
					return true;
				case CategoryType.UnassignedCommands:
					return string.IsNullOrEmpty( category );
				default:
					return string.Equals( category, this.text, StringComparison.CurrentCultureIgnoreCase );
			}
		}

		public override string ToString()
		{
			return this.text;
		}
	}

	/// <summary>An entry of the customize dialog's tools or commands list: the tool, shown by its caption.</summary>
	internal class ToolWrapper
	{
		private readonly IToolBaseDesignerInfo tool;

		internal ToolWrapper( IToolBaseDesignerInfo tool )
		{
			this.tool = tool;
		}

		internal IToolBaseDesignerInfo Tool
		{
			get { return this.tool; }
		}

		public override string ToString()
		{
			return this.tool.CaptionResolved;
		}
	}

	/// <summary>An entry of the customize dialog's shortcut list: a key combination shown as "Ctrl+S".</summary>
	internal class ShortcutWrapper
	{
		private readonly Shortcut shortcut;

		internal ShortcutWrapper( Shortcut shortcut )
		{
			this.shortcut = shortcut;
		}

		internal Shortcut Shortcut
		{
			get { return this.shortcut; }
		}

		internal static string GetText( Shortcut shortcut )
		{
			if ( shortcut == Shortcut.None )
				return "(none)";

			return TypeDescriptorText( (Keys)shortcut );
		}

		private static string TypeDescriptorText( Keys keys )
		{
			string text = string.Empty;
			if ( ( keys & Keys.Control ) == Keys.Control )
				text += "Ctrl+";
			if ( ( keys & Keys.Shift ) == Keys.Shift )
				text += "Shift+";
			if ( ( keys & Keys.Alt ) == Keys.Alt )
				text += "Alt+";
			return text + ( keys & Keys.KeyCode ).ToString();
		}

		public override string ToString()
		{
			return GetText( this.shortcut );
		}
	}

	/// <summary>Where a tool's context menu drops down from the point it is shown at.</summary>
	public enum DropDownPosition
	{
		AbsoluteBelow,
		AbsoluteAbove,
		BelowExclusionRect,
		RightOfExclusionRect,
		/// <summary>Below and right of the point (the context menu's usual place).</summary>
		BottomRight,
		/// <summary>Below and right of the point, its top left corner at the point.</summary>
		TopLeft,
	}

	/// <summary>The common base of the manager's toolbars (the toolbars the customizer is told were clicked).</summary>
	public abstract class UltraToolbarBase
	{
	}

	public partial class UltraToolbar : UltraToolbarBase
	{
	}

	public abstract partial class ToolBase
	{
		/// <summary>True for the manager's root tool (not an instance on a toolbar or in a menu).</summary>
		internal bool OwnerIsToolbarsManager
		{
			get { return null != this.manager; }
		}
	}

	internal static partial class ToolbarsManagerUtilities
	{
		/// <summary>Brings the form to the front and activates it.</summary>
		internal static void ActivateForm( Form form )
		{
			if ( null != form && !form.IsDisposed )
				form.Activate();
		}

		/// <summary>Gives the control the mouse capture or takes it away.</summary>
		internal static void SetControlCapture( Control control, bool capture )
		{
			if ( null != control && !control.IsDisposed )
				control.Capture = capture;
		}
	}
}

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>What is being dragged while customizing.</summary>
	internal enum DragItemType
	{
		Tool,
		Toolbar,
	}
}
