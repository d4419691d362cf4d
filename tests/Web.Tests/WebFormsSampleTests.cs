using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests
{
	/// <summary>082's page, served by the web host.</summary>
	[Collection("WebSample host")]
	public class WebFormsSampleTests
	{
		private readonly WebFormsSampleHost host;

		public WebFormsSampleTests(WebFormsSampleHost host)
		{
			this.host = host;
		}

		private static string Hidden(string html, string name)
		{
			// Requires the id attribute to come directly before value. Returns "" when no such
			// element is found.
			return Regex.Match(html, "id=\"" + name + "\" value=\"([^\"]*)\"").Groups[1].Value;
		}

		[Fact]
		public void Get_ShowsTheWorkItemsGroupedByProjectWithSummaries()
		{
			WebFormsSampleHost.Answer answer = host.Get("default.aspx");
			string html = answer.Text;

			Assert.Equal(System.Net.HttpStatusCode.OK, answer.Status);
			// One hours cell per work item, 19 in all.
			Assert.Equal(19, Regex.Matches(html, "<td class=\"numCol\">\\d+\\.\\d</td>").Count);
			// Each group caption carries the project code and its item count. The counts 5 + 4 + 5
			// + 5 make up the 19 items.
			MatchCollection groups = Regex.Matches(html, "<td colspan=\"3\">Project: (061597-\\d+) \\((\\d)\\)</td>");
			Assert.Equal("061597-1010 5,061597-1011 4,061597-1014 5,061597-1035 5",
				string.Join(",", groups.Cast<Match>().Select(m => m.Groups[1].Value + " " + m.Groups[2].Value)));
			// Each group ends with its summary row, the grid with the grand totals.
			Assert.Matches("Moreau, Elsa</td><td class=\"numCol\">0.8</td>\\s*</tr><tr class=\"igg_SummaryRow\">\\s*<td></td><td>Count = 5</td><td class=\"numCol\">Sum = 14.5</td>", html);
			Assert.Contains("<td>Count = 19</td><td class=\"numCol\">Sum = 71.4</td>", html);
		}

		[Fact]
		public void ExportButton_ReturnsReportPdfWithLogoTitleAndRightAlignedHours()
		{
			string page = host.Get("default.aspx").Text;
			// Posting back the page's view state and event validation lets ASP.NET accept the
			// postback and raise the button's click.
			WebFormsSampleHost.Answer answer = host.PostForm("default.aspx", new Dictionary<string, string>
			{
				{ "__VIEWSTATE", Hidden(page, "__VIEWSTATE") },
				{ "__EVENTVALIDATION", Hidden(page, "__EVENTVALIDATION") },
				{ "btnExport", "Export to PDF" }
			});
			// ISO-8859-1 maps each byte to one character, so PDF operators can be searched as
			// text.
			string pdf = Encoding.GetEncoding("ISO-8859-1").GetString(answer.Body);

			Assert.Equal("attachment;filename=\"report.pdf\"", answer.Headers["Content-Disposition"]);
			Assert.StartsWith("%PDF-1.4", pdf);
			Assert.EndsWith("%%EOF\n", pdf);
			Assert.Contains("/Title (Test) /Author (Alex Sample)", pdf);
			// Header: the two logos, the title lines and the region text.
			Assert.Contains("/Subtype /Image /Width 120 /Height 40", pdf);
			Assert.Equal(2, Regex.Matches(pdf, "cm /Im\\d Do Q").Count);
			Assert.Contains("(ABC Company) Tj", pdf);
			Assert.Contains("(Fancy Financial Report) Tj", pdf);
			Assert.Contains("(Region A) Tj", pdf);

			// The hours end at the same x; the names start at the same x.
			MatchCollection hours = Regex.Matches(pdf, "BT /F1 10 Tf ([\\d.]+) [\\d.]+ Td \\((\\d+\\.\\d)\\) Tj ET");
			Assert.Equal(19, hours.Count);
			var rightEdges = new HashSet<string>();
			foreach (Match m in hours)
			{
				float x = float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
				string text = m.Groups[2].Value;
				// Every hours text has one '.' and digits otherwise. For example, "12.5" is 3 ×
				// 5.56 + 2.78 = 19.46 pt wide.
				float width = (text.Length - 1) * 5.56f + 2.78f;   // Helvetica 10pt: digits 556, '.' 278
				// Rounding to one decimal absorbs float error, so right-aligned cells collapse to
				// a single edge.
				rightEdges.Add((x + width).ToString("0.0", CultureInfo.InvariantCulture));
			}
			Assert.Single(rightEdges);
			Assert.Single(Regex.Matches(pdf, "([\\d.]+) [\\d.]+ Td \\(Baker, Nora T\\.\\)").Cast<Match>().Select(m => m.Groups[1].Value).Distinct());
		}
	}
}
