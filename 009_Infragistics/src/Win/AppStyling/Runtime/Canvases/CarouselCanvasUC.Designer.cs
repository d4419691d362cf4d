namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
    [System.ComponentModel.ToolboxItem(false)]
    public class CarouselCanvasUC : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;

        private Infragistics.Win.UltraWinCarousel.UltraCarousel ultraCarousel1;

        public CarouselCanvasUC()
        {
            this.InitializeComponent();
            this.LocalizeStrings();
        }

        #region Private Methods
        private void InitializeDefaults()
        {
            for (int i = 0; i < 30; i++)
            {
                ultraCarousel1.Items.Add(null, Infragistics.Shared.SR.GetString("Canvases_Carousel_Item_Text", i.ToString()));
            }

            this.ResetCanvas(false);
        }
        private void LocalizeStrings()
        {
        }
        #endregion

        #region Implementation Methods
        internal void ResetCanvas(bool updateOptions = true)
        {
            this.SetFadeItems(true, updateOptions);
            this.SetItemSize(64, updateOptions);
            this.SetItemSlots(5, updateOptions);
            this.SetScaleItems(true, updateOptions);
            this.SetScrollButtons(Infragistics.Win.UltraWinCarousel.CarouselScrollButtonTypes.NextAndPrevious, updateOptions);
            this.SetScrollButtonsAlignment(System.Drawing.ContentAlignment.BottomRight, updateOptions);
            this.SetScrollingOrientation(System.Windows.Forms.Orientation.Horizontal, updateOptions);
            this.SetSelectionType(Infragistics.Win.UltraWinCarousel.SelectionType.SingleOrNone, updateOptions);
        }

        internal void SetFadeItems(bool fadeItems, bool updateOptions = true)
        {
            if (fadeItems)
            {
                this.ultraCarousel1.Path.OpacityStops.Clear();
                this.ultraCarousel1.Path.OpacityStops.Add(0, 0.3f);
                this.ultraCarousel1.Path.OpacityStops.Add(.5f, 1);
                this.ultraCarousel1.Path.OpacityStops.Add(1, 0.3f);
            }
            else
            {
                this.ultraCarousel1.Path.ResetOpacityStops();
            }

            if (updateOptions)
                CanvasBase.CanvasOptions.Carousel_FadeItems = fadeItems;
        }

        internal void SetItemSize(int itemExtent, bool updateOptions = true)
        {
            this.ultraCarousel1.ItemSize = new System.Drawing.Size(itemExtent, itemExtent);

            if (updateOptions)
                CanvasBase.CanvasOptions.Carousel_ItemSize = itemExtent;
        }

        internal void SetItemSlots(int itemSlots, bool updateOptions = true)
        {
            this.ultraCarousel1.Path.ItemSlots = itemSlots;

            if (updateOptions)
                CanvasBase.CanvasOptions.Carousel_ItemSlots = itemSlots;
        }

        internal void SetScaleItems(bool scaleItems, bool updateOptions = true)
        {
            if (scaleItems)
            {
                this.ultraCarousel1.Path.ScalingStops.Clear();
                this.ultraCarousel1.Path.ScalingStops.Add(0, 0.3f);
                this.ultraCarousel1.Path.ScalingStops.Add(.5f, 1);
                this.ultraCarousel1.Path.ScalingStops.Add(1, 0.3f);
            }
            else
            {
                this.ultraCarousel1.Path.ResetScalingStops();
            }

            if (updateOptions)
                CanvasBase.CanvasOptions.Carousel_ScaleItems = scaleItems;
        }

        internal void SetScrollButtons(Infragistics.Win.UltraWinCarousel.CarouselScrollButtonTypes scrollButtonTypes, bool updateOptions = true)
        {
            this.ultraCarousel1.ScrollButtons = scrollButtonTypes;

            if (updateOptions)
                CanvasBase.CanvasOptions.Carousel_ScrollButtons = scrollButtonTypes;
        }

        internal void SetScrollButtonsAlignment(System.Drawing.ContentAlignment contentAlignment, bool updateOptions = true)
        {
            this.ultraCarousel1.ScrollButtonsAlignment = contentAlignment;

            if (updateOptions)
                CanvasBase.CanvasOptions.Carousel_ScrollButtonsAlignment = contentAlignment;
        }

        internal void SetScrollingOrientation(System.Windows.Forms.Orientation orientation, bool updateOptions = true)
        {
            this.ultraCarousel1.ScrollingOrientation = orientation;

            if (updateOptions)
                CanvasBase.CanvasOptions.Carousel_ScrollingOrientation = orientation;
        }

        internal void SetSelectionType(Infragistics.Win.UltraWinCarousel.SelectionType selectionType, bool updateOptions = true)
        {
            this.ultraCarousel1.SelectionType = selectionType;

            if (updateOptions)
                CanvasBase.CanvasOptions.Carousel_SelectionType = selectionType;
        }
        #endregion


        #region Base Class Method Overrides

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            this.InitializeDefaults();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code


        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CarouselCanvasUC));
            this.ultraCarousel1 = new Infragistics.Win.UltraWinCarousel.UltraCarousel();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCarousel1)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraCarousel1
            // 
            this.ultraCarousel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraCarousel1.Location = new System.Drawing.Point(14, 14);
            this.ultraCarousel1.Name = "ultraCarousel1";
            this.ultraCarousel1.Path.Name = "Elliptical";
            this.ultraCarousel1.Path.PathData.Points = new System.Drawing.PointF[] {
        ((System.Drawing.PointF)(resources.GetObject("resource.Points"))),
        ((System.Drawing.PointF)(resources.GetObject("resource.Points1"))),
        ((System.Drawing.PointF)(resources.GetObject("resource.Points2"))),
        ((System.Drawing.PointF)(resources.GetObject("resource.Points3"))),
        ((System.Drawing.PointF)(resources.GetObject("resource.Points4"))),
        ((System.Drawing.PointF)(resources.GetObject("resource.Points5"))),
        ((System.Drawing.PointF)(resources.GetObject("resource.Points6"))),
        ((System.Drawing.PointF)(resources.GetObject("resource.Points7"))),
        ((System.Drawing.PointF)(resources.GetObject("resource.Points8"))),
        ((System.Drawing.PointF)(resources.GetObject("resource.Points9"))),
        ((System.Drawing.PointF)(resources.GetObject("resource.Points10"))),
        ((System.Drawing.PointF)(resources.GetObject("resource.Points11"))),
        ((System.Drawing.PointF)(resources.GetObject("resource.Points12")))};
            this.ultraCarousel1.Path.PathData.Types = new byte[] {
        ((byte)(0)),
        ((byte)(3)),
        ((byte)(3)),
        ((byte)(3)),
        ((byte)(3)),
        ((byte)(3)),
        ((byte)(3)),
        ((byte)(3)),
        ((byte)(3)),
        ((byte)(3)),
        ((byte)(3)),
        ((byte)(3)),
        ((byte)(131))};
            this.ultraCarousel1.Size = new System.Drawing.Size(462, 295);
            this.ultraCarousel1.TabIndex = 0;
            this.ultraCarousel1.Text = "ultraCarousel1";
            // 
            // CarouselCanvasUC
            // 
            this.Controls.Add(this.ultraCarousel1);
            this.Name = "CarouselCanvasUC";
            this.Size = new System.Drawing.Size(495, 327);
            ((System.ComponentModel.ISupportInitialize)(this.ultraCarousel1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
