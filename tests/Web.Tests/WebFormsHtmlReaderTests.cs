using System.Xml;
using Infragistics.WebUI.WebHtmlEditor;
using Xunit;

namespace Web.Tests
{
	public class WebFormsHtmlReaderTests
	{
		[Fact]
		public void ToXHTML_ClosesUnclosedTagsAndLowerCasesNames()
		{
			var reader = new HtmlReader("<HTML><BODY><P Class=x>one<BR>two<IMG SRC='a.png'></P></BODY></HTML>");
			string xhtml = reader.ToXHTML();

			var doc = new XmlDocument();
			doc.LoadXml(xhtml); // well-formed
			Assert.Equal("<html><body><p class=\"x\">one<br />two<img src=\"a.png\" /></p></body></html>", xhtml);
		}

		[Fact]
		public void ToXHTML_KeepsScriptBodyAsCDataAndDropsStrayCloseTag()
		{
			var reader = new HtmlReader("<div><script>if(a<b){}</script></span><b>text</b></div>");
			var doc = new XmlDocument();
			doc.LoadXml(reader.ToXHTML());
			Assert.Equal(XmlNodeType.CDATA, doc.DocumentElement.FirstChild.FirstChild.NodeType);
			Assert.Equal("if(a<b){}", doc.DocumentElement.FirstChild.InnerText);
			Assert.Equal("text", doc.DocumentElement.LastChild.InnerText);
		}

		[Fact]
		public void ToXHTML_KeepsCDataTextAndCommentsAsWritten()
		{
			Assert.Equal("<div>a&lt;b and c</div>", new HtmlReader("<div><![CDATA[a<b]]> and c</div>").ToXHTML());
			Assert.Equal("<div><!-- note --></div>", new HtmlReader("<div><!-- note --></div>").ToXHTML());
			Assert.Equal("<p>x<!----></p>", new HtmlReader("<p>x<!----></p>").ToXHTML());
		}

		[Fact]
		public void ToXHTML_ParsesAPageWithManyNodes()
		{
			// Far more nodes than the parse's recursion fits into an ordinary thread's stack.
			string page = "<div>" + new System.Text.StringBuilder().Insert(0, "<p>x</p>", 10000) + "<p>last</p></div>";
			Assert.Equal(page, new HtmlReader(page).ToXHTML());
		}
	}
}
