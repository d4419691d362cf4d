using Infragistics.Shared;
using Xunit;

namespace Win.Tests
{
	public class SharedStringsTests
	{
		[Fact]
		public void SrFormatsResourceTextAndCustomizedStringsTakePrecedence()
		{
			// The argument fills the resource text's {0} placeholder.
			Assert.Equal("About Grid", SR.GetString("AboutDialogDialogTitle", "Grid"));
			// An unknown key gives an empty string rather than throwing.
			Assert.Equal(string.Empty, SR.GetString("NoSuchKey_Anywhere"));

			try
			{
				// The customizer is shared global state, so the finally block resets the string
				// for other tests.
				global::ResourceCustomizerLocator.Customizer.SetCustomizedString("AboutDialogStatusHeader", "State of {0}:");
				Assert.Equal("State of Grid:", SR.GetString("AboutDialogStatusHeader", "Grid"));
				// GetUncustomizedString ignores the customized text.
				Assert.Equal("Status:", SR.GetUncustomizedString("AboutDialogStatusHeader"));
			}
			finally
			{
				global::ResourceCustomizerLocator.Customizer.ResetCustomizedString("AboutDialogStatusHeader");
			}
			Assert.Equal("Status:", SR.GetString("AboutDialogStatusHeader"));
			// LocalizedDescriptionAttribute reads its description from the same resource text.
			Assert.Equal("Version:", new LocalizedDescriptionAttribute("AboutDialogVersionHeader").Description);
		}
	}
}
