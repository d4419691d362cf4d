using System;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Settings of the custom row filters dialog: the dialog icon and the images of the add and delete buttons.
	/// </summary>
	public class CustomRowFiltersDialogSettings : SubObjectBase
	{
		#region Member Variables

		private Icon iconDialog = null;
		private Icon iconDefault = null;
		private Image imageUsedToCreateDefaultIcon = null;
		private bool iconDialogAssigned = false;

		private Image imageAddButton = null;
		private Image imageAddButtonFromResource = null;
		private bool imageAddButtonAssigned = false;

		private Image imageDeleteButton = null;
		private Image imageDeleteButtonFromResource = null;
		private bool imageDeleteButtonAssigned = false;

		private UltraGridLayout layout;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="layout">The owning layout.</param>
		public CustomRowFiltersDialogSettings( UltraGridLayout layout )
		{
			this.layout = layout;
		}

		#endregion // Constructor

		#region OnDispose

		/// <summary>
		/// Releases the images and icons created by this object.
		/// </summary>
		protected override void OnDispose()
		{
			object cachedValue = null;

			if ( this.imageAddButtonFromResource != null )
			{
				// A resource image is disposed only when a cached style value exists and is a
				// different object, so an image still held by the style cache is not disposed
				// here.
				if ( StyleUtils.GetCachedPropertyVal( this.layout, StyleUtils.CustomProperty.CustomRowFiltersDialogImageAddButton, out cachedValue ) &&
					! object.Equals( cachedValue, this.imageAddButtonFromResource ) )
					this.imageAddButtonFromResource.Dispose();

				this.imageAddButtonFromResource = null;
			}

			if ( this.imageDeleteButtonFromResource != null )
			{
				if ( StyleUtils.GetCachedPropertyVal( this.layout, StyleUtils.CustomProperty.CustomRowFiltersDialogImageDeleteButton, out cachedValue ) &&
					! object.Equals( cachedValue, this.imageDeleteButtonFromResource ) )
					this.imageDeleteButtonFromResource.Dispose();

				this.imageDeleteButtonFromResource = null;
			}

			if ( this.iconDefault != null )
			{
				if ( StyleUtils.GetCachedPropertyVal( this.layout, StyleUtils.CustomProperty.CustomRowFiltersDialogIcon, out cachedValue ) &&
					! object.Equals( cachedValue, this.iconDefault ) )
					this.iconDefault.Dispose();

				this.iconDefault = null;
			}

			this.iconDialog = null;
			this.imageUsedToCreateDefaultIcon = null;
			this.imageAddButton = null;
			this.imageDeleteButton = null;
			this.layout = null;

			base.OnDispose();
		}

		#endregion // OnDispose

		#region IconDialog

		/// <summary>
		/// Gets or sets the icon of the custom row filters dialog.
		/// </summary>
		public Icon IconDialog
		{
			get { return this.IconDialogResolved; }
			set
			{
				// Assigning the default icon counts as unassigned, so it is not serialized and the
				// default keeps following the filter image.
				this.iconDialogAssigned = ! object.Equals( value, this.IconDefault );
				this.iconDialog = this.iconDialogAssigned ? value : null;
				// Dirties the cached style values so the resolved getter reflects the new value.
				StyleUtils.DirtyCachedPropertyVals( this.layout );
			}
		}

		/// <summary>
		/// Resets the <see cref="IconDialog"/> property to its default value.
		/// </summary>
		public void ResetIconDialog()
		{
			this.iconDialogAssigned = false;
			this.iconDialog = null;
		}

		/// <summary>
		/// Returns true if the <see cref="IconDialog"/> property needs to be serialized.
		/// </summary>
		public bool ShouldSerializeIconDialog()
		{
			return this.iconDialogAssigned;
		}

		/// <summary>
		/// Gets the resolved icon of the custom row filters dialog.
		/// </summary>
		public Icon IconDialogResolved
		{
			get
			{
				// The explicit value is passed with the default as fallback; the default is passed
				// only when nothing was assigned.
				return (Icon)StyleUtils.GetCachedPropertyVal( this.layout, StyleUtils.CustomProperty.CustomRowFiltersDialogIcon,
					this.iconDialog, null, this.iconDialogAssigned ? null : this.IconDefault );
			}
		}

		#endregion // IconDialog

		#region ImageAddButton

		/// <summary>
		/// Gets or sets the image of the add condition button.
		/// </summary>
		public Image ImageAddButton
		{
			get { return this.ImageAddButtonResolved; }
			set
			{
				// Setting the resource image itself counts as unassigned, so only other images are
				// serialized.
				this.imageAddButtonAssigned = ! object.Equals( value, this.ImageAddButtonFromResource );
				this.imageAddButton = this.imageAddButtonAssigned ? value : null;
				StyleUtils.DirtyCachedPropertyVals( this.layout );
			}
		}

		/// <summary>
		/// Resets the <see cref="ImageAddButton"/> property to its default value.
		/// </summary>
		public void ResetImageAddButton()
		{
			this.imageAddButtonAssigned = false;
			this.imageAddButton = null;
		}

		/// <summary>
		/// Returns true if the <see cref="ImageAddButton"/> property needs to be serialized.
		/// </summary>
		public bool ShouldSerializeImageAddButton()
		{
			return this.imageAddButtonAssigned;
		}

		/// <summary>
		/// Gets the resolved image of the add condition button.
		/// </summary>
		public Image ImageAddButtonResolved
		{
			get
			{
				return (Image)StyleUtils.GetCachedPropertyVal( this.layout, StyleUtils.CustomProperty.CustomRowFiltersDialogImageAddButton,
					this.imageAddButton, null, this.imageAddButtonAssigned ? null : this.ImageAddButtonFromResource );
			}
		}

		#endregion // ImageAddButton

		#region ImageDeleteButton

		/// <summary>
		/// Gets or sets the image of the delete condition button.
		/// </summary>
		public Image ImageDeleteButton
		{
			get { return this.ImageDeleteButtonResolved; }
			set
			{
				this.imageDeleteButtonAssigned = ! object.Equals( value, this.ImageDeleteButtonFromResource );
				this.imageDeleteButton = this.imageDeleteButtonAssigned ? value : null;
				StyleUtils.DirtyCachedPropertyVals( this.layout );
			}
		}

		/// <summary>
		/// Resets the <see cref="ImageDeleteButton"/> property to its default value.
		/// </summary>
		public void ResetImageDeleteButton()
		{
			this.imageDeleteButtonAssigned = false;
			this.imageDeleteButton = null;
		}

		/// <summary>
		/// Returns true if the <see cref="ImageDeleteButton"/> property needs to be serialized.
		/// </summary>
		public bool ShouldSerializeImageDeleteButton()
		{
			return this.imageDeleteButtonAssigned;
		}

		/// <summary>
		/// Gets the resolved image of the delete condition button.
		/// </summary>
		public Image ImageDeleteButtonResolved
		{
			get
			{
				return (Image)StyleUtils.GetCachedPropertyVal( this.layout, StyleUtils.CustomProperty.CustomRowFiltersDialogImageDeleteButton,
					this.imageDeleteButton, null, this.imageDeleteButtonAssigned ? null : this.ImageDeleteButtonFromResource );
			}
		}

		#endregion // ImageDeleteButton

		#region IconDefault

		private Icon IconDefault
		{
			get
			{
				Image filterImage = this.layout.FilterDropDownButtonImage;

				// recreate the default icon when the filter drop down button image has changed
				if ( ! object.Equals( this.imageUsedToCreateDefaultIcon, filterImage ) )
				{
					// The default icon is rebuilt only when the filter drop-down image object
					// changes; the previous icon is replaced without being disposed.
					using ( Bitmap bitmap = new Bitmap( filterImage ) )
					{
						// With no argument the bitmap's lower-left pixel color becomes
						// transparent.
						bitmap.MakeTransparent();
						// The bitmap is disposed after the icon is taken from its handle.
						this.iconDefault = Icon.FromHandle( bitmap.GetHicon() );
						this.imageUsedToCreateDefaultIcon = filterImage;
					}
				}

				return this.iconDefault;
			}
		}

		#endregion // IconDefault

		#region ImageAddButtonFromResource

		private Image ImageAddButtonFromResource
		{
			get
			{
				// Loaded once on first use and kept until OnDispose.
				if ( this.imageAddButtonFromResource == null )
					this.imageAddButtonFromResource = UltraGridLayout.GetImageFromResourse( "Images.CustomRowFiltersDialog_Plus.png" );

				return this.imageAddButtonFromResource;
			}
		}

		#endregion // ImageAddButtonFromResource

		#region ImageDeleteButtonFromResource

		private Image ImageDeleteButtonFromResource
		{
			get
			{
				if ( this.imageDeleteButtonFromResource == null )
					this.imageDeleteButtonFromResource = UltraGridLayout.GetImageFromResourse( "Images.CustomRowFiltersDialog_Minus.png" );

				return this.imageDeleteButtonFromResource;
			}
		}

		#endregion // ImageDeleteButtonFromResource
	}
}
