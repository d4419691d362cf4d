/*
 * Wraps a WinForms ToolStripItem, either a menu item or a separator chosen once at construction.
 * Text, enabled, visible, check, image, shortcut and merge settings are forwarded to that view. An
 * owner, set by a constructor or InitializeOwner, links the item to a parent that supplies its
 * Manager and ParentCollection. The view's Click and DropDownOpening events are hooked only while
 * Click or Popup handlers are attached, and clicks on items with subitems never reach those
 * handlers.
 */
namespace Infragistics.Win.WelviLia
{
    using System;
    using System.Windows.Forms;
    
    public class ContextMenuItem : ContextMenuItemBase
    {        
        /// <summary>
        /// Parent item or menu, null until assigned. InitializeOwner refuses a different owner
        /// while one is set, and ResetOwner clears it.
        /// </summary>
        private ContextMenuItemBase owner;
        /// <summary>
        /// Created in every constructor and never replaced; its type decides whether the item is a
        /// separator.
        /// </summary>
        private readonly ToolStripItem view;
        /// <summary>
        /// Last value given to Image, kept even when it is neither an int nor an Image and so was
        /// not applied to the view.
        /// </summary>
        private Object image;
        private Shortcut shortCut;
        private int mergeOrder;
        /// <summary>
        /// Combined Click handlers; whether it is null decides whether the view's Click is hooked.
        /// </summary>
        private EventHandler menuItemClickHandler;

        public ContextMenuItem() : this( (string)null )
        {
        }

        public ContextMenuItem( string text ) : this( text, null )
        {
        }

        /// <summary>
        /// Text goes straight to the view; a non-null handler is attached through Click, which also
        /// hooks the view.
        /// </summary>
        public ContextMenuItem( string text, EventHandler menuItemClickHandler)
        {
            this.view = this.CreateNewMenuItemView();
            this.Text = text;
            if ( menuItemClickHandler != null )
            {
                Click += menuItemClickHandler;
            }
        }

        internal ContextMenuItem( ContextMenuItemBase owner )
        {
            this.owner = owner;
            this.view = this.CreateNewMenuItemView();
        }

        internal ContextMenuItem( ContextMenuItemBase owner, bool isSeparator )
        {
            this.owner = owner;
            this.view = this.CreateNewMenuItemView(isSeparator);
            this.Text = "-";
        }

        internal ContextMenuItem( bool isSeparator )
            : this( null, isSeparator )
        {
        }

        /// <summary>
        /// DefaultValue matches the initializer of true.
        /// </summary>
        [System.ComponentModel.DefaultValue( true )]
        internal bool MakeImageTransparent { get; set; } = true;

        // Make sure we're not handling the click event when the menu has
        // subitems.
        private void OnClick( object sender, EventArgs e )
        {
            // Items with subitems only open their dropdown; the registered handlers are not
            // called.
            if ( this.MenuItems.Count > 0 )
                return;
            this.menuItemClickHandler( this, e );
        }

        public event EventHandler Click
        {
            // The first handler hooks the view's Click once; later handlers only join the
            // delegate.
            add
            {
                if ( menuItemClickHandler == null )
                {
                    this.view.Click += new EventHandler( OnClick );
                }

                this.menuItemClickHandler += value;
            }
            // Removing the last handler unhooks the view. A new delegate instance can remove the
            // earlier one because delegates compare by target and method.
            remove
            {
                this.menuItemClickHandler -= value;

                if ( menuItemClickHandler == null )
                {
                    this.view.Click -= new EventHandler( OnClick );
                }
            }
        }


        /// <summary>
        /// The view is given a reference to this item when it is created.
        /// </summary>
        private ToolStripItem CreateNewMenuItemView(bool isSeparator = false)
        {
            if (!isSeparator)
                return new IGToolStripMenuItem(this);

            return new IGToolStripSeparator(this);
        }

        /// <summary>
        /// Only menu-item views are hooked; a separator has no DropDownOpening, so Popup never
        /// fires for it. DropDownOpening reaches the base OnPopup through the private
        /// OnPopup(sender, e).
        /// </summary>
        internal override void HookPopupEvent( bool hook )
        {
            if ( hook )
            {
                IGToolStripMenuItem v = this.view as IGToolStripMenuItem;
                if ( v != null )
                {
                    v.DropDownOpening += new EventHandler( this.OnPopup );
                }
            }
            else
            {
                IGToolStripMenuItem v = this.view as IGToolStripMenuItem;
                if ( v != null )
                {
                    v.DropDownOpening -= new EventHandler( this.OnPopup );
                }
            }
        }

        /// <summary>
        /// Setting the same owner again is allowed; a different owner while one is set throws.
        /// </summary>
        internal void InitializeOwner( ContextMenuItemBase owner )
        {
            if ( this.owner != null && this.owner != owner )
            {
                throw new ArgumentOutOfRangeException( "The Item being added already belongs to another collection." );
            }
            this.owner = owner;
        }

        private void OnPopup( object sender, EventArgs e )
        {
            this.OnPopup();
        }

        internal void ResetOwner()
        {
            this.owner = null;
        }

        internal bool IsSeparator
        {
            get { return this.view is IGToolStripSeparator; }
        }

        internal static bool IsItemSeparator(ToolStripItem item)
        {
            return item is IGToolStripSeparator; 
        }

        
        public ToolStripItem View
        {
            get { return this.view; }
        }

        /// <summary>
        /// Child views of a dropdown-capable view; null for a separator.
        /// </summary>
        internal override ToolStripItemCollection ViewItems
        {
            get
            {
                ToolStripDropDownItem v = this.view as ToolStripDropDownItem;
                if ( v != null )
                {
                    return v.DropDownItems;
                }
                return null;
            }
        }

        /// <summary>
        /// Reads false and ignores sets when the view is not a ToolStripMenuItem.
        /// </summary>
        public bool Checked
        {
            get
            {
                var v = this.view as ToolStripMenuItem;
                return v != null && v.Checked;
            }
            set
            {
                ToolStripMenuItem v = this.view as ToolStripMenuItem;
                if ( v != null )
                {
                    v.Checked = value;
                }
            }
        }

        public bool Enabled
        {
            get { return this.view.Enabled; }
            set { this.view.Enabled = value; }
        }

        /// <summary>
        /// An int sets ImageIndex and an Image sets Image; null or any other type leaves the view
        /// unchanged.
        /// </summary>
        public Object Image
        {
            get { return this.image; }
            set
            {
                this.image = value;
                if ( value is int)
                {
                    this.view.ImageIndex = (int)value;
                }
                else if ( value is System.Drawing.Image)
                {
                    this.view.Image = (System.Drawing.Image)value;
                }
            }
        }

        /// <summary>
        /// Null when the item has no owner; otherwise taken from the owner.
        /// </summary>
        public override ContextMenuManager Manager => this.owner == null ? null : this.owner.Manager;

        #region MergeOrder

        /// <summary>
        /// Stored and copied to the view's MergeIndex.
        /// </summary>
        public int MergeOrder
        {
            get { return this.mergeOrder; }
            set
            {
                this.mergeOrder = value;
                this.view.MergeIndex = value;
                
            }
        }

        #endregion //MergeOrder

        /// <summary>
        /// Requires an owner; without one, reading it throws a NullReferenceException.
        /// </summary>
        public ContextMenuItemCollection ParentCollection
        {
            get { return this.owner.MenuItems; }
        }

        
        public ContextMenuItemBase Owner
        {
            get { return this.owner; }
        }

        /// <summary>
        /// The value is stored even for separators; only menu-item views receive the converted
        /// ShortcutKeys.
        /// </summary>
        public Shortcut Shortcut
        {
            get { return this.shortCut; }
            set
            {
                this.shortCut = value;
                ToolStripMenuItem v = this.view as ToolStripMenuItem;
                if ( v != null )
                {
                    v.ShortcutKeys = ContextMenuManager.GetShortcutKeys( value );
                }
            }
        }
        
        #region ShowShortcut

        public bool ShowShortcut
        {
            get
            {
                ToolStripMenuItem v = this.view as ToolStripMenuItem;

                return v != null && v.ShowShortcutKeys;
            }
            set
            {
                ToolStripMenuItem v = this.view as ToolStripMenuItem;
                if (v != null)
                {
                    v.ShowShortcutKeys = value;
                }
            }
        }

        #endregion //ShowShortcut

        public string Text
        {
            get { return this.view.Text; }
            set
            {
                this.view.Text = value;
                
            }
        }

        public bool Visible
        {
            get { return this.view.Visible; }
            set { this.view.Visible = value; }
        }
    }
}
