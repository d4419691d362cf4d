using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;
using Xunit;

namespace Win.Tests
{
	public class CoreFormattedTextTests
	{
		/// <summary>
		/// Fails the test whenever the parser reports an error.
		/// </summary>
		static ParsedFormattedTextValue Parse(string text, ParsedFormattedTextValue.ValueType type)
		{
			Exception error;
			var value = ParsedFormattedTextValue.Parse(text, type, out error);
			Assert.Null(error);
			return value;
		}

		[Fact]
		public void FormattedTextParsesIntoItsTree()
		{
			var value = Parse("Hi <b>bold</b><br/><a href=\"http://127.0.0.1/\">link</a>&nbsp;&nbsp;end", ParsedFormattedTextValue.ValueType.AutoDetect);
			NodeRoot root = value.RootNode;

			// The six children are the leading text, bold, break, anchor, the non-breaking spaces
			// and "end".
			Assert.Equal(6, root.ChildNodeCount);
			Assert.Equal("Hi ", ((NodeText)root.GetChildNode(0)).Text);
			Assert.IsType<NodeBold>(root.GetChildNode(1));
			Assert.Equal("bold", ((NodeText)root.GetChildNode(1).FirstChildNode).Text);
			Assert.IsType<NodeBreakLine>(root.GetChildNode(2));
			Assert.Equal("http://127.0.0.1/", ((NodeAnchor)root.GetChildNode(3)).HRef);
			// The two consecutive &nbsp; entities fold into one node with a count of 2.
			Assert.Equal(2, ((NodeNBSP)root.GetChildNode(4)).SpaceCount);
			// The break becomes CRLF, the non-breaking spaces become plain spaces, and the tags
			// are dropped.
			Assert.Equal("Hi bold\r\nlink  end", value.GetText(true));
		}

		[Fact]
		public void ValueTypesAndStylesDecideWhatTheTreeHolds()
		{
			// Markup is only detected when asked for or auto-detected; a URL becomes a link; plain text keeps its tags as text.
			Assert.Equal("http://127.0.0.1/a", ((NodeAnchor)Parse("http://127.0.0.1/a", ParsedFormattedTextValue.ValueType.AutoDetect).RootNode.FirstChildNode).HRef);
			Assert.Equal("<b>x</b>", ((NodeText)Parse("<b>x</b>", ParsedFormattedTextValue.ValueType.Raw).RootNode.FirstChildNode).Text);

			Exception error;
			// A mismatched closing tag makes Parse return null and report the error instead of
			// throwing.
			Assert.Null(ParsedFormattedTextValue.Parse("<b>x</i>", ParsedFormattedTextValue.ValueType.FormattedText, out error));
			Assert.NotNull(error);

			// Styles and font attributes resolve into the appearance of the text inside them; the inner setting wins.
			var value = Parse("<span style=\"color:#FF0000; font-weight:bold\"><font color=\"blue\" size=\"+1\">t</font></span>", ParsedFormattedTextValue.ValueType.FormattedText);
			// Three levels down: span, then font, then the text node.
			NodeBase text = value.RootNode.FirstChildNode.FirstChildNode.FirstChildNode;
			var appearance = new AppearanceData();
			var context = new ResolveAppearanceContext(AppearancePropFlags.ForeColor | AppearancePropFlags.FontData);
			text.ResolveAppearance(ref appearance, ref context);

			// The font's blue overrides the span's colour, while the bold from the span still
			// applies.
			Assert.Equal(Color.Blue.ToArgb(), appearance.ForeColor.ToArgb());
			Assert.Equal(DefaultableBoolean.True, appearance.FontData.Bold);
			Assert.Equal(13.5f, appearance.FontData.SizeInPoints);
		}
	}
}
