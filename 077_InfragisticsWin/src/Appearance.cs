using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// The appearance object that controls and elements resolve their colors, font, image and
	/// alignment settings from; every setting is kept in an <see cref="AppearanceData"/>.
	/// </summary>
	[ TypeConverter( typeof( ExpandableObjectConverter ) ) ]
	public class Appearance : AppearanceBase
	{
		#region Private members

		private AppearanceData data = new AppearanceData();
		private string styleLibraryName = null;
		private string styleResourceName = null;

		#endregion // Private members

		#region Constructors

		/// <summary>Initializes a new instance of the <see cref="Appearance"/> class.</summary>
		public Appearance() : base()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="Appearance"/> class with a key.</summary>
		public Appearance( string key ) : base( key )
		{
		}

		/// <summary>Initializes a new instance of the <see cref="Appearance"/> class with a key and an id.</summary>
		public Appearance( string key, int id ) : base( key, id )
		{
		}

		#endregion // Constructors

		#region Data, merging, reset

		/// <summary>The settings of this appearance.</summary>
		public override AppearanceData Data
		{
			get { return this.data; }
		}

		/// <summary>True when any setting is made.</summary>
		public override bool ShouldSerialize()
		{
			return 0 != this.data.SetProperties
				|| !Utilities.IsNullOrEmptyString( this.styleLibraryName )
				|| !Utilities.IsNullOrEmptyString( this.styleResourceName );
		}

		/// <summary>
		/// Copies the requested settings that this appearance has made into the target and takes
		/// them off the request, so that appearances merged after this one only fill the rest.
		/// </summary>
		public override void MergeData( ref AppearanceData target, ref AppearancePropFlags requestedProps )
		{
			AppearanceData.Merge( ref target, ref this.data, ref requestedProps );
		}

		/// <summary>Resets every setting.</summary>
		public override void Reset()
		{
			this.data = new AppearanceData();
			this.styleLibraryName = null;
			this.styleResourceName = null;
			this.NotifyPropChange( AppearancePropIds.Reset );
		}

		/// <summary>A copy of this appearance with the same key and settings.</summary>
		public override object Clone()
		{
			Appearance clone = new Appearance( this.Key );
			AppearancePropFlags all = this.data.SetProperties;
			AppearanceData.Merge( ref clone.data, ref this.data, ref all );
			clone.styleLibraryName = this.styleLibraryName;
			clone.styleResourceName = this.styleResourceName;
			return clone;
		}

		#endregion // Data, merging, reset

		#region Properties

		/// <summary>The BackColor setting; see <see cref="AppearanceBase.BackColor"/>.</summary>
		public override Color BackColor
		{
			get { return this.data.BackColor; }
			set
			{
				if ( !object.Equals( this.data.BackColor, value ) )
				{
					this.data.BackColor = value;
					this.NotifyPropChange( AppearancePropIds.BackColor );
				}
			}
		}

		/// <summary>The BackColor2 setting; see <see cref="AppearanceBase.BackColor2"/>.</summary>
		public override Color BackColor2
		{
			get { return this.data.BackColor2; }
			set
			{
				if ( !object.Equals( this.data.BackColor2, value ) )
				{
					this.data.BackColor2 = value;
					this.NotifyPropChange( AppearancePropIds.BackColor2 );
				}
			}
		}

		/// <summary>The BackColorDisabled setting; see <see cref="AppearanceBase.BackColorDisabled"/>.</summary>
		public override Color BackColorDisabled
		{
			get { return this.data.BackColorDisabled; }
			set
			{
				if ( !object.Equals( this.data.BackColorDisabled, value ) )
				{
					this.data.BackColorDisabled = value;
					this.NotifyPropChange( AppearancePropIds.BackColorDisabled );
				}
			}
		}

		/// <summary>The BackColorDisabled2 setting; see <see cref="AppearanceBase.BackColorDisabled2"/>.</summary>
		public override Color BackColorDisabled2
		{
			get { return this.data.BackColorDisabled2; }
			set
			{
				if ( !object.Equals( this.data.BackColorDisabled2, value ) )
				{
					this.data.BackColorDisabled2 = value;
					this.NotifyPropChange( AppearancePropIds.BackColorDisabled2 );
				}
			}
		}

		/// <summary>The BackColorAlpha setting; see <see cref="AppearanceBase.BackColorAlpha"/>.</summary>
		public override Alpha BackColorAlpha
		{
			get { return this.data.BackColorAlpha; }
			set
			{
				if ( !object.Equals( this.data.BackColorAlpha, value ) )
				{
					this.data.BackColorAlpha = value;
					this.NotifyPropChange( AppearancePropIds.BackColorAlpha );
				}
			}
		}

		/// <summary>The BackHatchStyle setting; see <see cref="AppearanceBase.BackHatchStyle"/>.</summary>
		public override BackHatchStyle BackHatchStyle
		{
			get { return this.data.BackHatchStyle; }
			set
			{
				if ( !object.Equals( this.data.BackHatchStyle, value ) )
				{
					this.data.BackHatchStyle = value;
					this.NotifyPropChange( AppearancePropIds.BackHatchStyle );
				}
			}
		}

		/// <summary>The BackGradientAlignment setting; see <see cref="AppearanceBase.BackGradientAlignment"/>.</summary>
		public override GradientAlignment BackGradientAlignment
		{
			get { return this.data.BackGradientAlignment; }
			set
			{
				if ( !object.Equals( this.data.BackGradientAlignment, value ) )
				{
					this.data.BackGradientAlignment = value;
					this.NotifyPropChange( AppearancePropIds.BackGradientAlignment );
				}
			}
		}

		/// <summary>The BackGradientStyle setting; see <see cref="AppearanceBase.BackGradientStyle"/>.</summary>
		public override GradientStyle BackGradientStyle
		{
			get { return this.data.BackGradientStyle; }
			set
			{
				if ( !object.Equals( this.data.BackGradientStyle, value ) )
				{
					this.data.BackGradientStyle = value;
					this.NotifyPropChange( AppearancePropIds.BackGradientStyle );
				}
			}
		}

		/// <summary>The ForeColor setting; see <see cref="AppearanceBase.ForeColor"/>.</summary>
		public override Color ForeColor
		{
			get { return this.data.ForeColor; }
			set
			{
				if ( !object.Equals( this.data.ForeColor, value ) )
				{
					this.data.ForeColor = value;
					this.NotifyPropChange( AppearancePropIds.ForeColor );
				}
			}
		}

		/// <summary>The ForeColorDisabled setting; see <see cref="AppearanceBase.ForeColorDisabled"/>.</summary>
		public override Color ForeColorDisabled
		{
			get { return this.data.ForeColorDisabled; }
			set
			{
				if ( !object.Equals( this.data.ForeColorDisabled, value ) )
				{
					this.data.ForeColorDisabled = value;
					this.NotifyPropChange( AppearancePropIds.ForeColorDisabled );
				}
			}
		}

		/// <summary>The ForegroundAlpha setting; see <see cref="AppearanceBase.ForegroundAlpha"/>.</summary>
		public override Alpha ForegroundAlpha
		{
			get { return this.data.ForegroundAlpha; }
			set
			{
				if ( !object.Equals( this.data.ForegroundAlpha, value ) )
				{
					this.data.ForegroundAlpha = value;
					this.NotifyPropChange( AppearancePropIds.ForegroundAlpha );
				}
			}
		}

		/// <summary>The BorderColor setting; see <see cref="AppearanceBase.BorderColor"/>.</summary>
		public override Color BorderColor
		{
			get { return this.data.BorderColor; }
			set
			{
				if ( !object.Equals( this.data.BorderColor, value ) )
				{
					this.data.BorderColor = value;
					this.NotifyPropChange( AppearancePropIds.BorderColor );
				}
			}
		}

		/// <summary>The BorderColor2 setting; see <see cref="AppearanceBase.BorderColor2"/>.</summary>
		public override Color BorderColor2
		{
			get { return this.data.BorderColor2; }
			set
			{
				if ( !object.Equals( this.data.BorderColor2, value ) )
				{
					this.data.BorderColor2 = value;
					this.NotifyPropChange( AppearancePropIds.BorderColor2 );
				}
			}
		}

		/// <summary>The BorderColor3DBase setting; see <see cref="AppearanceBase.BorderColor3DBase"/>.</summary>
		public override Color BorderColor3DBase
		{
			get { return this.data.BorderColor3DBase; }
			set
			{
				if ( !object.Equals( this.data.BorderColor3DBase, value ) )
				{
					this.data.BorderColor3DBase = value;
					this.NotifyPropChange( AppearancePropIds.BorderColor3DBase );
				}
			}
		}

		/// <summary>The BorderAlpha setting; see <see cref="AppearanceBase.BorderAlpha"/>.</summary>
		public override Alpha BorderAlpha
		{
			get { return this.data.BorderAlpha; }
			set
			{
				if ( !object.Equals( this.data.BorderAlpha, value ) )
				{
					this.data.BorderAlpha = value;
					this.NotifyPropChange( AppearancePropIds.BorderAlpha );
				}
			}
		}

		/// <summary>The TextTrimming setting; see <see cref="AppearanceBase.TextTrimming"/>.</summary>
		public override TextTrimming TextTrimming
		{
			get { return this.data.TextTrimming; }
			set
			{
				if ( !object.Equals( this.data.TextTrimming, value ) )
				{
					this.data.TextTrimming = value;
					this.NotifyPropChange( AppearancePropIds.TextTrimming );
				}
			}
		}

		/// <summary>The TextHAlign setting; see <see cref="AppearanceBase.TextHAlign"/>.</summary>
		public override HAlign TextHAlign
		{
			get { return this.data.TextHAlign; }
			set
			{
				if ( !object.Equals( this.data.TextHAlign, value ) )
				{
					this.data.TextHAlign = value;
					this.NotifyPropChange( AppearancePropIds.TextHAlign );
				}
			}
		}

		/// <summary>The TextVAlign setting; see <see cref="AppearanceBase.TextVAlign"/>.</summary>
		public override VAlign TextVAlign
		{
			get { return this.data.TextVAlign; }
			set
			{
				if ( !object.Equals( this.data.TextVAlign, value ) )
				{
					this.data.TextVAlign = value;
					this.NotifyPropChange( AppearancePropIds.TextVAlign );
				}
			}
		}

		/// <summary>The ImageHAlign setting; see <see cref="AppearanceBase.ImageHAlign"/>.</summary>
		public override HAlign ImageHAlign
		{
			get { return this.data.ImageHAlign; }
			set
			{
				if ( !object.Equals( this.data.ImageHAlign, value ) )
				{
					this.data.ImageHAlign = value;
					this.NotifyPropChange( AppearancePropIds.ImageHAlign );
				}
			}
		}

		/// <summary>The ImageVAlign setting; see <see cref="AppearanceBase.ImageVAlign"/>.</summary>
		public override VAlign ImageVAlign
		{
			get { return this.data.ImageVAlign; }
			set
			{
				if ( !object.Equals( this.data.ImageVAlign, value ) )
				{
					this.data.ImageVAlign = value;
					this.NotifyPropChange( AppearancePropIds.ImageVAlign );
				}
			}
		}

		/// <summary>The Cursor setting; see <see cref="AppearanceBase.Cursor"/>.</summary>
		public override System.Windows.Forms.Cursor Cursor
		{
			get { return this.data.Cursor; }
			set
			{
				if ( !object.Equals( this.data.Cursor, value ) )
				{
					this.data.Cursor = value;
					this.NotifyPropChange( AppearancePropIds.Cursor );
				}
			}
		}

		/// <summary>The Image setting; see <see cref="AppearanceBase.Image"/>.</summary>
		public override object Image
		{
			get { return this.data.Image; }
			set
			{
				if ( !object.Equals( this.data.Image, value ) )
				{
					this.data.Image = value;
					this.NotifyPropChange( AppearancePropIds.Image );
				}
			}
		}

		/// <summary>The ImageAlpha setting; see <see cref="AppearanceBase.ImageAlpha"/>.</summary>
		public override Alpha ImageAlpha
		{
			get { return this.data.ImageAlpha; }
			set
			{
				if ( !object.Equals( this.data.ImageAlpha, value ) )
				{
					this.data.ImageAlpha = value;
					this.NotifyPropChange( AppearancePropIds.ImageAlpha );
				}
			}
		}

		/// <summary>The ImageBackground setting; see <see cref="AppearanceBase.ImageBackground"/>.</summary>
		public override System.Drawing.Image ImageBackground
		{
			get { return this.data.ImageBackground; }
			set
			{
				if ( !object.Equals( this.data.ImageBackground, value ) )
				{
					this.data.ImageBackground = value;
					this.NotifyPropChange( AppearancePropIds.ImageBackground );
				}
			}
		}

		/// <summary>The ImageBackgroundAlpha setting; see <see cref="AppearanceBase.ImageBackgroundAlpha"/>.</summary>
		public override Alpha ImageBackgroundAlpha
		{
			get { return this.data.ImageBackgroundAlpha; }
			set
			{
				if ( !object.Equals( this.data.ImageBackgroundAlpha, value ) )
				{
					this.data.ImageBackgroundAlpha = value;
					this.NotifyPropChange( AppearancePropIds.ImageBackgroundAlpha );
				}
			}
		}

		/// <summary>The ImageBackgroundOrigin setting; see <see cref="AppearanceBase.ImageBackgroundOrigin"/>.</summary>
		public override ImageBackgroundOrigin ImageBackgroundOrigin
		{
			get { return this.data.ImageBackgroundOrigin; }
			set
			{
				if ( !object.Equals( this.data.ImageBackgroundOrigin, value ) )
				{
					this.data.ImageBackgroundOrigin = value;
					this.NotifyPropChange( AppearancePropIds.ImageBackgroundOrigin );
				}
			}
		}

		/// <summary>The ImageBackgroundStyle setting; see <see cref="AppearanceBase.ImageBackgroundStyle"/>.</summary>
		public override ImageBackgroundStyle ImageBackgroundStyle
		{
			get { return this.data.ImageBackgroundStyle; }
			set
			{
				if ( !object.Equals( this.data.ImageBackgroundStyle, value ) )
				{
					this.data.ImageBackgroundStyle = value;
					this.NotifyPropChange( AppearancePropIds.ImageBackgroundStyle );
				}
			}
		}

		/// <summary>The AlphaLevel setting; see <see cref="AppearanceBase.AlphaLevel"/>.</summary>
		public override short AlphaLevel
		{
			get { return this.data.AlphaLevel; }
			set
			{
				if ( !object.Equals( this.data.AlphaLevel, value ) )
				{
					this.data.AlphaLevel = value;
					this.NotifyPropChange( AppearancePropIds.AlphaLevel );
				}
			}
		}

		/// <summary>The ThemedElementAlpha setting; see <see cref="AppearanceBase.ThemedElementAlpha"/>.</summary>
		public override Alpha ThemedElementAlpha
		{
			get { return this.data.ThemedElementAlpha; }
			set
			{
				if ( !object.Equals( this.data.ThemedElementAlpha, value ) )
				{
					this.data.ThemedElementAlpha = value;
					this.NotifyPropChange( AppearancePropIds.ThemedElementAlpha );
				}
			}
		}

		/// <summary>The ImageBackgroundStretchMargins setting; see <see cref="AppearanceBase.ImageBackgroundStretchMargins"/>.</summary>
		public override ImageBackgroundStretchMargins ImageBackgroundStretchMargins
		{
			get { return this.data.ImageBackgroundStretchMargins; }
			set
			{
				if ( !object.Equals( this.data.ImageBackgroundStretchMargins, value ) )
				{
					this.data.ImageBackgroundStretchMargins = value;
					this.NotifyPropChange( AppearancePropIds.ImageBackgroundStretchMargins );
				}
			}
		}

		/// <summary>The ImageBackgroundDisabled setting; see <see cref="AppearanceBase.ImageBackgroundDisabled"/>.</summary>
		public override System.Drawing.Image ImageBackgroundDisabled
		{
			get { return this.data.ImageBackgroundDisabled; }
			set
			{
				if ( !object.Equals( this.data.ImageBackgroundDisabled, value ) )
				{
					this.data.ImageBackgroundDisabled = value;
					this.NotifyPropChange( AppearancePropIds.ImageBackgroundDisabled );
				}
			}
		}

		/// <summary>The font settings.</summary>
		public override FontData FontData
		{
			get { return this.data.FontData; }
		}

		/// <summary>True when some font setting is made.</summary>
		public override bool HasFontData
		{
			get { return this.data.HasFontData; }
		}

		/// <summary>The settings that hold a value.</summary>
		public override AppearancePropFlags NonDefaultSettings
		{
			get { return this.data.SetProperties; }
		}

		/// <summary>The style library this appearance comes from.</summary>
		public override string StyleLibraryName
		{
			get { return this.styleLibraryName; }
			set
			{
				if ( this.styleLibraryName != value )
				{
					this.styleLibraryName = value;
					this.NotifyPropChange( AppearancePropIds.StyleLibraryName );
				}
			}
		}

		/// <summary>The resource of the style library this appearance comes from.</summary>
		public override string StyleResourceName
		{
			get { return this.styleResourceName; }
			set
			{
				if ( this.styleResourceName != value )
				{
					this.styleResourceName = value;
					this.NotifyPropChange( AppearancePropIds.StyleResourceName );
				}
			}
		}

		#endregion // Properties

		#region Methods

		/// <summary>True when the property (or, for a group, any of it) holds a value.</summary>
		public override bool HasPropertyBeenSet( AppearancePropFlags requestedProp )
		{
			return this.data.HasPropertyBeenSet( requestedProp );
		}

		/// <summary>True when every property asked about holds a value.</summary>
		public override bool HavePropertiesBeenSet( AppearancePropFlags propertiesToCheck )
		{
			return this.data.HavePropertiesBeenSet( propertiesToCheck );
		}

		/// <summary>The image: an Image, or an index or key into the image list.</summary>
		public override Image GetImage( System.Windows.Forms.ImageList imageList )
		{
			return this.data.GetImage( imageList );
		}

		/// <summary>The background image for the enabled or disabled state.</summary>
		public override Image GetImageBackground( bool enabled )
		{
			return this.data.GetImageBackground( enabled );
		}

		/// <summary>A font made from the base font with this appearance's font settings.</summary>
		public override Font CreateFont( Font baseFont )
		{
			return this.data.CreateFont( baseFont );
		}

		/// <summary>
		/// A font made from the base font with this appearance's font settings, its size
		/// multiplied by the scaling factor.
		/// </summary>
		public override Font CreateFont( Font baseFont, float scalingFactor )
		{
			Font font = this.data.CreateFont( baseFont );

			if ( scalingFactor == 1f || scalingFactor <= 0f )
				return font;

			Font scaled = new Font( font.FontFamily, font.SizeInPoints * scalingFactor, font.Style, GraphicsUnit.Point );
			font.Dispose();
			return scaled;
		}

		/// <summary>True when some font setting is made.</summary>
		public override bool ShouldSerializeFontData()
		{
			return this.data.HasFontData;
		}

		/// <summary>Resets the font settings.</summary>
		public override void ResetFontData()
		{
			if ( this.data.HasFontData )
			{
				this.data.FontData.Reset();
				this.NotifyPropChange( AppearancePropIds.FontData );
			}
		}

		#endregion // Methods

		#region AppearanceCursorConverter

		/// <summary>Converts the cursor setting; an unset cursor shows as (none).</summary>
		public class AppearanceCursorConverter : System.Windows.Forms.CursorConverter
		{
		}

		#endregion // AppearanceCursorConverter

		#region AppearanceImageTypeConverter

		/// <summary>
		/// Converts the image setting, which is an Image, or an index or key into an image list,
		/// to the text the property grid shows.
		/// </summary>
		public class AppearanceImageTypeConverter : TypeConverter
		{
			/// <summary>Converts to a string.</summary>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				return destinationType == typeof( string ) || base.CanConvertTo( context, destinationType );
			}

			/// <summary>Converts the image setting to its text.</summary>
			public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
			{
				if ( destinationType == typeof( string ) )
				{
					if ( null == value )
						return "(none)";

					if ( value is Image )
						return "(" + value.GetType().Name + ")";

					return Convert.ToString( value, culture );
				}

				return base.ConvertTo( context, culture, value, destinationType );
			}
		}

		#endregion // AppearanceImageTypeConverter
	}

	#region LinkedAppearance

	/// <summary>
	/// An appearance linked to a root appearance: its own settings win and the settings it leaves
	/// unset come from the root.
	/// </summary>
	public class LinkedAppearance : Appearance
	{
		private Appearance rootAppearance;

		/// <summary>Initializes a new instance linked to the root appearance.</summary>
		public LinkedAppearance( Appearance rootAppearance ) : base()
		{
			this.rootAppearance = rootAppearance;
		}

		/// <summary>True when a root appearance is linked.</summary>
		public bool HasRootAppearance
		{
			get { return null != this.rootAppearance; }
		}

		/// <summary>The root appearance.</summary>
		public Appearance RootAppearance
		{
			get { return this.rootAppearance; }
		}

		/// <summary>Merges this appearance's settings, then the root's.</summary>
		public override void MergeData( ref AppearanceData target, ref AppearancePropFlags requestedProps )
		{
			base.MergeData( ref target, ref requestedProps );

			if ( null != this.rootAppearance && 0 != requestedProps )
				this.rootAppearance.MergeData( ref target, ref requestedProps );
		}
	}

	#endregion // LinkedAppearance
}
