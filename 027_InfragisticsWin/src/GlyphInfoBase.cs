using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win
{
	/// <summary>
	/// Class used to describe the information needed to draw a glyph
	/// </summary>
	public struct GlyphDrawingInfo
	{
		/// <summary>
		/// Immutable snapshot of one draw request so overrides of DrawGlyph take a single argument;
		/// every field is fixed at construction and only read back.
		/// </summary>
		private System.Drawing.Graphics graphics;
		private System.Drawing.Rectangle destRect;
		private UIElementButtonState uiElementButtonState;
		private short alphaLevel;
		private AlphaBlendMode alphaBlendMode;
		private ColorRenderMode colorRenderMode;
		private System.Drawing.Rectangle invalidRect;
		private bool flatMode;

		/// <summary>
		/// Creates a new instance.
		/// </summary>
		/// <param name="graphics">The graphics used to draw the glyph.</param>
		/// <param name="destRect">The rect in which the glyph should be drawn.</param>
		/// <param name="uiElementButtonState">Indicates the state of the UIElement.</param>
		/// <param name="alphaLevel">The alpha level used by the drawing layer to draw the glyph.</param>
		/// <param name="alphaBlendMode">The alpha blend mode mode used by the drawing layer to draw the glyph.</param>
		/// <param name="colorRenderMode">The color render mode used by the drawing layer to draw the glyph.</param>
		/// <param name="invalidRect">The invalid rect.</param>
		/// <param name="flatMode">Indicates if the glyph should be drawn using flat mode.</param>
		public GlyphDrawingInfo(System.Drawing.Graphics graphics, 
								System.Drawing.Rectangle destRect, 
								UIElementButtonState uiElementButtonState,
		                        short alphaLevel,
		                        AlphaBlendMode alphaBlendMode,
		                        ColorRenderMode colorRenderMode,
								System.Drawing.Rectangle invalidRect,
								bool flatMode)
		{
			this.graphics = graphics;
			this.destRect = destRect;

			this.uiElementButtonState = uiElementButtonState;
			this.alphaLevel = alphaLevel;
			this.alphaBlendMode = alphaBlendMode;
			this.colorRenderMode = colorRenderMode;
			this.invalidRect = invalidRect;
			this.flatMode = flatMode;
		}

		/// <summary>
		/// The graphics used to draw the glyph.
		/// </summary>
		public System.Drawing.Graphics Graphics
		{
			get { return this.graphics; }
		}

		/// <summary>
		/// The rect in which the glyph should be drawn.
		/// </summary>
		public System.Drawing.Rectangle DestRect
		{
			get { return this.destRect; }
		}

		/// <summary>
		/// Indicates the state of the UIElement.
		/// </summary>
		public UIElementButtonState UIElementButtonState
		{
			get { return this.uiElementButtonState; }
		}

		/// <summary>
		/// Indicates the state of the UIElement.
		/// </summary>
		public ButtonState ButtonState
		{
			// Derived on each read rather than stored, so it always agrees with
			// UIElementButtonState and FlatMode as passed to the constructor.
			get { return XPThemes.ButtonStateFromElementButtonState(this.UIElementButtonState, this.FlatMode); }
		}

		/// <summary>
		/// The alpha level used by the drawing layer to draw the glyph.
		/// </summary>
		public short AlphaLevel
		{
			get { return this.alphaLevel; }
		}

		/// <summary>
		/// The alpha blend mode mode used by the drawing layer to draw the glyph.
		/// </summary>
		public AlphaBlendMode AlphaBlendMode
		{
			get { return this.alphaBlendMode; }
		}

		/// <summary>
		/// The color render mode used by the drawing layer to draw the glyph.
		/// </summary>
		public ColorRenderMode ColorRenderMode
		{
			get { return this.colorRenderMode; }
		}

		/// <summary>
		/// The invalid rect.
		/// </summary>
		public System.Drawing.Rectangle InvalidRect
		{
			get { return this.invalidRect; }
		}

		/// <summary>
		/// Indicates if the glyph should be drawn using flat mode.
		/// </summary>
		public bool FlatMode
		{
			get { return this.flatMode; }
		}
	}

	/// <summary>
	/// Base class that provides functionality to work with glyphs.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(GlyphInfoBase.GlyphInfoTypeConverter))]
	public abstract class GlyphInfoBase : IDisposable
	{
		#region Constants

		/// <summary>
		/// The default size of a glyph. The value is (13,13).
		/// </summary>
		public static readonly Size DefaultGlyphSize = new Size( 13, 13 );

		#endregion // Constants

		#region Private Members

		/// <summary>
		/// Custom means the instance is not one of the shared glyphs on UIElementDrawParams;
		/// IsGlyphInfoIdMatch treats Custom as never matching anything.
		/// </summary>
		private GlyphInfoId glyphInfoId = GlyphInfoId.Custom;
		private Size glyphSize;
		private GlyphType glyphType;
		private string description;

		#endregion // Private Members

		#region Constructors

		/// <summary>
		/// Only code in this library can tag an instance with a built-in id, which is what lets the
		/// designer emit a reference to the shared glyph instead of rebuilding it.
		/// </summary>
		internal GlyphInfoBase( GlyphType glyphType, 
								Size glyphSize, 
								string description,
								GlyphInfoId glyphInfoId )
			: this( glyphType, glyphSize, description )
		{
			this.glyphInfoId = glyphInfoId;
		}


		/// <summary>
		/// Creates a new instance.
		/// </summary>
		/// <param name="glyphType">The type glyph. For example this specifies if the glyph is to be drawn as a check box or radio button.</param>
		/// <param name="glyphSize">The size of the glyph.</param>
		/// <param name="description">A description.</param>
		public GlyphInfoBase( GlyphType glyphType, Size glyphSize, string description )
		{
			this.glyphType = glyphType;
			this.glyphSize = glyphSize;
			this.description = description;
		}

		#region Deserialization

		/// <summary>
		/// Deserialization constructor
		/// 
		/// <SPAN class="bodyCopySpan"><B>Note:</B> this was added to facilitate deserialization
		/// to support designer support. This method is not designed to be used at runtime.</SPAN>
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected GlyphInfoBase( SerializationInfo info, StreamingContext context )
		{
			// We're doing some special handling here so that the glyphInfoId
			// is properly handled in serialization/deserialization
			//
			SerializationInfoEnumerator enumerator = info.GetEnumerator( );
			// Entries are read by name in any order and unknown names are ignored, so a stream
			// missing an entry leaves that field at its default: CheckBox, an empty Size and a
			// null description when the entry is absent, and Custom for the id.
			while ( enumerator.MoveNext( ) )
			{
				SerializationEntry entry = enumerator.Current;
				switch ( entry.Name )
				{
					#region standard properties
					case "GlyphType":
						{
							// The third argument is the fallback handed to
							// Utils.DeserializeProperty for this entry; when the entry is missing
							// altogether the switch never reaches this line.
							this.glyphType = (GlyphType)Utils.DeserializeProperty( entry, typeof ( GlyphType ), GlyphType.CheckBox );
							break;
						}
					case "GlyphSize":
						{
							this.glyphSize = (Size)Utils.DeserializeProperty( entry, typeof ( Size ), DefaultGlyphSize );
							break;
						}
					case "Description":
						{
							this.description = (string)Utils.DeserializeProperty( entry, typeof ( string ), string.Empty );
							break;
						}
					case "GlyphInfoId":
						{
							// Restoring the id keeps a deserialized built-in glyph recognised as
							// built-in, so code generation still points at the shared member.
							this.glyphInfoId = (GlyphInfoId)Utils.DeserializeProperty( entry, typeof ( GlyphInfoId ), GlyphInfoId.Custom );
							break;
						}
					
						#endregion //standard properties
				}
			}
		}

		#endregion // Deserialization

		#endregion // Constructors

		/// <summary>
		/// Gets or sets the basic description associated with the glyph.
		/// </summary>
		public string Description
		{
			get { return this.description; }
			protected set { this.description = value; }
		}

		/// <summary>
		/// Gets the size of the glyph.
		/// </summary>
		public virtual Size GlyphSize
		{
			get { return this.glyphSize; }
		}

		/// <summary>
		/// Gets the type glyph.
		/// </summary>
		public GlyphType GlyphType
		{
			get { return this.glyphType; }
		}

		internal GlyphInfoId GlyphInfoId
		{
			get { return this.glyphInfoId; }
		}

		/// <summary>
		/// Draws a glyph. The drawing is done using a ColorRenderMode mode of <see cref="ColorRenderMode.Color"/>.
		/// </summary>
		/// <param name="g">The graphics used to draw the glyph.</param>
		/// <param name="destRect">The area where the glyph is to be drawn.</param>
		/// <param name="buttonState">The state of the button. This is used to determine which graphic to draw.</param>        
		public void DrawGlyph( Graphics g, Rectangle destRect, UIElementButtonState buttonState )
		{
			// Full opacity (255), colour rendering, and the destination rectangle doubling as the
			// invalid rectangle, so the whole glyph is redrawn.
			this.DrawGlyph( g, destRect, buttonState, 255, ColorRenderMode.Color, destRect );
		}

		/// <summary>
		/// Draws a glyph.
		/// </summary>
		/// <param name="g">The graphics used to draw the glyph.</param>
		/// <param name="destRect">The area where the glyph is to be drawn.</param>
		/// <param name="buttonState">The state of the button. This is used to determine which graphic to draw.</param>        
		/// <param name="alphaLevel">The alpha level to use for drawing. It must be an integer value between 0 and 255. Any alpha value not in this range will be saturated to fit within the range.</param>
		/// <param name="colorRenderMode">Determine how to draw color in the case of alpha. If this parameter is Mask then the color is treated as a mask color and is blended with the text on the destination surface.</param>
		/// <param name="invalidRect">The invalid rect.</param>
		public void DrawGlyph( Graphics g, Rectangle destRect, UIElementButtonState buttonState, short alphaLevel, ColorRenderMode colorRenderMode, Rectangle invalidRect )
		{
			// Overloads always pass AlphaBlendMode.Optimized and flat mode true; callers needing
			// other values must build a GlyphDrawingInfo and call the abstract overload.
			GlyphDrawingInfo drawingInfo = new GlyphDrawingInfo( g,
				                                                 destRect,
																 buttonState,
																 alphaLevel,
																 AlphaBlendMode.Optimized,
																 colorRenderMode,
																 invalidRect,
																 true );
			this.DrawGlyph( drawingInfo );
		}
		
		/// <summary>
		/// Draws the glyph.
		/// </summary>
		/// <param name="glyphDrawingInfo">The info used to draw the glyph.</param>
		public abstract void DrawGlyph( GlyphDrawingInfo glyphDrawingInfo );

		#region GetGlyphSizeResolved

		/// <summary>
		/// Returns the 'Resolved' size of the glyph.
		/// </summary>
		/// <param name="control">The control that the glyph is to be drawn on.</param>
		/// <returns>The glyph size that file be used when drawing the glyph.</returns>
		public Size GetGlyphSizeResolved( Control control )
		{
			Size glyphSize;
			// A themed size reported for the control takes priority; only without one is the
			// stored GlyphSize scaled to the control's DPI.
			bool useXP = UIElementDrawParams.GetThemedGlyphSize( control, this, out glyphSize );

			if ( useXP )
				return glyphSize;

			return DpiUtilities.ConvertToScaledDpi( control, this.GlyphSize );
		}

		#endregion // GetGlyphSizeResolved

		/// <summary>
		/// Returns true only for a built-in id: either this instance carries the same id, or it is
		/// the very object held by the matching UIElementDrawParams member. The second check
		/// compares references, not contents.
		/// </summary>
		internal bool IsGlyphInfoIdMatch(GlyphInfoId glyphInfoId)
		{
			// Custom on either side always gives false, so user glyphs are never emitted as a
			// shared member even when they look the same.
			if ( this.GlyphInfoId == GlyphInfoId.Custom || glyphInfoId == GlyphInfoId.Custom )
				return false;

			if ( this.GlyphInfoId == glyphInfoId )
				return true;

			GlyphInfoBase matchAgainst = null;

			// Ids without a shared member listed below fall to default and never match through the
			// reference path.
			switch ( glyphInfoId )
			{
				case GlyphInfoId.StandardCheckBoxGlyphInfo:
					matchAgainst = UIElementDrawParams.StandardCheckBoxGlyphInfo;
					break;

				case GlyphInfoId.StandardRadioButtonGlyphInfo:
					matchAgainst = UIElementDrawParams.StandardRadioButtonGlyphInfo;
					break;

				case GlyphInfoId.Office2007CheckBoxGlyphInfo:
					matchAgainst = UIElementDrawParams.Office2007CheckBoxGlyphInfo;
					break;

				case GlyphInfoId.ScenicRibbonCheckBoxGlyphInfo:
					matchAgainst = UIElementDrawParams.ScenicRibbonCheckBoxGlyphInfo;
					break;

				case GlyphInfoId.Office2010CheckBoxGlyphInfo:
					matchAgainst = UIElementDrawParams.Office2010CheckBoxGlyphInfo;
					break;

				case GlyphInfoId.Office2013CheckBoxGlyphInfo:
					matchAgainst = UIElementDrawParams.Office2013CheckBoxGlyphInfo;
					break;

				case GlyphInfoId.Office2007RadioButtonGlyphInfo:
					matchAgainst = UIElementDrawParams.Office2007RadioButtonGlyphInfo;
					break;

				case GlyphInfoId.ScenicRibbonRadioButtonGlyphInfo:
					matchAgainst = UIElementDrawParams.ScenicRibbonRadioButtonGlyphInfo;
					break;

				case GlyphInfoId.Office2010RadioButtonGlyphInfo:
					matchAgainst = UIElementDrawParams.Office2010RadioButtonGlyphInfo;
					break;

				case GlyphInfoId.Office2013RadioButtonGlyphInfo:
					matchAgainst = UIElementDrawParams.Office2013RadioButtonGlyphInfo;
					break;

				default:
					return false;
			}

			if (this == matchAgainst)
				return true;

			return false;
		}
		#region TypeConverter

		/// <summary>
		/// Provides custom type conversion from a GlyphInfoBase type to InstanceDescriptor and then that the instance is reconstituted
		/// </summary>
		public sealed class GlyphInfoTypeConverter : TypeConverter
		{
			/// <summary>
			/// Indicates whether this converter can convert from the context to the requested type.
			/// </summary>
			/// <param name="context">The context of the type converter.</param>
			/// <param name="destinationType">The type to convert to.</param>
			/// <returns>true if this converter can convert from this context; otherwise, false.</returns>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				// InstanceDescriptor is what designer code generation asks for; every other target
				// type goes to the base converter.
				if ( destinationType == typeof ( InstanceDescriptor ) )
					return true;

				return base.CanConvertTo( context, destinationType );
			}

			/// <summary>
			/// Converts the value to the destination type.
			/// </summary>
			/// <param name="context">The context of the type converter.</param>
			/// <param name="culture">Represents information about the cultural differences to culturally sensitive conversions.</param>
			/// <param name="value">The value to convert.</param>
			/// <param name="destinationType">The type to convert the value to.</param>
			/// <returns>The converted value or an InstanceDescriptor if the destination type is InstanceDescriptor.</returns>
			public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
			{
				if ( destinationType == null )
					throw new ArgumentNullException( "destinationType" );

				if ( destinationType == typeof ( InstanceDescriptor ) && value is GlyphInfoBase )
				{
					GlyphInfoBase glyphInfoBase = value as GlyphInfoBase;

					MemberInfo[] members = null;

					// The order of these checks decides which member name is emitted; at most one
					// should match, since each built-in instance carries a single id.
					if ( glyphInfoBase.IsGlyphInfoIdMatch( GlyphInfoId.StandardCheckBoxGlyphInfo ) )
						members = typeof( UIElementDrawParams ).GetMember( "StandardCheckBoxGlyphInfo" );
					else if ( glyphInfoBase.IsGlyphInfoIdMatch( GlyphInfoId.StandardRadioButtonGlyphInfo ) )
						members = typeof( UIElementDrawParams ).GetMember( "StandardRadioButtonGlyphInfo" );
					else if ( glyphInfoBase.IsGlyphInfoIdMatch( GlyphInfoId.Office2007CheckBoxGlyphInfo ) )
						members = typeof( UIElementDrawParams ).GetMember( "Office2007CheckBoxGlyphInfo" );
					else if ( glyphInfoBase.IsGlyphInfoIdMatch( GlyphInfoId.Office2007RadioButtonGlyphInfo ) )
						members = typeof( UIElementDrawParams ).GetMember( "Office2007RadioButtonGlyphInfo" );
					else if ( glyphInfoBase.IsGlyphInfoIdMatch( GlyphInfoId.ScenicRibbonCheckBoxGlyphInfo ) )
						members = typeof( UIElementDrawParams ).GetMember( "ScenicRibbonCheckBoxGlyphInfo" );
					else if ( glyphInfoBase.IsGlyphInfoIdMatch( GlyphInfoId.ScenicRibbonRadioButtonGlyphInfo ) )
						members = typeof( UIElementDrawParams ).GetMember( "ScenicRibbonRadioButtonGlyphInfo" );
					else if (glyphInfoBase.IsGlyphInfoIdMatch(GlyphInfoId.Office2010CheckBoxGlyphInfo))
						members = typeof(UIElementDrawParams).GetMember("Office2010CheckBoxGlyphInfo");
					else if (glyphInfoBase.IsGlyphInfoIdMatch(GlyphInfoId.Office2010RadioButtonGlyphInfo))
						members = typeof(UIElementDrawParams).GetMember("Office2010RadioButtonGlyphInfo");
					else if (glyphInfoBase.IsGlyphInfoIdMatch(GlyphInfoId.Office2013CheckBoxGlyphInfo))
						members = typeof(UIElementDrawParams).GetMember("Office2013CheckBoxGlyphInfo");
					else if (glyphInfoBase.IsGlyphInfoIdMatch(GlyphInfoId.Office2013RadioButtonGlyphInfo))
						members = typeof(UIElementDrawParams).GetMember("Office2013RadioButtonGlyphInfo");

					// A built-in glyph becomes a reference to the static member, so generated code
					// shares the instance rather than constructing a copy; true marks the
					// description as complete.
					if ( members != null && members.Length > 0 )
					{
						MemberInfo member = members[ 0 ];
						return new InstanceDescriptor( member, null, true );
					}

					ImageGlyphInfo imageGlyphInfo = value as ImageGlyphInfo;

					if ( imageGlyphInfo != null )
					{
						ConstructorInfo constructorInfo;

						// These subclasses are rebuilt through a (Bitmap, string) constructor, so
						// their type and size must come from the image alone. If that constructor
						// is missing, constructorInfo is null here.
						if ( imageGlyphInfo is CheckBoxImageGlyphInfo ||
							imageGlyphInfo is RadioButtonImageGlyphInfo )
						{
							constructorInfo = imageGlyphInfo.GetType( ).GetConstructor( new Type[] { typeof( Bitmap ), typeof( string ) } );

							return new InstanceDescriptor( constructorInfo,
						                               new object[] {	imageGlyphInfo.CombinedGlyphImage,
																		imageGlyphInfo.Description },
						                               true );
						}

						// General image glyphs need type and size passed explicitly, because the
						// same image width can split into different glyph sizes for different
						// types.
						constructorInfo = typeof( ImageGlyphInfo ).GetConstructor( new Type[] { typeof( GlyphType ), typeof( Size ), typeof( Bitmap ), typeof( string ) } );

						if ( constructorInfo != null )
						{
							return new InstanceDescriptor( constructorInfo,
														 new object[] {	imageGlyphInfo.GlyphType,
														 				imageGlyphInfo.GlyphSize,
																		imageGlyphInfo.CombinedGlyphImage,
																		imageGlyphInfo.Description },
														 true );
						}
					}
				}

				// Reached for non-glyph values, for other targets, and for a glyph no branch above
				// could describe.
				return base.ConvertTo( context, culture, value, destinationType );
			}
		}

		#endregion TypeConverter

		#region ToString

		/// <summary>
		/// Overridden. Returns a string representation of the current object.
		/// </summary>
		/// <returns>If initialized with a description, then the description. Otherwise, the default implementation of object.ToString()</returns>
		public override string ToString()
		{
			// A description of null falls back to the type name; an empty description is still
			// returned as it is.
			if (this.description != null)
				return this.description;

			return base.ToString();
		}

		#endregion // ToString

		#region Dispose

		/// <summary>
		/// Disposes the object. 
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// If there are any unmanaged resources allocated by the object they should be freed in a derived 
		/// class's Dispose method by overriding this method.
		/// </p>
		/// </remarks>
		public virtual void Dispose()
		{
		}

		/// <summary>
		/// Explicit interface implementation forwards to the virtual method so overrides in derived
		/// classes run through either call path.
		/// </summary>
		void IDisposable.Dispose()
		{
			this.Dispose();
		}

		#endregion //Dispose
	}

	/// <summary>
	/// Isolate Standard Windows UI Glyph (e.g. CheckBox)
	/// </summary>
	public class StandardGlyphInfo : GlyphInfoBase
	{
		#region Constructors

		/// <summary>
		/// The id follows the glyph type: anything other than CheckBox is tagged as the standard
		/// radio button.
		/// </summary>
		internal StandardGlyphInfo( GlyphType glyphType )
			: base( glyphType,
					DefaultGlyphSize,
					SR.GetString( "StandardGlyphInfo_Default_Description" ),
					glyphType == GlyphType.CheckBox ? GlyphInfoId.StandardCheckBoxGlyphInfo : GlyphInfoId.StandardRadioButtonGlyphInfo 
			)
		{
			
		}

		#endregion // Constructors



		#region DrawGlyph

		/// <summary>
		/// Draws the glyph.
		/// </summary>
		/// <param name="glyphDrawingInfo">The info used to draw the glyph.</param>
		public override void DrawGlyph( GlyphDrawingInfo glyphDrawingInfo )
		{
			bool paintChecked;

			UIElementDrawParams.ControlPaintGlyph controlPaintGlyph;

			switch ( this.GlyphType )
			{
				case GlyphType.CheckBox:
					// True only when the Checked bit is set, whatever other state bits accompany
					// it.
					paintChecked = ( ( int )UIElementButtonState.Checked == ( ( int )UIElementButtonState.Checked & ( int )glyphDrawingInfo.UIElementButtonState ) );
					// Relies on the underlying values of ControlPaintGlyph: 1 for checked and 0
					// for unchecked check box.
					controlPaintGlyph = ( UIElementDrawParams.ControlPaintGlyph )( paintChecked ? 1 : 0 );
					break;
				case GlyphType.RadioButton:
					controlPaintGlyph = UIElementDrawParams.ControlPaintGlyph.RadioButton;
					break;
				// Any other glyph type draws as a mixed check box.
				default:
					controlPaintGlyph = UIElementDrawParams.ControlPaintGlyph.MixedCheckBox;
					break;
			}

			UIElementDrawParams.DrawControlPaintGlyph( glyphDrawingInfo.Graphics,
														  controlPaintGlyph,
														  glyphDrawingInfo.DestRect,
														  glyphDrawingInfo.ButtonState,
														  glyphDrawingInfo.AlphaLevel,
														  glyphDrawingInfo.AlphaBlendMode,
														  glyphDrawingInfo.InvalidRect,
														  glyphDrawingInfo.ColorRenderMode,
														  glyphDrawingInfo.FlatMode );
		}

		#endregion
	}



}
