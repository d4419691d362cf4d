using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling.Runtime.Canvases;
using Infragistics.Win.UltraWinCarousel;
using Infragistics.Win.UltraWinEditors;
using Xunit;

namespace AppStylist.Tests
{
	// The carousel canvas opened as the dialog opens it, its options control changing its carousel.
	public class CarouselCanvasOptionsTests
	{
		static string[] ShownItems(UltraCarousel carousel)
		{
			carousel.UIElement.VerifyChildElements(true);
			return carousel.UIElement.ChildElements.Cast<UIElement>()
				.Select(e => e.GetContext(typeof(CarouselItem), false) as CarouselItem)
				.Where(i => i != null).Select(i => i.Text).ToArray();
		}

		[Fact]
		public void CarouselOptionsItemSlotsAndScrollingOrientationShowOnTheCanvasCarousel()
		{
			Rectangle screen = Screen.PrimaryScreen.Bounds;
			Cursor.Position = new Point(screen.Right - 1, screen.Bottom - 1);
			// The options as the dialog gives them to its canvases: loaded, here with their defaults.
			var loaded = new Infragistics.Win.AppStylistOptions();
			loaded.Load();
			CanvasBase.CanvasOptions = loaded;
			using (var canvas = new CarouselCanvas())
			{
				canvas.CanLoadUserControlsOverride = true;
				canvas.Show();
				Assert.True(canvas.LoadUserControls());
				Application.DoEvents();
				var options = (CarouselOptionsUC)canvas.OptionsControl;
				UltraCarousel carousel = (UltraCarousel)canvas.Controls.Find("ultraCarousel1", true).Single();

				// The sample items, the options' seven slots of them on the elliptical path, all scroll buttons.
				Assert.Equal(30, carousel.Items.Count);
				Assert.Equal(13, carousel.Path.PathData.Points.Length);
				Assert.Equal(7, ShownItems(carousel).Length);
				Assert.Equal(CarouselScrollButtonTypes.NextAndPrevious | CarouselScrollButtonTypes.FirstLast, carousel.ScrollButtons);

				((UltraTrackBar)options.Controls.Find("tbItemSlots", true).Single()).Value = 9;
				Assert.Equal(Enumerable.Range(0, 9).Select(i => "Item " + i).OrderBy(t => t), ShownItems(carousel).OrderBy(t => t));

				((UltraOptionSet)options.Controls.Find("optScrollingOrientation", true).Single()).CheckedIndex = 1;
				Assert.Equal(Orientation.Vertical, carousel.ScrollingOrientation);
			}
		}
	}
}
