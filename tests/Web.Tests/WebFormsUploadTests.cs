using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Web.Tests
{
	/// <summary>
	/// The HTML editor's InsertImage upload dialog on build/WebSample/upload.aspx, served by the
	/// web host: files land in and are listed from ~/Uploads (UploadedFilesDirectory).
	/// </summary>
	[Collection("WebSample host")]
	public class WebFormsUploadTests
	{
		private const string Dialog = "upload.aspx?iged_upload=InsertImage";
		private readonly WebFormsSampleHost host;

		public WebFormsUploadTests(WebFormsSampleHost host)
		{
			this.host = host;
		}

		private static readonly Dictionary<string, string> UploadButton = new Dictionary<string, string> { { "Upload", "Upload" } };

		[Fact]
		public void PostedFile_IsSavedListedAndDeleted()
		{
			// A random name keeps runs from colliding. The finally block deletes the file even
			// when an assertion fails, and File.Delete does not throw if it is already gone.
			string name = "t" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".gif";
			string saved = Path.Combine(host.Site, "Uploads", name);
			try
			{
				// The same bytes are read back from disk to check that the file is stored
				// unchanged.
				string answer = host.PostMultipart(Dialog, UploadButton, "UploadedFile", name, new byte[] { 71, 73, 70, 56, 57, 97 }).Text;
				Assert.Contains("File " + name + " successfully uploaded.", answer);
				Assert.Equal(new byte[] { 71, 73, 70, 56, 57, 97 }, File.ReadAllBytes(saved));

				// Each listing row's id is the file's virtual path.
				Assert.Contains("<tr id=\"/Uploads/" + name + "\"", host.Get(Dialog).Text);

				// Deletion is requested by posting the virtual path, with "#DELETE#" appended, in
				// the directory field.
				answer = host.PostForm(Dialog, new Dictionary<string, string> { { "iged_upload_dir_field", "/Uploads/" + name + "#DELETE#" } }).Text;
				Assert.Contains("File " + name + " deleted.", answer);
				Assert.False(File.Exists(saved));
			}
			finally
			{
				File.Delete(saved);
			}
		}

		[Fact]
		public void FileOutsideTheFilterOrDirectory_IsRefused()
		{
			string name = "t" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".png";
			// The .png is refused by the dialog's file filter, which admits the .gif of the other
			// test.
			string answer = host.PostMultipart(Dialog, UploadButton, "UploadedFile", name, new byte[] { 1, 2, 3 }).Text;
			Assert.Contains("Files of this type cannot be uploaded.", answer);
			Assert.False(File.Exists(Path.Combine(host.Site, "Uploads", name)));

			// A posted folder outside the upload folder gets nothing, and nothing outside is deleted.
			var fields = new Dictionary<string, string>(UploadButton) { { "iged_upload_localdir_field", host.Site } };
			answer = host.PostMultipart(Dialog, fields, "UploadedFile", "x.gif", new byte[] { 1 }).Text;
			Assert.Contains("Cannot save posted file", answer);
			Assert.False(File.Exists(Path.Combine(host.Site, "x.gif")));
			// logo.png sits in the site root. Its delete request cannot be resolved, so the file
			// stays.
			answer = host.PostForm(Dialog, new Dictionary<string, string> { { "iged_upload_dir_field", "/logo.png#DELETE#" } }).Text;
			Assert.Contains("Upload Could Not Resolve", answer);
			Assert.True(File.Exists(Path.Combine(host.Site, "logo.png")));
		}
	}
}
