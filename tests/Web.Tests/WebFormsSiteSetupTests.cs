using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Web.Tests
{
	/// <summary>
	/// build/WebSample's upload.aspx as the HTML editor needs its site set up: the editor's
	/// postback carries markup, and the upload dialog takes files up to the control's MaxFileSize.
	/// </summary>
	[Collection("WebSample host")]
	public class WebFormsSiteSetupTests
	{
		private readonly WebFormsSampleHost host;

		public WebFormsSiteSetupTests(WebFormsSampleHost host)
		{
			this.host = host;
		}

		[Fact]
		public void EditorPostback_WithMarkup_IsTakenBack()
		{
			string page = host.Get("upload.aspx").Text;
			string viewState = Regex.Match(page, "id=\"__VIEWSTATE\" value=\"([^\"]*)\"").Groups[1].Value;
			WebFormsSampleHost.Answer answer = host.PostForm("upload.aspx", new Dictionary<string, string>
			{
				{ "__VIEWSTATE", viewState },
				{ "editor", "<p>Hello <b>x</b></p>" }
			});

			Assert.Equal(HttpStatusCode.OK, answer.Status);
			Assert.Contains("name=\"editor\" id=\"editor_t\" value=\"&lt;p>Hello &lt;b>x&lt;/b>&lt;/p>\"", answer.Text);
		}

		[Fact]
		public void UploadOverTheRuntimeDefault_IsSavedAndOverMaxFileSize_GetsTheControlsMessage()
		{
			string name = "t" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".gif";
			string saved = Path.Combine(host.Site, "Uploads", name);
			var fields = new Dictionary<string, string> { { "Upload", "Upload" } };
			try
			{
				// 5 MB: over the runtime's 4 MB default, under the control's 10 MB.
				WebFormsSampleHost.Answer answer = host.PostMultipart("upload.aspx?iged_upload=InsertImage", fields, "UploadedFile", name, new byte[5 << 20]);
				Assert.Equal(HttpStatusCode.OK, answer.Status);
				Assert.Contains("File " + name + " successfully uploaded.", answer.Text);
				Assert.Equal(5 << 20, new FileInfo(saved).Length);

				// Just over the control's MaxFileSize: its own message, not the runtime's error.
				answer = host.PostMultipart("upload.aspx?iged_upload=InsertImage", fields, "UploadedFile", "big.gif", new byte[(10 << 20) + 1]);
				Assert.Equal(HttpStatusCode.OK, answer.Status);
				Assert.Contains("The file is larger than the largest size allowed.", answer.Text);
				Assert.False(File.Exists(Path.Combine(host.Site, "Uploads", "big.gif")));
			}
			finally
			{
				File.Delete(saved);
			}
		}
	}
}
