using System;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Web.UI;
using Infragistics.WebUI.WebHtmlEditor;
using Xunit;

namespace Web.Tests
{
	public class WebFormsHtmlEditorTests
	{
		private static string Render(WebHtmlEditor editor)
		{
			var sw = new StringWriter();
			editor.RenderControl(new HtmlTextWriter(sw));
			return sw.ToString();
		}

		[Fact]
		public void Render_WritesToolbarButtonsDropDownsDialogsTabStripAndTextWindow()
		{
			var editor = new WebHtmlEditor { ID = "ed", Text = "<p>Hello</p>" };
			string html = Render(editor);

			// Apostrophes are turned into &#39; before the search, so the check passes whether the
			// renderer writes the quote raw or encoded.
			Assert.Contains("onclick=\"iged_act(&#39;Bold&#39;)\"", html.Replace("'", "&#39;"));
			Assert.Contains("htmleditor/bold.gif", html);
			Assert.Contains("Times New Roman", html);          // FontName drop-down list
			Assert.Contains("id=\"iged_0_fr\"", html);          // find and replace dialog
			Assert.Contains("id=\"iged_f_fw\"", html);          // its find field
			Assert.Contains("id=\"iged_0_ito\"", html);         // insert table menu
			Assert.Contains("id=\"ed_ts_d\"", html);            // design tab
			Assert.Contains("id=\"ed_tw\"", html);              // text window
			// In the hidden field only '<' is encoded; '>' stays raw.
			Assert.Contains("name=\"ed\" id=\"ed_t\" value=\"&lt;p>Hello&lt;/p>\"", html);
		}

		[Fact]
		public void Postback_WithNewText_RaisesTextChangedAndKeepsText()
		{
			var editor = new WebHtmlEditor { ID = "ed", Text = "<p>old</p>" };
			TextChangedEventArgs raised = null;
			editor.TextChanged += (s, e) => raised = e;
			var handler = (IPostBackDataHandler)editor;

			// LoadPostData returns true because the posted value differs from Text. TextChanged is
			// raised only by RaisePostDataChangedEvent.
			Assert.True(handler.LoadPostData(editor.UniqueID, new NameValueCollection { { "ed", "<p>new</p>" } }));
			handler.RaisePostDataChangedEvent();

			Assert.Equal("<p>old</p>", raised.OldText);
			Assert.Equal("<p>new</p>", raised.NewText);
			Assert.Equal("<p>new</p>", editor.Text);
		}

		[Fact]
		public void Postback_CancelledOrUnchangedOrReadOnly_KeepsOldText()
		{
			var editor = new WebHtmlEditor { ID = "ed", Text = "a" };
			editor.TextChanged += (s, e) => e.Cancel = true;
			var handler = (IPostBackDataHandler)editor;
			// Posting back the current value counts as no change. "b" does report a change, but
			// the handler cancels TextChanged, so Text stays "a".
			Assert.False(handler.LoadPostData("ed", new NameValueCollection { { "ed", "a" } }));
			Assert.True(handler.LoadPostData("ed", new NameValueCollection { { "ed", "b" } }));
			handler.RaisePostDataChangedEvent();
			Assert.Equal("a", editor.Text);

			editor.ReadOnly = true;
			// A read-only editor ignores posted text and reports no change.
			Assert.False(handler.LoadPostData("ed", new NameValueCollection { { "ed", "c" } }));
		}

		[Fact]
		public void Skin_SavedAndLoadedBack_GivesSameSettings()
		{
			// A fresh folder per run keeps the skin files from clashing with other runs. The
			// finally block removes it with its contents.
			string dir = Path.Combine(Path.GetTempPath(), "hedskin" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				var editor = new WebHtmlEditor();
				editor.ButtonMode = ButtonMode.ThreeStateImage;
				editor.BackColor = Color.FromArgb(0x12, 0x34, 0x56);
				editor.TopMargin = 7;
				editor.Font.Bold = true;
				editor.ButtonStyle.MouseOverBackColor = Color.Red;
				editor.TabStrip.HighlightBackColor = Color.Blue;
				editor.SaveSkin(dir, "mine", "mine.gif");

				var loaded = new WebHtmlEditor();
				// The saved skin is read back from "mine.xml" in the same folder.
				loaded.LoadSkin(Path.Combine(dir, "mine.xml"));

				Assert.Equal(ButtonMode.ThreeStateImage, loaded.ButtonMode);
				// Colours are compared by ARGB because Color equality also compares names, and a
				// colour read back may lose its name.
				Assert.Equal(editor.BackColor.ToArgb(), loaded.BackColor.ToArgb());
				Assert.Equal(7, loaded.TopMargin);
				Assert.True(loaded.Font.Bold);
				Assert.Equal(Color.Red.ToArgb(), loaded.ButtonStyle.MouseOverBackColor.ToArgb());
				Assert.Equal(Color.Blue.ToArgb(), loaded.TabStrip.HighlightBackColor.ToArgb());
				Assert.Equal(editor.ImageDirectory, loaded.ImageDirectory);
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void Localization_ReadsStringsFromBuiltInLanguageAndFromFile()
		{
			var editor = new WebHtmlEditor { ID = "ed", ButtonMode = ButtonMode.HTML };
			// In HTML button mode the buttons render as inputs whose value is the localized text,
			// so the strings can be matched directly.
			Assert.Contains("value=\"Bold\"", Render(editor));

			string file = Path.GetTempFileName();
			try
			{
				File.WriteAllText(file, "<root><data name=\"BoldTooltip\">Gras</data></root>");
				var custom = new WebHtmlEditor { ID = "ed", ButtonMode = ButtonMode.HTML, LocalizationFile = file };
				string html = Render(custom);
				Assert.Contains("value=\"Gras\"", html);
				Assert.DoesNotContain("value=\"Italic\"", html);   // keys missing from the file read as empty
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void ToolbarDropDown_ViewStateEntry_RestoresItsDropDownSize()
		{
			var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			var dropDown = new ToolbarDropDown { DropDownHeight = System.Web.UI.WebControls.Unit.Pixel(150), DropDownWidth = System.Web.UI.WebControls.Unit.Percentage(50) };
			// Both view-state methods are non-public, so they are reached by reflection. The saved
			// entry is one string whose fields the load method takes split on '\x04'.
			string entry = (string)typeof(ToolbarDropDown).GetMethod("SaveItemViewState", flags).Invoke(dropDown, new object[] { "i", 0 });

			var loaded = new ToolbarDropDown();
			typeof(ToolbarDropDown).GetMethod("LoadItemViewState", flags).Invoke(loaded, new object[] { entry.Split('\x04') });

			Assert.Equal(System.Web.UI.WebControls.Unit.Pixel(150), loaded.DropDownHeight);
			Assert.Equal(System.Web.UI.WebControls.Unit.Percentage(50), loaded.DropDownWidth);
		}
	}
}
