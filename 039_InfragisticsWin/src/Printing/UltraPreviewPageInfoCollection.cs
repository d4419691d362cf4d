using System;
using System.Collections.Generic;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using System.Drawing;
using System.Collections;
using Infragistics.Win.Misc;

namespace Infragistics.Win.Printing
{
    /// <summary>
    /// A collection of <see cref="UltraPreviewPageInfo"/> objects. 
    /// </summary>
    public class UltraPreviewPageInfoCollection
        : SubObjectsCollectionBase
        , IEnumerable
    {
        #region Private Variables
        /// <summary>
        /// Both flags start out true and are only lowered by CheckForEqualPageSize. Until that
        /// check runs they may not describe the pages that were added.
        /// </summary>
        private bool allPagesHaveSameSize = true;
        private bool allPagesHaveSameMargins = true;
        #endregion //End Private Variables

        #region Constructor

        internal UltraPreviewPageInfoCollection()
        {
        }

        #endregion //Constructor

        #region Public Properties

        /// <summary>
        /// Returns a <see cref="UltraPreviewPageInfo"/> object at the specified index.
        /// </summary>
        /// <param name="index">The page number index</param>
        /// <returns>UltraPreviewPageInfo for the sepcified index</returns>
        public UltraPreviewPageInfo this[int index]
        {
            // The "as" cast returns null, rather than throwing, when the item is not a page info.
            get { return this.GetItem(index) as UltraPreviewPageInfo; }
        }

        #endregion //End Public Properties

        #region Internal Properties

        internal bool AllPagesHaveSameSize
        {
            get { return this.allPagesHaveSameSize; }
        }

        internal bool AllPagesHaveSameMargins
        {
            get { return this.allPagesHaveSameMargins; }
        }
        #endregion //End Internal Properties

        #region Internal Methods

        /// <summary>
        /// The page is appended in call order. Callers are expected to add pages in page order,
        /// because index 0 serves as the reference in the size check.
        /// </summary>
        internal UltraPreviewPageInfo Add(int pageNumber, Rectangle marginBounds)
        {
            UltraPreviewPageInfo pageInfo = new UltraPreviewPageInfo(pageNumber, marginBounds);

            // InternalAdd is used because the collection reports itself as read-only to outside
            // callers.
            this.InternalAdd(pageInfo);

            return pageInfo;
        }

        internal void CheckForEqualPageSize()
        {
            // Since we can't guaranteed that the pages printed already are all the same size, and we can't figure this value as we
            // print the document, we have to check after the document has been printed, which is what we are doing here.
            this.allPagesHaveSameSize = true;
            // Both flags are reset so that the result reflects only the pages present now. With
            // zero or one page, both stay true.
            this.allPagesHaveSameMargins = true;

            if (this.Count > 1)
            {
                // Every page is compared against the first page. For example, sizes of 850x1100,
                // 850x1100 and 1100x850 clear allPagesHaveSameSize at index 2.
                Size firstSize = this[0].PhysicalSize;
                Rectangle firstMargins = this[0].MarginBounds;

                for ( int i = 1; i < this.Count; i++)
                {
                    // Once a flag is false it is not tested again. Only the other comparison keeps
                    // running.
                    if (this.allPagesHaveSameSize == true && firstSize != this[i].PhysicalSize)
                    {
                        this.allPagesHaveSameSize = false;
                    }

                    if (this.allPagesHaveSameMargins == true && firstMargins != this[i].MarginBounds)
                    {
                        this.allPagesHaveSameMargins = false;
                    }

                    // The loop stops early once both flags are false, because no later page can
                    // change either result.
                    if (this.allPagesHaveSameSize == false && this.allPagesHaveSameMargins == false)
                    {
                        return;
                    }
                }
            }
        }
        #endregion //End Internal Methods

        #region Base Class Overrides

        #region CreateArray
        /// <summary>
        /// Returns a new array of <see cref="UltraPreviewPageInfo"/>.
        /// </summary>
        /// <remarks>This method is called by the Array property, which is used to get the contents as an array.</remarks>
        /// <returns>A new array of UltraPreviewPageInfo.</returns>
        protected override object[] CreateArray()
        {
            // A typed array is returned so that the Array contents can be cast to
            // UltraPreviewPageInfo[].
            object[] array = new UltraPreviewPageInfo[this.Count];
            return array;
        }
        #endregion //End CreateArray	
		
        #region All
        /// <summary>
        /// Returns an unordered array of all <see cref="UltraPreviewPageInfo"/>.
        /// </summary>
        public override object[] All
        {
            get { return base.All; }
            // Replacing the contents from outside is not supported. Pages are only added
            // internally.
            set { throw new NotSupportedException(); }
        }
        #endregion //End All

        #region InitialCapacity
        /// <summary>
        /// Initial capacity of the underlying array.
        /// </summary>
        /// <remarks>This property is used when creating to set the initial capacity.</remarks>
        protected override int InitialCapacity
        {
            // The initial capacity of 50 avoids early regrowth for documents with many pages.
            get { return 50; }
        }
        #endregion //InitialCapacity

        #region IsReadOnly

        /// <summary>
        /// Indicates whether the current value is read-only.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                // The collection is always read-only to callers. Changes only happen through the
                // internal Add method.
                return true;
            }
        }
        #endregion //End IsReadOnly

        #region OnDispose
        
        /// <summary>
        /// Called when the collection is disposed.
        /// </summary>
        protected override void OnDispose()
        {
            // The items are disposed before the base class, so each page's image is released along
            // with the collection.
            this.DisposeCollectionItems();

            base.OnDispose();
        }
		#endregion //End OnDispose

        #region Implicit Structures---GetEnumerator ()

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The typed enumerator gives foreach access to UltraPreviewPageInfo items.
            return new UltraPreviewPageInfoCollectionEnumerator( this );
        }

        #region UltraPreviewPageInfoCollectionEnumerator
        /// <summary>
        /// Type safe enumerator for <see cref="UltraPreviewPageInfo"/> collection.
        /// </summary>
        public class UltraPreviewPageInfoCollectionEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
        {
            private UltraPreviewPageInfoCollection collection;

            /// <summary>
            /// Initializes a new <see cref="UltraPreviewPageInfoCollectionEnumerator"/>
            /// </summary>
            /// <param name="collection">The collection.</param>
            public UltraPreviewPageInfoCollectionEnumerator(UltraPreviewPageInfoCollection collection)
                : base(collection)
            {
                // This reference is kept alongside the base class state, which also holds the
                // collection.
                this.collection = collection;
            }

            /// <summary>
            /// Gets the current element in the collection.
            /// </summary>
            public UltraPreviewPageInfo Current
            {
                // The "as" cast returns null, rather than throwing, for items of any other type.
                get { return ((System.Collections.IEnumerator)this).Current as UltraPreviewPageInfo; }
            }
        }
        #endregion // UltraPreviewPageInfoCollectionEnumerator Class
        #endregion // Implicit Structures---GetEnumerator ()

        #endregion //Base Class Overrides
    }
}
