using Infragistics.Shared;
using System.Drawing;

namespace Infragistics.Win.Printing
{
    /// <summary>
    /// Summary description for UltraPreviewPageInfo.
    /// </summary>
    public class UltraPreviewPageInfo
        : SubObjectBase
    {
        #region Private Members

        /// <summary>
        /// The image and the physical size stay unset until InitializePreviewPageInfo is called
        /// after the page is created.
        /// </summary>
        private Image image;
        private int pageNumber;
        private Size physicalSize;
        /// <summary>
        /// The margin bounds are fixed when the page is constructed and cannot change afterwards.
        /// </summary>
        private readonly Rectangle marginBounds;

        #endregion //Private Members

        #region Constructor

        /// <summary>
        /// This is internal, so pages are only created through the collection's Add method.
        /// </summary>
        internal UltraPreviewPageInfo(int pageNumber, Rectangle marginBounds)
        {
            this.pageNumber = pageNumber;
            this.marginBounds = marginBounds;
        }

        #endregion //Constructor

        #region Public Properties

        #region Image

        /// <summary>
        /// Returns the Image associated with the given page
        /// </summary>
        public Image Image
        {
            // This is null until the page is initialized, and it is null again after the page is
            // disposed.
            get { return this.image; }
        }

        #endregion //Image

        #region PhysicalSize

        /// <summary>
        /// Returns the physical size of the page in hundredths of an inch.
        /// </summary>
        public Size PhysicalSize
        {
            // This is an empty size until the page is initialized.
            get { return this.physicalSize; }
        }

        #endregion //PhysicalSize

        #region MarginBounds

        /// <summary>
        /// Returns the rect inside the page margins in hundredths of an inch.
        /// </summary>
        public Rectangle MarginBounds
        {
            get { return this.marginBounds; }
        }
        #endregion //MarginBounds

        #region PageNumber

        /// <summary>
        /// Returns the one-based page number for the page given.
        /// </summary>
        public int PageNumber
        {
            get { return pageNumber; }
        }
        #endregion //PageNumber

        #endregion //Public Properties

        #region Internal Methods

        /// <summary>
        /// This replaces any earlier image reference without disposing it. Only OnDispose disposes
        /// the image that is held at that time.
        /// </summary>
        internal void InitializePreviewPageInfo(Image image, Size physicalSize)
        {
            this.image = image;
            this.physicalSize = physicalSize;
        }

        #endregion //Internal Methods
      
        #region Base Class Overrides
        
        #region OnDispose
		
		/// <summary>
		/// Called when the object is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			// The page owns its image, so disposing the page disposes the image. Callers must not
			// keep using the Image after the page has been disposed.
			if (this.image != null)
			{
				this.image.Dispose();
				this.image = null;
			}

			base.OnDispose();
		}
		#endregion 
        
        #endregion //Base Class Overrides
    }
}
