namespace Infragistics.Web.Mvc
{
	using System;
	using System.Collections.Generic;
	using System.Web.Mvc;

	/// <summary>
	/// Fluent builder over a private LayoutManagerModel; each setter returns this so calls chain,
	/// and nothing is emitted until Render.
	/// </summary>
	public class LayoutManagerWrapper
	{
		#region private variables

		private HtmlHelper _helper;

		#endregion private variables


		#region constructors

		public LayoutManagerWrapper(HtmlHelper helper)
		{
			_helper = helper;
			Model = new LayoutManagerModel();
		}

		#endregion constructors


		#region properties

		private LayoutManagerModel Model
		{
			get;
			set;
		}

		#endregion properties


		#region public methods

		/// <summary>
		/// A unique id used to identify the LayoutManager widget.
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public LayoutManagerWrapper ID(string id)
		{
			Model.ID = id;
			return this;
		}

		/// <summary>
		/// The general attributes to be applied to the widget element.
		/// </summary>
		/// <param name="htmlAttributes"></param>
		/// <returns></returns>
		public LayoutManagerWrapper HtmlAttributes(IDictionary<string, object> htmlAttributes)
		{
			Model.HtmlAttributes = htmlAttributes;
			return this;
		}

		/// <summary>
		/// Sets the layout mode of the widget.
		/// </summary>
		/// <param name="layoutMode">Can be either "grid" or "border".</param>
		/// <returns></returns>
		public LayoutManagerWrapper LayoutMode(string layoutMode)
		{
			Model.LayoutMode = layoutMode;
			return this;
		}

		public LayoutManagerWrapper ItemCount(int? itemCount)
		{
			Model.ItemCount = itemCount;
			return this;
		}

		/// <summary>
		/// Describes the configuration of the layout in "grid" layout mode.
		/// </summary>
		/// <param name="gridLayout"></param>
		/// <returns></returns>
		public LayoutManagerWrapper GridLayout(Action<GridLayoutWrapper> gridLayout)
		{
			// The sub-wrapper edits the model's existing GridLayout object in place, so repeated
			// calls modify one shared object.
			var gridLayoutBuilder = new GridLayoutWrapper(this.Model.GridLayout);
			gridLayout(gridLayoutBuilder);
			return this;
		}

		/// <summary>
		/// Describes the configuration of the layout in "border" layout mode.
		/// </summary>
		/// <param name="borderLayout"></param>
		/// <returns></returns>
		public LayoutManagerWrapper BorderLayout(Action<BorderLayoutWrapper> borderLayout)
		{
			// Same in-place pattern for the model's existing BorderLayout object.
			var borderLayoutModel = new BorderLayoutWrapper(this.Model.BorderLayout);
			borderLayout(borderLayoutModel);
			return this;
		}

		/// <summary>
		/// Consolidated collection of settings for each item of the LayoutManager.
		/// </summary>
		/// <param name="builderAction"></param>
		/// <returns></returns>
		public LayoutManagerWrapper Items(Action<LayoutConfigurationItemBuilder> builderAction)
		{
			// Cleared first, so a second Items call replaces the earlier items instead of
			// appending to them.
			Model.Items.Clear();
			var builder = new LayoutConfigurationItemBuilder(this.Model.Items);
			builderAction(builder);
			return this;
		}

		public LayoutManagerWrapper Width(string width)
		{
			Model.Width = width;
			return this;
		}

		public LayoutManagerWrapper Height(string height)
		{
			Model.Height = height;
			return this;
		}

		#endregion public methods


		#region Rendering

		/// <summary>
		/// Each call builds a fresh renderer over the same model; an ID generated on the first call
		/// is kept for later calls.
		/// </summary>
		public MvcHtmlString Render()
		{
			var renderer = new LayoutManagerRenderer(this._helper, this.Model);
			return MvcHtmlString.Create(renderer.Render());
		}
		#endregion
	}
}
