using System;
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Helps with the building of SelectMenu items
    /// </summary>
    public class SelectMenuItemsBuilder : ICollection<SelectMenuItem>
    {
        #region private members

        private List<SelectMenuItem> _menuItems = new List<SelectMenuItem>();

        #endregion

        #region Properties

        /// <summary>
        /// The list of menu items
        /// </summary>
        public List<SelectMenuItem> MenuItems
        {
            get { return _menuItems; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Builds a MenuItem
        /// </summary>
        /// <returns>Returns the SelectMenuItem wrapper</returns>
        public SelectMenuItemWrapper MenuItem()
        {
            SelectMenuItemWrapper item = new SelectMenuItemWrapper();
            _menuItems.Add(item.MenuItem);

            return item;
        }

        /// <summary>
        /// Builds a PlaceHolderItem
        /// </summary>
        /// <returns>Returns the SelectMenuItemPlaceholder Wrapper</returns>
        public SelectMenuItemPlaceholderWrapper PlaceHolderItem()
        {
            SelectMenuItemPlaceholderWrapper item = new SelectMenuItemPlaceholderWrapper();
            item.Placeholder = new SelectMenuItemPlaceholder();
            _menuItems.Add(item.Placeholder);

            return item;
        }

        /// <summary>
        /// Builds a GroupItem
        /// </summary>
        /// <returns>Returns the SelectMenuGroupOption wrapper</returns>
        public SelectMenuGroupOptionWrapper GroupItem()
        {
            SelectMenuGroupOptionWrapper groupOption = new SelectMenuGroupOptionWrapper();
            groupOption.GroupOption = new SelectMenuGroupOption();
            _menuItems.Add(groupOption.GroupOption);

            return groupOption;
        }
        #endregion

        #region ICollection<SelectMenuItem> Members


        /// <summary>
        /// Gets an enumerator over the items of type <see cref="SelectMenuItem"/> in this collection.
        /// </summary>
        /// <returns>
        /// <see cref="IEnumerator{T}"/>
        /// </returns>
        public IEnumerator<SelectMenuItem> GetEnumerator()
        {
            return _menuItems.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _menuItems.GetEnumerator();
        }

        void ICollection<SelectMenuItem>.Add(SelectMenuItem s)
        {
            _menuItems.Add(s);
        }

        void ICollection<SelectMenuItem>.Clear()
        {
            _menuItems.Clear();
        }

        bool ICollection<SelectMenuItem>.Remove(SelectMenuItem s)
        {
            return _menuItems.Remove(s);
        }

        bool ICollection<SelectMenuItem>.IsReadOnly
        {
            get { return false; }
        }

        int ICollection<SelectMenuItem>.Count
        {
            get { return _menuItems.Count; }
        }

        bool ICollection<SelectMenuItem>.Contains(SelectMenuItem s)
        {
            return _menuItems.Contains(s);
        }

        void ICollection<SelectMenuItem>.CopyTo(SelectMenuItem[] array, int arrayIndex)
        {
            _menuItems.CopyTo(array, arrayIndex);
        }
        #endregion
    }
}
