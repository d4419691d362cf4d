using System;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Class which encapsulates the image used for the row selector.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class RowSelectorImageInfo : SubObjectBase, ISerializable
	{
		#region Private Members

		private System.Drawing.Image activeRowImage;
		private	System.Drawing.Image dataChangedImage;
		private	System.Drawing.Image addNewRowImage;
		private	System.Drawing.Image activeDataChangedImage;
		private	System.Drawing.Image activeAddNewRowImage;

		private UltraGridLayout layout;
		private UltraGrid grid;
		
		private System.Drawing.Image activeRowImageFromResource;
		private System.Drawing.Image addNewRowImageFromResource;
		private System.Drawing.Image dataChangedImageFromResource;
		private System.Drawing.Image activeAndAddNewRowImageFromResource;
		private System.Drawing.Image activeAndDataChangedImageFromResource;

		// Flags that determine whether each of the 5 images is using the default value
		// or whether the user has set the value themselves. By default we
		// initialize each flag to true. Also used to delay-load the respective 
		// default image and to determine if we need
		// to serialize the property or not.
		//
		private	bool useDefaultActiveRowImage = true;
		private	bool useDefaultAddNewRowImage = true;
		private	bool useDefaultDataChangedImage = true;
		private	bool useDefaultActiveAndAddNewRowImage = true;
		private	bool useDefaultActiveAndDataChangedImage = true;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="layout">The associated layout.</param>
		public RowSelectorImageInfo( UltraGridLayout layout )
		{
			this.layout = layout;
		}

		/// <summary>
		/// Deserialization constructor
		/// </summary>
		protected RowSelectorImageInfo (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// Every field starts from its default first. Any property with no entry in the stream
			// then keeps the default, which matches GetObjectData writing only overridden
			// properties. The layout is not set in this constructor.
			this.Reset();

			System.Runtime.Serialization.SerializationInfoEnumerator enumerator = info.GetEnumerator();
			while ( enumerator.MoveNext() )
			{
				System.Runtime.Serialization.SerializationEntry entry = enumerator.Current;
				// The entry names must match the names written in GetObjectData. Unknown names are
				// ignored.
				switch ( entry.Name )
				{
					case "AddNewRowImage":
						this.addNewRowImage = (System.Drawing.Image)Utils.DeserializeProperty( entry, typeof(System.Drawing.Image), this.addNewRowImage );
						break;
					case "ActiveAndDataChangedImage":
						this.activeDataChangedImage = (System.Drawing.Image)Utils.DeserializeProperty( entry, typeof(System.Drawing.Image), this.activeDataChangedImage );
						break;
					case "ActiveAndAddNewRowImage":
						this.activeAddNewRowImage = (System.Drawing.Image)Utils.DeserializeProperty( entry, typeof(System.Drawing.Image), this.activeAddNewRowImage );
						break;
					case "ActiveRowImage":
						this.activeRowImage = (System.Drawing.Image)Utils.DeserializeProperty( entry, typeof(System.Drawing.Image), this.activeRowImage );
						break;
					case "DataChangedImage":
						this.dataChangedImage = (System.Drawing.Image)Utils.DeserializeProperty( entry, typeof(System.Drawing.Image), this.dataChangedImage );
						break;
					case "UseDefaultActiveAndAddNewRowImage":
						this.useDefaultActiveAndAddNewRowImage = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.useDefaultActiveAndAddNewRowImage );
						break;
					case "UseDefaultActiveAndDataChangedImage":
						this.useDefaultActiveAndDataChangedImage = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.useDefaultActiveAndDataChangedImage );
						break;
					case "UseDefaultActiveRowImage":
						this.useDefaultActiveRowImage = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.useDefaultActiveRowImage );
						break;
					case "UseDefaultAddNewRowImage":
						this.useDefaultAddNewRowImage = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.useDefaultAddNewRowImage );
						break;
					case "UseDefaultDataChangedImage":
						this.useDefaultDataChangedImage = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.useDefaultDataChangedImage );
						break;
				}
			}
		}

		#endregion Constructor

		#region Public Properties


		/// <summary>
		/// Image that is drawn for the active row.
		/// </summary>
		/// <remarks>
		///		<para class="body">
		///				Use this property to set the image that will be used 
		///				in the row selector when the row is the active row.  
		///				Set this property to void to leave the row selector 
		///				blank for the active row.  If the <see cref="Appearance.Image"/> property 
		///				of the appearance is set to a valid <b>Image</b>, 
		///				then this image will be used instead of the image 
		///				specified by the <b>ActiveRowImage</b> property.
		///		</para>
		///		<example language="vbscript">
		///				<code>
		///					'Set the Active Row Indicator.
		///					'
		///					grid.DisplayLayout.RowSelectorImageInfo.ActiveRowImage = _
		///						<i>new_image</i>
		///				</code>
		///		</example>		
		///		<example language="vbscript">
		///				<code>
		///					<i>
		///						'Create the new image, StyleImage, set the image for all rows.
		///						'
		///					</i>
		///					Dim StyleImage As Bitmap = _
		///						<font color="blue">Namespace.Images.NewImage</font>
		///					UltraGridGroup1.Appearance.Image = StyleImage
		///				</code>
		///		</example>
		///		<example language="vb">
		///				<code>
		///					' Set the default image for the row selector
		///					' to a validator image object.
		///					'
		///					UltraGridBand1.Appearance.Image = <i>My_Image_Object</i>
		///				</code>
		///		</example>
		///		<example language="cs">
		///				<code>
		///					// Create new image and set the row selector image 
		///					// and specify the appearance of the image.
		///					//
		///					Bitmap StyleImage = <font color="#008080">NamespacepMessageControl.Images.Key30x30</font>;
		///					<font color="#008080">UltraGridGroup1</font>.Appearance.Image = StyleImage;
		///					<font color="#008080">UltraGridGroup1</font>.Appearance.ImageHAlign = <font color="DarkCyan">HAlign</font>.Center;
		///					<font color="#008080">UltraGridGroup1</font>.Appearance.ImageVAlign = <font color="DarkCyan">VAlign</font>.Middle;
		///					<font color="#008080">UltraGridGroup1</font>.Appearance.ImageBackground = <font color="#008080">Color</font>.Yellow;
		///					<font color="#008080">UltraGridGroup1</font>.Appearance.ImageBackgroundStyle = <font color="#008080">Infragistics.Win.ImageBackgroundStyle</font>.Stretched;
		///				</code>
		///		</example>
		///	</remarks>
		[Editor(typeof (Infragistics.Win.Design.AppearanceImageEditor), typeof (System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof (Infragistics.Win.Appearance.AppearanceImageTypeConverter))]
		[LocalizedDescription("LD_RowSelectorImageInfo_P_ActiveRowImage")]
		public System.Drawing.Image ActiveRowImage
		{
			get
			{
				// Null field with flag true gives the default image. Null field with flag false
				// gives null, which means a blank selector.
				if ( null == this.activeRowImage && this.useDefaultActiveRowImage )
					return this.ActiveRowImageFromResource;		
			
				return this.activeRowImage;
			}
			set
			{
				// The block runs when the value differs from the stored field, or when null is
				// assigned while the default is in use. Null in that second case means the
				// selector should be blank, so the flag has to turn false even though the field is
				// already null. For example, with the field null and the flag true, assigning null
				// makes Equals(null, default bitmap) false, so the flag becomes false and the
				// getter then returns null.
				if ( value != this.activeRowImage || ( null == value && this.useDefaultActiveRowImage ) )
				{
					// See comments about the flag var in class declaration
					//
					this.useDefaultActiveRowImage = object.Equals( value, this.ActiveRowImageFromResource );

					// The field only ever holds a user image. A null field with a false flag is
					// how an explicitly blank selector is stored.
					this.activeRowImage = this.useDefaultActiveRowImage ? null : value;
					// The cached resolved values depend on both the field and the flag, so they
					// are dirtied before listeners are notified.
					StyleUtils.DirtyCachedPropertyVals( this.layout );
					this.NotifyPropChange( PropertyIds.RowSelectorActiveRowImage );
				}
			}
		}
	
		/// <summary>
		/// Image that is drawn for the data changed rows
		/// </summary>
		/// <remarks>
		///		<para class="body">
		///				Use this property to set the image that will be used 
		///				in the row selector for rows that have been modified.  
		///				Set this property to empty string to leave the row 
		///				selector blank for the rows that have been modified. 
		///				If the <see cref="Appearance.Image"/> property of the 
		///				appearance is set to a valid <b>Image</b>, then this image 
		///				will be used instead of the image specified by the 
		///				<b>DataChangedImage</b> property
		///		</para>
		///		<example language="vbscript">
		///			<code>
		///				'Set the Data Changed Indicator.
		///				'
		///				grid.DisplayLayout.RowSelectorImageInfo.DataChangedImage = _
		///					<i>new_image</i>
		///			</code>
		///		</example>
		///		<example language="vbscript">
		///			
		///			<code>
		///				<i>
		///					'Create the new image, StyleImage, set the image for all rows.
		///					'
		///				</i>
		///				Dim StyleImage As Bitmap = _
		///					<font color="blue">Namespace.Images.NewImage</font>
		///				UltraGridGroup1.Appearance.Image = StyleImage
		///			</code>
		///		</example>
		///		<example language="vb">
		///			
		///			<code>
		///				' Set the default image for the row selector
		///				' to a validator image object.
		///				'
		///				UltraGridBand1.Appearance.Image = <i>My_Image_Object</i>
		///			</code>
		///		</example>
		///		<example language="cs">
		///			
		///			<code>
		///				// Create new image and set the row selector image 
		///				// and specify the appearance of the image.
		///				//
		///				Bitmap StyleImage = <font color="#008080">NamespacepMessageControl.Images.Key30x30</font>;
		///				<font color="#008080">UltraGridGroup1</font>.Appearance.Image = StyleImage;
		///				<font color="#008080">UltraGridGroup1</font>.Appearance.ImageHAlign = <font color="DarkCyan">HAlign</font>.Center;
		///				<font color="#008080">UltraGridGroup1</font>.Appearance.ImageVAlign = <font color="DarkCyan">VAlign</font>.Middle;
		///				<font color="#008080">UltraGridGroup1</font>.Appearance.ImageBackground = <font color="#008080">Color</font>.Yellow;
		///				<font color="#008080">UltraGridGroup1</font>.Appearance.ImageBackgroundStyle = <font color="#008080">Infragistics.Win.ImageBackgroundStyle</font>.Stretched;
		///			</code>
		///		</example>
		///	</remarks>
		[Editor(typeof (Infragistics.Win.Design.AppearanceImageEditor), typeof (System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof (Infragistics.Win.Appearance.AppearanceImageTypeConverter))]
		[LocalizedDescription("LD_RowSelectorImageInfo_P_DataChangedImage")]
		public System.Drawing.Image DataChangedImage
		{
			get
			{
				if ( null == this.dataChangedImage && this.useDefaultDataChangedImage )
					return this.DataChangedImageFromResource;		

				return this.dataChangedImage;
			}
			set
			{
				// Same rule as ActiveRowImage: null assigned while on the default turns the
				// selector blank.
				if ( value != this.dataChangedImage || ( null == value && this.useDefaultDataChangedImage ) )
				{
					// See comments about the flag var in class declaration
					//
					this.useDefaultDataChangedImage = object.Equals( value, this.DataChangedImageFromResource );

					this.dataChangedImage = this.useDefaultDataChangedImage ? null : value;
					StyleUtils.DirtyCachedPropertyVals( this.layout );
					this.NotifyPropChange( PropertyIds.RowSelectorDataChangedImage );
				}
			}
		}
	
		/// <summary>
		/// Image that is drawn for the new row
		/// </summary>
		/// <remarks>
		///		<para class="body">
		///				Use this property to set the image that will be used 
		///				in the row selector when the row is the AddNewRow.  
		///				Set this property to empty string to leave the row 
		///				selector blank for the AddNewRow.  If the 
		///				<see cref="Appearance.Image"/> property of the appearance is set 
		///				to a valid <b>Image</b>, then this image will be used 
		///				instead of the image specified by the <b>AddNewRowImage</b> 
		///				property.
		///		</para>
		///		<example language="vbscript">
		///			<code>
		///				'Set the AddNew Row Indicator.
		///				'
		///				grid.DisplayLayout.RowSelectorImageInfo.AddNewRowImage = _
		///					<i>new_image</i>
		///			</code>
		///		</example>
		///		<example language="vbscript">
		///			
		///			<code>
		///				<i>
		///					'Create the new image, StyleImage, set the image for all rows.
		///					'
		///				</i>
		///				Dim StyleImage As Bitmap = _
		///					<font color="blue">Namespace.Images.NewImage</font>
		///				UltraGridGroup1.Appearance.Image = StyleImage
		///			</code>
		///		</example>
		///		<example language="vb">
		///			
		///			<code>
		///				' Set the default image for the row selector
		///				' to a validator image object.
		///				'
		///				UltraGridBand1.Appearance.Image = <i>My_Image_Object</i>
		///			</code>
		///		</example>
		///		<example language="cs">
		///			
		///			<code>
		///				// Create new image and set the row selector image 
		///				// and specify the appearance of the image.
		///				//
		///				Bitmap StyleImage = <font color="#008080">NamespacepMessageControl.Images.Key30x30</font>;
		///				<font color="#008080">UltraGridGroup1</font>.Appearance.Image = StyleImage;
		///				<font color="#008080">UltraGridGroup1</font>.Appearance.ImageHAlign = <font color="DarkCyan">HAlign</font>.Center;
		///				<font color="#008080">UltraGridGroup1</font>.Appearance.ImageVAlign = <font color="DarkCyan">VAlign</font>.Middle;
		///				<font color="#008080">UltraGridGroup1</font>.Appearance.ImageBackground = <font color="#008080">Color</font>.Yellow;
		///				<font color="#008080">UltraGridGroup1</font>.Appearance.ImageBackgroundStyle = <font color="#008080">Infragistics.Win.ImageBackgroundStyle</font>.Stretched;
		///			</code>
		///		</example>
		///	</remarks>
		[Editor(typeof (Infragistics.Win.Design.AppearanceImageEditor), typeof (System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof (Infragistics.Win.Appearance.AppearanceImageTypeConverter))]
		[LocalizedDescription("LD_RowSelectorImageInfo_P_AddNewRowImage")]
		public System.Drawing.Image AddNewRowImage
		{
			get
			{
				if ( null == this.addNewRowImage && this.useDefaultAddNewRowImage )
					return this.AddNewRowImageFromResource;
			
				return this.addNewRowImage;
			}
			set
			{
				// Same rule as ActiveRowImage: null assigned while on the default turns the
				// selector blank.
				if ( value != this.addNewRowImage || ( null == value && this.useDefaultAddNewRowImage ) )
				{
					// See comments about the flag var in class declaration
					//
					this.useDefaultAddNewRowImage = object.Equals( value, this.AddNewRowImageFromResource );

					this.addNewRowImage = this.useDefaultAddNewRowImage ? null : value;
					StyleUtils.DirtyCachedPropertyVals( this.layout );
					this.NotifyPropChange( PropertyIds.RowSelectorAddNewRowImage );
				}
			}
		}
	
		/// <summary>
		/// Image that is drawn for the active AND data changed rows
		/// </summary>
		/// <remarks>
		///		<para class="body">
		///				Use this property to set the image that will be used in 
		///				the row selector when the row is the active row and it 
		///				has been modified.  Set this property to empty string 
		///				to leave the row selector blank for the active and 
		///				modified rows.  If the <see cref="Appearance.Image"/> property 
		///				of the appearance is set to a valid <b>Image</b>, 
		///				then this image will be used instead of the image 
		///				specified by the <b>ActiveAndDataChangedImage</b> property.
		///		</para>
		///		<example language="vbscript">
		///			<code>
		///				'Set the Active and Data Changed Indicator.
		///				'
		///				grid.DisplayLayout.RowSelectorImageInfo.ActiveAndDataChangedImage = _
		///					<i>new_image</i>
		///			</code>
		///		</example>
		///		<example language="vbscript">
		///			
		///			<code>
		///				<i>
		///					'Create the new image, StyleImage, set the image for all rows.
		///					'
		///				</i>
		///				Dim StyleImage As Bitmap = _
		///					<font color="blue">Namespace.Images.NewImage</font>
		///				UltraGridGroup1.Appearance.Image = StyleImage
		///			</code>
		///		</example>
		///		<example language="vb">
		///			
		///			<code>
		///				' Set the default image for the indicator
		///				' to a validator image object.
		///				'
		///				UltraGridBand1.Appearance.Image = <i>My_Image_Object</i>
		///			</code>
		///		</example>
		///		<example language="cs">
		///			
		///			<code>
		///				// Create new image and set the group row selector image 
		///				// and specify the appearance of the image.
		///				//
		///				Bitmap StyleImage = <font color="#008080">NamespacepMessageControl.Images.Key30x30</font>;
		///				<font color="#008080">UltraGridGroup1</font>.Appearance.Image = StyleImage;
		///				<font color="#008080">UltraGridGroup1</font>.Appearance.ImageHAlign = <font color="DarkCyan">HAlign</font>.Center;
		///				<font color="#008080">UltraGridGroup1</font>.Appearance.ImageVAlign = <font color="DarkCyan">VAlign</font>.Middle;
		///				<font color="#008080">UltraGridGroup1</font>.Appearance.ImageBackground = <font color="#008080">Color</font>.Yellow;
		///				<font color="#008080">UltraGridGroup1</font>.Appearance.ImageBackgroundStyle = <font color="#008080">Infragistics.Win.ImageBackgroundStyle</font>.Stretched;
		///			</code>
		///		</example>
		///	</remarks>
		[Editor(typeof (Infragistics.Win.Design.AppearanceImageEditor), typeof (System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof (Infragistics.Win.Appearance.AppearanceImageTypeConverter))]
		[LocalizedDescription("LD_RowSelectorImageInfo_P_ActiveAndDataChangedImage")]
		public System.Drawing.Image ActiveAndDataChangedImage
		{
			get
			{
				if ( null == this.activeDataChangedImage && this.useDefaultActiveAndDataChangedImage )
					return this.ActiveAndDataChangedImageFromResource;
			
				return this.activeDataChangedImage;
			}
			set
			{
				// Same rule as ActiveRowImage: null assigned while on the default turns the
				// selector blank.
				if ( value != this.activeDataChangedImage || ( null == value && this.useDefaultActiveAndDataChangedImage ) )
				{
					// See comments about the flag var in class declaration
					//
					this.useDefaultActiveAndDataChangedImage = object.Equals( value, this.ActiveAndDataChangedImageFromResource );

					this.activeDataChangedImage = this.useDefaultActiveAndDataChangedImage ? null : value;
					StyleUtils.DirtyCachedPropertyVals( this.layout );
					this.NotifyPropChange( PropertyIds.RowSelectorActiveAndDataChangedImage );
				}
			}
		}
	
		/// <summary>
		/// Image that is drawn for the new row and the active row
		/// </summary>
		/// <remarks>
		///		<para class="body">
		///				Use this property to set the image that will be used in 
		///				the row selector when the row is the active row and it 
		///				is the AddNewRow.  Set this property to empty string to 
		///				leave the row selector blank for the AddNewRow and for 
		///				the active rows.  If the <see cref="Appearance.Image"/> property 
		///				of the appearance is set to a valid <b>Image</b>, then this 
		///				image will be used instead of the image specified by the 
		///				<b>ActiveAndAddNewRowImage</b> property.
		///		</para>
		///		<example language="vbscript">
		///			<code>
		///				'Set the Active and AddNew Row Indicator.
		///				'
		///				grid.DisplayLayout.RowSelectorImageInfo.ActiveAndAddNewRowImage = _
		///					<i>new_image</i>
		///			</code>
		///		</example>
		///		<example language="vbscript">
		///			
		///			<code>
		///				<i>
		///					'Create the new image, StyleImage, set the image for all rows.
		///					'
		///				</i>
		///				Dim StyleImage As Bitmap = _
		///					<font color="blue">Namespace.Images.NewImage</font>
		///				UltraGridGroup1.Appearance.Image = StyleImage
		///			</code>
		///		</example>
		///		<example language="vb">
		///			
		///			<code>
		///				' Set the default image for the row selector
		///				' to a validator image object.
		///				'
		///				UltraGridBand1.Appearance.Image = <i>My_Image_Object</i>
		///			</code>
		///		</example>
		///		<example language="cs">
		///			
		///			<code>
		///				// Create new image and set the row selector image 
		///				// and specify the appearance of the image.
		///				//
		///				Bitmap StyleImage = <font color="#008080">NamespacepMessageControl.Images.Key30x30</font>;
		///				<font color="#008080">UltraGridGroup1</font>.Appearance.Image = StyleImage;
		///				<font color="#008080">UltraGridGroup1</font>.Appearance.ImageHAlign = <font color="DarkCyan">HAlign</font>.Center;
		///				<font color="#008080">UltraGridGroup1</font>.Appearance.ImageVAlign = <font color="DarkCyan">VAlign</font>.Middle;
		///				<font color="#008080">UltraGridGroup1</font>.Appearance.ImageBackground = <font color="#008080">Color</font>.Yellow;
		///				<font color="#008080">UltraGridGroup1</font>.Appearance.ImageBackgroundStyle = <font color="#008080">Infragistics.Win.ImageBackgroundStyle</font>.Stretched;
		///			</code>
		///		</example>
		///	</remarks>
		[Editor(typeof (Infragistics.Win.Design.AppearanceImageEditor), typeof (System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof (Infragistics.Win.Appearance.AppearanceImageTypeConverter))]
		[LocalizedDescription("LD_RowSelectorImageInfo_P_ActiveAndAddNewRowImage")]
		public System.Drawing.Image ActiveAndAddNewRowImage
		{
			get
			{
				if ( null == this.activeAddNewRowImage && this.useDefaultActiveAndAddNewRowImage )
					return this.ActiveAndAddNewRowImageFromResource;
				
				return this.activeAddNewRowImage;
			}
			set
			{
				// Same rule as ActiveRowImage: null assigned while on the default turns the
				// selector blank.
				if ( value != this.activeAddNewRowImage || ( null == value && this.useDefaultActiveAndAddNewRowImage ) )
				{
					// See comments about the flag var in class declaration
					//
					this.useDefaultActiveAndAddNewRowImage = object.Equals( value, this.ActiveAndAddNewRowImageFromResource );

					this.activeAddNewRowImage = this.useDefaultActiveAndAddNewRowImage ? null : value;
					StyleUtils.DirtyCachedPropertyVals( this.layout );
					this.NotifyPropChange( PropertyIds.RowSelectorActiveAndAddNewRowImage );
				}

			}
		}

		#endregion Public Properties

		#region Private/Internal Properties

		/// <summary>
		/// Used by UIElements so we don't waste time computing it every time 
		/// drawing needs to occur.
		/// </summary>
		internal System.Drawing.Image ActiveRowImageResolved
		{
			get
			{
				// The default is offered as the fallback only while the flag is true. With the
				// flag false and a null field, the fallback is null and nothing is drawn.
				return (System.Drawing.Image)StyleUtils.GetCachedPropertyVal( this.layout, StyleUtils.CustomProperty.RowSelectorActiveRowImage,
					this.activeRowImage, null/*defVal*/, this.useDefaultActiveRowImage ? this.ActiveRowImageFromResource : null );
			}
		}

		/// <summary>
		/// Used by UIElements so we don't waste time computing it every time 
		/// drawing needs to occur.
		/// </summary>
		internal System.Drawing.Image DataChangedImageResolved
		{
			get
			{
				return (System.Drawing.Image)StyleUtils.GetCachedPropertyVal( this.layout, StyleUtils.CustomProperty.RowSelectorDataChangedImage,
					this.dataChangedImage, null/*defVal*/, this.useDefaultDataChangedImage ? this.DataChangedImageFromResource : null );
			}
		}

		/// <summary>
		/// Used by UIElements so we don't waste time computing it every time 
		/// drawing needs to occur.
		/// </summary>
		internal System.Drawing.Image AddNewRowImageResolved
		{
			get
			{
				return (System.Drawing.Image)StyleUtils.GetCachedPropertyVal( this.layout, StyleUtils.CustomProperty.RowSelectorAddNewRowImage,
					this.addNewRowImage, null/*defVal*/, this.useDefaultAddNewRowImage ? this.AddNewRowImageFromResource : null );
			}
		}

		/// <summary>
		/// Used by UIElements so we don't waste time computing it every time 
		/// drawing needs to occur.
		/// </summary>
		internal System.Drawing.Image ActiveAndDataChangedImageResolved
		{
			get
			{
				return (System.Drawing.Image)StyleUtils.GetCachedPropertyVal( this.layout, StyleUtils.CustomProperty.RowSelectorActiveAndDataChangedImage,
					this.activeDataChangedImage, null/*defVal*/, this.useDefaultActiveAndDataChangedImage ? this.ActiveAndDataChangedImageFromResource : null );
			}
		}

		/// <summary>
		/// Used by UIElements so we don't waste time computing it every time 
		/// drawing needs to occur.
		/// </summary>
		internal System.Drawing.Image ActiveAndAddNewRowImageResolved
		{
			get
			{
				return (System.Drawing.Image)StyleUtils.GetCachedPropertyVal( this.layout, StyleUtils.CustomProperty.RowSelectorActiveAndAddNewImage,
					this.activeAddNewRowImage, null/*defVal*/, this.useDefaultActiveAndAddNewRowImage ? this.ActiveAndAddNewRowImageFromResource : null );
			}
		}

		internal System.Drawing.Image AddNewRowImageFromResource
		{
			get
			{
				// The default is drawn on first use and cached. Without a layout it stays null and
				// the drawing is tried again on the next call. The bitmap is created here, so this
				// object owns it and OnDispose disposes it.
				if ( null == this.addNewRowImageFromResource && null != this.layout )
				{
                    UltraGridLayout layout = this.layout;

                    // The bitmap size comes from the layout, so the default image matches the
                    // layout's indicator size.
                    System.Drawing.Size size = this.layout.ADDROW_INDICATOR_SIZE;
                    System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(size.Width, size.Height);
                    // The Graphics is disposed before the bitmap is cached. The bitmap itself is
                    // kept.
                    using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
                        Infragistics.Win.ScaledImageDrawingHelper.DrawAddnewRowIndicator(g, size);

                    this.addNewRowImageFromResource = bitmap;
				}

				return this.addNewRowImageFromResource;
			}
		}

		internal System.Drawing.Image ActiveRowImageFromResource
		{
			get
			{
				// The default is built lazily and owned here, following the same rule as
				// AddNewRowImageFromResource.
				if ( null == this.activeRowImageFromResource && null != this.layout )
				{
                    UltraGridLayout layout = this.layout;

                    System.Drawing.Size size = this.layout.ACTIVEROW_INDICATOR_SIZE;
                    System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(size.Width, size.Height);
                    using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
                        Infragistics.Win.ScaledImageDrawingHelper.DrawActiveRowIndicator(g, size, false);

                    this.activeRowImageFromResource = bitmap;
				}

				return this.activeRowImageFromResource;
			}
		}

		internal System.Drawing.Image DataChangedImageFromResource
		{
			get
			{
				if ( null == this.dataChangedImageFromResource && null != this.layout )
				{
					// When DPI awareness is turned off, use the grid's
					// RowModifiedIcon as the default image.
					if (DpiUtilities.DpiAwarenessResolved == InfragisticsDpiAwareness.NonDpiAware)
					{
                        // With no grid yet, null is returned and nothing is cached, so a later
                        // call can build the image once the grid is reachable.
                        if (this.Grid != null)
                            this.dataChangedImageFromResource = this.Grid.RowModifiedIcon.ToBitmap();
                        else
                            return this.dataChangedImageFromResource;
					}
					else
					{
                        UltraGridLayout layout = this.layout;

                        // The data-changed indicator is drawn at the size the layout gives for it.
                        System.Drawing.Size size = this.layout.DATACHANGED_INDICATOR_SIZE;
                        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(size.Width, size.Height);
                        using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
                            Infragistics.Win.ScaledImageDrawingHelper.DrawDataChangedIndicator(g, size);

                        this.dataChangedImageFromResource = bitmap;
					}
				}

				return this.dataChangedImageFromResource;
			}
		}

		internal System.Drawing.Image ActiveAndDataChangedImageFromResource
		{
			get
			{
				if ( null == this.activeAndDataChangedImageFromResource && null != this.layout )
				{
					// In non-DPI-aware mode the grid's active-modified icon is used, the same way
					// as for DataChangedImageFromResource.
					if (DpiUtilities.DpiAwarenessResolved == InfragisticsDpiAwareness.NonDpiAware)
					{
						if (this.Grid != null)
							this.activeAndDataChangedImageFromResource = this.Grid.ActiveRowModifiedIcon.ToBitmap();
                        else
                            return this.dataChangedImageFromResource;
					}
					else
					{
                        UltraGridLayout layout = this.layout;

                        // Both indicators are drawn into one bitmap. The data-changed mark goes
                        // down first and the active mark is drawn over it, with true selecting the
                        // combined form.
                        System.Drawing.Size size = this.layout.DATACHANGED_INDICATOR_SIZE;
                        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(size.Width, size.Height);
                        using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
                        {
                            Infragistics.Win.ScaledImageDrawingHelper.DrawDataChangedIndicator(g, size);
                            Infragistics.Win.ScaledImageDrawingHelper.DrawActiveRowIndicator(g, size, true);
                        }

                        this.activeAndDataChangedImageFromResource = bitmap;
					}
				}

				return this.activeAndDataChangedImageFromResource;
			}
		}

		internal System.Drawing.Image ActiveAndAddNewRowImageFromResource
		{
			get
			{
				if ( null == this.activeAndAddNewRowImageFromResource && null != this.layout )
				{
                    UltraGridLayout layout = this.layout;

                    // The combined image uses the add-row size, so it lines up with the plain
                    // add-new-row image.
                    System.Drawing.Size size = this.layout.ADDROW_INDICATOR_SIZE;
                    System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(size.Width, size.Height);
                    using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
                    {
                        // The add-new mark goes down first and the active mark is drawn over it.
                        Infragistics.Win.ScaledImageDrawingHelper.DrawAddnewRowIndicator(g, size);
                        Infragistics.Win.ScaledImageDrawingHelper.DrawActiveRowIndicator(g, size, true);
                    }

                    this.activeAndAddNewRowImageFromResource = bitmap;
				}

				return this.activeAndAddNewRowImageFromResource;
			}
		}

		private UltraGrid Grid
		{
			get
			{
				// The grid is resolved lazily and cached. It stays null while the layout's Grid is
				// not an UltraGrid, and the lookup is repeated on the next access.
				if (this.grid == null && this.layout != null)
				{
					grid = this.layout.Grid as UltraGrid;
				}
				return this.grid;
			}
		}

		// Since the properties return custom defined default images
		// (e.g. RowModifiedIcon), we need to know whether the user explicitly
		// defined the image or we should colorize the default image.
		internal bool ShouldColorizeActiveRowImage { get { return this.useDefaultActiveRowImage; } }

		internal bool ShouldColorizeAddNewRowImage { get { return this.useDefaultAddNewRowImage; } }

		internal bool ShouldColorizeDataChangedImage { get { return this.useDefaultDataChangedImage; } }

		internal bool ShouldColorizeActiveAndAddNewRowImage { get { return this.useDefaultActiveAndAddNewRowImage; } }

		internal bool ShouldColorizeActiveAndDataChangedImage { get { return this.useDefaultActiveAndDataChangedImage; } }

		#endregion Private/Internal Properties

		#region Public Methods

		#region ShouldSerialize() / Reset()

		//
		// ShouldSerialize and Reset methods for the Image properties
		// note that only the designer should call ResetXXX since they are
		// tagged with the EditorBrowsable attribute set to Advanced
		//

		/// <summary>
		/// Indicates whether the ActiveRowImage property should be serialized.
		/// </summary>
		/// <returns>True if the ActiveRowImage property should be serialized</returns>
		public bool ShouldSerializeActiveRowImage()
		{
			// A false flag covers both a user image and an explicit blank. A blank is written as a
			// null image with a false flag, so it survives a save and load.
			return !this.useDefaultActiveRowImage;
		}

		/// <summary>
		/// Resets the ActiveRowImage property.
		/// Note: This function is for internal use only and should not be called from your code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetActiveRowImage()
		{
			// Nothing happens when the getter already returns the default, so no change
			// notification is raised. An explicit blank returns null here, which differs from the
			// default, so it is reset.
			if ( this.ActiveRowImage != this.ActiveRowImageFromResource )
			{
				this.activeRowImage = null;
				this.useDefaultActiveRowImage = true;
				StyleUtils.DirtyCachedPropertyVals( this.layout );
				this.NotifyPropChange( PropertyIds.RowSelectorActiveRowImage );
			}
		}

		/// <summary>
		/// Indicates whether the DataChangedImage property should be serialized.
		/// </summary>
		/// <returns>True if the DataChangedImage property should be serialized</returns>
		public bool ShouldSerializeDataChangedImage()
		{
			return !this.useDefaultDataChangedImage;
		}

		/// <summary>
		/// Resets the  DataChangedImage property.
		/// Note: This function is for internal use only and should not be called from your code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDataChangedImage()
		{
			// Same comparison as ResetActiveRowImage: an explicit blank is reset, an unchanged
			// default is left alone.
			if ( this.DataChangedImage != this.DataChangedImageFromResource )
			{
				this.dataChangedImage = null;
				this.useDefaultDataChangedImage = true;
				StyleUtils.DirtyCachedPropertyVals( this.layout );
				this.NotifyPropChange( PropertyIds.RowSelectorDataChangedImage );
			}
		}

		/// <summary>
		/// Indicates whether the AddNewRowImage property should be serialized.
		/// </summary>
		/// <returns>True if the AddNewRowImage property should be serialized</returns>
		public bool ShouldSerializeAddNewRowImage()
		{
			return !this.useDefaultAddNewRowImage;
		}

		/// <summary>
		/// Resets the AddNewRowImage property.
		/// Note: This function is for internal use only and should not be called from your code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAddNewRowImage()
		{
			// Same comparison as ResetActiveRowImage: an explicit blank is reset, an unchanged
			// default is left alone.
			if ( this.AddNewRowImage != this.AddNewRowImageFromResource )
			{
				this.addNewRowImage = null;
				this.useDefaultAddNewRowImage = true;
				StyleUtils.DirtyCachedPropertyVals( this.layout );
				this.NotifyPropChange( PropertyIds.RowSelectorAddNewRowImage );
			}
		}

		/// <summary>
		/// Indicates whether the ActiveAndDataChangedImage property should be serialized.
		/// </summary>
		/// <returns>True if the ActiveAndDataChangedImage property should be serialized</returns>
		public bool ShouldSerializeActiveAndDataChangedImage()
		{
			return !this.useDefaultActiveAndDataChangedImage;
		}

		/// <summary>
		/// Resets the ActiveAndDataChangedImage property.
		/// Note: This function is for internal use only and should not be called from your code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetActiveAndDataChangedImage()
		{
			// Same comparison as ResetActiveRowImage: an explicit blank is reset, an unchanged
			// default is left alone.
			if ( this.ActiveAndDataChangedImage != this.ActiveAndDataChangedImageFromResource )
			{
				this.activeDataChangedImage = null;
				this.useDefaultActiveAndDataChangedImage = true;
				StyleUtils.DirtyCachedPropertyVals( this.layout );
				this.NotifyPropChange( PropertyIds.RowSelectorActiveAndDataChangedImage );
			}
		}

		/// <summary>
		/// Indicates whether the ActiveAndAddNewRowImage property should be serialized.
		/// </summary>
		/// <returns>True if the ActiveAndAddNewRowImage property should be serialized</returns>
		public bool ShouldSerializeActiveAndAddNewRowImage()
		{
			return !this.useDefaultActiveAndAddNewRowImage;
		}

		/// <summary>
		/// Resets the ActiveAndAddNewRowImage property.
		/// Note: This function is for internal use only and should not be called from your code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetActiveAndAddNewRowImage()
		{
			// Same comparison as ResetActiveRowImage: an explicit blank is reset, an unchanged
			// default is left alone.
			if ( this.ActiveAndAddNewRowImage != this.ActiveAndAddNewRowImageFromResource )
			{
				this.activeAddNewRowImage = null;
				this.useDefaultActiveAndAddNewRowImage = true;
				StyleUtils.DirtyCachedPropertyVals( this.layout );
				this.NotifyPropChange( PropertyIds.RowSelectorActiveAndAddNewRowImage );
			}
		}

		#endregion ShouldSerialize() / Reset()

		#region OnDispose

		/// <summary>
		/// Called when the object is disposed. 
		/// </summary>
		protected override void OnDispose()
		{
			
			// Release the reference to any custom images.
			//
			this.activeRowImage = null;
			// User images are only released here, not disposed, because they came from the caller.
			this.dataChangedImage = null;
			this.addNewRowImage = null;
			this.activeDataChangedImage = null;
			this.activeAddNewRowImage = null;

			// The layout is cleared, so any later call to the FromResource getters returns
			// whatever is still cached instead of drawing new images.
			this.grid = null;
			this.layout = null;

			// release the 'default' images
			if ( null != this.activeAndAddNewRowImageFromResource  )
			{
				this.activeAndAddNewRowImageFromResource.Dispose();
				this.activeAndAddNewRowImageFromResource = null;
			}

			if ( null != this.activeAndDataChangedImageFromResource )
			{
				this.activeAndDataChangedImageFromResource.Dispose();
				this.activeAndDataChangedImageFromResource = null;
			}

			if ( null != this.activeRowImageFromResource )
			{
				this.activeRowImageFromResource.Dispose();
				this.activeRowImageFromResource = null;
			}

			if ( null != this.addNewRowImageFromResource )
			{
				this.addNewRowImageFromResource.Dispose();
				this.addNewRowImageFromResource = null;
			}

			if ( null != this.dataChangedImageFromResource )
			{
				this.dataChangedImageFromResource.Dispose();
				this.dataChangedImageFromResource = null;
			}
				
			// call the base class
			//
			base.OnDispose();
		}

		#endregion OnDispose

		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		public void Reset ()
		{
			// Each property goes through its public reset, so every property that actually changes
			// raises its own notification.
			this.ResetActiveAndAddNewRowImage();
			this.ResetActiveAndDataChangedImage();
			this.ResetActiveRowImage();
			this.ResetAddNewRowImage();
			this.ResetDataChangedImage();
		}

		#endregion Public Methods

		#region Internal Methods

		internal void ResetInternal()
		{
			// Unlike Reset, this sets every value directly and raises no property-change
			// notifications. Only the style cache is dirtied.
			this.activeAddNewRowImage = this.activeDataChangedImage = this.activeRowImage = this.addNewRowImage = this.dataChangedImage = null;

			this.useDefaultActiveAndAddNewRowImage = 
				this.useDefaultActiveAndDataChangedImage = 
				this.useDefaultActiveRowImage = 
				this.useDefaultAddNewRowImage = 
				this.useDefaultDataChangedImage = true;

			StyleUtils.DirtyCachedPropertyVals( this.layout );
		}

		internal bool ShouldSerialize()
		{
            // True as soon as any one of the five properties is overridden.
            return this.ShouldSerializeActiveAndAddNewRowImage() ||
                this.ShouldSerializeActiveAndDataChangedImage() ||
                this.ShouldSerializeActiveRowImage() ||
                this.ShouldSerializeAddNewRowImage() ||
                this.ShouldSerializeDataChangedImage();
        }

		internal void InitializeFrom(RowSelectorImageInfo source)
		{
			// A null source puts this object back on all defaults.
			if (source == null)
			{
				this.ResetInternal();
				return;
			}

			// Image references are copied and shared with the source, not cloned. The cached
			// default bitmaps are not copied, so each object draws and disposes its own.
			this.activeAddNewRowImage = source.activeAddNewRowImage;
			this.activeDataChangedImage = source.activeDataChangedImage;
			this.activeRowImage = source.activeRowImage;
			this.addNewRowImage = source.addNewRowImage;
			this.dataChangedImage = source.dataChangedImage;
			this.useDefaultActiveAndAddNewRowImage = source.useDefaultActiveAndAddNewRowImage;
			this.useDefaultActiveAndDataChangedImage = source.useDefaultActiveAndDataChangedImage;
			this.useDefaultActiveRowImage = source.useDefaultActiveRowImage;
			this.useDefaultAddNewRowImage = source.useDefaultAddNewRowImage;
			this.useDefaultDataChangedImage = source.useDefaultDataChangedImage;
			// The copied fields and flags change the resolved values, so the cache is dirtied.
			StyleUtils.DirtyCachedPropertyVals( this.layout );
		}

		#endregion Internal Methods

		#region Overridden Methods

		/// <summary>
		/// Returns a string representation of the object.
		/// </summary>
		public override string ToString()
		{
			// Counts the overridden properties. For example, two overrides give "2 Properties",
			// one gives "1 Property", and none gives an empty string.
			int numSet = 0;

			if ( !this.useDefaultActiveAndAddNewRowImage )
				numSet++;

			if ( !this.useDefaultActiveAndDataChangedImage )
				numSet++;

			if ( !this.useDefaultActiveRowImage )
				numSet++;

			if ( !this.useDefaultAddNewRowImage )
				numSet++;
			
			if ( !this.useDefaultDataChangedImage )
				numSet++;

			if ( numSet <= 0 )
				return string.Empty;

			return string.Format( "{0} {1} Set", numSet, numSet == 1 ? "Property" : "Properties");
		}

		#endregion Overridden Methods
        #region ResetDefaultCachedImages

        internal void ResetDefaultCachedImages()
        {
            // Clearing the caches makes the next getter call draw or fetch fresh default images.
            this.activeRowImageFromResource = null;
            this.addNewRowImageFromResource = null;
            this.dataChangedImageFromResource = null;
            this.activeAndAddNewRowImageFromResource = null;
            this.activeAndDataChangedImageFromResource = null;
        }

        #endregion //ResetDefaultCachedImages

		#region RowState

		/// <summary>
		/// RowState flag enum.
		/// </summary>
		[Flags]
		internal enum RowState : int {
			/// <summary>Default</summary>
			Default = 0,
			/// <summary>Active</summary>
			Active = 1,
			/// <summary>DataChanged</summary>
			DataChanged = 2,
			/// <summary>AddNewRow</summary>
			AddNewRow = 4,
			/// <summary>ActiveAndDataChanged</summary>
			ActiveAndDataChanged = 3,
			/// <summary>ActiveAndAddNew</summary>
			ActiveAndAddNew = 5
		}

		#endregion RowState

		#region ISerializable Members

		/// <summary>
		/// Called by the serialization services to serializes all the necessary properties of this object
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Streaming context</param>
		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true )]
		public void GetObjectData (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// Only overridden properties are written, each as an image plus its flag. Missing
			// entries come back as defaults because the deserialization constructor calls Reset
			// first.
			if ( this.ShouldSerializeActiveAndAddNewRowImage())
			{
				Utils.SerializeProperty( info, "ActiveAndAddNewRowImage", this.activeAddNewRowImage );
				Utils.SerializeProperty( info, "UseDefaultActiveAndAddNewRowImage", this.useDefaultActiveAndAddNewRowImage );
			}

			if ( this.ShouldSerializeActiveAndDataChangedImage())
			{
				Utils.SerializeProperty( info, "ActiveAndDataChangedImage", this.activeDataChangedImage );
				Utils.SerializeProperty( info, "UseDefaultActiveAndDataChangedImage", this.useDefaultActiveAndDataChangedImage );
			}

			if ( this.ShouldSerializeActiveRowImage() )
			{
				Utils.SerializeProperty( info, "ActiveRowImage", this.activeRowImage );
				Utils.SerializeProperty( info, "UseDefaultActiveRowImage", this.useDefaultActiveRowImage );
			}

			if ( this.ShouldSerializeAddNewRowImage() )
			{
				Utils.SerializeProperty( info, "AddNewRowImage", this.addNewRowImage );
				Utils.SerializeProperty( info, "UseDefaultAddNewRowImage", this.useDefaultAddNewRowImage );
			}

			if ( this.ShouldSerializeDataChangedImage() )
			{
				Utils.SerializeProperty( info, "DataChangedImage", this.dataChangedImage );
				Utils.SerializeProperty( info, "UseDefaultDataChangedImage", this.useDefaultDataChangedImage );
			}
		}

		#endregion ISerializable Members
	}
}
