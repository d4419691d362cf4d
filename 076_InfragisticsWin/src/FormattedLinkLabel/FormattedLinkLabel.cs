/*
 * Turns a formatted-text string into a tree of nodes rooted at NodeRoot and writes node content
 * back out as markup. ParsedFormattedTextValue.Parse picks one of three forms for the value:
 * formatted text, a single-link URL, or plain text split into lines. Formatted text goes to
 * Parser.Parse, which reads the markup with an XmlTextReader and maps each element name to a node
 * class in CreateNode. It merges runs of &nbsp; into NodeNBSP nodes. StyleInfo turns a span's
 * inline style string into appearance data, a font size and a minimum width, and writes them back
 * as a style string. The node classes override appearance resolution, layout and their element
 * name.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
/// <summary>
/// Text node for a run of &amp;nbsp; references; SpaceCount is the source of truth and Text is
/// rebuilt from it.
/// </summary>
internal class NodeNBSP : NodeText
{
private const string SPACE = " ";

private int spaceCount = 0;

public int SpaceCount
{
get
{
return this.spaceCount;
}

set
{
// Text is rebuilt only when the count changes; a negative value throws before any state is
// touched.
if( this.spaceCount != value )
{
if( value < 0 )
{
throw new System.ArgumentOutOfRangeException();
}

this.spaceCount = value;

// A count of zero leaves an empty Text rather than building a string.
if( value <= 0 )
{
this.Text = string.Empty;
return;
}

// Text becomes SpaceCount copies of SPACE; a count of 3 gives three SPACE strings. SpaceCount is
// read back after the field was assigned above.
System.Text.StringBuilder sb = new System.Text.StringBuilder( value );
for( int i = 0, count = this.SpaceCount; i < count; i++ )
{
sb.Append( SPACE );
}

this.Text = sb.ToString();
}
}
}

public override void GetInnerText( System.Text.StringBuilder appendStringBuilder, bool raw )
{
if( raw )
{
appendStringBuilder.Append( this.Text );
}
else
{
// Looks up the entity name paired with SPACE in Parser's entity table, so the reference written
// matches the one the parser reads.
string entityRef = Parser.ToEntityRef( SPACE );

// Written back as one &nbsp; reference per space, so a parsed run of N references round-trips as N
// references.
for( int i = 0, count = this.SpaceCount; i < count; i++ )
{
appendStringBuilder.Append( '&' ).Append( entityRef ).Append( ';' );
}
}

base.GetInnerText( appendStringBuilder, raw );
}

/// <summary>
/// Lays the whole run out as one measured LineItem holding SpaceCount copies of SPACE, not one item
/// per space.
/// </summary>
protected override void PositionSelf(ref PositionElementsInfo info)
{
int spaceCount = this.SpaceCount;
if( spaceCount <= 0 )
{
return;
}

bool disposeFont;
// GetFont reports through disposeFont whether this method owns the font; the finally block
// disposes it only in that case, even when measuring throws.
System.Drawing.Font font = info.Cache.GetFont( this, out disposeFont );

try
{
System.Text.StringBuilder sb = new System.Text.StringBuilder( spaceCount );
for( int i = 0; i < spaceCount; i++ )
{
sb.Append( SPACE );
}
string text = sb.ToString();

System.Drawing.SizeF sizeF = info.Cache.MeasureText( text, 0, text.Length, font );
LineItem item = this.CreateLineItem( ref info, font, text, 0, text.Length, sizeF );
info.AddLineItem( item );
}
finally
{
if( disposeFont )
{
font.Dispose();
}
}
}
}
}

namespace Infragistics.Win.FormattedLinkLabel
{
/// <summary>
/// Block node for the "p" element that starts on a fresh line and is separated from preceding
/// content by an empty line.
/// </summary>
internal class NodeParagraph : NodeBlock
{
public const string XML_ELEMENT_NAME = "p";

public override string XmlElementName
		{
			get
			{ return NodeParagraph.XML_ELEMENT_NAME; }
		}

protected override void PositionChildNodes(ref PositionElementsInfo info)
{
// The blank line is added only when something precedes the paragraph: the current line is below
// the layout top or already has content. A paragraph at the very start adds no gap.
if( info.currLineInfo.Top > info.layoutRect.Top ||
info.LineHasContent )
{
info.FinishCurrentLine();

info.InsertEmptyLine();
}

base.PositionChildNodes( ref info );
}
}
}

namespace Infragistics.Win.FormattedLinkLabel
{
/// <summary>
/// Top of every parsed tree; Parser creates it directly, and its element name is null because no
/// tag maps to it.
/// </summary>
internal class NodeRoot : NodeBlock
{
public const string XML_ELEMENT_NAME = null;

internal EditInfo EditInfo
{
get
{
return this.editInfo;
}
}

/// <summary>
/// Until this is called, EditInfo returns null.
/// </summary>
internal void InitializeEditInfo( EditInfo editInfo )
{
this.editInfo = editInfo;
}

private EditInfo editInfo = null; 

public NodeRoot() : base()
{
this.Margins = new Margins(2, 0, 2, 0, false);
}

/// <summary>
/// The root reports itself as its own Root.
/// </summary>
internal override NodeRoot Root
{
get
{
return this;
}
}

public override string XmlElementName
		{
			get
			{ return NodeRoot.XML_ELEMENT_NAME; }
		}
}
}

namespace Infragistics.Win.FormattedLinkLabel
{
/// <summary>
/// Node for the "span" element; its only formatting comes from the optional StyleInfo read from a
/// style attribute.
/// </summary>
internal class NodeSpan : NodeInline
{
public const string XML_ELEMENT_NAME = "span";

internal NodeSpan() : this( null )
{
}

private StyleInfo style = null;

internal NodeSpan( StyleInfo style ) : base()
{
this.style = style;
}

public StyleInfo Style
{
get
{
return this.style;
}
set
{
this.style = value;
}
}

/// <summary>
/// True once a StyleInfo has been parsed, passed to the constructor or assigned.
/// </summary>
internal bool HasStyleBeenAllocated
{
get
{
return ! ( null == this.style );
}
}

/// <summary>
/// With no style, the span adds nothing to the appearance, and inherited values pass through
/// untouched.
/// </summary>
protected override void ResolveSelfAppearance(ref Infragistics.Win.AppearanceData appData, ref ResolveAppearanceContext info)
{
if( this.style != null )
{
this.style.ResolveAppearance( ref appData, ref info );
}
}

public override void GetAttributes( System.Text.StringBuilder sb )
{
base.GetAttributes( sb );

if( this.style != null )
{
this.style.GetAttributes( sb );
}
}

/// <summary>
/// Only a non-empty "style" attribute, matched without regard to case, is handled here and returns
/// true without calling the base. If StyleInfo.Parse throws, the exception is swallowed and the
/// attribute falls through to base.ReadAttribute.
/// </summary>
public override bool ReadAttribute( string attributeName, string attributeValue )
{
if( attributeValue != null && attributeValue.Length > 0 )
{
try
{
if( Parser.StringEquals( "style", attributeName, true ) )
{
this.style = StyleInfo.Parse( attributeValue );
return true;
}
}
catch
{
}
}

return base.ReadAttribute( attributeName, attributeValue );
}

/// <summary>
/// The clone gets its own StyleInfo instance, so assigning style values on one span leaves the
/// other unchanged.
/// </summary>
internal override NodeBase CloneSelf()
{
NodeSpan ns = (NodeSpan)base.CloneSelf();

if( this.style != null )
{
ns.style = this.style.Clone();
}
return ns;
}

public override string XmlElementName
{
get
{ return XML_ELEMENT_NAME; }
}

/// <summary>
/// Reuses a SectionUIElement left over from the previous layout when one exists; the rectangle
/// starts at the origin and takes only the item's size.
/// </summary>
public override void CreateUIElement( ref PositionElementsInfo info, LineItem item )
{
SectionUIElement elem = (SectionUIElement)info.ContainerElemInfo.ExtractOldElem( typeof(SectionUIElement) );

if( elem == null )
{
elem = new SectionUIElement( info.ContainerElemInfo.ContainerElem );
}

elem.Initialize( this );
elem.Rect = new System.Drawing.Rectangle( System.Drawing.Point.Empty, item.size );
item.Elem = elem;
}

/// <summary>
/// Handles the min-width style. It records the line's baseline top and right edge, lays out the
/// children, then pads with an empty LineItem if they took less width. Example: min-width 50, right
/// edge 10 before and 40 after gives 30 used, so a 20-wide padding item is added.
/// </summary>
protected override void PositionChildNodes(ref PositionElementsInfo info)
{
if( this.style == null || this.style.minWidthInfo == null )
{
base.PositionChildNodes( ref info );
return;
}

StyleInfo.DimensionInfo minWidthInfo = this.style.minWidthInfo;
int atop = info.currLineInfo.TopBaseLine;
int aright = info.currLineInfo.Right;

base.PositionChildNodes( ref info );

// No padding if the children wrapped to another line (baseline changed) or added no width; only
// the shortfall on the same line is filled.
if( atop == info.currLineInfo.TopBaseLine &&
aright < info.currLineInfo.Right &&
info.currLineInfo.Right - aright < minWidthInfo.Value )
{
LineItem lastItem = info.currLineInfo.LastItem;

System.Drawing.Size size = new System.Drawing.Size( minWidthInfo.Value - (info.currLineInfo.Right - aright), 0);

LineItem item = new LineItem( this,
size,
null,
ref info );

// The padding copies the last item's offset and height so it lines up with it; without a last item
// its height stays 0.
if( lastItem != null )
{
item.Offset = lastItem.Offset;
item.OffsetType = lastItem.OffsetType;
item.size.Height = lastItem.size.Height;
}

info.AddLineItem( item );
}
}
}
}

namespace Infragistics.Win.FormattedLinkLabel
{
internal class NodeStrong : NodeInline
{
public const string XML_ELEMENT_NAME = "strong";

protected override void ResolveSelfAppearance(ref Infragistics.Win.AppearanceData appData, ref ResolveAppearanceContext info)
		{
			// Acts only while the FontBold flag is still pending in info.flags. It sets bold, then
			// clears the flag by XOR, which is a clear because the bit is known to be set, so
			// later resolution does not set bold again.
			if( 0 != ( ( long )AppearancePropFlags.FontBold & ( long )info.flags ) )
			{
				appData.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
				info.flags = info.flags ^ AppearancePropFlags.FontBold;
			}
		}

public override string XmlElementName
		{
			get
			{ return NodeStrong.XML_ELEMENT_NAME; }
		}
	}
}

namespace Infragistics.Win.FormattedLinkLabel
{
internal class NodeUnderline : NodeInline
{
public const string XML_ELEMENT_NAME = "u";

protected override void ResolveSelfAppearance(ref Infragistics.Win.AppearanceData appData, ref ResolveAppearanceContext info)
		{
			// Same pattern as bold: sets underline only while FontUnderline is pending, then
			// clears that flag.
			if( 0 != ( ( long )AppearancePropFlags.FontUnderline & ( long )info.flags ) )
			{
				appData.FontData.Underline = Infragistics.Win.DefaultableBoolean.True;
				info.flags = info.flags ^ AppearancePropFlags.FontUnderline;
			}
		}

public override string XmlElementName
		{
			get
			{return NodeUnderline.XML_ELEMENT_NAME;}
		}
	}
}

namespace Infragistics.Win.FormattedLinkLabel
{
internal class NodeUnknown : NodeBase
{
}
}

namespace Infragistics.Win.FormattedLinkLabel
{
internal partial class StyleInfo
{
/// <summary>
/// Property names matched exactly and with case, by the switch in SetAttribute; any other name in a
/// style string is ignored.
/// </summary>
internal const string ATTRIBUTE_COLOR = "color";
internal const string ATTRIBUTE_BACK_COLOR = "background-color";

internal const string ATTRIBUTE_FONT_FAMILY = "font-family";
internal const string ATTRIBUTE_FONT_STYLE = "font-style";
internal const string ATTRIBUTE_FONT_WEIGHT = "font-weight";
internal const string ATTRIBUTE_FONT_SIZE = "font-size";

internal const string ATTRIBUTE_MIN_WIDTH = "min-width";

internal AppearanceData appData = new Infragistics.Win.AppearanceData();
internal NodeFont.FontSizeInfo fontSizeInfo = NodeFont.FontSizeInfo.DefaultSize;
/// <summary>
/// Null means no minimum width, whether it was never set, set to "auto" or unparseable.
/// </summary>
internal StyleInfo.DimensionInfo minWidthInfo = null;

internal StyleInfo()
{
}

/// <summary>
/// Returns a reference so callers change this StyleInfo's AppearanceData struct in place instead of
/// a copy.
/// </summary>
internal ref AppearanceData Appearance
{
get { return ref this.appData; }
}

/// <summary>
/// Splits on ';' into declarations and on ':' into name and value; only declarations with exactly
/// two parts are used. Example: "color:red; font-weight:'bold'" sets two attributes. A value
/// containing another ':' makes three parts and is skipped.
/// </summary>
internal static StyleInfo Parse( string inlineStyleString )
{
string[] attributes = inlineStyleString.Split(';');
if( attributes == null || attributes.Length == 0 )
{
return null;
}

StyleInfo style = new StyleInfo();
foreach( string attribue in attributes )
{
string[] nameValuePair = attribue.Split(':');
if( 2 == nameValuePair.Length )
{
string name = nameValuePair[0].Trim();
string val = Parser.TrimQuotes( nameValuePair[1].Trim() );
style.SetAttribute( name, val );
}
}

return style;
}

/// <summary>
/// A null value resets the attribute; RemoveAttribute relies on this.
/// </summary>
private void SetAttribute( string name, object valueObj )
{
string val = valueObj != null ? valueObj.ToString() : null;
switch( name )
{
case ATTRIBUTE_COLOR:
System.Drawing.Color foreColor; NodeFont.ParseColor( val, out foreColor );
this.appData.ForeColor = foreColor;
break; 
case ATTRIBUTE_BACK_COLOR:
System.Drawing.Color backColor; NodeFont.ParseColor( val, out backColor );
this.appData.BackColor = backColor;
break; 
case ATTRIBUTE_FONT_FAMILY:
// An empty or null family clears the name.
this.appData.FontData.Name = val != null && val.Length > 0 ? val : null;
break; 
case ATTRIBUTE_FONT_STYLE:
// "italic" or "oblique" sets True and "normal" sets False, matched case-insensitively. Any other
// value, null included, resets to Default, but only when font data already exists.
if( Parser.StringEquals("italic", val, true ) || Parser.StringEquals("oblique", val, true ) )
{
this.appData.FontData.Italic = DefaultableBoolean.True;
}
else if( Parser.StringEquals("normal", val, true ) )
{
this.appData.FontData.Italic = DefaultableBoolean.False;
}
else if( this.appData.HasFontData )
{
this.appData.FontData.Italic = DefaultableBoolean.Default;
}
break; 
case ATTRIBUTE_FONT_WEIGHT:
// Same rule as font-style, with "bold" for True and "normal" for False.
if( Parser.StringEquals("bold", val, true ) )
{
this.appData.FontData.Bold = DefaultableBoolean.True;
}
else if( Parser.StringEquals("normal", val, true ) )
{
this.appData.FontData.Bold = DefaultableBoolean.False;
}
else if( this.appData.HasFontData )
{
this.appData.FontData.Bold = DefaultableBoolean.Default;
}
break; 
case ATTRIBUTE_FONT_SIZE:
NodeFont.ParseFontSize( val, out this.fontSizeInfo );
break;
case ATTRIBUTE_MIN_WIDTH:
// Any value but "auto" goes to DimensionInfo.Parse, which yields null for unsupported units. A
// null value also ends as null, because Parse catches the failure.
if( !Parser.StringEquals( "auto", val, true ) )
{
this.minWidthInfo = DimensionInfo.Parse( val );
}
else
{
this.minWidthInfo = null;
}
break;
}
}

internal void RemoveAttribute( string name )
{
this.SetAttribute( name, null );
}

/// <summary>
/// Shallow copy: appData and fontSizeInfo are copied by value, while minWidthInfo is shared, and
/// DimensionInfo exposes only getters.
/// </summary>
internal StyleInfo Clone()
{
StyleInfo si = (StyleInfo)base.MemberwiseClone();

return si;
}

/// <summary>
/// Empty names or values add nothing, and ';' goes only between entries, giving e.g.
/// "color:Red;font-weight:bold".
/// </summary>
private void AppendStyleAttribute( System.Text.StringBuilder sb, string attributeName, string attributeValue )
{
if( attributeName.Length > 0 && attributeValue.Length > 0 )
{
if( sb.Length > 0 )
{
sb.Append( ';' );
}
sb.Append( attributeName ).Append( ':' ).Append( attributeValue );
}
}

/// <summary>
/// Rebuilds a style string from current values. Colors are written only if set, and italic and bold
/// only when True, so False and Default produce no entry.
/// </summary>
internal string GetStyleString()
{
System.Text.StringBuilder sb = new System.Text.StringBuilder();

string val;

if( this.appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
{
val = NodeFont.ConvertToString( this.appData.ForeColor );
if( val != null && val.Length > 0 )
{
this.AppendStyleAttribute( sb, StyleInfo.ATTRIBUTE_COLOR, val );
}
}

if( this.appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
{
val = NodeFont.ConvertToString( this.appData.BackColor );
if( val != null && val.Length > 0 )
{
this.AppendStyleAttribute( sb, StyleInfo.ATTRIBUTE_BACK_COLOR, val );
}
}

val = this.appData.FontData.Name;
if( val != null && val.Length > 0 )
{
this.AppendStyleAttribute( sb, ATTRIBUTE_FONT_FAMILY, val );
}

if( DefaultableBoolean.True == this.appData.FontData.Italic )
{
this.AppendStyleAttribute( sb, ATTRIBUTE_FONT_STYLE, "italic" );
}

if( DefaultableBoolean.True == this.appData.FontData.Bold )
{
this.AppendStyleAttribute( sb, ATTRIBUTE_FONT_WEIGHT, "bold" );
}

if( DefaultableBoolean.True == this.appData.FontData.Bold )
{
this.AppendStyleAttribute( sb, ATTRIBUTE_FONT_WEIGHT, "bold" );
}

// Font size is written whenever its string form is non-empty.
val = this.fontSizeInfo.ToString();
if( val != null && val.Length > 0 )
{
this.AppendStyleAttribute( sb, ATTRIBUTE_FONT_SIZE, val );
}

if( this.minWidthInfo != null )
{
val = this.minWidthInfo.ToString();
if( val != null && val.Length > 0 )
{
this.AppendStyleAttribute( sb, ATTRIBUTE_MIN_WIDTH, val );
}
}

return sb.ToString();
}

/// <summary>
/// Appends " style=" plus the string in double quotes, or nothing when no attribute is set; quoting
/// is done here because EscapeAttributeValue returns values unchanged.
/// </summary>
internal void GetAttributes( System.Text.StringBuilder sb )
{
string styleString = this.GetStyleString();
if( styleString != null && styleString.Length > 0 )
{
Parser.AppendAttribute( sb, "style", "\"" + styleString + "\"" );
}
}

/// <summary>
/// Font size is resolved first; the stored appearance is then merged under the control of the same
/// info.flags.
/// </summary>
internal void ResolveAppearance( ref Infragistics.Win.AppearanceData appData, ref ResolveAppearanceContext info )
{
this.fontSizeInfo.ResolveAppearance( ref appData, ref info );

AppearanceData.Merge( ref appData, ref this.appData, ref info.flags );
}

internal bool Equals( StyleInfo style )
{
if( !this.fontSizeInfo.Equals( style.fontSizeInfo ) )
{
return false;
}

if( !StyleInfo.CompareAppearances( ref this.appData, ref style.appData ) )
{
return false;
}

return true;
}

/// <summary>
/// Font data is compared only when at least one side has any; two appearances without font data are
/// equal on that part.
/// </summary>
internal static bool CompareAppearances( ref AppearanceData a, ref AppearanceData b )
{
return a.Equals( b ) &&
( ( ! a.HasFontData && ! b.HasFontData ) || a.FontData.Equals( b.FontData ) );
}

/// <summary>
/// Immutable non-negative length, in pixels or as a percentage, used for min-width.
/// </summary>
internal class DimensionInfo
{
internal DimensionInfo( int val, bool isPercentage )
{
if( val < 0 )
{
throw new System.ArgumentOutOfRangeException( "val", val, "Val must be non-negative." );
}
this.val = val;
this.isPercentage = isPercentage;
}

public int Value
{
get
{
return this.val;
}
}
public bool IsPercentage
{
get
{
return this.isPercentage;
}
}

/// <summary>
/// XmlConvert formats without culture; (50, false) gives "50px" and (25, true) gives "25%".
/// </summary>
public override string ToString()
{
string str = System.Xml.XmlConvert.ToString( this.val );
if( this.IsPercentage )
{
str += "%";
}
else
{
str += "px";
}
return str;
}

/// <summary>
/// The value is cut at the first '%' (percentage) or must end in "px" (pixels); any other unit
/// returns null. "25%" gives 25%, "50px" gives 50px, "3em", "%" and "-5px" give null. Parse errors
/// and the constructor's range check are caught and also give null.
/// </summary>
public static StyleInfo.DimensionInfo Parse( string str )
{
try
{
int i = str.IndexOf( "%" );
if( i >= 0 )
{
str = str.Substring( 0, i );
}
else if( str.EndsWith( "px" ) )
{
str = str.Substring( 0, str.Length - 2 );
}
else
{
return null;
}

if( str.Length <= 0 )
{
return null;
}

int v = Parser.ParseInt( str );
return new DimensionInfo( v, i >= 0 );
}
catch
{
}
return null;
}

private int val;
private bool isPercentage;
}
}
}

namespace Infragistics.Win.FormattedLinkLabel
{
public partial class ParsedFormattedTextValue
{
/// <summary>
/// Never null; the constructor throws on a null root.
/// </summary>
private NodeRoot rootNode = null;

private ParsedFormattedTextValue(NodeRoot rootNode) : base()
		{
			if( rootNode == null )
			{
				throw new System.ArgumentNullException();
			}

			this.rootNode = rootNode;
		}


/// <summary>A copy with its own copy of the parsed tree.</summary>
public ParsedFormattedTextValue Clone() { return new ParsedFormattedTextValue( (NodeRoot)this.rootNode.Clone() ); }

/// <summary>
/// Auto and any unmapped value become AutoDetect; Raw is never produced here.
/// </summary>
internal static Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.ValueType ToValueType( Infragistics.Win.TreatValueAs treatValueAs )
		{
			switch( treatValueAs )
			{
				case Infragistics.Win.TreatValueAs.FormattedText:
					return Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.ValueType.FormattedText;
				case Infragistics.Win.TreatValueAs.URL:
					return Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.ValueType.URL;
				case Infragistics.Win.TreatValueAs.Auto:
				default:
					return Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.ValueType.AutoDetect;
			}
		}

/// <summary>
/// Tries the forms in order: an existing ParsedFormattedTextValue is returned as is, a Uri is
/// retried as a URL string, then markup, then a link, then plain lines. Raw and null or empty input
/// fall straight through to plain text.
/// </summary>
private static ParsedFormattedTextValue AutoDetectAndParse(object value, ParsedFormattedTextValue.ValueType valueType, out System.Exception error)
{
error = null;

ParsedFormattedTextValue result = value as ParsedFormattedTextValue;
if( result != null )
{
return result;
}

if( ( ParsedFormattedTextValue.ValueType.AutoDetect == valueType || ParsedFormattedTextValue.ValueType.URL == valueType ) && value is System.Uri )
{
System.Uri uri = (System.Uri)value;
return AutoDetectAndParse( uri.ToString(), ParsedFormattedTextValue.ValueType.URL, out error );
}

string str = value != null ? value.ToString() : null;
if( str != null && str.Length > 0 )
{
if( ParsedFormattedTextValue.ValueType.AutoDetect == valueType || ParsedFormattedTextValue.ValueType.FormattedText == valueType )
{
bool detect = ( ParsedFormattedTextValue.ValueType.FormattedText == valueType );
if( ParsedFormattedTextValue.ValueType.AutoDetect == valueType )
{
// In AutoDetect mode, text counts as markup when '<' is directly followed by a letter and a '>'
// comes later. "a <b>x</b>" matches; "1 < 2 > 0" does not, because of the space after '<'.
System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(
@"\<[a-zA-Z].*\>", System.Text.RegularExpressions.RegexOptions.Singleline );
if( reg.IsMatch(str) )
{
detect = true;
}
}

if( detect )
{
ParsedFormattedTextValue pftv = ParseFormattedText( str, out error );
// A failed parse returns null with the error set, even in AutoDetect mode, instead of falling back
// to URL or plain text.
if( pftv != null || error != null)
{
return pftv;
}
}
}

if( ParsedFormattedTextValue.ValueType.AutoDetect == valueType || ParsedFormattedTextValue.ValueType.URL == valueType )
{
bool detect = ( ParsedFormattedTextValue.ValueType.URL == valueType );
if( ParsedFormattedTextValue.ValueType.AutoDetect == valueType )
{
// In AutoDetect mode the string counts as a URL only if System.Uri accepts it, which needs an
// absolute URI; "hello" fails and falls through to plain text.
try
{
new System.Uri( str );
detect = true;
}
catch
{
}
}

if( detect )
{
NodeAnchor anchor = new NodeAnchor();
anchor.HRef = str;
anchor.AddChildNode( new NodeText( str ) );

NodeRoot nr = new NodeRoot();
nr.AddChildNode( anchor );

return new ParsedFormattedTextValue( nr );
}
}
}

// Plain-text fallback: a NodeText per non-empty line with a NodeBreakLine after it unless it is
// the last entry. "a\r\nb" splits into "a", "" and "b", giving a, break, b. Blank lines add no
// extra breaks.
NodeRoot node = new NodeRoot();
if( str != null && str.Length > 0 )
{
string[] lines = str.Split( new char[]{ '\r', '\n' } );
if( lines == null )
{
lines = new string[]{ str };
}

for( int i = 0; i < lines.Length; i++ )
{
string line = lines[i];

if( line != null && line.Length > 0 )
{
node.AddChildNode( new NodeText( line ) );

if( 1 + i < lines.Length )
{
node.AddChildNode( new NodeBreakLine() );
}
}
}
}

return new ParsedFormattedTextValue( node );
}

/// <summary>
/// Never throws: returns the tree, or null with error holding the exception.
/// </summary>
private static ParsedFormattedTextValue ParseFormattedText( string formattedText, out System.Exception error )
{
error = null;

try
{
NodeRoot root = Parser.Parse( formattedText );

if( root != null )
{
return new ParsedFormattedTextValue( root );
}

error = new System.Exception( "Unknown error." );
}
catch(System.Exception exc)
{
error = exc;
}

return null;
}

public static ParsedFormattedTextValue Parse( object value, ParsedFormattedTextValue.ValueType valueType, out System.Exception error )
{
return AutoDetectAndParse( value, valueType, out error );
}

public string GetText( bool withoutFormatting )
{
return this.RootNode.GetText( withoutFormatting );
}

internal NodeRoot RootNode
{
get
{
return this.rootNode;
}
}

/// <summary>
/// Gives the markup form, since GetText is called with false.
/// </summary>
public override string ToString()
{
return this.GetText( false );
}

public enum ValueType
{
AutoDetect = 0,
/// <summary>
/// Raw skips every detection branch and always yields the plain-text form.
/// </summary>
Raw = 1,
URL = 2,
FormattedText = 3,
}
	}
}

namespace Infragistics.Win.FormattedLinkLabel
{
internal class Parser
{
internal const string VALUE_POSTFIX_POINT = "pt";
internal const string VALUE_POSTFIX_PIXEL = "px";
internal const string VALUE_POSTFIX_PERCENT = "%";

/// <summary>
/// Pairs of entity name (even index) and the text it stands for (next odd index); FromEntityRef,
/// ToEntityRef and EscapeText all walk this layout.
/// </summary>
private static string[] entities = new string[]{
"nbsp", " ",
"lt", "<",
"gt", ">",
"amp", "&"
};

private const string NBSP = "nbsp";

private NodeRoot root = null;
private string document = null;
private System.Xml.XmlTextReader rr = null;

private Parser(string document) : base()
{
this.document = document;
}

/// <summary>
/// Each call uses a fresh Parser, so reader state never carries over between documents.
/// </summary>
internal static NodeRoot Parse(string document)
{
Parser parser = new Parser(document);
parser.Parse();
return parser.root;
}

/// <summary>
/// Collapses each whitespace run to a single ' ' and turns lone non-space whitespace into ' '.
/// Example: "a\t\tb" gives "a b". Leading and trailing whitespace is kept, and an unchanged string
/// is returned as the same instance.
/// </summary>
private static string NormalizeString( string str )
{
System.Text.StringBuilder sb = null;
bool wasWhiteSpace = false;

for( int i = 0; i < str.Length; i++ )
{
char c = str[i];
bool isWhiteSpace = Parser.IsWhiteSpace( c );
if( isWhiteSpace )
{
// A single ' ' after a non-whitespace character needs no change, so no builder is created for it.
if( wasWhiteSpace || ' ' != c )
{
if( null == sb )
{
// The builder is created lazily, holding the text before index i.
sb = new System.Text.StringBuilder( str, 0, i, str.Length - 1 );
}

if( wasWhiteSpace )
{
continue;
}

c = ' ';
}
}

wasWhiteSpace = isWhiteSpace;

if( null != sb )
{
sb.Append( c );
}
}

if( null != sb )
{
return sb.ToString();
}

return str;
}

private void AddTextNode( NodeBase parentNode, string text, bool normalize )
{
if( normalize )
{
text = Parser.NormalizeString( text );
}

parentNode.AddChildNode( new NodeText( text ) );
}

/// <summary>
/// Exact, case-sensitive name lookup; "lt" gives "&lt;", and an unknown name gives null.
/// </summary>
internal static string FromEntityRef( string val )
{
for( int i = 0; i < Parser.entities.Length; i+=2 )
{
if( val == Parser.entities[i] )
{
return Parser.entities[1 + i];
}
}

return null;
}

internal static string ToEntityRef( string val )
{
for( int i = 1; i < Parser.entities.Length; i += 2 )
{
if( val == Parser.entities[i] )
{
return Parser.entities[i - 1];
}
}

return null;
}

/// <summary>
/// Replaces each table value with its reference; "a&lt;b&amp;c" gives "a&amp;lt;b&amp;amp;c".
/// </summary>
internal static string EscapeText( string text )
{
for( int i = Parser.entities.Length - 1; i > 0; i -= 2 )
{
// Entries are replaced in reverse table order; "&" is first, so the ampersands in entity references
// written afterwards are not escaped a second time.
text = text.Replace( Parser.entities[i], "&" + Parser.entities[i-1] + ";" );
}

return text;
}

private void Parse()
{
this.root = new NodeRoot();

// Null or empty input yields an empty root, not an error.
if( this.document == null || this.document.Length == 0 )
{
return;
}

// Read as an element fragment, so bare text and several top-level elements are allowed; external
// resolution is off, and every whitespace node is reported so spacing reaches the tree.
this.rr = new System.Xml.XmlTextReader( this.document, System.Xml.XmlNodeType.Element, null );
this.rr.XmlResolver = null;
this.rr.Normalization = true;
this.rr.WhitespaceHandling = System.Xml.WhitespaceHandling.All;

NodeBase parentNode = this.root;

while( this.rr.Read() )
{
NodeBase currentNode;
System.Xml.XmlNodeType currentNodeType = this.rr.NodeType;
switch( currentNodeType )
{
case System.Xml.XmlNodeType.Text:
case System.Xml.XmlNodeType.CDATA:
case System.Xml.XmlNodeType.Whitespace:
case System.Xml.XmlNodeType.SignificantWhitespace:
// CDATA text is kept verbatim; every other text node is whitespace-normalized.
this.AddTextNode( parentNode, this.rr.Value, System.Xml.XmlNodeType.CDATA != currentNodeType );
break;
case System.Xml.XmlNodeType.EntityReference:
{
string name = this.rr.Name;
string val = Parser.FromEntityRef( name );
// Names not in the entity table are dropped.
if( val != null && val.Length > 0 )
{
if( Parser.NBSP == name )
{
// Consecutive &nbsp; references under one parent merge into a single node by raising its count, so
// "&nbsp;&nbsp;&nbsp;" becomes one node with SpaceCount 3 instead of three nodes.
if( parentNode.LastChildNode is NodeNBSP )
{
NodeNBSP lastNBSP = (NodeNBSP)parentNode.LastChildNode;
lastNBSP.SpaceCount += 1;
}
else
{
NodeNBSP node = new NodeNBSP();
node.SpaceCount = 1;
parentNode.AddChildNode( node );
}
}
else
{
this.AddTextNode( parentNode, val, false );
}
}
} break;
case System.Xml.XmlNodeType.Element:
currentNode = this.CreateNode();

parentNode.AddChildNode( currentNode );
// An empty element such as <br/> produces no EndElement, so it must not become the parent.
if( ! this.rr.IsEmptyElement )
{
parentNode = currentNode;
}
break;

case System.Xml.XmlNodeType.EndElement:
parentNode = parentNode.Parent;
// Falls back to the root if the walk up leaves the tree.
if( parentNode == null )
{
parentNode = this.root;
}
break;
// Attributes are read in CreateNode while the reader is on the element.
case System.Xml.XmlNodeType.Attribute:
break;
}
}
}

/// <summary>
/// Lazily built map from lowercase tag name to a case number in CreateNode. It is filled in a local
/// and stored only when complete.
/// </summary>
private static System.Collections.Hashtable elemTypes = null;

private NodeBase CreateNode()
{
if( null == Parser.elemTypes )
{
System.Collections.Hashtable tmp = new System.Collections.Hashtable(24,0.5f);
tmp.Add( "a", 0 );
tmp.Add( "b", 1 );
tmp.Add( "br", 2 );
tmp.Add( "em", 3 );
tmp.Add( "font", 4 );
tmp.Add( "i", 5 );
tmp.Add( NodeParagraph.XML_ELEMENT_NAME, 6 );
tmp.Add( NodeSpan.XML_ELEMENT_NAME, 7 );
tmp.Add( NodeStrong.XML_ELEMENT_NAME, 8 );
tmp.Add( NodeUnderline.XML_ELEMENT_NAME, 9 );
tmp.Add( NodeImage.XML_ELEMENT_NAME, 10 );
Parser.elemTypes = tmp;
}

// Lowercasing makes tags case-insensitive, so "<B>" creates NodeBold; names missing from the table
// use case -1 and become NodeUnknown.
string name = this.rr.Name.ToLower();

object elemType = Parser.elemTypes[ name ];

NodeBase result;
switch( elemType != null ? (int)elemType : -1 )
{
case 7: result = new NodeSpan(); break;
case 8: result = new NodeStrong(); break;
case 9: result = new NodeUnderline(); break;
case 0: result = new NodeAnchor(); break;
case 1: result = new NodeBold(); break;
case 2: result = new NodeBreakLine(); break;
case 3: result = new NodeEmphasize(); break;
case 4: result = new NodeFont(); break;
case 5: result = new NodeItalics(); break;
case 6: result = new NodeParagraph(); break;
case 10: result = new NodeImage(); break;
default:
result = new NodeUnknown();
break;
}

if( this.rr.HasAttributes )
{
result.ReadAttributes( this.rr );

// Reading the attributes moves the reader off the element; move it back.
this.rr.MoveToElement();
}

return result;
}

internal static bool IsWhiteSpace( string text )
{
return Parser.IsWhiteSpace( text, 0, text.Length );
}

/// <summary>
/// Checks characters from index through index + length - 1; an empty range returns true, so
/// IsWhiteSpace("") is true.
/// </summary>
internal static bool IsWhiteSpace( string text, int index, int length )
{
for( int i = index, end = index + length - 1; i <= end; i++ )
{
if( ! Parser.IsWhiteSpace( text, i ) )
{
return false;
}
}
return true;
}

internal static bool IsWhiteSpace( string text, int index )
{
return Parser.IsWhiteSpace( text[index] );
}

internal static bool IsWhiteSpace( char c )
{
return char.IsWhiteSpace( c );
}

/// <summary>
/// Returns the value unchanged; callers add any quoting themselves, as StyleInfo.GetAttributes
/// does.
/// </summary>
internal static string EscapeAttributeValue( string attributeValue )
{
return attributeValue;
}

internal static string EscapeAttributeName( string attributeName )
{
return attributeName;
}

internal static void AppendAttribute( System.Text.StringBuilder sb, string attributeName, string attributeValue )
{
Parser.AppendAttribute( sb, attributeName, attributeValue, true );
}

/// <summary>
/// Writes name=value with an optional leading space and no quotes added.
/// </summary>
internal static void AppendAttribute( System.Text.StringBuilder sb, string attributeName, string attributeValue, bool prependSpace )
{
if( prependSpace )
{
sb.Append( ' ' );
}
sb.Append( Parser.EscapeAttributeName( attributeName ) );
sb.Append( '=' );
sb.Append( Parser.EscapeAttributeValue( attributeValue ) );
}

internal static bool StringEquals( string aa, string bb, bool caseInsensitive ) 
{
// Uses the current culture; two nulls are equal, and null against any string is not.
return 0 == string.Compare( aa, bb, caseInsensitive, System.Globalization.CultureInfo.CurrentCulture );
}

/// <summary>
/// Returns the same instance when the whole string is asked for, avoiding a copy.
/// </summary>
internal static string Substring( string str, int startIndex )
{
if( startIndex == 0 )
{
return str;
}

return str.Substring( startIndex );
}

internal static string Substring( string str, int startIndex, int length )
{
if( startIndex == 0 && length == str.Length )
{
return str;
}

return str.Substring( startIndex, length );
}

/// <summary>
/// Clamps rather than throws: ("hello", 3, 10) gives "lo", ("hello", -2, 3) gives "hel", and a
/// start at or past the end gives "".
/// </summary>
internal static string SafeSubstring( string str, int startIndex, int length )
{
if( startIndex < 0 )
{
startIndex = 0;
}

if( startIndex >= str.Length )
{
return string.Empty;
}

if( length <= 0 )
{
return string.Empty;
}

if( startIndex + length - 1 >= str.Length )
{
length = str.Length - startIndex;
}

if( length <= 0 )
{
return string.Empty;
}

return Parser.Substring( str, startIndex, length );
}

/// <summary>
/// Strips one matching pair of single or double quotes; "'x\"" is returned unchanged.
/// </summary>
internal static string TrimQuotes( string str )
{
if( str.Length >= 2 )
{
char startChar = str[0];
char endChar = str[str.Length - 1];
if( '\'' == startChar && '\'' == endChar ||
'"' == startChar && '"' == endChar )
{
str = str.Substring( 1, str.Length - 2 );
}
}

return str;
}

internal static int ParseInt( string str )
{
// Uses NumberStyles.Number under the current culture, so surrounding white space, a sign and group
// separators are accepted.
return int.Parse( str, System.Globalization.NumberStyles.Number );
}

internal static float ParseFloat( string str )
{
return float.Parse( str, System.Globalization.NumberStyles.Number );
}
}
}
