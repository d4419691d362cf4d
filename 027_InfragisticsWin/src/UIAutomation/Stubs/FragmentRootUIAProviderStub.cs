using System;
using System.Drawing;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;

namespace Infragistics.Win.UIAutomation.Stubs
{
    /// <summary>
    /// A type of <see cref="FragmentUIAProviderStub"/> for the root object in a UI fragment. 
    /// </summary>
    public abstract class FragmentRootUIAProviderStub : FragmentUIAProviderStub
    {
        #region Constructor

        // This stub representation of a UI fragment root will be used for inheritance only and the
        // constructor is thus only allowed to be called from subclasses.  It will be the
        // responsibility of the client providing the context to ensure that the provided object
        // will be suitable to pass on to subclasses.
        protected FragmentRootUIAProviderStub(Object context) : base(context) { }

        #endregion


        #region GetProvider Methods

        /// <summary>
        /// Root stubs hand out a root proxy rather than the plain fragment proxy, so the Provider
        /// property of a root always yields an object that can also answer root queries such as hit
        /// testing and focus.
        /// </summary>
        protected override IRawElementProviderFragment CreateProviderInstance()
        {
            return new Proxies.FragmentRootUIAProviderProxy(this);
        }
        #endregion


        #region GetBoundingRectangle

        // The default implementation for a root fragment returns an empty rectangle.
        public override Rectangle GetBoundingRectangle()
        {
            return Rectangle.Empty;
        }

        #endregion GetBoundingRectangle


        #region GetWindowHandle

        // Override the GetWindowHandle method
        protected override IntPtr GetWindowHandle()
        {
            Control control;

            // Get the control and see if its handle has been created
            control = this.MarshallingControl;
            // A control whose handle is not yet created would create it when Handle is read, so
            // the handle is only taken when it already exists; otherwise the base result,
            // IntPtr.Zero by default, leaves the host provider null.
            if (control != null && control.IsHandleCreated)
            {
                // We must return the control's handle
                return control.Handle;
            }
            else
            {
                // There was no control or its handle hasn't been created, so let the base class
                // try to resolve the handle for us
                return base.GetWindowHandle();
            }
        }
        #endregion GetWindowHandle

        
        #region ElementProviderFromPoint

        // This method uses the supplied point in client coordinates to find and return an 
        // IRawElementProviderFragment for the given location. 
        public virtual IRawElementProviderFragment ElementProviderFromPoint(System.Drawing.Point clientPoint)
        {
            IUltraControlElement control;
            UIElement rootElement;

            // Get the marshalling control
            control = this.GetMarshallingControl() as IUltraControlElement;
            
            // If there was no control or the UI element for the control was null, we are done
            if (control == null || null == (rootElement = control.MainUIElement))
                return null;

            // Hit testing walks upward from the deepest element under the point through each
            // Parent until an element that is exposed to automation is found, so a point over a
            // non-automation element reports its nearest exposed ancestor.
            UIElement nextElement;
            // Use the main UI element of the control to find the element at the specified point
            for (UIElement currentElement = rootElement.ElementFromPoint(clientPoint); currentElement != null; currentElement = nextElement)
            {
                // An element whose provider is delegating, or is not a fragment proxy, is skipped
                // and the walk continues with its parent, because a delegating provider is never
                // handed to a client as a real element.
                if (currentElement.IsUiaElement)
                {
                    // Return the provider of the element unless it is a delegating provider.
                    if (currentElement.UIAutomationProvider is Infragistics.Win.UIAutomation.Proxies.FragmentUIAProviderProxy proxy && proxy.IsDelegatingProvider == false)
                        return proxy;
                }
                nextElement = currentElement.Parent;
            }

            // No element was found at this point
            return null;
        }
        // This method is used to satisfy provider requests where the coordinate value is passed to
        // the provider without any initial validation.  This is needed for patterns like the
        // IDragDropProvider where the drop destination could be outside of an element's container.
        internal IRawElementProviderFragment ElementProviderFromPointInternal(double x, double y)
        {
            // The UIA client can send a coordinate value that is outside the int range.
            if (x > int.MaxValue || x < int.MinValue ||
                y > int.MaxValue || y < int.MinValue)
            {
                // Casting a double outside the int range to int would give an unspecified value,
                // so such points are treated as hitting nothing rather than being clamped to an
                // edge.
                return null;
            }
            

            Control control = this.GetMarshallingControl();
            if (null != control)
            {
                // The incoming coordinates are in screen space and are truncated toward zero by
                // the cast before conversion, for example 10.9 becomes 10;
                // ElementProviderFromPoint expects client coordinates of the marshalling control.
                Point clientPoint = control.PointToClient(new Point((int)x, (int)y));

                return this.ElementProviderFromPoint(clientPoint);
            }
            else
                return null;
        }

        #endregion ElementProviderFromPoint
        

        #region GetFocus

        // Returns the IRawElementProviderFragment of the focused element within this fragment root.
        public virtual IRawElementProviderFragment GetFocus() 
        {
            /* The following describes IRootProvider.GetFocus().
             *  Returns the element that has the focus relative to a container, regardless
             *  of whether the container itself has the focus. For example, if the container is
             *  a window that does not have focus, but it has a button with focus, then GetFocus
             *  returns the IRawElementProviderFragment interface for the button.
             *  
             * The following describes AutomationElement.FocusedElement.
             *  Gets the element that currently has input focus.
             */

            return null;
        }
        #endregion //GetFocus
    }
}
