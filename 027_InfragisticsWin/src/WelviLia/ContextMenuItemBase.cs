/*
 * Base for context menu nodes. Each node owns a child item collection created with a reference to
 * itself. Its Popup event attaches the subclass's view hook only while there are subscribers.
 * Subclasses supply that hook, the manager and the view's child item list.
 */
namespace Infragistics.Win.WelviLia
{
    using System;
    using Infragistics.Shared;
    using System.Windows.Forms;

    public abstract class ContextMenuItemBase : SubObjectBase
    {
        private readonly ContextMenuItemCollection menuItems;
        private EventHandler popupHandler;

        

        /// <summary>
        /// Internal, so only types in this assembly can derive from it.
        /// </summary>
        internal ContextMenuItemBase()
        {
            this.menuItems = new ContextMenuItemCollection(this);
        }

        

        abstract internal void HookPopupEvent( bool hook );
        protected virtual void OnPopup()
        {
            if ( popupHandler != null )
            {
                this.popupHandler( this, EventArgs.Empty );
            }
        }

        public event EventHandler Popup
        {
            add
            {
                // The first subscriber hooks the view event, and removing the last one unhooks it.
                if ( this.popupHandler == null )
                {
                    this.HookPopupEvent( true );
                }
                this.popupHandler += value;
            }
            remove
            {
                this.popupHandler -= value;
                if ( this.popupHandler == null )
                {
                    this.HookPopupEvent( false );
                }
            }
        }
        

        
        public ContextMenuItemCollection MenuItems
        {
            get { return this.menuItems; }
        }

        
        
        public abstract ContextMenuManager Manager          {get;}
        abstract internal ToolStripItemCollection ViewItems {get;}
    }
}
