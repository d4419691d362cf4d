/*
 * Wraps a PreviewPrintController that is created fresh for each print job and forwards every print
 * callback to it. As each page starts, it records the page number and margin bounds in
 * UltraPreviewPageInfoCollection and captures the DPI of the page graphics. At the end of the job,
 * the inner controller's preview images are copied into those entries by position.
 * MaximumPageNumber can cut a job short by clearing HasMorePages. OnStartPrint must run first,
 * because the page and end callbacks do nothing while the inner controller is null.
 */
namespace Infragistics.Win.Printing
{
    using System.Drawing.Printing;


    internal class UltraPrintPreviewController : PrintController
    {
        #region Private Vars
        /// <summary>
        /// Null outside a print job; OnEndPrint clears it, so any page callback that arrives before
        /// the next OnStartPrint returns early.
        /// </summary>
        private PreviewPrintController printController;
        private bool useAntiAlias;

        private UltraPreviewPageInfoCollection list;
        private int pageNumber;
        /// <summary>
        /// Zero or less means no page limit.
        /// </summary>
        private int maximumPageNumber;
        /// <summary>
        /// Stays Empty until a page yields a Graphics, and then holds the DPI of the most recent
        /// page.
        /// </summary>
        private System.Drawing.PointF dpi;
        #endregion //Private Vars

        #region Constructor
        public UltraPrintPreviewController()
        {
        }
        #endregion // Constructor

        #region PublicProperties

        public bool UseAntiAlias
        {
            get
            {
                return this.useAntiAlias;
            }
            set
            {
                this.useAntiAlias = value;
            }
        }

        public UltraPreviewPageInfoCollection PreviewPages
        {
            get
            {
                if (this.list == null)
                {
                    this.list = new UltraPreviewPageInfoCollection();
                }
                return this.list;
            }
        }

        public int MaximumPageNumber
        {
            get
            {
                return this.maximumPageNumber;
            }
            set
            {
                this.maximumPageNumber = value;
            }
        }

        public System.Drawing.PointF Dpi
        {
            get
            {
                return dpi;
            }
        }

        #endregion PublicProperties

        #region Private methods

        /// <summary>
        /// Matches entries by index: image i goes to recorded page i, so the collection must hold
        /// at least as many entries as there are images.
        /// </summary>
        private void SynchronizeLists(PreviewPageInfo[] pageInfo)
        {
            for (int i = 0; i < pageInfo.Length; i++)
                this.list[i].InitializePreviewPageInfo(pageInfo[i].Image, pageInfo[i].PhysicalSize);

            // calculate any missing physical page sizes
            this.list.CheckForEqualPageSize();
        }
        #endregion

        #region Overridden Properties
        public override bool IsPreview
        {
            get { return true; }
        }
        #endregion Overridden Properties

        #region Overridden Methods

        #region OnStartPrint
        public override void OnStartPrint(PrintDocument document, PrintEventArgs e)
        {
            // Everything is reset here so that a second print run does not carry pages, numbering
            // or DPI over from the previous run.
            this.printController = new PreviewPrintController();
            this.list = new UltraPreviewPageInfoCollection();
            this.pageNumber = 0;
            this.dpi = System.Drawing.PointF.Empty;

            base.OnStartPrint(document, e);
            printController.OnStartPrint(document,e);
        }
        #endregion OnStartPrint

        #region OnStartPage
        public override System.Drawing.Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
        {
            // Without a started job there is no Graphics to hand out, so null is returned.
            if (this.printController == null)
                return null;

            // The increment happens before the Add, so page numbers start at 1.
            this.pageNumber++;

            // save the size of the page being printed
            this.list.Add(pageNumber, e.MarginBounds);

            // The anti-alias setting is copied on every page, so a change made between pages
            // applies to the next one.
            this.printController.UseAntiAlias = this.useAntiAlias;
            System.Drawing.Graphics g = printController.OnStartPage(document, e);
            if (g != null)
            {
                this.dpi = new System.Drawing.PointF(g.DpiX, g.DpiY);
            }

            return g;
        }
        #endregion OnStartPage

        #region OnEndPage
        public override void OnEndPage(PrintDocument document, PrintPageEventArgs e)
        {
            if (this.printController == null)
                return;

            printController.OnEndPage(document, e);
          
            // Example: with MaximumPageNumber 3, the third OnEndPage sees pageNumber 3 >= 3 and
            // stops the job, even if the document still has pages.
            if (this.maximumPageNumber > 0 &&
                 pageNumber >= this.maximumPageNumber)
            {
                e.HasMorePages = false;
            }
        }
        #endregion OnEndPage
		
        #region OnEndPrint
        public override void OnEndPrint(PrintDocument document, PrintEventArgs e)
        {
            if (this.printController == null)
                return;

            printController.OnEndPrint(document, e);
       
            // synchronize the size of the page images with the size of the page
            this.SynchronizeLists(this.printController.GetPreviewPageInfo());

            this.printController = null;
        }
        #endregion OnEndPrint
        #endregion  Overridden Methods
    }
}
