using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>Helpers for the manager's designer-time windows.</summary>
	internal static class DesignerUtilities
	{
		/// <summary>
		/// Shows the form modally over the manager's dialog owner; with useUIService and a designer's
		/// IUIService on the manager's site, through that service.
		/// </summary>
		internal static DialogResult ShowDialog( IUltraToolbarsManagerDesignerInfo manager, Form form, bool useUIService )
		{
			ISite site = null != manager && null != manager.ComponentForPropertyGrid ? manager.ComponentForPropertyGrid.Site : null;
			System.Windows.Forms.Design.IUIService uiService = useUIService && null != site ? site.GetService( typeof( System.Windows.Forms.Design.IUIService ) ) as System.Windows.Forms.Design.IUIService : null;
			if ( null != uiService )
				return uiService.ShowDialog( form );

			Control owner = null != manager ? manager.GetDialogOwner() : null;
			Form ownerForm = null != owner ? owner.FindForm() : null;
			return null != ownerForm && ownerForm.Visible ? form.ShowDialog( ownerForm ) : form.ShowDialog();
		}

		/// <summary>Adds the control to the nested container of the container's site (so the designer sees it).</summary>
		internal static void AddToNestedContainer( Control container, Control control )
		{
			ISite site = null != container ? container.Site : null;
			INestedContainer nested = null != site ? site.GetService( typeof( INestedContainer ) ) as INestedContainer : null;
			if ( null != nested && null == control.Site )
				nested.Add( control );
		}

		/// <summary>
		/// Fills a categories list (a combo editor's items or a list box) with the "All Commands"
		/// entry, the user's categories sorted by name, and the "Unassigned Commands" entry.
		/// </summary>
		internal static void LoadCategoriesIntoControl( IUltraToolbarsManagerDesignerInfo manager, object control, bool includeAllCommands, bool includeUnassigned )
		{
			ArrayList entries = new ArrayList();
			if ( includeAllCommands )
				entries.Add( new CategoryWrapper( CategoryType.AllCommands, Infragistics.Shared.SR.GetString( "CustomizeCategoryAllCommands" ) ) );

			ArrayList names = new ArrayList();
			bool anyUnassigned = false;
			foreach ( IToolBaseDesignerInfo tool in manager.Tools )
			{
				string category = tool.SharedProps.Category;
				if ( string.IsNullOrEmpty( category ) )
					anyUnassigned = true;
				else if ( !ContainsIgnoreCase( names, category ) )
					names.Add( category );
			}

			names.Sort( StringComparer.CurrentCultureIgnoreCase );
			foreach ( string name in names )
				entries.Add( new CategoryWrapper( CategoryType.UserDefined, name ) );

			if ( includeUnassigned && ( anyUnassigned || includeAllCommands ) )
				entries.Add( new CategoryWrapper( CategoryType.UnassignedCommands, Infragistics.Shared.SR.GetString( "CustomizeCategoryUnassignedCommands" ) ) );

			UltraComboEditor combo = control as UltraComboEditor;
			ListBox listBox = control as ListBox;
			foreach ( CategoryWrapper entry in entries )
			{
				if ( null != combo )
					combo.Items.Add( entry, entry.Text );
				else if ( null != listBox )
					listBox.Items.Add( entry );
			}
		}

		private static bool ContainsIgnoreCase( ArrayList names, string name )
		{
			foreach ( string existing in names )
			{
				if ( string.Equals( existing, name, StringComparison.CurrentCultureIgnoreCase ) )
					return true;
			}

			return false;
		}

		/// <summary>The index of the category entry of the type (and, for a user category, the name) in the combo, or -1.</summary>
		internal static int FindCategoryInListControl( CategoryType type, string category, UltraComboEditor combo )
		{
			for ( int i = 0; i < combo.Items.Count; i++ )
			{
				CategoryWrapper wrapper = combo.Items[ i ].DataValue as CategoryWrapper;
				if ( null == wrapper || wrapper.Type != type )
					continue;

				if ( type != CategoryType.UserDefined || string.Equals( wrapper.Text, category, StringComparison.CurrentCultureIgnoreCase ) )
					return i;
			}

			return -1;
		}

		/// <summary>Fills the list box with the manager's tools of the category, sorted by caption (at run time only the visible ones).</summary>
		internal static void LoadToolsList( IUltraToolbarsManagerDesignerInfo manager, ListBox listBox, CategoryWrapper category, bool designMode )
		{
			ArrayList wrappers = new ArrayList();
			foreach ( IToolBaseDesignerInfo tool in manager.Tools )
			{
				if ( !category.Contains( tool ) )
					continue;

				if ( !designMode && !tool.SharedProps.Visible )
					continue;

				wrappers.Add( new ToolWrapper( tool ) );
			}

			wrappers.Sort( new ToolWrapperComparer() );
			foreach ( ToolWrapper wrapper in wrappers )
				listBox.Items.Add( wrapper );
		}

		private class ToolWrapperComparer : IComparer
		{
			public int Compare( object x, object y )
			{
				return string.Compare( x.ToString(), y.ToString(), StringComparison.CurrentCultureIgnoreCase );
			}
		}

		/// <summary>Sets the height of an owner-drawn list item: room for a small tool image or a line of text.</summary>
		internal static void ProcessMeasureItem( IUltraToolbarsManagerDesignerInfo manager, Form dialog, object sender, MeasureItemEventArgs e )
		{
			Control control = sender as Control;
			Font font = null != control ? control.Font : dialog.Font;
			e.ItemHeight = Math.Max( font.Height, 16 ) + 4;
		}

		/// <summary>Draws an owner-drawn list item: a tool's small image and caption, or the item's text.</summary>
		internal static void ProcessDrawItem( IUltraToolbarsManagerDesignerInfo manager, Form dialog, object sender, DrawItemEventArgs e, object styler )
		{
			ListBox listBox = sender as ListBox;
			if ( null == listBox || e.Index < 0 || e.Index >= listBox.Items.Count )
				return;

			e.DrawBackground();
			object item = listBox.Items[ e.Index ];
			Rectangle textRect = e.Bounds;
			ToolWrapper toolWrapper = item as ToolWrapper;
			if ( null != toolWrapper )
			{
				ToolBase tool = toolWrapper.Tool as ToolBase;
				Image image = null != tool ? tool.SharedProps.AppearancesSmall.ResolveImage() : null;
				Rectangle imageRect = new Rectangle( e.Bounds.Left + 2, e.Bounds.Top + ( e.Bounds.Height - 16 ) / 2, 16, 16 );
				if ( null != image )
					e.Graphics.DrawImage( image, imageRect );
				textRect = new Rectangle( imageRect.Right + 4, e.Bounds.Top, Math.Max( 0, e.Bounds.Right - imageRect.Right - 4 ), e.Bounds.Height );
			}

			Color foreColor = ( e.State & DrawItemState.Selected ) == DrawItemState.Selected ? SystemColors.HighlightText : listBox.ForeColor;
			TextRenderer.DrawText( e.Graphics, item.ToString(), e.Font ?? listBox.Font, textRect, foreColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix );
			e.DrawFocusRectangle();
		}
	}
}
