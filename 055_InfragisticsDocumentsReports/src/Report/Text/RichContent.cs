using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Infragistics.Documents.Reports.Report.Text
{
    /// <summary>
    /// A piece of rich content: a word (with the spaces after it) in its look, an image, or the
    /// end of a line.
    /// </summary>
    internal class RichRun
    {
        internal string Text;
        internal bool Bold;
        internal bool Italic;
        internal bool Underline;
        internal float Size;
        internal System.Drawing.Color Color;
        internal string Link;
        internal Graphics.Image Image;
        internal float ImageWidth;
        internal float ImageHeight;
        internal bool LineBreak;

        internal float Width
        {
            // An image uses its given width and a line break has none. Text is measured with its
            // trailing spaces.
            get { return Image != null ? ImageWidth : LineBreak ? 0 : FontMetrics.Measure( Text, Size ); }
        }

        internal float Height
        {
            // Text height is the font size times the line spacing, whatever the text.
            get { return Image != null ? ImageHeight : Size * FontMetrics.LineSpacing; }
        }
    }

    /// <summary>
    /// Reads the markup of rich content: &lt;b&gt;, &lt;i&gt;, &lt;u&gt;, &lt;font color size name&gt;,
    /// &lt;a href&gt;, &lt;img src width height&gt;, &lt;p&gt; and &lt;br&gt;, with the entities
    /// &amp;lt; &amp;gt; &amp;amp; &amp;quot; and &amp;nbsp;. Unknown tags keep their text; a lone '&amp;'
    /// stays as it is.
    /// </summary>
    internal static class RichContentParser
    {
        /// <summary>
        /// Group 1 is the slash of a closing tag, 2 the name, 3 the attribute text and 4 the slash
        /// of a self-closing tag.
        /// </summary>
        private static readonly Regex Tag = new Regex( @"<\s*(/?)\s*([a-zA-Z0-9]+)([^>]*?)(/?)\s*>" );
        /// <summary>
        /// A value is double-quoted, single-quoted, or bare up to a space or '&gt;'.
        /// </summary>
        private static readonly Regex Attribute = new Regex( "([a-zA-Z-]+)\\s*=\\s*(\"([^\"]*)\"|'([^']*)'|([^\\s>]+))" );

        private class State
        {
            /// <summary>
            /// The tag name that opened this state, matched against close tags. The base state has
            /// none, so no close tag ever pops it and the stack never empties.
            /// </summary>
            internal string Name;
            internal bool Bold;
            internal bool Italic;
            internal bool Underline;
            internal float Size;
            internal System.Drawing.Color Color;
            internal string Link;

            internal State Copy( string name )
            {
                // All fields are values or strings, so the shallow copy is independent of the
                // state it came from.
                State copy = (State) MemberwiseClone();
                copy.Name = name;
                return copy;
            }
        }

        internal static void Parse( string markup, Style style, List<RichRun> runs )
        {
            Stack<State> states = new Stack<State>();
            Graphics.SolidColorBrush brush = style.Brush as Graphics.SolidColorBrush;
            // A brush that isn't a solid colour starts the text black.
            states.Push( new State { Size = style.Font.Size, Color = brush != null ? brush.Color : System.Drawing.Color.Black } );

            int at = 0;
            foreach ( Match tag in Tag.Matches( markup ) )
            {
                // Text before a tag takes the look in force before that tag.
                AddText( Decode( markup.Substring( at, tag.Index - at ) ), states.Peek(), runs );
                at = tag.Index + tag.Length;

                bool closing = tag.Groups[1].Value.Length > 0;
                bool empty = tag.Groups[4].Value.Length > 0;
                // Names are lowercased, so <B> and </b> pair.
                string name = tag.Groups[2].Value.ToLowerInvariant();
                if ( closing )
                {
                    // Pops back to the state before the matching open tag; a close tag with no open
                    // tag is ignored.
                    foreach ( State open in states )
                    {
                        if ( open.Name == name )
                        {
                            while ( states.Pop() != open ) { }
                            break;
                        }
                    }
                    // A </p> ends the line even when it matched no open tag.
                    if ( name == "p" )
                        runs.Add( new RichRun { LineBreak = true, Size = states.Peek().Size } );
                    continue;
                }

                Dictionary<string, string> attributes = Attributes( tag.Groups[3].Value );
                // Every open tag pushes a copy with its name, unknown ones too, so an unknown tag
                // changes nothing but still pairs with its close.
                State state = states.Peek().Copy( name );
                switch ( name )
                {
                    case "b":
                    case "strong":
                        state.Bold = true;
                        break;
                    case "i":
                    case "em":
                        state.Italic = true;
                        break;
                    case "u":
                        state.Underline = true;
                        break;
                    case "font":
                        ReadFont( attributes, state );
                        break;
                    case "a":
                        state.Link = Value( attributes, "href" );
                        break;
                    case "br":
                        runs.Add( new RichRun { LineBreak = true, Size = state.Size } );
                        break;
                    case "p":
                        // A <p> breaks only after content that hasn't already ended its line, so
                        // it adds no empty line at the start or a second break.
                        if ( runs.Count > 0 && !runs[runs.Count - 1].LineBreak )
                            runs.Add( new RichRun { LineBreak = true, Size = state.Size } );
                        break;
                    case "img":
                        AddImage( attributes, state, runs );
                        break;
                }
                // Self-closing tags, <br> and <img> have no close tag, so they push no state.
                if ( !empty && name != "br" && name != "img" )
                    states.Push( state );
            }
            AddText( Decode( markup.Substring( at ) ), states.Peek(), runs );
        }

        private static void ReadFont( Dictionary<string, string> attributes, State state )
        {
            float size;
            string value = Value( attributes, "size" );
            // Only a positive number in invariant format changes the size; anything else keeps the
            // current size.
            if ( value != null && float.TryParse( value, NumberStyles.Float, CultureInfo.InvariantCulture, out size ) && size > 0 )
                state.Size = size;
            value = Value( attributes, "color" );
            if ( value != null )
            {
                System.Drawing.Color color;
                try
                {
                    // FromHtml throws on a value it can't read. The colour is then left as it was,
                    // and a size already read still holds.
                    color = System.Drawing.ColorTranslator.FromHtml( value );
                }
                catch ( Exception )
                {
                    return;
                }
                if ( !color.IsEmpty )
                    state.Color = color;
            }
        }

        /// <summary>
        /// An image read from the file its src names, its width and height in points (one point a
        /// pixel); a size of 0 or none takes the image's own. An image whose file isn't there
        /// shows nothing.
        /// </summary>
        private static void AddImage( Dictionary<string, string> attributes, State state, List<RichRun> runs )
        {
            string src = Value( attributes, "src" );
            // A missing or empty src, or a file that isn't there, adds no run at all.
            if ( string.IsNullOrEmpty( src ) || !File.Exists( src ) )
                return;
            Graphics.Image image = new Graphics.Image( src );
            float width, height;
            // A missing width reads as null, which fails the parse and falls back to the image's
            // own width.
            if ( !float.TryParse( Value( attributes, "width" ), NumberStyles.Float, CultureInfo.InvariantCulture, out width ) || width <= 0 )
                width = image.Width;
            if ( !float.TryParse( Value( attributes, "height" ), NumberStyles.Float, CultureInfo.InvariantCulture, out height ) || height <= 0 )
                height = image.Height;
            runs.Add( new RichRun { Image = image, ImageWidth = width, ImageHeight = height, Size = state.Size, Link = state.Link } );
        }

        /// <summary>
        /// Splits the text into words, each keeping the spaces after it, in the current look.
        /// </summary>
        private static void AddText( string text, State state, List<RichRun> runs )
        {
            // Each run is a word plus the spaces after it: "ab  cd" gives "ab  " and "cd". Leading
            // spaces become a run of their own, so " x" gives " " and "x".
            int start = 0;
            while ( start < text.Length )
            {
                int end = start;
                while ( end < text.Length && text[end] != ' ' )
                    end++;
                while ( end < text.Length && text[end] == ' ' )
                    end++;
                runs.Add( new RichRun
                {
                    Text = text.Substring( start, end - start ),
                    Bold = state.Bold,
                    Italic = state.Italic,
                    Underline = state.Underline,
                    Size = state.Size,
                    Color = state.Color,
                    Link = state.Link
                } );
                start = end;
            }
        }

        private static Dictionary<string, string> Attributes( string text )
        {
            // Attribute names match in any case, and a repeated attribute keeps its last value.
            Dictionary<string, string> attributes = new Dictionary<string, string>( StringComparer.OrdinalIgnoreCase );
            foreach ( Match match in Attribute.Matches( text ) )
            {
                // Group 3 is a double-quoted value, 4 a single-quoted one and 5 a bare one.
                string value = match.Groups[3].Success ? match.Groups[3].Value : match.Groups[4].Success ? match.Groups[4].Value : match.Groups[5].Value;
                attributes[match.Groups[1].Value] = Decode( value );
            }
            return attributes;
        }

        private static string Value( Dictionary<string, string> attributes, string name )
        {
            string value;
            return attributes.TryGetValue( name, out value ) ? value : null;
        }

        /// <summary>
        /// Turns entities into their characters and line ends and tabs into spaces.
        /// </summary>
        private static string Decode( string text )
        {
            // Carriage returns are dropped; line feeds and tabs become spaces, so they split words
            // like any space.
            StringBuilder sb = new StringBuilder( text.Replace( "\r", "" ).Replace( '\n', ' ' ).Replace( '\t', ' ' ) );
            // "&amp;" is replaced last, so "&amp;lt;" becomes "&lt;" rather than "<". "&nbsp;"
            // becomes an ordinary space and can break a line.
            sb.Replace( "&lt;", "<" ).Replace( "&gt;", ">" ).Replace( "&quot;", "\"" ).Replace( "&nbsp;", " " ).Replace( "&amp;", "&" );
            return sb.ToString();
        }
    }

    /// <summary>
    /// Lines of rich runs laid out in a width: words go on a line while they fit, a line break
    /// ends the line.
    /// </summary>
    internal static class RichLayout
    {
        internal static List<List<RichRun>> Lines( List<RichRun> runs, float width )
        {
            List<List<RichRun>> lines = new List<List<RichRun>>();
            List<RichRun> line = new List<RichRun>();
            float x = 0;
            foreach ( RichRun run in runs )
            {
                if ( run.LineBreak )
                {
                    // A break on an empty line is kept in that line, so the blank line still takes
                    // the break's height.
                    if ( line.Count == 0 )
                        line.Add( run );
                    lines.Add( line );
                    line = new List<RichRun>();
                    x = 0;
                    continue;
                }
                // The fit test leaves out trailing spaces, but x advances by the full width. With
                // width 100 and x at 60, a word of 40 plus a space still fits.
                float w = run.Image != null ? run.Width : FontMetrics.Measure( run.Text.TrimEnd( ' ' ), run.Size );
                // A run wider than the whole line still goes alone on a fresh line and is never
                // split.
                if ( line.Count > 0 && x + w > width )
                {
                    lines.Add( line );
                    line = new List<RichRun>();
                    x = 0;
                }
                line.Add( run );
                x += run.Width;
            }
            if ( line.Count > 0 )
                lines.Add( line );
            return lines;
        }

        internal static float LineWidth( List<RichRun> line )
        {
            float width = 0;
            foreach ( RichRun run in line )
                width += run.Width;
            return width;
        }

        internal static float LineHeight( List<RichRun> line )
        {
            float height = 0;
            foreach ( RichRun run in line )
                height = Math.Max( height, run.Height );
            return height;
        }
    }
}
