using System;
using System.Web.Mvc;
using Infragistics.Web.Mvc.Lib;

namespace Infragistics.Web.Mvc {
    /// <summary>
    /// The base class for radial menu items.
    /// </summary>
    public abstract class RadialMenuItem<T, M, A> : RadialMenuItemBase<T, M, A>
        where T : class
        where M : RadialMenuItemModel, new()
        where A : RadialMenuItem<T, M, A> {

        /// <summary>
        /// The value to use for lazy-bound recent item header/icon.
        /// </summary>
        protected const String RecentItemBinding = "{RecentItem}";

        /// <summary>
        /// Sets the AutoUpdateRecentItem property for this radial menu item. This controls whether the item keeps track of the most recently used child item.
        /// </summary>
        /// <param name="autoUpdateRecentItem">The value.</param>
        /// <returns>The current instance.</returns>
        public A AutoUpdateRecentItem(Boolean autoUpdateRecentItem) {
            // Every fluent setter returns this cast to A, so chained calls keep the concrete item
            // type and its extra methods.
            this.Model.AutoUpdateRecentItem = autoUpdateRecentItem;
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the ChildItemPlacement property for this radial menu item. This controls where the child items of this item are placed.
        /// </summary>
        /// <param name="childItemPlacement">The value.</param>
        /// <returns>The current instance.</returns>
        public A ChildItemPlacement(RadialMenuChildItemPlacement childItemPlacement) {
            // Stored in the model as a camel-cased string, not as a number.
            this.Model.ChildItemPlacement = childItemPlacement;
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the CheckBehavior property for this radial menu item. This controls how the item is checked/toggled.
        /// </summary>
        /// <param name="checkBehavior">The value.</param>
        /// <returns>The current instance.</returns>
        public A CheckBehavior(RadialMenuCheckBehavior checkBehavior) {
            // Stored camel-cased like ChildItemPlacement.
            this.Model.CheckBehavior = checkBehavior;
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the IsChecked property for this radial menu item. If true, the item is currently rendered as checked/toggled.
        /// </summary>
        /// <param name="isChecked">The value.</param>
        /// <returns>The current instance.</returns>
        public A IsChecked(Boolean isChecked) {
            this.Model.IsChecked = isChecked;
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the GroupName property for this radial menu item. This controls the group name when using grouped toggle behavior.
        /// </summary>
        /// <param name="groupName">The value.</param>
        /// <returns>The current instance.</returns>
        public A GroupName(String groupName) {
            // Items only toggle together when they share the same group name string.
            this.Model.GroupName = groupName;
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the IconUri property for this radial menu item. This controls what icon is shown in the item's button part.
        /// </summary>
        /// <param name="iconUri">The value.</param>
        /// <returns>The current instance.</returns>
        public A IconUri(String iconUri) {
            this.Model.IconUri = iconUri;
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the Header property for this radial menu item. This controls what header text is shown in the item's button part.
        /// </summary>
        /// <param name="header">The value.</param>
        /// <returns>The current instance.</returns>
        public A Header(String header) {
            this.Model.Header = header;
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the RecentItemName property for this radial menu item. This controls which of the child items defined on this item is the "recent" item.
        /// </summary>
        /// <param name="recentItemName">The value.</param>
        /// <returns>The current instance.</returns>
        public A RecentItemName(String recentItemName) {
            // This must match the Name of one of this item's child items. Nothing here checks that
            // it does.
            this.Model.RecentItemName = recentItemName;
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the Header property for this radial menu item to lazy bind to the bound model of the recent item.
        /// </summary>
        /// <returns>The current instance.</returns>
        public A BindRecentItemHeader() {
            // Overwrites any Header set earlier with the placeholder. A later call to Header
            // overwrites the placeholder in turn.
            this.Model.Header = RecentItemBinding;
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the IconUri property for this radial menu item to lazy bind to the bound model of the recent item.
        /// </summary>
        /// <returns>The current instance.</returns>
        public A BindRecentItemIconUri() {
            // Overwrites IconUri with the same placeholder. The header and the icon are bound
            // independently.
            this.Model.IconUri = RecentItemBinding;
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the collection of child items of this item.
        /// </summary>
        /// <param name="builder">A builder to execute against the child item ordinal collection for easy configuration.</param>
        /// <returns>The current instance.</returns>
        public A Items(Action<RadialMenuItemBuilder<T>> builder) {
            // Works like the menu-level Items method: a fresh builder, and the child list is
            // replaced rather than appended to.
            var instance = new RadialMenuItemBuilder<T>();
            builder.Invoke(instance);
            this.Model.Items = instance.Items;
            // The cast keeps the concrete type for chaining, as in the other setters.
            return (A)(Object)this;
        }
    }
}
