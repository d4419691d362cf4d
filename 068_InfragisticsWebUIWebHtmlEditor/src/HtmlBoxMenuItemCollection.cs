/*
 * Holds the menu items in a list while routing every public change through the parent menu. Add,
 * Insert, Clear and RemoveAt call the menu's InsertItemAt, ClearItems or RemoveItemAt, and the
 * Internal methods here change the underlying list directly, without going back to the menu. The
 * range and Remove methods are built from those single-item calls, so they take the same route.
 */
using System;
using System.Collections;

namespace Infragistics.WebUI.WebHtmlEditor
{
    public class HtmlBoxMenuItemCollection : ArrayList
    {
        private HtmlBoxMenu _ParentMenu = null;

        public HtmlBoxMenuItemCollection()
        {
        }

        internal HtmlBoxMenuItemCollection(HtmlBoxMenu parentMenu)
        {
            this._ParentMenu = parentMenu;
        }

        /// <summary>
        /// A collection made without a menu creates a new HtmlBoxMenu on first access, so the
        /// public changes always have a menu to go through.
        /// </summary>
        public HtmlBoxMenu ParentMenu
        {
            get 
            {
                if (this._ParentMenu == null)
                {
                    this._ParentMenu = new HtmlBoxMenu();
                }

                return this._ParentMenu;
            }
            set { this._ParentMenu = value; }
        }

        /// <summary>
        /// A negative index appends. After an insert the result is Count - 1, the last position,
        /// not the insertion index: inserting at 0 into three items returns 3.
        /// </summary>
        internal int InsertItemInternal(int index, object item)
        {
            if (index < 0)
                return base.Add(item);
            
			base.Insert(index,item);
            return base.Count - 1;
        }
        
        private int InsertItem(int index, object item)
        {
            // An element that is not an HtmlBoxMenuItem reaches the menu as null through the as
            // cast.
            return this.ParentMenu.InsertItemAt(index, item as HtmlBoxMenuItem);
        }

        public int Add(HtmlBoxMenuItem item)
        {
            return this.InsertItem(-1, item);
        }
        
        public override int Add(object item)
        {
            return this.InsertItem(-1, item);
        }

        public override void AddRange(ICollection c)
        {
            // foreach casts each element to HtmlBoxMenuItem, so any other element type throws
            // InvalidCastException.
            foreach (HtmlBoxMenuItem item in c)
                Add(item);
        }

        public override void Insert(int index, object item)
        {
            this.InsertItem(index, item);
        }

        public override void InsertRange(int index, ICollection c)
        {
            // index moves on after each insert, which keeps the range in order: inserting A and B
            // at 2 puts A at 2 and B at 3.
            foreach (HtmlBoxMenuItem item in c)
                this.Insert(index++, item);
        }

        internal void ClearInternal()
        {
            base.Clear();
        }
        
        public override void Clear()
        {
            this.ParentMenu.ClearItems();
        }

        internal void RemoveAtInternal(int index)
        {
            base.RemoveAt(index);
        }

        public override void RemoveAt(int index)
        {
            this.ParentMenu.RemoveItemAt(index);
        }

        public override void Remove(object obj)
        {
            // A null object, or one not in the list, changes nothing.
            int index = obj == null ? -1 : this.IndexOf(obj);
             if (index >= 0)
                this.RemoveAt(index);
        }

        public override void RemoveRange(int index, int count)
        {
            // The index is not advanced, and every pass removes at the same position:
            // RemoveRange(1, 2) calls RemoveAt(1) twice.
            for (int i = 0; i < count; ++i)
                RemoveAt(index);
        }

        public override void SetRange(int index, ICollection c)
        {
            // Each element replaces the item at the current position by removing that item and
            // inserting the element there, and then the position moves on by one.
            foreach (Object item in c)
            {
                this.RemoveAt(index);
                this.Insert(index++, item);
            }
        }
        
    }
}
