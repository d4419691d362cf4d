using System.Collections.Generic;
using System.Text;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Model of a native select menu
    /// </summary>
    public class SelectMenuModel : FormWidgetBase
    {
        #region private members

        private bool _multiple;

        /// <summary>
        /// Stays null until first read, and the getter then creates an empty list, so Items never
        /// returns null unless null is assigned.
        /// </summary>
        private List<SelectMenuItem> _items;

        private Alignment _labelAlignment;

        private string _selector;
        #endregion

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectMenuModel"/> class.
        /// </summary>
        public SelectMenuModel()
        {
            this.CloseText = SR.GetString("SelectMenu_CloseText");
        }
        #endregion

        #region Properties

        /// <summary>
        /// Options for the selectmenu
        /// </summary>
        /// <remarks>
        /// If this is populated by the <see cref="SelectMenuItemsBuilder"/>, it will force the select menu to use these
        /// options and ignore any already existing.
        /// </remarks>
        public List<SelectMenuItem> Items
        {
            get
            {
                if (_items == null)
                {
                    _items = new List<SelectMenuItem>();
                }
                return _items;
            }
            set
            {
                _items = value;
            }
        }

        /// <summary>
        /// The icon for the select menu
        /// </summary>
        public string Icon
        {
            get
            {
                return GetString("icon");
            }
            set
            {
                SetString("icon", value);
            }
        }

        /// <summary>
        /// The icon's position in the select menu
        /// </summary>
        public string IconPosition
        {
            get
            {
                return GetString("iconpos");
            }
            set
            {
                SetString("iconpos", value);
            }
        }

        /// <summary>
        /// Whether or Not the button is inlined
        /// </summary>
        public bool? Inline
        {
            get
            {
                return GetBool("inline");
            }
            set
            {
                SetBool("inline", value);
            }
        }

        /// <summary>
        /// Whether or not the button has rounded corners
        /// </summary>
        public bool? Corners
        {
            get
            {
                return GetBool("corners");
            }
            set
            {
                SetBool("corners", value);
            }
        }

        /// <summary>
        /// Whether or not the inner part of the button has a shadow
        /// </summary>
        public bool? Shadow
        {
            get
            {
                return GetBool("shadow");
            }
            set
            {
                SetBool("shadow", value);
            }
        }

        /// <summary>
        /// Whether or not the Icon, if any, has a shadow
        /// </summary>
        public bool? IconShadow
        {
            get
            {
                return GetBool("iconShadow");
            }
            set
            {
                SetBool("iconShadow", value);
            }
        }

        /// <summary>
        /// The data-theme swatch to apply to the overlay
        /// </summary>
        public string OverlayTheme
        {
            get
            {
                return GetString("overlayTheme");
            }
            set
            {
                SetString("overlayTheme", value);
            }
        }

        /// <summary>
        /// Hides the placeholder options
        /// </summary>
        public bool? HidePlaceholderMenuItems
        {
            get
            {
                return GetBool("hidePlaceholderMenuItems");
            }
            set
            {
                SetBool("hidePlaceholderMenuItems", value);
            }
        }

        /// <summary>
        /// Sets the non-native SelectMenu close button text.
        /// </summary>
        public string CloseText
        {
            get
            {
                return GetString("closeText");
            }
            set
            {
                SetString("closeText", value);
            }
        }

        /// <summary>
        /// Whether or not to use the device's native popup for the select menu
        /// </summary>
        public bool? NativeMenu
        {
            get
            {
                return GetBool("nativeMenu");
            }
            set
            {
                SetBool("nativeMenu", value);
            }
        }

        /// <summary>
        /// Whether or not Focus Zoom should be prevented
        /// </summary>
        public bool? PreventFocusZoom
        {
            get
            {
                return GetBool("preventFocusZoom");
            }
            set
            {
                SetBool("preventFocusZoom", value);
            }
        }



        /// <summary>
        /// Whether or not multiple selections are allowed
        /// </summary>
        public bool Multiple
        {
            get
            {
                return _multiple;
            }
            set
            {
                _multiple = value;
            }
        }

        /// <summary>
        /// Whether or not the widget is disabled
        /// </summary>
        public bool? Disabled
        {
            get
            {
                return GetBool("disabled");
            }
            set
            {
                SetBool("disabled", value);
            }
        }

        /// <summary>
        /// The label alignment for the label of the form widget, e.g.: top, right, bottom, left.
        /// </summary>
        public Alignment LabelAlignment
        {
            get
            {
                return _labelAlignment;
            }
            set
            {
                _labelAlignment = value;
            }
        }

        internal string[] SelectedValues
        {
            get;
            set;
        }
        #region Overrides

        /// <summary>
        /// A selector that will not select a different element when a <see cref="SelectMenuModel"/> is created
        /// </summary>
        public override string Selector
        {
            get
            {
                if (string.IsNullOrEmpty(_selector))
                {
                    _selector = ":select:not(:jqmData(role='slider'))";
                }
                return _selector;
            }
            set
            {
                _selector = value;
            }
        }

        /// <summary>
        /// Returns the Id of the model.
        /// </summary>
        /// <value>Name of widget</value>
        public override string IdName
        {
            get
            {
                return "SelectMenu";
            }
        }
        #endregion
        #endregion
    }
}
