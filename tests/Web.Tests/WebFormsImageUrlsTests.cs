using System.Web.UI;
using Infragistics.WebUI.UltraWebGrid;
using Xunit;

namespace Web.Tests
{
	public class WebFormsImageUrlsTests
	{
		[Fact]
		public void ResolvedUrls_UseSetImageInDirectoryOrFallBackToDefault()
		{
			var urls = new ImageUrls();
			urls.ImageDirectory = "/images/";
			urls.ExpandImage = "plus.gif";
			urls.CollapseImage = "/abs/minus.gif";

			// A relative name is prefixed with ImageDirectory, and one starting with '/' is used
			// as is. An unset image resolves to the default file in the directory while the
			// property itself stays "".
			Assert.Equal("/images/plus.gif", Resolved(urls, "ExpandImageResolved"));
			Assert.Equal("/abs/minus.gif", Resolved(urls, "CollapseImageResolved"));
			Assert.Equal("/images/ig_tblSortAsc.gif", Resolved(urls, "SortAscendingResolved"));
			Assert.Equal("", urls.SortAscending);
		}

		[Fact]
		public void ViewState_KeepsChangedValuesAcrossPostback()
		{
			var before = new ImageUrls();
			((IStateManager)before).TrackViewState();
			before.ExpandImage = "open.gif";
			before.ImageDirectory = "img";
			var w = new System.IO.StringWriter();
			// Round-trips the state through LosFormatter, the same serializer a page uses for view
			// state.
			new LosFormatter().Serialize(w, ((IStateManager)before).SaveViewState());
			string saved = w.ToString();

			var after = new ImageUrls();
			((IStateManager)after).TrackViewState();
			((IStateManager)after).LoadViewState(new LosFormatter().Deserialize(saved));
			Assert.Equal("open.gif", after.ExpandImage);
			// "img" has no trailing slash, yet the resolved URL still gets one between directory
			// and file.
			Assert.Equal("img/open.gif", Resolved(after, "ExpandImageResolved"));
		}

		private static string Resolved(ImageUrls urls, string name)
		{
			return (string)typeof(ImageUrls).GetProperty(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(urls, null);
		}
	}
}
