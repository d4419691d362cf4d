/*
 * Exposes the grid's configurable image URLs as designer-visible string properties, while storage,
 * URL resolution and view-state work are handed to the ImageUrlsEx instance held in innerImpl.
 * Each public property reads or writes the Url of a matching image object on innerImpl. Each
 * internal ...Resolved property passes that URL, together with a built-in file name, to
 * LocalImgPath to get the path used when rendering. Reset, Clone and CopyFrom work through the
 * same properties, so a copy is filled by setters that write into the copy's own innerImpl. The
 * IStateManager members forward to innerImpl, and TrackViewState also records locally that
 * tracking has begun, so a ViewState bag created later starts out tracked.
 */
using System;
using System.Web.UI;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Class definition for ImageUrl properties
	/// </summary>
	public class ImageUrls : IStateManager
	{
		/// <summary>
		/// Holds every value this class exposes, including the grid link; the wrapper itself keeps
		/// only the ViewState bag and its tracking flag. It is created by the field initializer, so
		/// every property getter can dereference it without a null check.
		/// </summary>
		internal ImageUrlsEx innerImpl = new ImageUrlsEx();

		/// <summary>
		/// Used only as the DefaultValue of ImageDirectory, so the designer treats a null directory
		/// as unchanged.
		/// </summary>
		internal const string imageDirectoryDefault = null;
		/// <summary>
		/// Stored on innerImpl rather than here, so the grid set through this wrapper is the one
		/// innerImpl sees. CopyFrom does not assign it, so a clone does not pick up the source
		/// object's grid.
		/// </summary>
		internal UltraWebGrid grid
		{
			get
			{
				return innerImpl.grid;
			}
			set
			{
				innerImpl.grid = value;
			}
		}

		/// <summary>
		/// Built-in file names passed as the fallback argument to LocalImgPath by the matching
		/// ...Resolved properties. BlankImage, RowLabelBlankImage and GridCornerImage all share
		/// IMG_blankImage.
		/// </summary>
		internal const string IMG_blankImage				    = "ig_tblBlank.gif";
		internal const string IMG_fixedHeaderOffImage		    = "ig_tblFixedOff.gif";
		internal const string IMG_fixedHeaderOnImage		    = "ig_tblFixedOn.gif";
		internal const string IMG_groupByImage				    = "ig_tblGroupBy.gif";
		internal const string IMG_collapseImage				    = "ig_tblMinus.gif";
		internal const string IMG_newRowImage				    = "ig_tblNewrow.gif";
		internal const string IMG_groupDownArrow			    = "ig_tblPimgDn.gif";
		internal const string IMG_groupUpArrow				    = "ig_tblPimgUp.gif";
		internal const string IMG_expandImage				    = "ig_tblPlus.gif";
		internal const string IMG_sortAscending				    = "ig_tblSortAsc.gif";
		internal const string IMG_sortDescending			    = "ig_tblSortDesc.gif";
		internal const string IMG_currentRowImage			    = "ig_tblTri.gif";
		internal const string IMG_currentEditRowImage		    = "ig_tblTriEdit.gif";
		internal const string IMG_unGroupByImage			    = "ig_tblUnGroupBy.gif";
		internal const string IMG_filterImage				    = "ig_tblFilter.gif";
		internal const string IMG_filterAppliedImage		    = "ig_tblFilterApplied.gif";
		internal const string IMG_filterEqualsImage			    = "ig_tblFilterEquals.gif";

		/// <summary>
		/// Values given to the DefaultValue attributes of the public URL properties, which tell the
		/// designer which value counts as unchanged. Some are shared: the blank, row-label and
		/// corner images all use blankImageDefault.
		/// </summary>
		internal const string blankImageDefault					= "";
		internal const string fixedHeaderOffImageDefault		= "";
		internal const string fixedHeaderOnImageDefault			= "";
		internal const string groupByImageDefault				= "";
		internal const string collapseImageDefault				= "";
		internal const string newRowImageDefault				= "";
		internal const string groupDownArrowDefault				= "";
		internal const string groupUpArrowDefault				= "";
		internal const string expandImageDefault				= "";
		internal const string sortAscendingDefault				= "";
		internal const string sortDescendingDefault				= "";
		internal const string currentRowImageDefault			= "";
		internal const string currentEditRowImageDefault		= "";
		internal const string unGroupByImageDefault				= "";
		internal const string IMG_Path							= "Infragistics.WebUI.UltraWebGrid.img.";
		internal const string filterAppliedImageDefault			= "";
		internal const string filterImageDefault				= "";
		internal const string filterEqualsImageDefault			= "";

		/// <summary>
		/// Constructor
		/// </summary>
		public ImageUrls()
		{
		}

		/// <summary>
		/// Returns a string representation of this object
		/// </summary>
		/// <returns>A string representation of this object</returns>
		public override string ToString()
		{
			// Returns an empty string instead of the default type name.
			return "";
		}

		/// <summary>
		///  Gets/Sets the ImageDirectory of the UltraWebGrid.
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_ImageDirectory")]
		[NotifyParentProperty(true)]
		[UrlProperty()]
		[DefaultValue(imageDirectoryDefault)]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Infragistics4.WebUI.Design.v11.1, Version=11.1.20111.2064, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string ImageDirectory
		{
			get
			{
				// ImageDirectory is kept as a plain string on innerImpl, unlike the image
				// properties below, which each go through an image object's Url.
				return innerImpl.ImageDirectory;
			}
			set
			{
				innerImpl.ImageDirectory = value;
			}
		}

		/// <summary>
		/// Gets/Sets the imageUrl associated with the CollapseImage
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_CollapseImage")]
		[NotifyParentProperty(true)]
		[UrlProperty()]
		[DefaultValue(collapseImageDefault)]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Infragistics4.WebUI.Design.v11.1, Version=11.1.20111.2064, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string CollapseImage
		{
			get
			{
				// Reads the Url of innerImpl's CollapseImage object; this wrapper keeps no copy of
				// its own.
				return innerImpl.CollapseImage.Url;
			}
			set
			{
				// Writes straight through to innerImpl, so any defaulting or change tracking on
				// the value happens there, not in this class.
				innerImpl.CollapseImage.Url = value;
			}
		}

		/// <summary>
		/// Gets/Sets the imageUrl associated with the FilterAppliedImage
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_FilterAppliedImage")]
		[NotifyParentProperty(true)]
		[UrlProperty()]
		[DefaultValue(filterImageDefault)]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Infragistics4.WebUI.Design.v11.1, Version=11.1.20111.2064, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string FilterAppliedImage
		{
			get
			{
				return innerImpl.FilterAppliedImage.Url;
			}
			set
			{
				innerImpl.FilterAppliedImage.Url = value;
			}
		}

		internal string FilterAppliedImageResolved
		{
			get
			{
				// Pairs the user-set filter-applied URL with ig_tblFilterApplied.gif as the
				// fallback name; innerImpl's LocalImgPath decides between them and builds the
				// returned path.
				return LocalImgPath(FilterAppliedImage,IMG_filterAppliedImage);
			}
		}

		/// <summary>
		/// Gets/Sets the imageUrl associated with the FilterImage
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_FilterImage")]
		[NotifyParentProperty(true)]
		[UrlProperty()]
		[DefaultValue(filterAppliedImageDefault)]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Infragistics4.WebUI.Design.v11.1, Version=11.1.20111.2064, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string FilterImage
		{
			get
			{
				return innerImpl.FilterImage.Url;
			}
			set
			{
				innerImpl.FilterImage.Url = value;
			}
		}

		internal string FilterImageResolved
		{
			get
			{
				// Passes the FilterImage URL with ig_tblFilter.gif as the fallback, which is a
				// different built-in file from the filter-applied one.
				return LocalImgPath(FilterImage,IMG_filterImage);
			}
		}

		/// <summary>
		/// Utility function to return an image path
		/// </summary>
		/// <param name="img">Image to resolve</param>
		/// <param name="defImg">Default image</param>
		/// <returns>Path to the image</returns>
		internal string LocalImgPath(string img, string defImg)
		{
			// This is the single resolution point for every ...Resolved property. Each call passes
			// the user URL as img and a built-in file name such as ig_tblPlus.gif as defImg. The
			// choice between the two and the path construction are both done by innerImpl.
			return innerImpl.LocalImgPath(img, defImg);
		}

		internal string CollapseImageResolved
		{
			get
			{
				// Passes the CollapseImage URL with ig_tblMinus.gif as the fallback file name.
				return LocalImgPath(CollapseImage,ImageUrls.IMG_collapseImage);
			}
		}

		/// <summary>
		/// Gets/Sets the imageUrl associated with the ExpandImage
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_ExpandImage")]
		[NotifyParentProperty(true)]
		[UrlProperty()]
		[DefaultValue(expandImageDefault)]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Infragistics4.WebUI.Design.v11.1, Version=11.1.20111.2064, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string ExpandImage
		{
			get
			{
				return innerImpl.ExpandImage.Url;
			}
			set
			{
				innerImpl.ExpandImage.Url = value;
			}
		}

		internal string ExpandImageResolved
		{
			get
			{
				// Passes the ExpandImage URL with ig_tblPlus.gif as the fallback, the counterpart
				// of the collapse image.
				return LocalImgPath(ExpandImage,ImageUrls.IMG_expandImage);
			}
		}


		/// <summary>
		/// Gets/Sets the imageUrl associated with the CurrentRowImage
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_CurrentRowImage")]
		[NotifyParentProperty(true)]
		[UrlProperty()]
		[DefaultValue(currentRowImageDefault)]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Infragistics4.WebUI.Design.v11.1, Version=11.1.20111.2064, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string CurrentRowImage
		{
			get
			{
				return innerImpl.CurrentRowImage.Url;
			}
			set
			{
				innerImpl.CurrentRowImage.Url = value;
			}
		}

		internal string CurrentRowImageResolved
		{
			get
			{
				// Passes the CurrentRowImage URL with ig_tblTri.gif as the fallback.
				return LocalImgPath(CurrentRowImage,ImageUrls.IMG_currentRowImage);
			}
		}

		/// <summary>
		/// Gets/Sets the imageUrl associated with the CurrentEditImage
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_CurrentEditRowImage")]
		[NotifyParentProperty(true)]
		[UrlProperty()]
		[DefaultValue(currentEditRowImageDefault)]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Infragistics4.WebUI.Design.v11.1, Version=11.1.20111.2064, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string CurrentEditRowImage
		{
			get
			{
				return innerImpl.CurrentEditRowImage.Url;
			}
			set
			{
				innerImpl.CurrentEditRowImage.Url = value;
			}
		}

		
		internal string CurrentEditRowImageResolved
		{
			get
			{
				// Passes the CurrentEditRowImage URL with ig_tblTriEdit.gif as the fallback. The
				// editing row therefore has its own default, separate from the current-row image.
				return LocalImgPath(CurrentEditRowImage,ImageUrls.IMG_currentEditRowImage);
			}
		}

		/// <summary>
		/// Gets/Sets the imageUrl associated with the NewRowImage
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_NewRowImage")]
		[NotifyParentProperty(true)]
		[UrlProperty()]
		[DefaultValue(newRowImageDefault)]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Infragistics4.WebUI.Design.v11.1, Version=11.1.20111.2064, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string NewRowImage
		{
			get
			{
				return innerImpl.NewRowImage.Url;
			}
			set
			{
				innerImpl.NewRowImage.Url = value;
			}
		}

		internal string NewRowImageResolved
		{
			get
			{
				// Passes the NewRowImage URL with ig_tblNewrow.gif as the fallback.
				return LocalImgPath(NewRowImage, ImageUrls.IMG_newRowImage);
			}
		}

		/// <summary>
		/// Gets/Sets the imageUrl associated with the GroupByImage
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_GroupByImage")]
		[NotifyParentProperty(true)]
		[UrlProperty()]
		[DefaultValue(groupByImageDefault)]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Infragistics4.WebUI.Design.v11.1, Version=11.1.20111.2064, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string GroupByImage
		{
			get
			{
				return innerImpl.GroupByImage.Url;
			}
			set
			{
				innerImpl.GroupByImage.Url = value;
			}
		}

		internal string GroupByImageResolved
		{
			get
			{
				// Passes the GroupByImage URL with ig_tblGroupBy.gif as the fallback.
				return LocalImgPath(this.GroupByImage,ImageUrls.IMG_groupByImage);
			}
		}

		/// <summary>
		/// Gets/Sets the imageUrl associated with the UnGroupByImage
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_UnGroupByImage")]
		[NotifyParentProperty(true)]
		[UrlProperty()]
		[DefaultValue(unGroupByImageDefault)]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Infragistics4.WebUI.Design.v11.1, Version=11.1.20111.2064, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string UnGroupByImage
		{
			get
			{
				return innerImpl.UnGroupByImage.Url;
			}
			set
			{
				innerImpl.UnGroupByImage.Url = value;
			}
		}

		internal string UnGroupByImageResolved
		{
			get
			{
				// Passes the UnGroupByImage URL with ig_tblUnGroupBy.gif as the fallback.
				return LocalImgPath(UnGroupByImage,ImageUrls.IMG_unGroupByImage);
			}
		}

		/// <summary>
		/// Gets/Sets the imageUrl associated with the GroupDownArrow
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_GroupDownArrow")]
		[NotifyParentProperty(true)]
		[UrlProperty()]
		[DefaultValue(groupDownArrowDefault)]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Infragistics4.WebUI.Design.v11.1, Version=11.1.20111.2064, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string GroupDownArrow
		{
			get
			{
				// The public name GroupDownArrow maps to innerImpl's GroupDownArrowImage member.
				// CopyFrom and GroupDownArrowResolved both go through the public name.
				return innerImpl.GroupDownArrowImage.Url;
			}
			set
			{
				innerImpl.GroupDownArrowImage.Url = value;
			}
		}

		internal string GroupDownArrowResolved
		{
			get
			{
				// Passes the GroupDownArrow URL with ig_tblPimgDn.gif as the fallback.
				return LocalImgPath(this.GroupDownArrow,ImageUrls.IMG_groupDownArrow);
			}
		}

		/// <summary>
		/// Gets/Sets the imageUrl associated with the GroupUpArrow
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_GroupUpArrow")]
		[NotifyParentProperty(true)]
		[UrlProperty()]
		[DefaultValue(groupUpArrowDefault)]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Infragistics4.WebUI.Design.v11.1, Version=11.1.20111.2064, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string GroupUpArrow
		{
			get
			{
				return innerImpl.GroupUpArrowImage.Url;
			}
			set
			{
				innerImpl.GroupUpArrowImage.Url = value;
			}
		}

		internal string GroupUpArrowResolved
		{
			get
			{
				// Passes the GroupUpArrow URL with ig_tblPimgUp.gif as the fallback, paired with
				// the down-arrow file.
				return LocalImgPath(this.GroupUpArrow,ImageUrls.IMG_groupUpArrow);
			}

		}

		/// <summary>
		/// Gets/Sets the imageUrl associated with the FilterEqualsImage
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_FilterEqualsImage")]
		[NotifyParentProperty(true)]
		[UrlProperty()]
		[DefaultValue(filterEqualsImageDefault)]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Infragistics4.WebUI.Design.v11.1, Version=11.1.20111.2064, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string FilterEquals
		{
			get
			{
				// The public name FilterEquals maps to innerImpl's FilterEqualsImage member.
				return innerImpl.FilterEqualsImage.Url;
			}
			set
			{
				innerImpl.FilterEqualsImage.Url = value;
			}
		}

		internal string FilterEqualsResolved
		{
			get
			{
				// Passes the FilterEquals URL with ig_tblFilterEquals.gif as the fallback.
				return LocalImgPath(this.FilterEquals,ImageUrls.IMG_filterEqualsImage);
			}

		}

		/// <summary>
		/// Gets/Sets the imageUrl associated with the SortAscending image
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_SortAscending")]
		[NotifyParentProperty(true)]
		[UrlProperty()]
		[DefaultValue(sortAscendingDefault)]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Infragistics4.WebUI.Design.v11.1, Version=11.1.20111.2064, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string SortAscending
		{
			get
			{
				return innerImpl.SortAscendingImage.Url;
			}
			set
			{
				innerImpl.SortAscendingImage.Url = value;
			}
		}

		internal string SortAscendingResolved
		{
			get
			{
				// Passes the SortAscending URL with ig_tblSortAsc.gif as the fallback.
				return LocalImgPath(SortAscending,ImageUrls.IMG_sortAscending);
			}
		}

		/// <summary>
		/// Gets/Sets the imageUrl associated with the SortDescending image
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_SortDescending")]
		[NotifyParentProperty(true)]
		[UrlProperty()]
		[DefaultValue(sortDescendingDefault)]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Infragistics4.WebUI.Design.v11.1, Version=11.1.20111.2064, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string SortDescending
		{
			get
			{
				return innerImpl.SortDescendingImage.Url;
			}
			set
			{
				innerImpl.SortDescendingImage.Url = value;
			}
		}

		internal string SortDescendingResolved
		{
			get
			{
				// Passes the SortDescending URL with ig_tblSortDesc.gif as the fallback.
				return LocalImgPath(SortDescending,ImageUrls.IMG_sortDescending);
			}
		}

		/// <summary>
		/// Gets/Sets the imageUrl associated with the BlankImage image
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_BlankImage")]
		[NotifyParentProperty(true)]
		[UrlProperty()]
		[DefaultValue(blankImageDefault)]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Infragistics4.WebUI.Design.v11.1, Version=11.1.20111.2064, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string BlankImage
		{
			get
			{
				return innerImpl.BlankImage.Url;
			}
			set
			{
				innerImpl.BlankImage.Url = value;
			}
		}

		internal string BlankImageResolved
		{
			get
			{
				// Passes the BlankImage URL with ig_tblBlank.gif as the fallback.
				return LocalImgPath(this.BlankImage,ImageUrls.IMG_blankImage);
			}
		}

		/// <summary>
		/// Gets/Sets the imageUrl associated with the RowLabelBlankImage
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_RowLabelBlankImage")]
		[NotifyParentProperty(true)]
		[UrlProperty()]
		[DefaultValue(blankImageDefault)]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Infragistics4.WebUI.Design.v11.1, Version=11.1.20111.2064, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string RowLabelBlankImage
		{
			get
			{
				// RowLabelBlankImage is stored in its own image object on innerImpl, separate from
				// BlankImage, so setting one does not change the other.
				return innerImpl.RowLabelBlankImage.Url;
			}
			set
			{
				innerImpl.RowLabelBlankImage.Url = value;
			}
		}

		internal string RowLabelBlankImageResolved
		{
			get
			{
				// Uses the same ig_tblBlank.gif fallback as BlankImageResolved, but passes this
				// property's own URL.
				return LocalImgPath(this.RowLabelBlankImage, ImageUrls.IMG_blankImage);
            }
		}

		/// <summary>
		/// Gets/Sets the imageUrl associated with the GridCornerImage image
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_GridCornerImage")]
		[NotifyParentProperty(true)]
		[UrlProperty()]
		[DefaultValue(blankImageDefault)]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Infragistics4.WebUI.Design.v11.1, Version=11.1.20111.2064, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string GridCornerImage
		{
			get
			{
				return innerImpl.GridCornerImage.Url;
			}
			set
			{
				innerImpl.GridCornerImage.Url = value;
			}
		}

		internal string GridCornerImageResolved
		{
			get
			{
				// Also falls back to ig_tblBlank.gif, while passing the GridCornerImage URL as the
				// user value.
				return LocalImgPath(this.GridCornerImage, ImageUrls.IMG_blankImage);
            }
		}

		/// <summary>
		/// Gets/Sets the imageUrl associated with the FixedHeaderOffImage
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_FixedHeaderOffImage")]
		[NotifyParentProperty(true)]
		[UrlProperty()]
		[DefaultValue(fixedHeaderOffImageDefault)]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Infragistics4.WebUI.Design.v11.1, Version=11.1.20111.2064, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string FixedHeaderOffImage
		{
			get
			{
				return innerImpl.FixedHeaderOffImage.Url;
			}
			set
			{
				innerImpl.FixedHeaderOffImage.Url = value;
			}
		}

		internal string FixedHeaderOffImageResolved
		{
			get
			{
				// Passes the FixedHeaderOffImage URL with ig_tblFixedOff.gif as the fallback.
				return LocalImgPath(this.FixedHeaderOffImage,ImageUrls.IMG_fixedHeaderOffImage);
			}

		}

		/// <summary>
		/// Gets/Sets the imageUrl associated with the FixedHeaderOnImage
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_FixedHeaderOnImage")]
		[NotifyParentProperty(true)]
		[UrlProperty()]
		[DefaultValue(fixedHeaderOnImageDefault)]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Infragistics4.WebUI.Design.v11.1, Version=11.1.20111.2064, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string FixedHeaderOnImage
		{
			get
			{
				return innerImpl.FixedHeaderOnImage.Url;
			}
			set
			{
				innerImpl.FixedHeaderOnImage.Url = value;
			}
		}

		internal string FixedHeaderOnImageResolved
		{
			get
			{
				// Passes the FixedHeaderOnImage URL with ig_tblFixedOn.gif as the fallback, the
				// partner of the off-state image.
				return LocalImgPath(this.FixedHeaderOnImage,ImageUrls.IMG_fixedHeaderOnImage);
			}
		}

		private void RaiseComponentChanged()
		{
			// Forwards a change notification to the owning grid through innerImpl.grid, so grid
			// must already be assigned when this runs.
			grid.RaiseComponentChanged();
		}

		/// <summary>
		/// Resets the ImageUrls object to its default values.
		/// </summary>
		public void Reset()
		{
			// Dropping the bag means the next ViewState read builds a fresh one.
			// _isTrackingViewState is left as it is, so that new bag starts tracked if
			// TrackViewState ran earlier.
			this._viewState = null;
			// All URL values live in innerImpl, so resetting them is delegated there.
			innerImpl.Reset();
		}

		/// <summary>
		/// Creates a copy of this object.
		/// </summary>
		/// <returns>A copy of this object</returns>
		public ImageUrls Clone()
		{
			// The new object brings its own innerImpl from the field initializer. It receives only
			// the values copied through the public setters; grid, the ViewState bag and the
			// tracking flag are not copied.
			ImageUrls clone = new ImageUrls();
			clone.CopyFrom(this);
			return clone;
		}

		/// <summary>
		/// Configures this object to have the same values as the passed in object.
		/// </summary>
		/// <param name="passin">The object to copy from</param>
		/// <returns>A reference to this object so that calls may be chained</returns>
		public ImageUrls CopyFrom(ImageUrls passin)
		{
			// Avoid self assignment
			if(passin == this)
			{
				// Copying onto itself would only reassign each property its current value, so the
				// method returns before doing any work.
				return this;
			}

			// Each value is read through passin's getter and written through this object's setter,
			// so it lands in this object's innerImpl. A null passin fails at this first read.
			this.CollapseImage    = passin.CollapseImage;
            this.ExpandImage      = passin.ExpandImage;
			// ImageDirectory is copied with the URLs, so a clone keeps the same base directory.
			this.ImageDirectory	  = passin.ImageDirectory;
			this.NewRowImage	  = passin.NewRowImage;
			this.CurrentRowImage  = passin.CurrentRowImage;
			this.GroupByImage	  = passin.GroupByImage;
			this.UnGroupByImage   = passin.UnGroupByImage;
			this.GroupDownArrow	  = passin.GroupDownArrow;
			this.GroupUpArrow	  = passin.GroupUpArrow;
			this.SortAscending	  = passin.SortAscending;
			this.SortDescending   = passin.SortDescending;
			this.BlankImage		  = passin.BlankImage;
			this.RowLabelBlankImage   = passin.RowLabelBlankImage;
			this.GridCornerImage  = passin.GridCornerImage;
            this.CurrentEditRowImage = passin.CurrentEditRowImage;
			this.FixedHeaderOffImage = passin.FixedHeaderOffImage;
			this.FixedHeaderOnImage  = passin.FixedHeaderOnImage;

			// The three filter URLs complete the set. Any URL property added to the class must
			// also be copied here, or Clone will not carry it over.
			this.FilterImage		  = passin.FilterImage;
			this.FilterAppliedImage	  = passin.FilterAppliedImage;
			this.FilterEquals		  = passin.FilterEquals;
			

			// Returning this lets a caller chain the call, as Clone does with a fresh instance.
			return this;
		}


		/// <summary>
		/// The StateBag that is associated with this object.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected StateBag ViewState
		{
			get
			{
				// The bag is created lazily, on the first read only.
				if(this._viewState == null) 
				{
					// Passing false makes the StateBag's keys case-sensitive.
					this._viewState = new StateBag(false);
					// If TrackViewState already ran before this first access, the new bag is
					// switched to tracking at once, so entries set afterwards are marked as
					// changed.
					if(this._isTrackingViewState) 
					{
						((IStateManager)this._viewState).TrackViewState();
					}
				}
				return this._viewState;
			}
		}

		/// <summary>
		/// Created on first ViewState access and cleared by Reset. The IStateManager members below
		/// forward to innerImpl and do not read this bag.
		/// </summary>
		private StateBag _viewState;
		/// <summary>
		/// Set only by TrackViewState and read only by the ViewState getter; nothing in this class
		/// sets it back to false.
		/// </summary>
		private bool _isTrackingViewState;


        #region IStateManager Members

        bool IStateManager.IsTrackingViewState
        {
            // Reports innerImpl's tracking state, not the local _isTrackingViewState flag.
            get { return ((IStateManager)innerImpl).IsTrackingViewState; }
        }

        /// <summary>
        /// Saved image state is restored entirely by innerImpl; the local ViewState bag takes no
        /// part in it.
        /// </summary>
        void IStateManager.LoadViewState(object savedState)
        {
            ((IStateManager)innerImpl).LoadViewState(savedState);
        }

        object IStateManager.SaveViewState()
        {
            // Returns whatever innerImpl produces; that object is what the page later hands back
            // to LoadViewState.
            return ((IStateManager)innerImpl).SaveViewState();
        }

        void IStateManager.TrackViewState()
        {
            ((IStateManager)innerImpl).TrackViewState();
            // Set after innerImpl starts tracking, so a ViewState bag created afterwards also
            // tracks. A bag that already exists is not switched to tracking by this method.
            this._isTrackingViewState = true;
        }

        #endregion
    }
}
