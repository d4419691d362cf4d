using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Xunit;

namespace AppStylist.Tests
{
	// The AppStylist answers the new-style-set question (UseThemesDialog, or the remembered answer)
	// through NewStyleSetCreated's UseThemes.
	public class NewStyleSetThemesTests
	{
		[Fact]
		public void AnswerNoToThemesTurnsThemesOffForTheNewStyleSetOnly()
		{
			using (var support = new AppStylistSupport())
			{
				bool useThemes = false;
				// The handler answers the question for each style set as it is created.
				support.NewStyleSetCreated += (s, e) => e.UseThemes = useThemes;

				support.NewStyleLibrary();
				StyleSet first = support.StyleLibrary.StyleSets[0];
				Assert.Equal(DefaultableBoolean.False, first.UseOsThemes);

				useThemes = true;
				support.NewStyleLibrary();
				// True leaves UseOsThemes at Default rather than True; only a no is written into
				// the style set.
				Assert.Equal(DefaultableBoolean.Default, support.StyleLibrary.StyleSets[0].UseOsThemes);
			}
		}
	}
}
