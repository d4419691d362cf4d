using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	/// <summary>
	/// Base class for top level infragistics controls.
	/// </summary>
	[Designer( typeof(Infragistics.Shared.UltraComponentDesigner), typeof(IDesigner))] 
	public abstract class UltraStylableComponent : Infragistics.Win.UltraComponentBase, ISupportAppStyling
	{
		private ComponentRole componentRole;

		/// <summary>
        /// Initializes a new instance of the <see cref="UltraStylableComponent"/> class.
		/// </summary>
		protected UltraStylableComponent()
		{
			// Registration runs once per concrete type at construction, so subclasses get their
			// style information registered before any role or style property is read.
			StyleManager.VerifyStyleInformationRegistered(this.GetType());
		}
		
		/// <summary>
		/// Gets or sets the name of the style set that should be applied to this component for element resolution purposes.
		/// </summary>
		[LocalizedDescription("LD_UltraStylableComponent_P_StyleSetName")]
		[DefaultValue("")]
		[LocalizedCategory("LC_Appearance")]
		public string StyleSetName
		{
			get
			{
				if (this.ComponentRole != null)
				{
					return this.ComponentRole.StyleSetName;
				}
				else
				{
					return string.Empty;
				}
			}
			set
			{
				// Comparing against the getter means setting an empty string with no role is a
				// no-op rather than a change.
				if (value != this.StyleSetName && this.ComponentRole != null)
				{
					this.ComponentRole.StyleSetName = value;
					this.NotifyPropChange((Enum)UltraControlPropIds.StyleSetName);
				}
			}
		}

		/// <summary>
        /// Gets the <see cref="ComponentRole"/>.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Infragistics.Win.AppStyling.ComponentRole ComponentRole 
		{
			get
			{
				if (this.componentRole == null)
				{
					// Lazily created on first access; if CreateComponentRole returns null the
					// field stays null and the factory is called again on every later access.
					this.componentRole = this.CreateComponentRole();
				}

				return this.componentRole;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether AppStyling is used for element resolution.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraStylableComponent_P_UseAppStyling")]
		[DefaultValue(true)]
		public bool UseAppStyling
		{
			get
			{
				// With no role, AppStyling is reported as enabled, matching the default value of
				// true, although the setter then has no effect.
				return this.ComponentRole == null || this.ComponentRole.Enabled;
			}
			set
			{
				// Setting is ignored when there is no role, and no change notification is raised
				// for an unchanged value.
				if ( value != this.UseAppStyling && this.ComponentRole != null )
				{
					this.ComponentRole.Enabled = value;
					this.NotifyPropChange( (Enum)UltraControlPropIds.UseAppStyling );
				}
			}
		}

		/// <summary>
		/// Gets or sets the name of the style library that should be used for element resolution.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraStylableComponent_P_StyleLibraryName")]
		public string StyleLibraryName
		{
			get
			{
				if (this.ComponentRole != null)
				{
					return this.ComponentRole.StyleLibraryName;
				}
				else
				{
					return string.Empty;
				}
			}

			set
			{
				if ( value != this.StyleLibraryName && this.ComponentRole != null )
				{
					this.ComponentRole.StyleLibraryName = value;
					this.NotifyPropChange( (Enum)UltraControlPropIds.StyleLibraryName );
				}
			}
		}

		/// <summary>
        /// Creates an instance of the <see cref="ComponentRole"/>.
		/// </summary>
		/// <returns>An instance of a ComponentRole object or null.</returns>
		protected virtual ComponentRole CreateComponentRole()
		{
			// Base components have no role, so all style properties fall back to their defaults
			// until a subclass overrides this.
			return null;
		}

		#region Dispose

		/// <summary>
		/// Disposes the members of the <see cref="UltraStylableComponent"/> class.
		/// </summary>
		/// <param name="disposing">True if the object is being disposed; otherwise it is false.</param>
		protected override void Dispose( bool disposing )
		{
			// Only a role that was actually created is disposed; the ComponentRole getter is
			// avoided here so disposal never triggers creation.
			if (disposing && this.componentRole != null)
			{
				this.componentRole.Dispose();
			}

			base.Dispose(disposing);
		}
		#endregion // Dispose
	}
}
