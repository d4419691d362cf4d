using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc {
    /// <summary>
    /// A class for representing radial menu item configuration options.
    /// </summary>
    public class RadialMenuItemModel : RadialMenuItemBaseModel {
        /// <summary>
        /// Gets or sets the AutoUpdateRecentItem property for the item.
        /// </summary>
        public Boolean? AutoUpdateRecentItem {
            get {
                return this.GetBool("autoUpdateRecentItem");
            }
            set {
                this.SetBool("autoUpdateRecentItem", value);
            }
        }

        /// <summary>
        /// Gets or sets the ChildItemPlacement property for the item.
        /// </summary>
        public RadialMenuChildItemPlacement? ChildItemPlacement {
            get {
                // Parses the camel-cased string written by the setter back into the enum.
                return this.GetStringEnum<RadialMenuChildItemPlacement>("childItemPlacement");
            }
            set {
                // Camel-cases the enum name before storing it, so the client widget receives a
                // string.
                this.SetCamelizedStringEnum<RadialMenuChildItemPlacement>("childItemPlacement", value);
            }
        }

        /// <summary>
        /// Gets or sets the CheckBehavior property for the item.
        /// </summary>
        public RadialMenuCheckBehavior? CheckBehavior {
            get {
                return this.GetStringEnum<RadialMenuCheckBehavior>("checkBehavior");
            }
            set {
                this.SetCamelizedStringEnum<RadialMenuCheckBehavior>("checkBehavior", value);
            }
        }

        /// <summary>
        /// Gets or sets the IsChecked property for the item.
        /// </summary>
        public Boolean? IsChecked {
            get {
                return this.GetBool("isChecked");
            }
            set {
                this.SetBool("isChecked", value);
            }
        }

        /// <summary>
        /// Gets or sets the GroupName property for the item.
        /// </summary>
        public String GroupName {
            get {
                return this.GetString("groupName");
            }
            set {
                this.SetString("groupName", value);
            }
        }

        /// <summary>
        /// Gets or sets the IconUri property for the item.
        /// </summary>
        public String IconUri {
            get {
                return this.GetString("iconUri");
            }
            set {
                this.SetString("iconUri", value);
            }
        }

        /// <summary>
        /// Gets the name (type string).
        /// </summary>
        protected override String ItemType {
            // Items built on this model are plain buttons unless a subclass overrides the type.
            get { return "button"; }
        }

        /// <summary>
        /// Gets or sets the Header property for the item.
        /// </summary>
        public String Header {
            get {
                return this.GetString("header");
            }
            set {
                this.SetString("header", value);
            }
        }
        /// <summary>
        /// Gets or sets the RecentItemName property for the item.
        /// </summary>
        public String RecentItemName {
            get {
                return this.GetString("recentItemName");
            }
            set {
                this.SetString("recentItemName", value);
            }
        }

        /// <summary>
        /// Gets or sets the Items property, which defines the child items.
        /// </summary>
        public List<RadialMenuItemBaseModel> Items {
            get {
                // Returns the list stored by the setter, which may be null if Items was never
                // called.
                return this.GetIEnumerable<List<RadialMenuItemBaseModel>>("items");
            }
            set {
                // Holds base models, so buttons, colour items and colour wells can be mixed in one
                // list and keep their own "type" values.
                this.SetIEnumerable<List<RadialMenuItemBaseModel>>("items", value);
            }
        }
    }
}
