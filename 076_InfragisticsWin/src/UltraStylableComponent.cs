using System.ComponentModel;
using System.ComponentModel.Design;


using System.Security.Permissions;

using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
    /// <summary>
    /// Base class for components that can be styled with the application style.
    /// </summary>
    [ Designer( typeof( Infragistics.Shared.UltraComponentDesigner ), typeof( IDesigner ) ) ]
    public abstract class UltraStylableComponent : UltraComponentBase, ISupportAppStyling
    {
        #region Private members

        private AppStyling.ComponentRole    componentRole;

        #endregion Private members

        #region Constructor

		/// <summary>
		/// Base constructor for UltraStylableComponent.
		/// </summary>
        protected UltraStylableComponent()
        {
            // Runs for the concrete derived type, so style information is checked for each actual
            // component class.
            StyleManager.VerifyStyleInformationRegistered( this.GetType() );
        }

        #endregion Constructor

        #region ISupportAppStyling properties

            #region StyleSetName [ISupportAppStyling implementation]
        /// <summary>
        /// Specifies the name of the style set to use with the component.
        /// </summary>
        /// <seealso cref="UseAppStyling"/>
        [ DefaultValue( "" ) ]
        [ LocalizedDescription("LD_UltraStylableComponent_P_StyleSetName") ]
        [ LocalizedCategory("LC_Appearance") ]
        public string StyleSetName
        {
            get
            {
                // ComponentRole may be null when CreateComponentRole is not overridden; the name
                // then reads as empty, matching the DefaultValue of "".
                return ( null != this.ComponentRole ) ? this.ComponentRole.StyleSetName : string.Empty;
            }
            set
            {
                // Comparing against the getter rather than the field avoids a change notification
                // when the value is unchanged, including setting "" while no role exists.
                if ( value != this.StyleSetName )
                {
                    // Without a role there is nowhere to store the name, so the assignment is
                    // silently dropped and no notification is raised.
                    if ( null != this.ComponentRole )
                    {
                        this.ComponentRole.StyleSetName = value;

                        this.NotifyPropChange( UltraControlPropIds.StyleSetName );
                    }
                }
            }
        }
            #endregion StyleSetName [ISupportAppStyling implementation]

            #region ComponentRole

        /// <summary>
        /// Provides access to the ComponentRole used by the component
        /// </summary>
        /// <remarks>
        /// <para class="body">The <see cref="ComponentRole"/> is the object reponsible for providing the component's role within the Appearance Solution</para>
        /// </remarks>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        [ Browsable( false ) ]
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public Infragistics.Win.AppStyling.ComponentRole ComponentRole
        {
            get
            {
                // The role is created lazily on first access; if CreateComponentRole returns null,
                // creation is retried on every later access.
                if ( null == this.componentRole )
                    this.componentRole = this.CreateComponentRole();

                return this.componentRole;
            }
        }
            #endregion ComponentRole

            #region UseAppStyling [ISupportAppStyling implementation]
        /// <summary>
        /// Gets / sets whether the component uses application styling. Defaults to true.
        /// </summary>
        [DefaultValue(true)]
        [ LocalizedDescription("LD_UltraStylableComponent_P_UseAppStyling") ]
        [ LocalizedCategory("LC_Appearance") ]
        public bool UseAppStyling
        {
            get
            {
                // With no role, styling reads as enabled, matching the DefaultValue of true.
                return ( null == this.ComponentRole ) ? true : this.ComponentRole.Enabled;
            }
            set
            {
                if ( value != this.UseAppStyling )
                {
                    // As with StyleSetName, a value set while no role exists is discarded and not
                    // reported.
                    if ( null != this.ComponentRole )
                    {
                        this.ComponentRole.Enabled = value;

                        this.NotifyPropChange( UltraControlPropIds.UseAppStyling );
                    }
                }
            }
        }
        #endregion UseAppStyling [ISupportAppStyling implementation]

        #endregion ISupportAppStyling properties

            #region CreateComponentRole

        /// <summary>
        /// Creates the ComponentRole for the control.
        /// </summary>
        /// <returns>An instance of an object derived from <see cref="AppStyling.ComponentRole"/></returns>
        protected virtual AppStyling.ComponentRole CreateComponentRole()
        {
            // Derived classes override this to supply a role; the base returns null, which leaves
            // styling properties at their defaults and ignores assignments.
            return null;
        }

            #endregion CreateComponentRole
            
            #region Dispose

        /// <summary>
        /// Overriden. Called by the Dispose method to perform control-specific logic.
        /// </summary>
        /// <param name="disposing">True if the object is disposing.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only a role that was actually created is disposed; the property is not used here
                // so disposal does not create one.
                if (this.componentRole != null)
                {
                    this.componentRole.Dispose();
                }
            }
            
            base.Dispose(disposing);
        }
	#endregion Dispose	
    }
}
