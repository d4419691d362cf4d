using System.Collections;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;

namespace Infragistics.Win.Touch
{
    /// <summary>
    /// <b>TouchProviderManager</b> provides helper methods for working with the Ultra Touch Provider and Ultra Controls.
    /// </summary>

    public class TouchProviderManager
    {				
		#region Private Members

        #region touchProviderListVersion

        // Incremented whenever a touch provider is registered or unregistered.
        private static int touchProviderListVersion = 1;
        #endregion touchProviderListVersion

        #region touchProviderList

        // The list of touch providers. 
        //      Every registered container (a ContainerControl or an IContainer) is mapped
        //      to its corresponding ITouchProvider.
        private static Hashtable touchProviderList = null;
        #endregion touchProviderList
		#endregion Private Members

        #region Tooltip
        #region TouchProviderList private property

        /// <summary>
        /// The null check is done outside the lock and is not repeated inside it, so two threads
        /// that arrive together can each create a table, and the last write wins.
        /// </summary>
        private static Hashtable TouchProviderList
        {
            get
            {
                // Synchronize the creation of the hashtable.
                if (touchProviderList == null)
                {
                    Monitor.Enter(typeof(TouchProviderManager));
                    try
                    {
                        touchProviderList = new Hashtable(5);
                    }
                    finally
                    {
                        Monitor.Exit(typeof(TouchProviderManager));
                    }
                }

                return TouchProviderManager.touchProviderList;

            }
        } // TouchProviderList
        #endregion TouchProviderList private property

		#region Public Methods

        #region DirtyUltraControlElementsInContainer (2)
				
				/// <summary>
		/// Updates Metrics for Ultra controls within the container (recursively).
		/// </summary>
		/// <param name="touchProviderContainer">Containing Control</param>
        /// <param name="invalidate">Indicates whether or not the control should be invalidated.</param>
		public static void DirtyUltraControlElementsInContainer( ContainerControl touchProviderContainer, bool invalidate )
		{		
			// Only a registered container gets its controls refreshed; for an unregistered one
			// this does nothing.
			if ( TouchProviderManager.TouchProviderList.ContainsKey(touchProviderContainer) == false )
				return;
			InternalDirtyUltraControlElementsInContainer(touchProviderContainer, invalidate);			
		}

		/// <summary>
		/// Updates Metrics for Ultra controls within the container (recursively).
		/// </summary>
		/// <param name="touchProviderContainer">Containing Container</param>
        /// <param name="invalidate">Indicates whether or not the control should be invalidated.</param>
		public static void DirtyUltraControlElementsInContainer( IContainer touchProviderContainer, bool invalidate )
		{		
			if ( TouchProviderManager.TouchProviderList.ContainsKey(touchProviderContainer) == false )
				return;
			InternalDirtyUltraControlElementsInContainer(touchProviderContainer, invalidate);			
		}
        #endregion DirtyUltraControlElementsInContainer (2)

        #region GetTouchProvider (2)

				/// <summary>
		/// Find the TouchProvider instance for a given control.
		/// </summary>		
		/// <param name="control">The control to get the ITouchProvider instance for.  Should be a UIElement</param>		
		/// <returns>An instance of the ITouchProvider interface</returns>		
        /// <seealso cref="ITouchProvider"/>        
		/// <remarks>
		/// <p class="note"><b>Note:</b>  This method searches the container that the control is in until it finds a registered instance of the the ITouchProvider interface.  Null is returned if no ITouchProvider exist in the container.</p>
		/// </remarks>
        public static ITouchProvider GetTouchProvider(Control control)
		{
            if (control == null)
                return null;

			// The assert lets the walk read Owner and Parent without a UI permission demand. A
			// SecurityException ends the search and null is returned.
			try 
			{
				UIPermission perm = new UIPermission(UIPermissionWindow.AllWindows);
				if(Utilities.CanAssert)
				perm.Assert();
				
				// Walks from the control to its owner, then to the MDI parent or owner form, then
				// to the parent control, until a registered container is found or the chain ends.
				do
				{
					if( TouchProviderManager.TouchProviderList.ContainsKey( control ) )
						return TouchProviderList[control] as ITouchProvider;

					IOwnedForm owner = control as IOwnedForm;

					if(owner != null)
						control = owner.Owner;
					else
					{
						Form form = control as Form;

						if(form != null)
							control = form.IsMdiChild
								? form.MdiParent
								: form.Owner;
						else
							control = control.Parent;

					}
				}
				while ( control != null );
				
				// RevertAssert runs only when the loop ends without a match. An early return skips
				// it.
				System.Security.CodeAccessPermission.RevertAssert();
			} 
			catch ( System.Security.SecurityException )
			{
            } 
            return null;
		}

		/// <summary>
		/// Find the Container that contains the ITouchProvider Interface.
		/// </summary>		
		/// <param name="container">The Container of the control to find the Container.</param>		
		/// <returns>An instance of ITouchProvider</returns>		
		/// <remarks>
		/// <para class="body">
		/// This method will search for the first object implementing the ITouchProvider
		/// interface - starting at an instance of ITouchProvider. If the container does
		/// not implement ITouchProvider, then we search through all components to find
		/// a contained component that implements ITouchProvider.
		/// </para>
		/// <para class="body">
		///	If ITouchProvider is still not found, then this method will search up
		/// through the parent Controls and will received an ITouchProvider from the first
		/// parent container implementing ITouchProvider, otherwise a value of null is returned.
		/// </para>
		/// <para class="note"><b>Note:</b> The control parameter is used only when no
		/// ITouchProvider is found to be assigned to the System.ComponentModel.IContainer 
		/// parent.  The Control.GetTouchProvider can be used to find the ITouchProvider for a
		/// control since it does not require a System.ComponentModel.IContainer parent.
		/// </para>
		/// </remarks>
		public static ITouchProvider GetTouchProvider( IContainer container )
		{
            if  ( container == null )
                return null;

            ITouchProvider touchProvider = null;

			// Find if the Container is a touchProvider
			if(TouchProviderList.ContainsKey(container))
				return TouchProviderList[container] as ITouchProvider;
			
			// Find the Container that is a Control
			touchProvider = GetTouchProvider(container as Control);
			if(touchProvider != null)
				return touchProvider;

			// The first ITouchProvider among the components is registered for the container, so
			// later lookups find it in the table directly.
			foreach(IComponent component in container.Components)
			{
				if(component is ITouchProvider)
				{
					touchProvider = (ITouchProvider)component;
					TouchProviderManager.RegisterTouchProvider( touchProvider,
						container );
					return touchProvider;
				}
			}
            return null;
		}
        #endregion GetTouchProvider (2)

        #region AreTouchMetricsEnabled (2)

        public static bool AreTouchMetricsEnabled(Control control)
        {
            ITouchProvider provider = GetTouchProvider(control);
            // A missing provider counts as metrics disabled.
            return provider?.TouchMetricsEnabled == true;
        }

        public static bool AreTouchMetricsEnabled(IContainer container)
        {
            ITouchProvider provider = GetTouchProvider(container);
            return provider?.TouchMetricsEnabled == true;
        }
        #endregion AreTouchMetricsEnabled (2)

        #region RegisterTouchProvider (2)

        /// <summary>
		/// Register a touch provider with a container
		/// </summary>
		/// <param name="touchProvider">Touch Provider</param>
		/// <param name="touchProviderContainer">Container</param>				
		/// <returns>True if registration occurred - False if failure.</returns>
		/// <seealso cref="ITouchProvider"/>
        /// <seealso cref="TouchProviderManager.RegisterTouchProvider(ITouchProvider,IContainer)" />
		/// <seealso cref="TouchProviderManager.UnRegisterTouchProvider(ContainerControl)"/>
		/// <seealso cref="TouchProviderManager.UnRegisterTouchProvider(IContainer)"/>
		public static bool RegisterTouchProvider( 
			ITouchProvider touchProvider,
			ContainerControl touchProviderContainer)
		{
   
			// Registering the same provider again only refreshes the controls and leaves the
			// version number unchanged. A different provider is unregistered first, so Add below
			// does not throw on a duplicate key.
			if( TouchProviderManager.TouchProviderList.ContainsKey(touchProviderContainer) )
			{
				if (TouchProviderManager.TouchProviderList[touchProviderContainer] == touchProvider)
				{
			        DirtyUltraControlElementsInContainer(touchProviderContainer,true);
					return true;
				}

                // Instead of throwing an exception remove the item from the hash table
                // so we can add it later to change the stored provider.
				UnRegisterTouchProvider(touchProviderContainer);

			}
			try 
			{
				// Only Add runs under the lock. The ContainsKey check above is not covered by it.
				Monitor.Enter(typeof(TouchProviderManager));
				
				try
				{
					TouchProviderList.Add(touchProviderContainer, touchProvider) ;
				}
				finally
				{
					Monitor.Exit(typeof(TouchProviderManager));
				}
				// The version is raised before notifying, so the controls receive the new number.
				BumpTouchProviderListVersionNumber();
			    NotifyIUltraControlElementsOfRegChange(touchProvider, touchProviderContainer);
				return true;
			}
			catch // if we fail to add it just return false
			{
			}
			// Add throws for a null key; the catch turns that, and any failure while notifying,
			// into false.
			return false;
		}

		/// <summary>
		/// Register a touch provider with a container
		/// </summary>
		/// <param name="touchProvider">Touch Provider</param>
		/// <param name="touchProviderContainer">Container</param>				
		/// <returns>True if registration occurred - False if failure.</returns>
		/// <seealso cref="ITouchProvider"/>
        /// <seealso cref="TouchProviderManager.RegisterTouchProvider(ITouchProvider,ContainerControl)" />
		/// <seealso cref="TouchProviderManager.UnRegisterTouchProvider(ContainerControl)"/>
		/// <seealso cref="TouchProviderManager.UnRegisterTouchProvider(IContainer)"/>
		public static bool RegisterTouchProvider( 
			ITouchProvider touchProvider,
			IContainer touchProviderContainer)
		{
			if( TouchProviderManager.TouchProviderList.ContainsKey(touchProviderContainer) )
			{
				if (TouchProviderManager.TouchProviderList[touchProviderContainer] == touchProvider)
				{
					DirtyUltraControlElementsInContainer(touchProviderContainer, true);
					return true;
				}

                // Instead of throwing an exception remove the item from the hash table
                // so we can add it later to change the stored provider.
				UnRegisterTouchProvider(touchProviderContainer);

			}

			try 
			{
				Monitor.Enter(typeof(TouchProviderManager));
				try
				{
					TouchProviderList.Add(touchProviderContainer, touchProvider) ;
				}
				finally
				{
					Monitor.Exit(typeof(TouchProviderManager));
				}
				BumpTouchProviderListVersionNumber();
				NotifyIUltraControlElementsOfRegChange(touchProvider, touchProviderContainer);
				return true;
			}
			catch // if we fail to add it just return false
			{
			}
			return false;
		}
        #endregion RegisterTouchProvider (2)

        #region UnRegisterTouchProvider (2)

        /// <summary>
		/// UnRegister a touch provider with a container
		/// </summary>		
		/// <param name="touchProviderContainer">Container</param>				
		/// <returns>True if unregistration occurred - False if failure.</returns>
		/// <seealso cref="ITouchProvider"/>
        /// <seealso cref="TouchProviderManager.UnRegisterTouchProvider(IContainer)"/>
        /// <seealso cref="TouchProviderManager.RegisterTouchProvider(ITouchProvider,ContainerControl)"/>
		/// <seealso cref="TouchProviderManager.RegisterTouchProvider(ITouchProvider,IContainer)"/>
		public static bool UnRegisterTouchProvider(ContainerControl touchProviderContainer )
		{
			// Unregistering a container that is not registered counts as success, with no version
			// change and no notification.
			if( TouchProviderManager.TouchProviderList.ContainsKey(touchProviderContainer) == false )
				return true;

			try 
			{
				Monitor.Enter(typeof(TouchProviderManager));
				try
				{
					TouchProviderList.Remove(touchProviderContainer) ;
				}
				finally
				{
					Monitor.Exit(typeof(TouchProviderManager));
				}
				BumpTouchProviderListVersionNumber();
				// A null provider tells the controls they no longer have a touch provider.
				NotifyIUltraControlElementsOfRegChange(null, touchProviderContainer);
				return true;
			}
			catch // if we fail to remove it just return false
			{
			}
			return false;
		}

        /// <summary>
        /// UnRegister a touch provider with a container
        /// </summary>		
        /// <param name="touchProviderContainer">Container</param>				
        /// <returns>True if unregistration occurred - False if failure.</returns>
        /// <seealso cref="ITouchProvider"/>
        /// <seealso cref="TouchProviderManager.UnRegisterTouchProvider(ContainerControl)"/>
        /// <seealso cref="TouchProviderManager.RegisterTouchProvider(ITouchProvider,ContainerControl)"/>
        /// <seealso cref="TouchProviderManager.RegisterTouchProvider(ITouchProvider,IContainer)"/>
        public static bool UnRegisterTouchProvider(IContainer touchProviderContainer)
		{
            if ( TouchProviderManager.TouchProviderList.ContainsKey(touchProviderContainer) == false )
				return true;

			try 
			{
				Monitor.Enter(typeof(TouchProviderManager));
				try
				{
					TouchProviderList.Remove(touchProviderContainer) ;
				}
				finally
				{
					Monitor.Exit(typeof(TouchProviderManager));
				}
				BumpTouchProviderListVersionNumber();
				NotifyIUltraControlElementsOfRegChange(null, touchProviderContainer);
				return true;
			}
			catch // if we fail to remove it just return false
			{
			}
			return false;
        }

        #endregion UnRegisterTouchProvider (2)

        #endregion // Public Methods

        #endregion // Tooltip
        #region Public Properties

        /// <summary>
        /// Gets the touch provider list version.
        /// </summary>
		public static int TouchProviderListVersion 
		{
			get	{ return touchProviderListVersion; }
		}

		#endregion Public Properties		
		
		#region Private Methods

        #region BumpTouchProviderListVersionNumber
		/// <summary>
		/// Every change to the registrations goes through here. Controls can compare the version
		/// they stored with TouchProviderListVersion to find out whether their cached provider is
		/// out of date.
		/// </summary>
		private static void BumpTouchProviderListVersionNumber()
		{
			Monitor.Enter(typeof(TouchProviderManager));
			try 
			{
				touchProviderListVersion++;
			}
			finally
			{
				Monitor.Exit(typeof(TouchProviderManager));
			}
		}
        #endregion BumpTouchProviderListVersionNumber

        #region InternalDirtyUltraControlElementsInContainer (2)
				/// <summary>
				/// Recurses into every child control, then into the owned forms and MDI children of
				/// a form. These are reached through OwnedForms and MdiChildren, not through
				/// Controls.
				/// </summary>
				private static void InternalDirtyUltraControlElementsInContainer(Control touchProviderContainer, bool invalidate)
		{
			foreach(Control childControl in touchProviderContainer.Controls)
			{
				if ( childControl is ISupportTouchMetrics )
					((ISupportTouchMetrics)childControl).OnTouchProviderStateChange(invalidate);
				InternalDirtyUltraControlElementsInContainer(childControl, invalidate);
            }

            Form frm = touchProviderContainer as Form;

			if (frm != null)
			{
				// Also go through owned forms
				Form[] ownedForms = frm.OwnedForms;
				foreach(Form f in ownedForms)
				{
					InternalDirtyUltraControlElementsInContainer(f, invalidate);							
				}

                // Also go through mdi child forms
                ownedForms = frm.MdiChildren;
                foreach (Form f in ownedForms)
                {
                    InternalDirtyUltraControlElementsInContainer(f, invalidate);
                }
			}
		}

		/// <summary>
		/// Components have no children, so only the top level of the container is visited.
		/// </summary>
		private static void InternalDirtyUltraControlElementsInContainer(IContainer touchProviderContainer, bool invalidate)
		{
			foreach(IComponent childComponent in touchProviderContainer.Components)
			{
				if ( childComponent is ISupportTouchMetrics )
					((ISupportTouchMetrics)childComponent).OnTouchProviderStateChange(invalidate);
			}			
		}

        #endregion InternalDirtyUltraControlElementsInContainer (2)

        #region NotifyIUltraControlElementsOfRegChange (2)
				/// <summary>
				/// Unlike the refresh walk, this reaches only the nested Controls; owned forms and
				/// MDI children are not notified.
				/// </summary>
				private static void NotifyIUltraControlElementsOfRegChange(ITouchProvider touchProvider, Control touchProviderContainer)
		{
			foreach(Control childControl in touchProviderContainer.Controls)
			{
				if ( childControl is ISupportTouchMetrics )
					((ISupportTouchMetrics)childControl).OnTouchProviderRegistrationChanged(
						touchProvider, TouchProviderListVersion );
				NotifyIUltraControlElementsOfRegChange(touchProvider, childControl);
			}
		}

		private static void NotifyIUltraControlElementsOfRegChange(ITouchProvider touchProvider, IContainer touchProviderContainer)
		{
			foreach(IComponent childComponent in touchProviderContainer.Components)
			{
				if ( childComponent is ISupportTouchMetrics )
					((ISupportTouchMetrics)childComponent).OnTouchProviderRegistrationChanged(
						touchProvider, TouchProviderListVersion );
			}			
		}
        #endregion NotifyIUltraControlElementsOfRegChange (2)

		#endregion Private Methods
	}
}
