/*
 * Navigation bar widget model: a lazily created item list, an icon position stored as the
 * "iconpos" option, and a theme and selector kept in private fields. The inherited Mini and
 * UseNative options are fixed to false and cannot be set. The selector falls back to the jQuery
 * Mobile navbar role when it is empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Infragistics.Web.Mvc.Mobile
{
    public class NavBarModel : MobileWidgetBase
    {
        #region Private members
        private List<NavBarItem> _items;
        private string _theme;
        private string _selector;
        #endregion
        
        #region Ctor
        public NavBarModel()
            : base()
        {
        }


        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the items.
        /// </summary>
        public List<NavBarItem> Items
        {
            get
            {
                // Created on first read, and again after null is assigned, so reads never return
                // null.
                if (this._items == null)
                {
                    this._items = new List<NavBarItem>();
                }
                return this._items;
            }
            set
            {
                this._items = value;
            }
        }

        /// <summary>
        /// Gets or sets the position of the icon on the buttons.
        /// 'left' left of the text. 'right' - right of the text. 'top' - top of the text. 'bottom' - bottom of the text.
        /// Or all null
        /// </summary>
        public string IconPosition
        {
            get { return this.GetString("iconpos"); }
            set
            {
                // Null removes the option from the store outright instead of writing a null value.
                if(value == null)
                {
                    this.Store.Remove("iconpos");
                    return;
                }

                this.SetString("iconpos", value);
            }
        }
        #endregion

        #region Overrides

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool? Mini
        {
            get
            {
                return false;
            }
            set
            {
                // Throws NotSupportedException with a formatted message naming the property and
                // the concrete type.
                throw new NotSupportedException(string.Format(SR.GetString("LE_CannotSetPropertyMessage", "Mini", this.GetType().Name)));
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool UseNative
        {
            get
            {
                return false;
            }
            set
            {
                throw new NotSupportedException(string.Format(SR.GetString("LE_CannotSetPropertyMessage", "UseNative", this.GetType().Name)));
            }
        }

        /// <summary>
        /// Backed by a private field instead of the option store; the renderer copies it onto items
        /// that have no theme.
        /// </summary>
        public override string Theme
        {
            get
            {
                return _theme;
            }
            set
            {
                _theme = value;
            }
        }

        public override string Selector
        {
            get
            {
                // Null or empty falls back to the navbar role selector and caches it, so assigning
                // an empty string restores the default on the next read.
                if (string.IsNullOrEmpty(this._selector))
                {
                    this._selector = ":jqmData(role='navbar')";

                }
                return this._selector;
            }
            set
            {
                this._selector = value;
            }
        }

        public override string IdName
        {
            get { return "NavBar"; }
        }
        #endregion
    }
}
