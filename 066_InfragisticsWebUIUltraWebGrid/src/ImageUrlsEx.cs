using System;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Holds the image settings that ImageUrls forwards to, keeps them in a StateBag so they
	/// survive a postback, and resolves a setting against ImageDirectory or the built-in image.
	/// </summary>
	internal class ImageUrlsEx : IStateManager
	{
		/// <summary>One image setting, stored in the owner's StateBag under its own key.</summary>
		internal class ImageUrl
		{
			private readonly ImageUrlsEx owner;
			private readonly string key;

			internal ImageUrl(ImageUrlsEx owner, string key)
			{
				this.owner = owner;
				this.key = key;
			}

			public string Url
			{
				get
				{
					object o = owner.ViewState[key];
					return o == null ? "" : (string)o;
				}
				set { owner.ViewState[key] = value; }
			}
		}

		private StateBag viewState = new StateBag(false);
		private bool isTracking;

		internal UltraWebGrid grid;

		internal readonly ImageUrl BlankImage, CollapseImage, CurrentEditRowImage, CurrentRowImage, ExpandImage,
			FilterAppliedImage, FilterEqualsImage, FilterImage, FixedHeaderOffImage, FixedHeaderOnImage,
			GridCornerImage, GroupByImage, GroupDownArrowImage, GroupUpArrowImage, NewRowImage,
			RowLabelBlankImage, SortAscendingImage, SortDescendingImage, UnGroupByImage;

		internal ImageUrlsEx()
		{
			BlankImage = new ImageUrl(this, "BlankImage");
			CollapseImage = new ImageUrl(this, "CollapseImage");
			CurrentEditRowImage = new ImageUrl(this, "CurrentEditRowImage");
			CurrentRowImage = new ImageUrl(this, "CurrentRowImage");
			ExpandImage = new ImageUrl(this, "ExpandImage");
			FilterAppliedImage = new ImageUrl(this, "FilterAppliedImage");
			FilterEqualsImage = new ImageUrl(this, "FilterEqualsImage");
			FilterImage = new ImageUrl(this, "FilterImage");
			FixedHeaderOffImage = new ImageUrl(this, "FixedHeaderOffImage");
			FixedHeaderOnImage = new ImageUrl(this, "FixedHeaderOnImage");
			GridCornerImage = new ImageUrl(this, "GridCornerImage");
			GroupByImage = new ImageUrl(this, "GroupByImage");
			GroupDownArrowImage = new ImageUrl(this, "GroupDownArrowImage");
			GroupUpArrowImage = new ImageUrl(this, "GroupUpArrowImage");
			NewRowImage = new ImageUrl(this, "NewRowImage");
			RowLabelBlankImage = new ImageUrl(this, "RowLabelBlankImage");
			SortAscendingImage = new ImageUrl(this, "SortAscendingImage");
			SortDescendingImage = new ImageUrl(this, "SortDescendingImage");
			UnGroupByImage = new ImageUrl(this, "UnGroupByImage");
		}

		internal StateBag ViewState
		{
			get { return viewState; }
		}

		internal string ImageDirectory
		{
			get { return (string)viewState["ImageDirectory"]; }
			set { viewState["ImageDirectory"] = value; }
		}

		/// <summary>
		/// A set image that is a relative name is taken from ImageDirectory; an empty setting
		/// falls back to the built-in image, from ImageDirectory when one is set, otherwise the
		/// grid's embedded image resource.
		/// </summary>
		internal string LocalImgPath(string img, string defImg)
		{
			string dir = ImageDirectory;
			if (img != null && img.Length > 0)
			{
				if (dir == null || dir.Length == 0 || img.StartsWith("/") || img.StartsWith("~") || img.IndexOf(":") >= 0)
					return img;
				return Combine(dir, img);
			}
			if (dir != null && dir.Length > 0)
				return Combine(dir, defImg);
			Page page = grid == null ? null : grid.Page;
			if (page != null)
				return page.ClientScript.GetWebResourceUrl(typeof(UltraWebGrid), ImageUrls.IMG_Path + defImg);
			return ImageUrls.IMG_Path + defImg;
		}

		private static string Combine(string dir, string file)
		{
			return dir.EndsWith("/") ? dir + file : dir + "/" + file;
		}

		internal void Reset()
		{
			viewState = new StateBag(false);
			if (isTracking)
				((IStateManager)viewState).TrackViewState();
		}

		bool IStateManager.IsTrackingViewState
		{
			get { return isTracking; }
		}

		void IStateManager.LoadViewState(object savedState)
		{
			if (savedState != null)
				((IStateManager)viewState).LoadViewState(savedState);
		}

		object IStateManager.SaveViewState()
		{
			return ((IStateManager)viewState).SaveViewState();
		}

		void IStateManager.TrackViewState()
		{
			isTracking = true;
			((IStateManager)viewState).TrackViewState();
		}
	}
}
