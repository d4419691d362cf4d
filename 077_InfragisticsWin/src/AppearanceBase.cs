using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Infragistics.Shared;
using System.ComponentModel.Design.Serialization;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win
{
	/// <summary>
	/// Abstract base class for appearance classes.
	/// </summary>
	[ Editor( typeof( Infragistics.Win.Design.AppearanceUITypeEditor ),  typeof( System.Drawing.Design.UITypeEditor ) ) ]
	[ TypeConverter( typeof( ExpandableObjectConverter ) ) ]
	public abstract class AppearanceBase : KeyedSubObjectBase, ICloneable
	{
		/// <summary>
		/// Declared default for the AsString alignment properties; it only reads as "not changed"
		/// if the HAlign and VAlign default members are named Default, since the getters return
		/// Enum.GetName of the current value.
		/// </summary>
		private const string DefaultAsString = "Default";

		/// <summary>
		/// The unique identifier of this appearance.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected int internalIDValue = 0;

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="AppearanceBase"/> class.
		/// </summary>
		protected AppearanceBase() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AppearanceBase"/> class.
		/// </summary>
		/// <param name="key">The key of the appearance.</param>
		protected AppearanceBase( string key ) : base( key )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AppearanceBase"/> class.
		/// </summary>
		/// <param name="key">The key of the appearance.</param>
		/// <param name="id">The unique identifier for this appearance.</param>
		protected AppearanceBase( string key, int id ) : base( key )
		{
			// Stores the identifier reported by InternalID; the constructors without an id leave
			// it at 0.
			this.internalIDValue = id;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AppearanceBase"/> class.
		/// </summary>
		/// <param name="id">The unique identifier for this appearance.</param>
		protected AppearanceBase( int id ) : base()
		{
			// Same id storage as the keyed constructor, for appearances created without a key.
			this.internalIDValue = id;
		}
		#endregion // Constructors

		#region Data

		/// <summary>
		/// This property returns the internal AppearanceData structure that contains all the
		/// various property settings. In general, it should not be used externally, but is 
		/// provided for advanced scenarios.
		/// </summary>
		[ Browsable(false), 
		  EditorBrowsable(EditorBrowsableState.Advanced) ]
		public abstract AppearanceData Data { get; }

		#endregion // Data

		#region ShouldSerialize/Reset

		/// <summary>
		/// Determines if any of the appearance's properties have changed.
		/// </summary>
		/// <returns>True if any of the appearance properties are not at their 
		/// default values.</returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public abstract bool ShouldSerialize();
		#endregion // ShouldSerialize/Reset

		#region MergeData

		/// <summary>
		/// Transfers property values that are not at their default setting into the specified AppearanceData structure.
		/// </summary>
		/// <param name="target">The AppearanceData structure that the non-default property values will be merged into.</param>
		/// <param name="requestedProps">Specifies which properties need to be merged.</param>
		/// <remarks>
		/// <p class="body">This method is used for efficiently retrieving the resolved appearance properties for a given Ultra<object>Win</object> element. The requested properties are removed from the
		/// AppearancePropFlags parameter after they are merged.
		/// </p>
		/// </remarks>
		public abstract void MergeData( ref AppearanceData target, ref AppearancePropFlags requestedProps );

		#endregion // MergeData

		#region Reset

		/// <summary>
		/// Resets all the appearance properties to their default values.
		/// </summary>
		[ EditorBrowsableAttribute(EditorBrowsableState.Advanced) ]
		public abstract void Reset();
		#endregion // Reset

		#region Clone

		/// <summary>
		/// Creates an exact duplicate of this <see cref="Appearance"/> object.
		/// </summary>
		public abstract object Clone();

		#endregion // Clone

		#region BackColor

		/// <summary>
		/// Efficiently sets the BackColor property to its default.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetBackColor()
		{
			this.BackColor = Color.Empty;
		}		
		#endregion // BackColors

		#region BackColorDisabled

		/// <summary>
		/// Efficiently sets the BackColorDisabled property to its default.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetBackColorDisabled()
		{
			this.BackColorDisabled = Color.Empty;
		}

		#endregion // BackColorDisabled

		#region BackColor2

		/// <summary>
		/// Efficiently sets the BackColor2 property to its default.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetBackColor2()
		{
			this.BackColor2 = Color.Empty;
		}

		#endregion // BackColor2

		#region BackColorDisabled2

		/// <summary>
		/// Efficiently sets the BackColorDisabled2 property to its default.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetBackColorDisabled2()
		{
			this.BackColorDisabled2 = Color.Empty;
		}

		#endregion // BackColorDisabled2

		#region BackColorAlpha

		/// <summary>
		/// Efficiently sets the BackColorAlpha property to its default.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetBackColorAlpha()
		{
			this.BackColorAlpha = Alpha.Default;
		}
		#endregion // BackColorAlpha

		#region BackHatchStyle

		/// <summary>
		/// Efficiently sets the BackHatchStyle property to its default.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetBackHatchStyle()
		{
			this.BackHatchStyle = Infragistics.Win.BackHatchStyle.Default;
		}
		#endregion // BackHatchStyle

		#region BackGradientAlignment

		/// <summary>
		/// Efficiently sets the BackGradientAlignment property to its default.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetBackGradientAlignment()
		{
			this.BackGradientAlignment = Infragistics.Win.GradientAlignment.Default;
		}
		#endregion // BackGradientAlignment

		#region BackGradientStyle

		/// <summary>
		/// Efficiently sets the BackGradientStyle property to its default.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetBackGradientStyle()
		{
			this.BackGradientStyle = Infragistics.Win.GradientStyle.Default;
		}
		#endregion // BackGradientStyle

		#region ForeColor

		/// <summary>
		/// Efficiently sets the ForeColor property to its default.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetForeColor()
		{
			this.ForeColor = Color.Empty;
		}
		#endregion // ForeColor

		#region ForeColorDisabled

		/// <summary>
		/// Efficiently sets the ForeColorDisabled property to its default.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetForeColorDisabled()
		{
			this.ForeColorDisabled = Color.Empty;
		}
		#endregion // ForeColorDisabled

		#region ForegroundAlpha

		/// <summary>
		/// Efficiently sets the ForegroundAlpha property to its default.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetForegroundAlpha()
		{
			this.ForegroundAlpha = Alpha.Default;
		}
		#endregion // ForegroundAlpha

		#region BorderColor

		/// <summary>
		/// Efficiently sets the BorderColor property to its default.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetBorderColor()
		{
			this.BorderColor = Color.Empty;
		}
		#endregion // BorderColor

		#region BorderColor2

		/// <summary>
		/// Efficiently sets the BorderColor2 property to its default.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetBorderColor2()
		{
			this.BorderColor2 = Color.Empty;
		}
		#endregion // BorderColor2

		#region BorderColor3DBase

		/// <summary>
		/// Efficiently sets the BorderColor3DBase property to its default.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetBorderColor3DBase()
		{
			this.BorderColor3DBase = Color.Empty;
		}
		#endregion // BorderColor3DBase

		#region BorderAlpha

		/// <summary>
		/// Efficiently sets the BorderAlpha property to its default.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetBorderAlpha()
		{
			this.BorderAlpha = Alpha.Default;
		}
		#endregion // BorderAlpha

		#region TextTrimming

		/// <summary>
		/// Efficiently sets the TextTrimming property to its default.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetTextTrimming()
		{
			this.TextTrimming = Infragistics.Win.TextTrimming.Default;
		}
		#endregion // TextTrimming

		#region TextHAlign

		///<summary>
		///Resets the <see cref="AppearanceBase.TextHAlign"/> to its default value.
		///</summary>
		///<seealso cref="AppearanceBase.TextHAlign"/>
		///<seealso cref="AppearanceBase.TextHAlignAsString"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetTextHAlign()
		{
			this.TextHAlign = HAlign.Default;
		}


		#endregion // TextHAlign

		#region TextVAlign

		///<summary>
		///Resets the <see cref="AppearanceBase.TextVAlign"/> to its default value.
		///</summary>
		///<seealso cref="AppearanceBase.TextVAlign"/>
		///<seealso cref="AppearanceBase.TextVAlignAsString"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetTextVAlign()
		{
			this.TextVAlign = VAlign.Default;
		}

		#endregion // TextVAlign

		#region ImageHAlign

		/// <summary>
		/// Efficiently sets the ImageHAlign property to its default.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetImageHAlign()
		{
			this.ImageHAlign = HAlign.Default;
		}
		#endregion // ImageHAlign

		#region ImageVAlign

		/// <summary>
		/// Efficiently sets the ImageVAlign property to its default.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetImageVAlign()
		{
			this.ImageVAlign = VAlign.Default;
		}
		#endregion // ImageVAlign

		#region Cursor

		/// <summary>
		/// Efficiently sets the Cursor property to its default.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetCursor()
		{
			this.Cursor = null;
		}
		#endregion // Cursor

		#region Image

		/// <summary>
		/// Efficiently sets the Image property to its default.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetImage()
		{
			this.Image = null;
		}
		#endregion // Image

		#region ImageAlpha

		/// <summary>
		/// Efficiently sets the ImageAlpha property to its default.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetImageAlpha()
		{
			this.ImageAlpha = Alpha.Default;
		}
		#endregion // ImageAlpha

		#region ImageBackground

		/// <summary>
		/// Efficiently sets the ImageBackground property to its default.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetImageBackground()
		{
			this.ImageBackground = null;
		}
		#endregion // ImageBackground

		#region ImageBackgroundAlpha

		/// <summary>
		/// Efficiently sets the ImageBackgroundAlpha property to its default.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetImageBackgroundAlpha()
		{
			this.ImageBackgroundAlpha = Alpha.Default;
		}
		#endregion // ImageBackgroundAlpha

		#region ImageBackgroundOrigin

		/// <summary>
		/// Efficiently sets the ImageBackgroundOrigin property to its default.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetImageBackgroundOrigin()
		{
			// The reset target is Relative rather than a member named Default, so
			// ShouldSerializeImageBackgroundOrigin depends on the derived setter clearing the flag
			// for this value.
			this.ImageBackgroundOrigin = Infragistics.Win.ImageBackgroundOrigin.Relative;
		}
		#endregion // ImageBackgroundOrigin

		#region ImageBackgroundStyle

		/// <summary>
		/// Efficiently sets the ImageBackgroundStyle property to its default.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetImageBackgroundStyle()
		{
			this.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Default;
		}
		#endregion // ImageBackgroundStyle

		#region AlphaLevel

		/// <summary>
		/// Efficiently sets the AlphaLevel property to its default.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetAlphaLevel()
		{
			// Resets to zero even though the AlphaLevel description calls zero transparent;
			// whether zero means "not set" depends on the derived setter clearing the AlphaLevel
			// flag.
			this.AlphaLevel = 0;
		}
		#endregion // AlphaLevel

		#region ThemedElementAlpha

		/// <summary>
		/// Efficiently sets the ThemedElementAlpha property to its default.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetThemedElementAlpha()
		{
			this.ThemedElementAlpha = Alpha.Default;
		}
		#endregion // ThemedElementAlpha

		#region ImageBackgroundStretchMargins

		/// <summary>
		/// Efficiently sets the ImageBackgroundStretchMargins property to its default.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetImageBackgroundStretchMargins()
		{
			this.ImageBackgroundStretchMargins = Infragistics.Win.ImageBackgroundStretchMargins.Empty;
		}
		#endregion // ImageBackgroundStretchMargins

		#region ImageBackgroundDisabled

		/// <summary>
		/// Efficiently sets the ImageBackgroundDisabled property to its default.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetImageBackgroundDisabled()
		{
			this.ImageBackgroundDisabled = null;
		}
		#endregion // ImageBackgroundDisabled

		#region FontData

		/// <summary>
		/// Indicates that the <see cref="FontData"/> is set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is not the default value</returns>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public abstract bool ShouldSerializeFontData();

		/// <summary>
		/// Resets the <see cref="FontData"/> to its default value.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public abstract void ResetFontData();

		#endregion // FontData

		#region ShouldSerializeXXX/ResetXXX
        /// <summary>
		/// Indicates that the <see cref="BackColor"/> is set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is not the default value</returns>
		/// <seealso cref="BackColor"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeBackColor()
		{
			// Every ShouldSerializeXXX here tests one bit of NonDefaultSettings, so a property
			// counts as changed exactly when the derived class has set its flag, not by comparing
			// its current value with the default.
			return ( this.NonDefaultSettings & AppearancePropFlags.BackColor ) != 0;
		}
		
		/// <summary>
		/// Indicates that the <see cref="BackColor2"/> is set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is not the default value</returns>
		/// <seealso cref="BackColor2"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeBackColor2()
		{
			return ( this.NonDefaultSettings & AppearancePropFlags.BackColor2 ) != 0;
		}

		/// <summary>
		/// Indicates that the <see cref="BackColorDisabled"/> is set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is not the default value</returns>
		/// <seealso cref="BackColorDisabled"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeBackColorDisabled()
		{
			return ( this.NonDefaultSettings & AppearancePropFlags.BackColorDisabled ) != 0;
		}

		/// <summary>
		/// Indicates that the <see cref="BackColorDisabled2"/> is set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is not the default value</returns>
		/// <seealso cref="BackColorDisabled2"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeBackColorDisabled2()
		{
			return ( this.NonDefaultSettings & AppearancePropFlags.BackColorDisabled2 ) != 0;
		}

		/// <summary>
		/// Indicates that the <see cref="BackColorAlpha"/> is set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is not the default value</returns>
		/// <seealso cref="BackColorAlpha"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeBackColorAlpha()
		{
			return ( this.NonDefaultSettings & AppearancePropFlags.BackColorAlpha ) != 0;
		}

		/// <summary>
		/// Indicates that the <see cref="BackHatchStyle"/> is set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is not the default value</returns>
		/// <seealso cref="BackHatchStyle"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeBackHatchStyle()
		{
			return ( this.NonDefaultSettings & AppearancePropFlags.BackHatchStyle ) != 0;
		}

		/// <summary>
		/// Indicates that the <see cref="BackGradientAlignment"/> is set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is not the default value</returns>
		/// <seealso cref="BackGradientAlignment"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeBackGradientAlignment()
		{
			return ( this.NonDefaultSettings & AppearancePropFlags.BackGradientAlignment ) != 0;
		}

		/// <summary>
		/// Indicates that the <see cref="BackGradientStyle"/> is set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is not the default value</returns>
		/// <seealso cref="BackGradientStyle"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeBackGradientStyle()
		{
			return ( this.NonDefaultSettings & AppearancePropFlags.BackGradientStyle ) != 0;
		}
        
		/// <summary>
		/// Indicates that the <see cref="ForeColor"/> is set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is not the default value</returns>
		/// <seealso cref="ForeColor"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeForeColor()
		{
			return ( this.NonDefaultSettings & AppearancePropFlags.ForeColor ) != 0;
		}

		/// <summary>
		/// Indicates that the <see cref="ForeColorDisabled"/> is set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is not the default value</returns>
		/// <seealso cref="ForeColorDisabled"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeForeColorDisabled()
		{
			return ( this.NonDefaultSettings & AppearancePropFlags.ForeColorDisabled ) != 0;
		}
        
		/// <summary>
		/// Indicates that the <see cref="ForegroundAlpha"/> is set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is not the default value</returns>
		/// <seealso cref="ForegroundAlpha"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeForegroundAlpha()
		{
			return ( this.NonDefaultSettings & AppearancePropFlags.ForegroundAlpha ) != 0;
		}

		/// <summary>
		/// Indicates that the <see cref="BorderColor"/> is set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is not the default value</returns>
		/// <seealso cref="BorderColor"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeBorderColor()
		{
			return ( this.NonDefaultSettings & AppearancePropFlags.BorderColor ) != 0;
		}

		/// <summary>
		/// Indicates that the <see cref="BorderColor2"/> is set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is not the default value</returns>
		/// <seealso cref="BorderColor2"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeBorderColor2()
		{
			return ( this.NonDefaultSettings & AppearancePropFlags.BorderColor2 ) != 0;
		}

		/// <summary>
		/// Indicates that the <see cref="BorderColor3DBase"/> is set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is not the default value</returns>
		/// <seealso cref="BorderColor3DBase"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeBorderColor3DBase()
		{
			return ( this.NonDefaultSettings & AppearancePropFlags.BorderColor3DBase ) != 0;
		}

		/// <summary>
		/// Indicates that the <see cref="BorderAlpha"/> is set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is not the default value</returns>
		/// <seealso cref="BorderAlpha"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeBorderAlpha()
		{
			return ( this.NonDefaultSettings & AppearancePropFlags.BorderAlpha ) != 0;
		}

		/// <summary>
		/// Indicates that the <see cref="TextTrimming"/> is set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is not the default value</returns>
		/// <seealso cref="TextTrimming"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeTextTrimming()
		{
			return ( this.NonDefaultSettings & AppearancePropFlags.TextTrimming ) != 0;
		}

		/// <summary>
		/// Indicates that the <see cref="TextHAlign"/> is set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is not the default value</returns>
		/// <seealso cref="TextHAlign"/>
		/// <seealso cref="TextHAlignAsString"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeTextHAlign()
		{
			return ( this.NonDefaultSettings & AppearancePropFlags.TextHAlign ) != 0;
		}

		/// <summary>
		/// Indicates that the <see cref="TextVAlign"/> is set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is not the default value</returns>
		/// <seealso cref="TextVAlign"/>
		/// <seealso cref="TextVAlignAsString"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeTextVAlign()
		{
			return ( this.NonDefaultSettings & AppearancePropFlags.TextVAlign ) != 0;
		}

		/// <summary>
		/// Indicates that the <see cref="ImageHAlign"/> is set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is not the default value</returns>
		/// <seealso cref="ImageHAlign"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeImageHAlign()
		{
			return ( this.NonDefaultSettings & AppearancePropFlags.ImageHAlign ) != 0;
		}
		
		/// <summary>
		/// Indicates that the <see cref="ImageVAlign"/> is set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is not the default value</returns>
		/// <seealso cref="ImageVAlign"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeImageVAlign()
		{
			return ( this.NonDefaultSettings & AppearancePropFlags.ImageVAlign ) != 0;
		}

		/// <summary>
		/// Indicates that the <see cref="Cursor"/> is set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is not the default value</returns>
		/// <seealso cref="Cursor"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeCursor()
		{
			return ( this.NonDefaultSettings & AppearancePropFlags.Cursor ) != 0;
		}

		/// <summary>
		/// Indicates that the <see cref="Image"/> is set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is not the default value</returns>
		/// <seealso cref="Image"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeImage()
		{
			// Also don't serialize values that are not safely serializable.
			//
			return ( AppearancePropFlags.Image & this.NonDefaultSettings ) != 0 
				&& Infragistics.Shared.Serialization.Utils.IsSafelySerializable( this.Image );  
		}
		
		/// <summary>
		/// Indicates that the <see cref="ImageAlpha"/> is set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is not the default value</returns>
		/// <seealso cref="ImageAlpha"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeImageAlpha()
		{
			return ( this.NonDefaultSettings & AppearancePropFlags.ImageAlpha ) != 0;
		}
		
		/// <summary>
		/// Indicates that the <see cref="ImageBackground"/> is set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is not the default value</returns>
		/// <seealso cref="ImageBackground"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeImageBackground()
		{
			return ( this.NonDefaultSettings & AppearancePropFlags.ImageBackground ) != 0;
		}
		
		/// <summary>
		/// Indicates that the <see cref="ImageBackgroundAlpha"/> is set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is not the default value</returns>
		/// <seealso cref="ImageBackgroundAlpha"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeImageBackgroundAlpha()
		{
			return ( this.NonDefaultSettings & AppearancePropFlags.ImageBackgroundAlpha ) != 0;
		}

		/// <summary>
		/// Indicates that the <see cref="ImageBackgroundOrigin"/> is set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is not the default value</returns>
		/// <seealso cref="ImageBackgroundOrigin"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeImageBackgroundOrigin()
		{
			return ( this.NonDefaultSettings & AppearancePropFlags.ImageBackgroundOrigin ) != 0;
		}

		/// <summary>
		/// Indicates that the <see cref="ImageBackgroundStyle"/> is set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is not the default value</returns>
		/// <seealso cref="ImageBackgroundStyle"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeImageBackgroundStyle()
		{
			return ( this.NonDefaultSettings & AppearancePropFlags.ImageBackgroundStyle ) != 0;
		}

		/// <summary>
		/// Indicates that the <see cref="AlphaLevel"/> is set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is not the default value</returns>
		/// <seealso cref="AlphaLevel"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAlphaLevel()
		{
			return ( this.NonDefaultSettings & AppearancePropFlags.AlphaLevel ) != 0;
		}

		/// <summary>
		/// Indicates that the <see cref="ThemedElementAlpha"/> is set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is not the default value</returns>
		/// <seealso cref="ThemedElementAlpha"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeThemedElementAlpha()
		{
			return ( this.NonDefaultSettings & AppearancePropFlags.ThemedElementAlpha ) != 0;
		}

		/// <summary>
		/// Indicates that the <see cref="ImageBackgroundStretchMargins"/> is set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is not the default value</returns>
		/// <seealso cref="ImageBackgroundStretchMargins"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeImageBackgroundStretchMargins()
		{
			return ( this.NonDefaultSettings & AppearancePropFlags.ImageBackgroundStretchMargins ) != 0;
		}

		/// <summary>
		/// Indicates that the <see cref="ImageBackgroundDisabled"/> is set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is not the default value</returns>
		/// <seealso cref="ImageBackgroundDisabled"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeImageBackgroundDisabled()
		{
			return ( this.NonDefaultSettings & AppearancePropFlags.ImageBackgroundDisabled ) != 0;
		}

		#endregion // ShouldSerializeXXX/ResetXXX

		#region Properties
		
		#region BackColor

		/// <summary>
		/// Gets or sets the background color that should be used when rendering.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceBase_P_BackColor") ]
		public abstract Color BackColor { get; set; }

		#endregion // BackColor

		#region BackColor2

		/// <summary>
		/// Gets or sets the secondary background color that should be used when rendering.
		/// </summary>
		/// <remarks>
		/// <para class="body">The secondary background color is used, for example, as the basis for gradients.</para>
		/// </remarks>
		[ LocalizedDescription("LD_AppearanceBase_P_BackColor2") ]
		public abstract Color BackColor2 { get; set; }

		#endregion // BackColor2

		#region BackColorDisabled

		/// <summary>
		/// Gets or sets the background color that should be used when rendering a disabled element.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceBase_P_BackColorDisabled") ]
		public abstract Color BackColorDisabled { get; set; }

		#endregion // BackColorDisabled

		#region BackColorDisabled2

		/// <summary>
		/// Gets or sets the secondary background color that should be used when rendering a disabled element.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceBase_P_BackColorDisabled2") ]
		public abstract Color BackColorDisabled2 { get; set; }

		#endregion // BackColorDisabled2

		#region BackColorAlpha

		/// <summary>
		/// Gets or sets the opacity (alpha level) used for the background of the item.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceBase_P_BackColorAlpha") ]
		public abstract Alpha BackColorAlpha { get; set; }

		#endregion // BackColorAlpha

		#region BackHatchStyle

		/// <summary>
		/// Specifies whether a hatch pattern should be draw on top of the background.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceBase_P_BackHatchStyle") ]
		[ Editor( typeof( Infragistics.Win.Design.BackHatchStyleEditor ),  typeof( System.Drawing.Design.UITypeEditor ) ) ]
		public abstract BackHatchStyle BackHatchStyle { get; set; }

		#endregion // BackHatchStyle

		#region BackGradientAlignment

		/// <summary>
		/// Specifies the direction a background gradient should occur in.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <see cref="AppearanceBase.BackGradientAlignment"/> and the <see cref="AppearanceBase.BackGradientStyle"/> properties
		/// define how the background gradient between the <see cref="AppearanceBase.BackColor"/> and the <see cref="AppearanceBase.BackColor2"/> is drawn.</p>
		/// </remarks>
		[ LocalizedDescription("LD_AppearanceBase_P_BackGradientAlignment") ]
		public abstract GradientAlignment BackGradientAlignment { get; set; }

		#endregion // BackGradientAlignment

		#region BackGradientStyle

		/// <summary>
		/// Specifies the style of the background gradient.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <see cref="AppearanceBase.BackGradientAlignment"/> and the <see cref="AppearanceBase.BackGradientStyle"/> properties
		/// define how the background gradient between the <see cref="AppearanceBase.BackColor"/> and the <see cref="AppearanceBase.BackColor2"/> is drawn.</p>
		/// </remarks>
		[Editor( typeof( Infragistics.Win.Design.GradientStyleEditor ),  typeof( System.Drawing.Design.UITypeEditor ) ) ]
		[ LocalizedDescription("LD_AppearanceBase_P_BackGradientStyle") ]
		public abstract GradientStyle BackGradientStyle { get; set; }

		#endregion // BackGradientStyle

		#region ForeColor

		/// <summary>
		/// Gets or sets the color that should be used when rendering text or the element's UI drawing component.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceBase_P_ForeColor") ]
		public abstract Color ForeColor { get; set; }
		#endregion // ForeColor

		#region ForeColorDisabled

		/// <summary>
		/// Gets or sets the foreground color that should be used when rendering a disabled element.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceBase_P_ForeColorDisabled") ]
		public abstract Color ForeColorDisabled { get; set; }
		#endregion // ForeColorDisabled

		#region ForegroundAlpha

		/// <summary>
		/// Sets the opacity (alpha level) used for the foreground (text or UI Drawing component) of an element.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceBase_P_ForegroundAlpha") ]
		public abstract Alpha ForegroundAlpha { get; set; }

		#endregion // ForegroundAlpha

		#region BorderColor

		/// <summary>
		/// Gets or sets the primary color used for the border, if any, of the UI Drawing component of an element.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceBase_P_BorderColor") ]
		public abstract Color BorderColor { get; set; }

		#endregion // BorderColor

		#region BorderColor2

		/// <summary>
		/// Gets or sets the secondary color used for the border, if any, of the UI Drawing component of an element.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceBase_P_BorderColor2") ]
		public abstract Color BorderColor2 { get; set; }

		#endregion // BorderColor2

		#region BorderColor3DBase

		/// <summary>
		/// Gets or sets the base color that will be used to derive three dimensional border colors from, if any, of the UI Drawing component of an element.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceBase_P_BorderColor3DBase") ]
		public abstract Color BorderColor3DBase { get; set; }

		#endregion // BorderColor3DBase

		#region BorderAlpha

		/// <summary>
		/// Gets or sets the opacity (alpha level) used for the border of the UI Drawing component of an element.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceBase_P_BorderAlpha") ]
		public abstract Alpha BorderAlpha { get; set; }

		#endregion // BorderAlpha

		#region TextTrimming

		/// <summary>
		/// Gets or sets the trimming that is applied to text strings.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceBase_P_TextTrimming") ]
		public abstract TextTrimming TextTrimming { get; set; }

		#endregion // TextTrimming

		#region TextHAlign

		/// <summary>
		/// Specifies the horizontal alignment of text within the borders of an element.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceBase_P_TextHAlign") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public abstract HAlign TextHAlign { get; set; }

		/// <summary>
		/// Returns/sets how text is horizontally aligned.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this property to get/set the horizontal alignment of the text, if any, of an element. This property mirrors the get/set behavior of the <see cref="AppearanceBase.TextHAlign"/>.</p>
		/// </remarks>
		/// <seealso cref="AppearanceBase.TextHAlign"/> <seealso cref="AppearanceBase.TextVAlignAsString"/>
		[DefaultValue( DefaultAsString )]
		[ Browsable( false ) ]
		[ Localizable( true ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public string TextHAlignAsString
		{
			// Stands in for TextHAlign on the designer-serialized and localizable path; TextHAlign
			// itself is hidden from designer serialization so the value is written only once, as a
			// string.
			get
			{
				// Enum.GetName returns null when the value matches no named member of HAlign, so
				// an out-of-range TextHAlign reads back as null rather than a name.
				return System.Enum.GetName( typeof( Infragistics.Win.HAlign ), this.TextHAlign );
			}

			set
			{
				// Any unparseable string, including null or empty, sets HAlign.Default, so
				// assigning the DefaultValue string "Default" and assigning garbage both end in
				// the default alignment.
				this.TextHAlign = (Infragistics.Win.HAlign)StringToEnum( value, Infragistics.Win.HAlign.Default );
			}
		}

		#endregion // TextHAlign

		#region TextVAlign

		/// <summary>
		/// Specifies the vertical alignment of text within the borders of an element.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceBase_P_TextVAlign") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public abstract VAlign TextVAlign { get; set; }

		/// <summary>
		/// Returns/sets how text is vertically aligned.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this property to get/set the vertical alignment of the text, if any, of an element. This property mirrors the get/set behavior of the <see cref="AppearanceBase.TextVAlign"/>.</p>
		/// </remarks>
		/// <seealso cref="AppearanceBase.TextVAlign"/> <seealso cref="AppearanceBase.TextHAlignAsString"/>
		[DefaultValue( DefaultAsString )]
		[ Browsable( false ) ]
		[ Localizable( true ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public string TextVAlignAsString
		{
			// String mirror of TextVAlign used for designer serialization and localization, while
			// TextVAlign is hidden from the serializer.
			get
			{
				// Same as TextHAlignAsString: a value with no named VAlign member reads back as
				// null.
				return System.Enum.GetName( typeof( Infragistics.Win.VAlign ), this.TextVAlign );
			}

			set
			{
				// Unparseable input falls back to VAlign.Default instead of throwing, keeping
				// designer or localized resource loading from failing on a bad string.
				this.TextVAlign = (Infragistics.Win.VAlign)StringToEnum( value, Infragistics.Win.VAlign.Default );
			}
		}

		#endregion // TextVAlign

		#region ImageHAlign

		/// <summary>
		/// Specifies the horizontal alignment of the image, if any, of an element.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceBase_P_ImageHAlign") ]
		public abstract HAlign ImageHAlign { get; set; }

		#endregion // ImageHAlign

		#region ImageVAlign

		/// <summary>
		/// Specifies the vertical alignment of the image, if any, of an element.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceBase_P_ImageVAlign") ]
		public abstract VAlign ImageVAlign { get; set; }
		
		#endregion // ImageVAlign

		#region FontData
		/// <summary>
		/// Gets the font data of the element. This provides access to all the property values used when rendering the text 
		/// of the item.
		/// </summary>
		/// <remarks>
		/// <p class="body">If you want to directly retrieve a font that takes into account all the 
		/// properties specified for an element you can use the <see cref="CreateFont(Font)">CreateFont</see>
		/// methods.</p>
		/// </remarks>
		[ LocalizedDescription("LD_AppearanceBase_P_FontData") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public abstract FontData FontData { get; }
		
		#endregion // FontData

		#region Cursor

		/// <summary>
		/// Returns/sets the cursor for an element.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceBase_P_Cursor") ]
		[ TypeConverter( typeof( Appearance.AppearanceCursorConverter ) ) ]
		public abstract System.Windows.Forms.Cursor Cursor { get; set; }
		
		#endregion // Cursor

		#region Image

		/// <summary>
		/// Gets/sets the image for an element.
		/// </summary>
		/// <remarks>
		/// <p class="body">The value can be an image object or a key or index into an 
		/// <see cref="T:System.Windows.Forms.ImageList"/>. The <see cref="AppearanceBase.GetImage"/> method 
		/// can be used to retrieve the actual image.</p>
		/// </remarks>
		/// <seealso cref="T:System.Windows.Forms.ImageList"/>
		[ LocalizedDescription("LD_AppearanceBase_P_Image") ]
		[ TypeConverter( typeof( Appearance.AppearanceImageTypeConverter ) ) ]
		[ Editor( typeof( Infragistics.Win.Design.AppearanceImageEditor ),  typeof( System.Drawing.Design.UITypeEditor ) ) ]
		public abstract object Image { get; set; }
		
		/// <summary>
		/// Returns an instance of Image that represents the image for this element.
		/// </summary>
		/// <param name="imageList">Image list to get the actual image from if the image specified is an image list image key.</param>
		/// <returns>Image that represents the image for this element.</returns>
		public abstract Image GetImage( System.Windows.Forms.ImageList imageList );
		#endregion // Image

		#region ImageAlpha

		/// <summary>
		/// Gets or sets the opacity (alpha level) used for the image.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceBase_P_ImageAlpha") ]
		public abstract Alpha ImageAlpha { get; set; }

		#endregion // ImageAlpha

		#region ImageBackground

		/// <summary>
		/// Gets or sets the background image used by the element.
		/// </summary>
		/// <remarks>
		/// <p class="body">See the <see cref="AppearanceBase.ImageBackgroundAlpha"/> regarding 
		/// the use of alpha levels when rendering the background image.</p>
		/// </remarks>
		[ LocalizedDescription("LD_AppearanceBase_P_ImageBackground") ]
		public abstract System.Drawing.Image ImageBackground { get; set; }

		#endregion // ImageBackground

		#region ImageBackgroundAlpha

		/// <summary>
		/// Gets or sets the opacity (alpha level) used for the background image.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceBase_P_ImageBackgroundAlpha") ]
		public abstract Alpha ImageBackgroundAlpha { get; set; }

		#endregion // ImageBackgroundAlpha

		#region ImageBackgroundOrigin

		/// <summary>
		/// Determines the origin used to calculate the position of an image background.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceBase_P_ImageBackgroundOrigin") ]
		public abstract ImageBackgroundOrigin ImageBackgroundOrigin { get; set; }

		#endregion // ImageBackgroundOrigin

		#region ImageBackgroundStyle

		/// <summary>
		/// Gets or sets the specified <see cref="Infragistics.Win.ImageBackgroundStyle"/>
		/// </summary>
		/// <remarks>
		/// <p class="body">Determines how the image in the appearance's <see cref="AppearanceBase.ImageBackground"/> 
		/// property is drawn.</p>
		/// </remarks>
		[ LocalizedDescription("LD_AppearanceBase_P_ImageBackgroundStyle") ]
		public abstract ImageBackgroundStyle ImageBackgroundStyle { get; set; }

		#endregion // ImageBackgroundStyle

		#region AlphaLevel

		/// <summary>
		/// Specifies the degree of transparency used when alpha blending the entire element. A value of 255 represents fully opaque and a value of zero represents transparent.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceBase_P_AlphaLevel") ]
		[ Editor( typeof( Infragistics.Win.Design.AlphaLevelEditor ),  typeof( System.Drawing.Design.UITypeEditor ) ) ]
		public abstract short AlphaLevel { get; set; }

		#endregion // AlphaLevel

		#region HasFontData

		/// <summary>
		/// Indicates whether any <see cref="Appearance"/> properties that affect the font are set to values other than the default.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public abstract bool HasFontData { get; }

		#endregion // HasFontData
	
		#region HasPropertyBeenSet

		/// <summary>
		/// This method can be used to test if a property has been set on the appearance.
		/// </summary>
		public abstract bool HasPropertyBeenSet(AppearancePropFlags requestedProp);

		/// <summary>
		/// This method can be used to test if any of the specified properties have been set on the appearance.
		/// </summary>
		public abstract bool HavePropertiesBeenSet(AppearancePropFlags propertiesToCheck);

		#endregion // HasPropertyBeenSet

		#region ThemedElementAlpha

		/// <summary>
		/// Specifies the degree of transparency used when alpha blending a themed element using the current Windows visual style (theme).  A value of 255 represents fully opaque and a value of zero represents transparent. 
		/// </summary>
		[ LocalizedDescription("LD_AppearanceBase_P_ThemedElementAlpha") ]
		public abstract Alpha ThemedElementAlpha { get; set; }

		#endregion // ThemedElementAlpha

		#region CreateFont

		/// <summary>
		/// Create a new font object using the <see cref="Appearance"/>'s font properties combined with a given base font.
		/// </summary>
		/// <param name="baseFont">The base font data used.</param>
		/// <param name="scalingFactor">Font scaling factor.</param>
		/// <returns>The newly created font.</returns>
		public abstract Font CreateFont( Font baseFont, float scalingFactor );

		/// <summary>
		/// Create a new font object using the <see cref="Appearance"/>'s font properties combined with a given base font.
		/// </summary>
		/// <param name="baseFont">The base font data used.</param>
		/// <returns>The newly created font.</returns>
		public abstract Font CreateFont( Font baseFont );

		#endregion // CreateFont

		#region ImageBackgroundStretchMargins

		/// <summary>
		/// Gets or sets the region within the source image, if any, that will be stretched across the distance between the respective margins whereas the remainder of the image will not be stretched.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceBase_P_ImageBackgroundStretchMargins") ]
		public abstract ImageBackgroundStretchMargins ImageBackgroundStretchMargins { get; set;}

		#endregion // ImageBackgroundStretchMargins

		#region NonDefaultSettings

		/// <summary>
		/// Flags property that indicates which appearance properties have been changed from their defaults.
		/// </summary>
		[ Browsable( false ) ]
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public abstract AppearancePropFlags NonDefaultSettings { get; }

		#endregion // NonDefaultSettings

		#region InternalID

		/// <summary>
		/// Returns the unique identifier for this appearance.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		[ Browsable( false ) ]
		public int InternalID
		{
			// Read-only to callers; the value comes from the id constructors or from a derived
			// class writing the protected field.
			get
			{
				return this.internalIDValue;
			}
		}

		#endregion // InternalID

		#region ImageBackgroundDisabled

		/// <summary>
		/// Gets or sets the background image to be used when the element is in the disabled state.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceBase_P_ImageBackgroundDisabled") ]
		public abstract System.Drawing.Image ImageBackgroundDisabled { get; set; }

		#endregion // ImageBackgroundDisabled

		#region GetImageBackground

		/// <summary>
		/// Returns the background image for the specified enabled state.
		/// </summary>
		/// <param name="enabled">if true returns the normal <see cref="ImageBackground"/> otherwise returns the <see cref="ImageBackgroundDisabled"/>.</param>
		/// <returns>Returns the normal background image if <i>enabled</i> is true and the <see cref="ImageBackgroundDisabled"/> otherwise.</returns>
		public abstract Image GetImageBackground( bool enabled );

		#endregion // GetImageBackground

		#region StyleLibraryName

		/// <summary>
		/// Indicates the name of the style library from which to get the appearance.
		/// </summary>
		/// <remarks>
		/// <p>
		/// Used together with <see cref="AppearanceBase.StyleResourceName"/> to look up
		/// the appearance in a style library.
		/// </p>
		/// </remarks>
		[ LocalizedDescription("LD_AppearanceBase_P_StyleLibraryName") ]
		public abstract string StyleLibraryName { get; set; }

		#endregion // StyleLibraryName

		#region StyleResourceName
		/// <summary>
		/// Indicates the name of the style resource in the style library for this appearance.
		/// </summary>
		/// <remarks>
		/// <p>
		/// Used together with <see cref="AppearanceBase.StyleLibraryName"/> to look up
		/// the appearance in a style library.
		/// </p>
		/// </remarks>
		[ LocalizedDescription("LD_AppearanceBase_P_StyleResourceName") ]
		public abstract string StyleResourceName { get; set; }
		#endregion // StyleResourceName


		#endregion // Properties

		#region Methods

		/// <summary>
		/// Back-reference to the AppearanceHolder this appearance belongs to; null until assigned
		/// through the internal Holder property.
		/// </summary>
		private AppearanceHolder holder = null;

		internal AppearanceHolder Holder
		{
			get
			{
				return this.holder;
			}
			set
			{
				holder = value;
			}
		}

		/// <summary>
		/// Specifies the key name of the appearance.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override string Key
		{
			// Overridden only to add DesignerSerializationVisibility.Hidden, so the key is not
			// written as a property by the designer; getting and setting defer to the base class.
			set
			{
				base.Key = value;
			}

			get
			{
				return base.Key;
			}
		}

		/// <summary>
		/// Resolves the object whose identity stands for this appearance in equality: a
		/// LinkedAppearance with a root yields that root, a LinkedAppearance without one yields
		/// null, and any other object yields itself only when it is an Appearance, otherwise null.
		/// </summary>
		private static Appearance ExtractRootAppearance( object obj )
		{
			// The LinkedAppearance test runs before the Appearance cast, so a linked appearance
			// that has no root never falls through to being compared as itself.
			if ( obj is LinkedAppearance )
			{
				if ( ( (LinkedAppearance)obj ).HasRootAppearance )
					return ( (LinkedAppearance)obj ).RootAppearance;
			}
			else
				return obj as Appearance;

			// Reached only for a LinkedAppearance whose HasRootAppearance is false; such an
			// object maps to null and Equals then treats it as equal only to itself.
			return null;
		}

		/// <summary>
		/// Determines if two objects are equal.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns>True if the objects are equal.</returns>
		public override bool Equals ( object obj )
		{
			// Same-reference check comes first so an object always equals itself, including a
			// rootless linked appearance whose extracted root would be null.
			if ( object.ReferenceEquals( this, obj ) )
				return true;

			// Equality is by root identity, not by property values: two distinct Appearance
			// objects with identical settings are not equal, while a linked appearance equals its
			// root and any other appearance linked to the same root.
			Appearance thisAppearance = AppearanceBase.ExtractRootAppearance( this );
			Appearance thatAppearance = AppearanceBase.ExtractRootAppearance( obj );

			// When this side extracts to null (a rootless linked appearance) it is equal to
			// nothing but itself, which the same-reference check above already handled.
			return null != thisAppearance && object.ReferenceEquals( thisAppearance, thatAppearance );
		}
		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>A hash code for the current Object.</returns>
		public override int GetHashCode ()
		{
			// Return the hash code of the root appearance
			// since Equals compares root appearances as well.
			// 
			Appearance thisAppearance = AppearanceBase.ExtractRootAppearance( this );
			// Delegates to the root's hash so that anything Equals treats as equal hashes alike,
			// as dictionaries and hash sets require; the check against this stops a plain
			// Appearance from calling its own override again and recursing forever.
			if ( null != thisAppearance && (object)thisAppearance != (object)this )
				return ((AppearanceBase)thisAppearance).GetHashCode( );
			// Used when there is no root (rootless linked appearance) or when this object is its
			// own root; rootless linked appearances therefore each keep their own base hash, as
			// Equals calls them equal only to themselves.
			return base.GetHashCode( );

		}

		/// <summary>
		/// Utility method for converting a string value to the corresponding enum value.
		/// </summary>
		private static System.Enum StringToEnum( string value, System.Enum defaultValue )
		{
			System.Enum anEnum = defaultValue;

			try
			{
				// The target type comes from defaultValue, so callers must pass a value of the
				// exact enum they cast the result to, or the cast at the call site fails.
				anEnum = (System.Enum)System.Enum.Parse( defaultValue.GetType(), value, true );
			}
			catch
			{
				//Ignore errors if the value couldn't be converted for some reason.
			}
			
			return anEnum;
		}
		#endregion // Methods

		#region Serialization related

		#region StyleLibraryName

		/// <summary>
		/// Indicates whether the StyleLibraryName has been set.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeStyleLibraryName()
		{
			// Null and empty both count as not set, so an empty name is never written by the
			// designer.
			return !Utilities.IsNullOrEmptyString( this.StyleLibraryName );
		}

		/// <summary>
		/// Resets StyleLibraryName to null. You normally do not need to call it.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetStyleLibraryName()
		{
			this.StyleLibraryName = null;
		}

		#endregion // StyleLibraryName

		#region StyleResourceName

		/// <summary>
		/// Indicates whether the StyleResourceName has been set.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeStyleResourceName()
		{
			// Null and empty both count as not set, matching ShouldSerializeStyleLibraryName.
			return !Utilities.IsNullOrEmptyString( this.StyleResourceName );
		}

		/// <summary>
		/// Resets StyleResourceName to null. You normally do not need to call it.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetStyleResourceName()
		{
			this.StyleResourceName = null;
		}

		#endregion // StyleResourceName

		#endregion // Serialization related
	}
}
