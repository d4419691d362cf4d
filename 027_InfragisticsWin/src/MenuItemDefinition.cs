using System;


// MUST BE IN WIN NAMESPACE
namespace Infragistics.Win
{
	public abstract class MenuItemDefinition
	{
		// We need access to the original display text of the
		// item to be able to determine if we want to sync
		// with the adjacent columns.
		//
		private string displayText = null;

		// Sub menu items of this item.
		//
		private MenuItemDefinition[] subMenuItems = null;

		public abstract void OnClick();

		public MenuItemDefinition()
		{
		}

		public string DisplayText
		{
			get { return this.displayText; }
			set { this.displayText= value; }
		}

		public MenuItemDefinition[] SubMenuItems
		{
			get { return this.subMenuItems; }
			set { this.subMenuItems= value; }
		}

		public static void CreateMenuItems( Infragistics.Win.WelviLia.ContextMenuItemCollection parentCollection, MenuItemDefinition[] items, EventHandler clickHandler, bool isRootCollection )
		{
			int addCount = 0;

			foreach( MenuItemDefinition item in items )
			{
				// Root items go at indexes 0, 1, 2 and so on, ahead of any existing entries and in
				// array order. Nested items are appended instead.
				Infragistics.Win.WelviLia.ContextMenuItem menuItem = isRootCollection ? parentCollection.Insert(addCount++, item.DisplayText) : parentCollection.Add(item.DisplayText);
				
				if ( item.SubMenuItems != null && item.SubMenuItems.Length > 0 )
				{
                    CreateMenuItems(menuItem.MenuItems, item.SubMenuItems, clickHandler, false);
				}
				else
				{
					// Only leaf items get the click handler. Items with submenus get none.
					menuItem.Click += clickHandler;
				}
				
				// The tag holds the definition so the event handler
				// can quickly get to the definition being bound.
				//
				menuItem.Tag = item;
			}

			// An empty root array still inserts the separator, at index 0.
			if ( isRootCollection )
			{
				// Insert the separator after the last item we added.
				//
				parentCollection.InsertSeparator(addCount++);
			}
		}
	}
}
