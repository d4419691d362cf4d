using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Shared.Serialization;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public partial class PopupGalleryTool : PopupMenuTool, System.Runtime.Serialization.ISerializable, IPopupGalleryToolDesignerInfo
    {
        #region GroupFilterReferenceConverter

        /// <summary>
        /// Converts <see cref="GalleryToolItemGroupFilter"/> references to and from other representations.
        /// </summary>
        public partial class GroupFilterReferenceConverter : System.ComponentModel.TypeConverter
        {
            private partial class GroupFilterComparer : IComparer<GalleryToolItemGroupFilter>
            {
#pragma warning disable 1572,1573
	/// <summary>
	/// Performs a case sensitive, culture insensitive compare between two GalleryToolItemGroupFilter instances based on their string representations.
	/// </summary>
	/// <param name="first">The first item for comparison</param>
	/// <param name="second">The second item for comparison</param>
	/// <returns>The relative comparision value</returns>
#pragma warning restore 1572,1573

                public int Compare(GalleryToolItemGroupFilter first, GalleryToolItemGroupFilter second)
                {
                    // Both filters go through the owning converter, so they are ordered by the
                    // same text the converter produces for display.
                    string firstText = this.converter.ConvertToString(first);
                    string secondText = this.converter.ConvertToString(second);

                    // Invariant culture keeps the order the same whatever the current UI culture
                    // is, and case is significant. The comparison is linguistic, not ordinal. A
                    // null string sorts before any non-null one.
                    return string.Compare(firstText, secondText, false, CultureInfo.InvariantCulture);
                }
            }

        }
        #endregion // GroupFilterReferenceConverter

        #region GalleryPreviewAccessibleObject class

        /// <summary>
        /// Exposes the gallery's preview area to accessibility clients as a list whose children are
        /// the item accessible objects.
        /// </summary>
        internal class GalleryPreviewAccessibleObject : ToolBase.ToolAccessibleObject
        {
            PopupGalleryTool galleryInstance;

            public GalleryPreviewAccessibleObject( PopupGalleryTool galleryInstance )
                : base( galleryInstance )
            {
                this.galleryInstance = galleryInstance;
            }

            #region AccessibleObject abstract method overrides

            /// <summary>
            /// A negative index, or one at or beyond the preview item count, yields null rather
            /// than throwing.
            /// </summary>
            public override AccessibleObject GetChild(int index)
            {
                if ( index < 0 )
                {
                    return null;
                }

                // Children are indexed by their position in the preview items.
                if ( index < this.galleryInstance.PreviewInfo.Items.Count )
                {
                    GalleryToolItem item = this.galleryInstance.PreviewInfo.Items[index];

                    return this.GetAccessibleObjectForItem(item);
                }

                index -= this.galleryInstance.Items.Count;

                return null;

            }

            public override int GetChildCount()
            {
                int numberOfItems = 0;

                // Only the items of the visible groups are counted
                foreach (GalleryToolItemGroup group in this.galleryInstance.GetAllVisibleGroups() )
                {
                    numberOfItems += group.Items.Count;
                }

				return Math.Min( numberOfItems, this.galleryInstance.PreviewInfo.Items.Count );
            }

            /// <summary>
            /// Focus follows the gallery's active item. With no active item there is no focused
            /// child.
            /// </summary>
            public override AccessibleObject GetFocused()
            {
                if (this.galleryInstance.ActiveItem != null)
                {
                    return this.GetAccessibleObjectForItem(this.galleryInstance.ActiveItem);
                }

                return null;
            }

            /// <summary>
            /// Selection is reported as the focused item, so the two never differ.
            /// </summary>
            public override AccessibleObject GetSelected()
            {
                return this.GetFocused();
            }

            public override AccessibleRole Role
            {
                get
                {
                    return AccessibleRole.List;
                }
            }

            #endregion
            #region Methods

            /// <summary>
            /// A null item yields null, which lets callers pass an absent active item straight
            /// through.
            /// </summary>
            private AccessibleObject GetAccessibleObjectForItem(GalleryToolItem item)
            {
                if (item == null)
                {
                    return null;
                }

                // Requests the object for the preview area, so it is distinct from the object for
                // the same item in other gallery areas.
                return item.AccessibleObjects.GetAccessibleObject(
                    this.galleryInstance,
                    null,
                    GalleryArea.Preview);
            }

            #endregion
        }

        #endregion GalleryPreviewAccessibleObject class

        #region GalleryPreviewToolSizeInfo

        /// <summary>
        /// Contains information about the layout of the galery items.
        /// </summary>
        protected internal class GalleryPreviewToolSizeInfo : ToolBase.RibbonToolSizeInfo
        {
            /// <summary>
            /// Set once in the constructor and never changed afterwards, which keeps the hash code
            /// stable.
            /// </summary>
            private int previewColumns;


			/// <summary>
			/// Initializes a new <b>GalleryPreviewToolSizeInfo</b> instance.
			/// </summary>
			/// <param name="previewColumns">The number of columns for the preview area.</param>
			internal GalleryPreviewToolSizeInfo(int previewColumns)
                : base(RibbonToolSize.Large)
            {
                // Zero or negative column counts are rejected, so PreviewColumns is always at
                // least 1.
                if (previewColumns < 1)
                    throw new ArgumentOutOfRangeException();

                this.previewColumns = previewColumns;
            }


			/// <summary>
			/// Returns the number of columns in the preview area.
			/// </summary>
			public int PreviewColumns
			{
				get { return previewColumns; }
			}


			/// <summary>
			/// Returns true if the specified object is an instance equal to this one.
			/// </summary>
			public override bool Equals(object obj)
            {
                // A reference match returns early without a type test.
                if (obj == this)
                    return true;

                GalleryPreviewToolSizeInfo other = obj as GalleryPreviewToolSizeInfo;

                // Only the column count takes part in equality, so two instances with the same
                // count are equal. The fixed Large size from the base is not compared.
                return other != null
                       && other.previewColumns == previewColumns;
            }

            /// <summary>
            /// Returns the hash code for this instance.
            /// </summary>
            public override int GetHashCode()
            {
                // The hash is the column count itself, which keeps it consistent with Equals.
                return this.previewColumns;
            }
        }

        #endregion GalleryPreviewToolSizeInfo
    }
}
