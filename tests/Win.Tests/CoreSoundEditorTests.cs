using System.Windows.Forms;
using Infragistics.Win.Misc.Design;
using Xunit;

namespace Win.Tests
{
	public class CoreSoundEditorTests
	{
		[Fact]
		public void SoundEditorOpensWithTheInitialFileAndReturnsIt()
		{
			using (var editor = new SoundEditor(@"/tmp/ding.wav"))
			{
				editor.Show();
				// Processes the show messages before Visible and Value are checked.
				Application.DoEvents();

				Assert.True(editor.Visible);
				Assert.Equal(@"/tmp/ding.wav", editor.Value);
				editor.Close();
			}
		}
	}
}
