using System.Windows.Forms;
using Infragistics.WebUI.WebHtmlEditor;
using Xunit;

namespace Web.Tests
{
	public class WebFormsHtmlEditorDesignFormsTests
	{
		[Fact]
		public void DesignTimeForms_Open()
		{
			System.Exception error = null;
			// Exceptions raised on the UI thread while a form loads go to ThreadException, not to
			// the test. The handler keeps the latest one so each check can print it.
			Application.ThreadException += (s, e) => error = e.Exception;
			var editor = new WebHtmlEditor { ID = "ed" };
			using (var form = new PropertyBuilderForm(editor, "Toolbar"))
			{
				form.Show();
				// DoEvents runs the pending load and paint messages before the checks.
				Application.DoEvents();
				Assert.Equal("ed Properties", form.Text);
				Assert.True(error == null, error == null ? "" : error.ToString());
				Assert.True(form.Visible);
				form.Close();
			}

			using (var form = new SelectDirectoryForm("/images", true))
			{
				form.Show();
				Application.DoEvents();
				Assert.True(error == null, error == null ? "" : error.ToString());
				Assert.True(form.Visible);
				form.Close();
			}

			using (var form = new DropDownItemsForm(new ToolbarDropDownItemCollection()))
			{
				form.Show();
				form.Refresh();
				Application.DoEvents();
				Assert.True(error == null, error == null ? "" : error.ToString());
				Assert.True(form.Visible);
				form.Close();
			}
		}
	}
}
