using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
	/// <summary>
	/// The carousel canvas: its CarouselCanvasUC in pnlMain, and the carousel options as its options control.
	/// </summary>
	public class CarouselCanvas : CanvasBase
	{
		private CarouselCanvasUC carouselUC;
		private CarouselOptionsUC carouselOptions;

		public CarouselCanvas()
		{
			this.Text = SR.GetString( "Canvases_Carousel_Title" );
			this.Name = "CarouselCanvas";
		}

		public override bool LoadUserControls()
		{
			if ( !base.LoadUserControls() )
				return false;

			if ( this.carouselUC == null )
			{
				this.carouselUC = new CarouselCanvasUC();
				this.pnlMain.Controls.Add( this.carouselUC );
				this.carouselUC.Dock = DockStyle.Fill;
			}

			if ( this.carouselOptions == null )
			{
				this.carouselOptions = new CarouselOptionsUC();
				this.carouselOptions.CarouselCanvasUC = this.carouselUC;
				this.OptionsControl = this.carouselOptions;
			}

			return true;
		}
	}
}
