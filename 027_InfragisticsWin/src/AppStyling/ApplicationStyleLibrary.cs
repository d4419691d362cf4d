using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// A style library: named style sets, the names of the default and the designer's default
	/// style set, and named appearances (resources) that the roles' appearances can take through
	/// their StyleResourceName. A library is kept in a file (.isl) as plain XML:
	/// <code>
	/// &lt;styleLibrary defaultStyleSet="..." designerDefaultStyleSet="..." author="..." description="..."
	///     office2007ColorScheme="Blue" office2010ColorScheme="Blue"&gt;
	///   &lt;resource name="..." BackColor="..." .../&gt;
	///   &lt;styleSet name="..." resolutionOrder="..." useFlatMode="..." useOsThemes="..."&gt;
	///     &lt;component name="UltraButton" resolutionOrder="..." useFlatMode="..." useOsThemes="..."&gt;
	///       &lt;property name="..." value="..."/&gt;
	///     &lt;/component&gt;
	///     &lt;role name="Button" borderStyle="..."&gt;
	///       &lt;state name="Normal" BackColor="Red" FontBold="True" StyleResourceName="..."&gt;
	///         &lt;image property="ImageBackground"&gt;base64 PNG&lt;/image&gt;
	///       &lt;/state&gt;
	///     &lt;/role&gt;
	///   &lt;/styleSet&gt;
	/// &lt;/styleLibrary&gt;
	/// </code>
	/// An appearance is written as one attribute per set property (the Appearance property's
	/// name, the value in its type converter's invariant form), the font as FontName, FontSize,
	/// FontBold, FontItalic, FontUnderline and FontStrikeout, and its images as PNG.
	/// </summary>
	public class ApplicationStyleLibrary
	{
		/// <summary>The name of the root element of a library file.</summary>
		public const string RootElementName = "styleLibrary";

		/// <summary>The name of the root element of a resources file.</summary>
		public const string ResourcesRootElementName = "styleResources";

		// The appearance properties kept as attributes; each is also the name of its AppearancePropFlags bit.
		private static readonly string[] AppearanceProperties = {
			"BackColor", "BackColor2", "BackColorDisabled", "BackColorDisabled2", "BackColorAlpha",
			"BackGradientStyle", "BackGradientAlignment", "BackHatchStyle", "BorderColor", "BorderColor2",
			"BorderColor3DBase", "BorderAlpha", "ForeColor", "ForeColorDisabled", "ForegroundAlpha",
			"ImageAlpha", "ImageHAlign", "ImageVAlign", "ImageBackgroundAlpha", "ImageBackgroundOrigin",
			"ImageBackgroundStyle", "TextHAlign", "TextVAlign", "TextTrimming", "AlphaLevel", "ThemedElementAlpha" };

		private static readonly string[] ImageProperties = { "Image", "ImageBackground", "ImageBackgroundDisabled" };

		private readonly List<StyleSet> styleSets = new List<StyleSet>();
		private readonly Dictionary<string, Appearance> resources = new Dictionary<string, Appearance>();
		private string defaultStyleSetName = string.Empty;
		private string designerDefaultStyleSetName = string.Empty;
		private string author = string.Empty;
		private string description = string.Empty;
		private Office2007ColorScheme office2007ColorScheme = Office2007ColorScheme.Blue;
		private Office2010ColorScheme office2010ColorScheme = Office2010ColorScheme.Blue;

		/// <summary>Who made the library.</summary>
		public string Author
		{
			get { return this.author; }
			set { this.author = value ?? string.Empty; }
		}

		/// <summary>What the library is for.</summary>
		public string Description
		{
			get { return this.description; }
			set { this.description = value ?? string.Empty; }
		}

		/// <summary>The colour scheme the library is made for in the Office 2007 look.</summary>
		public Office2007ColorScheme Office2007ColorScheme
		{
			get { return this.office2007ColorScheme; }
			set { this.office2007ColorScheme = value; }
		}

		/// <summary>The colour scheme the library is made for in the Office 2010 look.</summary>
		public Office2010ColorScheme Office2010ColorScheme
		{
			get { return this.office2010ColorScheme; }
			set { this.office2010ColorScheme = value; }
		}

		/// <summary>The style sets of the library.</summary>
		public IList<StyleSet> StyleSets { get { return this.styleSets; } }

		/// <summary>The named appearances of the library.</summary>
		public Dictionary<string, Appearance> Resources { get { return this.resources; } }

		/// <summary>The style set used by components that name none; empty for the first one.</summary>
		public string DefaultStyleSetName
		{
			get { return this.defaultStyleSetName; }
			set { this.defaultStyleSetName = value ?? string.Empty; }
		}

		/// <summary>
		/// The style set used by components that name none while the designer default is enabled
		/// (<see cref="StyleManager.EnableDesignerDefaultStyleSetName"/>); empty for <see cref="DefaultStyleSetName"/>.
		/// </summary>
		public string DesignerDefaultStyleSetName
		{
			get { return this.designerDefaultStyleSetName; }
			set { this.designerDefaultStyleSetName = value ?? string.Empty; }
		}

		/// <summary>Adds an empty style set of the given name.</summary>
		public StyleSet AddStyleSet( string name )
		{
			StyleSet styleSet = new StyleSet( name );
			this.styleSets.Add( styleSet );
			return styleSet;
		}

		/// <summary>The style set of the given name (case insensitive); null when there is none.</summary>
		public StyleSet GetStyleSet( string name )
		{
			foreach ( StyleSet styleSet in this.styleSets )
			{
				if ( string.Equals( styleSet.Name, name, StringComparison.OrdinalIgnoreCase ) )
					return styleSet;
			}

			return null;
		}

		/// <summary>
		/// The style set of the given name; for an empty or unknown name the designer's default
		/// (when enabled), else the default, else the first style set.
		/// </summary>
		public StyleSet ResolveStyleSet( string name )
		{
			StyleSet styleSet = string.IsNullOrEmpty( name ) ? null : this.GetStyleSet( name );

			if ( null == styleSet && StyleManager.DesignerDefaultStyleSetNameEnabled && this.designerDefaultStyleSetName.Length > 0 )
				styleSet = this.GetStyleSet( this.designerDefaultStyleSetName );

			if ( null == styleSet )
				styleSet = this.GetStyleSet( this.defaultStyleSetName );

			if ( null == styleSet && this.styleSets.Count > 0 )
				styleSet = this.styleSets[ 0 ];

			return styleSet;
		}

		#region Save

		/// <summary>Writes the library to a file.</summary>
		public void Save( string fileName )
		{
			using ( FileStream stream = new FileStream( fileName, FileMode.Create, FileAccess.Write ) )
				this.Save( stream );
		}

		/// <summary>Writes the library to a stream as XML.</summary>
		public void Save( Stream stream )
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;

			using ( XmlWriter writer = XmlWriter.Create( stream, settings ) )
			{
				writer.WriteStartElement( RootElementName );
				writer.WriteAttributeString( "defaultStyleSet", this.defaultStyleSetName );
				if ( this.designerDefaultStyleSetName.Length > 0 )
					writer.WriteAttributeString( "designerDefaultStyleSet", this.designerDefaultStyleSetName );
				writer.WriteAttributeString( "author", this.author );
				writer.WriteAttributeString( "description", this.description );
				writer.WriteAttributeString( "office2007ColorScheme", this.office2007ColorScheme.ToString() );
				writer.WriteAttributeString( "office2010ColorScheme", this.office2010ColorScheme.ToString() );

				this.WriteResources( writer );

				foreach ( StyleSet styleSet in this.styleSets )
				{
					writer.WriteStartElement( "styleSet" );
					writer.WriteAttributeString( "name", styleSet.Name );
					writer.WriteAttributeString( "resolutionOrder", styleSet.ResolutionOrder.ToString() );
					writer.WriteAttributeString( "useFlatMode", styleSet.UseFlatMode.ToString() );
					writer.WriteAttributeString( "useOsThemes", styleSet.UseOsThemes.ToString() );

					foreach ( ComponentRoleSettings component in styleSet.ComponentRoles )
					{
						writer.WriteStartElement( "component" );
						writer.WriteAttributeString( "name", component.Name );
						writer.WriteAttributeString( "resolutionOrder", component.ResolutionOrder.ToString() );
						writer.WriteAttributeString( "useFlatMode", component.UseFlatMode.ToString() );
						writer.WriteAttributeString( "useOsThemes", component.UseOsThemes.ToString() );
						foreach ( KeyValuePair<string, string> property in component.Properties )
						{
							writer.WriteStartElement( "property" );
							writer.WriteAttributeString( "name", property.Key );
							writer.WriteAttributeString( "value", property.Value );
							writer.WriteEndElement();
						}
						writer.WriteEndElement();
					}

					foreach ( UIRoleSettings role in styleSet.Roles )
					{
						writer.WriteStartElement( "role" );
						writer.WriteAttributeString( "name", role.Name );
						writer.WriteAttributeString( "borderStyle", role.BorderStyle.ToString() );
						foreach ( RoleState state in role.States )
						{
							writer.WriteStartElement( "state" );
							writer.WriteAttributeString( "name", state.ToString() );
							WriteAppearance( writer, role.GetAppearance( state ) );
							writer.WriteEndElement();
						}
						writer.WriteEndElement();
					}

					writer.WriteEndElement();
				}

				writer.WriteEndElement();
			}
		}

		private void WriteResources( XmlWriter writer )
		{
			foreach ( KeyValuePair<string, Appearance> resource in this.resources )
			{
				writer.WriteStartElement( "resource" );
				writer.WriteAttributeString( "name", resource.Key );
				WriteAppearance( writer, resource.Value );
				writer.WriteEndElement();
			}
		}

		private static void WriteAppearance( XmlWriter writer, Appearance appearance )
		{
			foreach ( string name in AppearanceProperties )
			{
				AppearancePropFlags flag = (AppearancePropFlags)Enum.Parse( typeof( AppearancePropFlags ), name );
				if ( !appearance.HasPropertyBeenSet( flag ) )
					continue;

				PropertyInfo property = typeof( Appearance ).GetProperty( name );
				object value = property.GetValue( appearance, null );
				writer.WriteAttributeString( name, TypeDescriptor.GetConverter( property.PropertyType ).ConvertToInvariantString( value ) );
			}

			if ( appearance.HasFontData )
			{
				FontData font = appearance.FontData;
				if ( !string.IsNullOrEmpty( font.Name ) )
					writer.WriteAttributeString( "FontName", font.Name );
				if ( font.SizeInPoints > 0 )
					writer.WriteAttributeString( "FontSize", font.SizeInPoints.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
				if ( font.Bold != DefaultableBoolean.Default )
					writer.WriteAttributeString( "FontBold", font.Bold.ToString() );
				if ( font.Italic != DefaultableBoolean.Default )
					writer.WriteAttributeString( "FontItalic", font.Italic.ToString() );
				if ( font.Underline != DefaultableBoolean.Default )
					writer.WriteAttributeString( "FontUnderline", font.Underline.ToString() );
				if ( font.Strikeout != DefaultableBoolean.Default )
					writer.WriteAttributeString( "FontStrikeout", font.Strikeout.ToString() );
			}

			if ( !string.IsNullOrEmpty( appearance.StyleResourceName ) )
				writer.WriteAttributeString( "StyleResourceName", appearance.StyleResourceName );

			foreach ( string name in ImageProperties )
			{
				Image image = typeof( Appearance ).GetProperty( name ).GetValue( appearance, null ) as Image;
				if ( null == image )
					continue;

				using ( MemoryStream png = new MemoryStream() )
				{
					image.Save( png, ImageFormat.Png );
					writer.WriteStartElement( "image" );
					writer.WriteAttributeString( "property", name );
					writer.WriteString( Convert.ToBase64String( png.ToArray() ) );
					writer.WriteEndElement();
				}
			}
		}

		#endregion Save

		#region Load

		/// <summary>Reads a library from a file; a file that is not a style library throws an InvalidDataException.</summary>
		public static ApplicationStyleLibrary Load( string fileName )
		{
			using ( FileStream stream = new FileStream( fileName, FileMode.Open, FileAccess.Read ) )
				return Load( stream );
		}

		/// <summary>Reads a library from a stream; anything but a style library throws an InvalidDataException.</summary>
		public static ApplicationStyleLibrary Load( Stream stream )
		{
			XmlElement root = ReadRoot( stream, RootElementName );
			ApplicationStyleLibrary library = new ApplicationStyleLibrary();
			library.defaultStyleSetName = root.GetAttribute( "defaultStyleSet" );
			library.designerDefaultStyleSetName = root.GetAttribute( "designerDefaultStyleSet" );
			library.author = root.GetAttribute( "author" );
			library.description = root.GetAttribute( "description" );
			library.office2007ColorScheme = ReadEnum( root, "office2007ColorScheme", Office2007ColorScheme.Blue );
			library.office2010ColorScheme = ReadEnum( root, "office2010ColorScheme", Office2010ColorScheme.Blue );
			library.ReadResources( root );

			foreach ( XmlElement setElement in root.SelectNodes( "styleSet" ) )
			{
				StyleSet styleSet = library.AddStyleSet( setElement.GetAttribute( "name" ) );
				styleSet.ResolutionOrder = ReadEnum( setElement, "resolutionOrder", ResolutionOrder.Default );
				styleSet.UseFlatMode = ReadEnum( setElement, "useFlatMode", DefaultableBoolean.Default );
				styleSet.UseOsThemes = ReadEnum( setElement, "useOsThemes", DefaultableBoolean.Default );

				foreach ( XmlElement componentElement in setElement.SelectNodes( "component" ) )
				{
					ComponentRoleSettings component = styleSet.GetComponentRole( componentElement.GetAttribute( "name" ), true );
					component.ResolutionOrder = ReadEnum( componentElement, "resolutionOrder", ResolutionOrder.Default );
					component.UseFlatMode = ReadEnum( componentElement, "useFlatMode", DefaultableBoolean.Default );
					component.UseOsThemes = ReadEnum( componentElement, "useOsThemes", DefaultableBoolean.Default );
					foreach ( XmlElement property in componentElement.SelectNodes( "property" ) )
						component.Properties[ property.GetAttribute( "name" ) ] = property.GetAttribute( "value" );
				}

				foreach ( XmlElement roleElement in setElement.SelectNodes( "role" ) )
				{
					UIRoleSettings role = styleSet.GetRole( roleElement.GetAttribute( "name" ), true );
					role.BorderStyle = ReadEnum( roleElement, "borderStyle", UIElementBorderStyle.Default );
					foreach ( XmlElement stateElement in roleElement.SelectNodes( "state" ) )
						ReadAppearance( stateElement, role.GetAppearance( ReadEnum( stateElement, "name", RoleState.Normal ) ) );
				}
			}

			return library;
		}

		private static XmlElement ReadRoot( Stream stream, string rootName )
		{
			XmlDocument document = new XmlDocument();
			try
			{
				document.Load( stream );
			}
			catch ( XmlException e )
			{
				throw new InvalidDataException( "The data is not XML: " + e.Message, e );
			}

			if ( null == document.DocumentElement || document.DocumentElement.Name != rootName )
				throw new InvalidDataException( "The data has no " + rootName + " element." );

			return document.DocumentElement;
		}

		private void ReadResources( XmlElement parent )
		{
			foreach ( XmlElement resourceElement in parent.SelectNodes( "resource" ) )
			{
				Appearance appearance = new Appearance();
				ReadAppearance( resourceElement, appearance );
				this.resources[ resourceElement.GetAttribute( "name" ) ] = appearance;
			}
		}

		private static T ReadEnum<T>( XmlElement element, string attribute, T defaultValue )
		{
			string text = element.GetAttribute( attribute );
			return text.Length > 0 ? (T)Enum.Parse( typeof( T ), text, true ) : defaultValue;
		}

		private static void ReadAppearance( XmlElement element, Appearance appearance )
		{
			foreach ( string name in AppearanceProperties )
			{
				XmlAttribute attribute = element.GetAttributeNode( name );
				if ( null == attribute )
					continue;

				PropertyInfo property = typeof( Appearance ).GetProperty( name );
				property.SetValue( appearance, TypeDescriptor.GetConverter( property.PropertyType ).ConvertFromInvariantString( attribute.Value ), null );
			}

			if ( element.HasAttribute( "FontName" ) )
				appearance.FontData.Name = element.GetAttribute( "FontName" );
			if ( element.HasAttribute( "FontSize" ) )
				appearance.FontData.SizeInPoints = float.Parse( element.GetAttribute( "FontSize" ), System.Globalization.CultureInfo.InvariantCulture );
			appearance.FontData.Bold = ReadEnum( element, "FontBold", DefaultableBoolean.Default );
			appearance.FontData.Italic = ReadEnum( element, "FontItalic", DefaultableBoolean.Default );
			appearance.FontData.Underline = ReadEnum( element, "FontUnderline", DefaultableBoolean.Default );
			appearance.FontData.Strikeout = ReadEnum( element, "FontStrikeout", DefaultableBoolean.Default );

			if ( element.HasAttribute( "StyleResourceName" ) )
				appearance.StyleResourceName = element.GetAttribute( "StyleResourceName" );

			foreach ( XmlElement imageElement in element.SelectNodes( "image" ) )
			{
				Image image = Image.FromStream( new MemoryStream( Convert.FromBase64String( imageElement.InnerText ) ) );
				typeof( Appearance ).GetProperty( imageElement.GetAttribute( "property" ) ).SetValue( appearance, image, null );
			}
		}

		#endregion Load

		#region Resources

		/// <summary>Writes the library's resources (named appearances) to a file of their own.</summary>
		public void ExportResources( string fileName )
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;

			using ( XmlWriter writer = XmlWriter.Create( fileName, settings ) )
			{
				writer.WriteStartElement( ResourcesRootElementName );
				this.WriteResources( writer );
				writer.WriteEndElement();
			}
		}

		/// <summary>Adds the resources of a file written by <see cref="ExportResources"/>, replacing those of the same names.</summary>
		public void ImportResources( string fileName )
		{
			using ( FileStream stream = new FileStream( fileName, FileMode.Open, FileAccess.Read ) )
				this.ReadResources( ReadRoot( stream, ResourcesRootElementName ) );
		}

		#endregion Resources
	}
}
