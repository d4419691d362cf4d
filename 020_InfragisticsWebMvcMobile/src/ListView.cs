/*
 * Builds a list view through chained calls and renders it as HTML. Each setter writes one option
 * into the shared Model and returns the builder, so calls can be chained in any order before
 * Render. Bindings, Features and ChildLayout each pass a fresh sub-builder to the caller's
 * delegate and then copy that builder's result into the model. Render passes the stored HtmlHelper
 * and the model to a ListViewRenderer and wraps the string it returns as an MvcHtmlString.
 */
using System;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{

	public class ListView<T> : IListView<T>
		where T : class
	{
		/// <summary>
		/// Only the HtmlHelper constructor sets this. After the parameterless constructor it stays
		/// null, and Render passes null to the renderer.
		/// </summary>
		private HtmlHelper _helper;

		/// <summary>
		/// The helper is stored both here, for Render, and on the model, so code that holds only
		/// the model can still reach it.
		/// </summary>
		public ListView(HtmlHelper helper)
		{
			_helper = helper;
			Model = new ListViewModel();
			Model.HtmlHelper = helper;
		}

		/// <summary>
		/// Neither _helper nor Model.HtmlHelper is set here, unlike in the other constructor.
		/// </summary>
		public ListView()
		{
			Model = new ListViewModel();
		}

		/// <summary>
		/// The setter is public so that ListViewChildLayout can swap in a ListViewChildLayoutModel
		/// in place of the default ListViewModel.
		/// </summary>
		public IListViewModel Model { get; set; }

		public IListView<T> ID(string id)
		{
			Model.ID = id;
			return this;
		}

		public IListView<T> Inset(bool inset)
		{
			Model.Inset = inset;
			return this;
		}

		public IListView<T> NumberedList(bool numberedList)
		{
			Model.NumberedList = numberedList;
			return this;
		}

		public IListView<T> ItemTemplate(string itemTemplate)
		{
			Model.ItemTemplate = itemTemplate;
			return this;
		}

		public IListView<T> ItemDetailsTemplate(string itemDetailsTemplate)
		{
			Model.ItemDetailsTemplate = itemDetailsTemplate;
			return this;
		}

		public IListView<T> ItemTemplateContainerSelector(string itemTemplateContainerSelector)
		{
			Model.ItemTemplateContainerSelector = itemTemplateContainerSelector;
			return this;
		}

		public IListView<T> ItemDetailsTemplateContainerSelector(string itemDetailsTemplateContainerSelector)
		{
			Model.ItemDetailsTemplateContainerSelector = itemDetailsTemplateContainerSelector;
			return this;
		}

		public IListView<T> DataSource(object dataSource)
		{
			Model.DataSource = dataSource;
			return this;
		}

		public IListView<T> DataSourceUrl(string dataSourceUrl)
		{
			Model.DataSourceUrl = dataSourceUrl;
			return this;
		}

		public IListView<T> ClientDataSourceType(ClientDataSourceType type)
		{
			Model.ClientDataSourceType = type;
			return this;
		}

		public IListView<T> ResponseDataKey(string responseDataKey)
		{
			Model.ResponseDataKey = responseDataKey;
			return this;
		}

		public IListView<T> ResponseDataType(string responseDataType)
		{
			Model.ResponseDataType = responseDataType;
			return this;
		}

		public IListView<T> ImageMode(ImageMode imageMode)
		{
			Model.ImageMode = imageMode;
			return this;
		}

		public IListView<T> ShowCount(bool showCount)
		{
			Model.ShowCount = showCount;
			return this;
		}

		public IListView<T> ItemHeaderSize( HeadingMode itemHeaderSize )
		{
			Model.ItemHeaderSize = itemHeaderSize;
			return this;
		}

		/// <summary>
		/// Each call builds a new bindings wrapper and assigns its object. A second call therefore
		/// replaces the earlier bindings instead of merging with them.
		/// </summary>
		public IListView<T> Bindings(Action<ListViewBindingsWrapper<T>> builder)
		{
			ListViewBindingsWrapper<T> bindingsSetter = new ListViewBindingsWrapper<T>();
			builder(bindingsSetter);

			Model.Bindings = bindingsSetter.Bindings;
			return this;
		}

		/// <summary>
		/// A second call also replaces the features from the first one completely, because a new
		/// builder is created each time.
		/// </summary>
		public IListView<T> Features(Action<ListViewFeatureBuilder<T>> builder)
		{
			ListViewFeatureBuilder<T> featureBuilder = new ListViewFeatureBuilder<T>();
			builder(featureBuilder);

			Model.Features = featureBuilder.Features;
			return this;
		}

		public IListView<T> LocalSchemaTransform(bool localSchemaTransform)
		{
			Model.LocalSchemaTransform = localSchemaTransform;
			return this;
		}

		/// <summary>
		/// The value is nullable, so passing null stores null on the model.
		/// </summary>
		public IListView<T> EnableUTCDates(bool? enableUTCDates)
		{
			Model.EnableUTCDates = enableUTCDates;
			return this;
		}

		public IListView<T> GenerateCompactJSONResponse(bool compact)
		{
			Model.GenerateCompactJSONResponse = compact;
			return this;
		}

		/// <summary>
		/// Model.DataBind runs at this point in the chain. It is not deferred until Render.
		/// </summary>
		public IListView<T> DataBind()
		{
			Model.DataBind();
			return this;
		}

		/// <summary>
		/// If the delegate never calls For, the builder's ChildLayout is null and the model
		/// receives null. If For is called more than once, only the last layout is kept.
		/// </summary>
		public ListView<T> ChildLayout(Action<ListViewChildLayoutBuilder<T>> layout)
		{
			ListViewChildLayoutBuilder<T> bindingsSetter = new ListViewChildLayoutBuilder<T>();
			layout(bindingsSetter);
			Model.ChildLayout = bindingsSetter.ChildLayout;
			return this;
		}

		public ListView<T> AutoGenerateLayouts(bool autoGenerateLayouts)
		{
			Model.AutoGenerateLayouts = autoGenerateLayouts;
			return this;
		}

		public IListView<T> LoadChildrenOnDemand(bool lod)
		{
			Model.LoadChildrenOnDemand = lod;
			return this;
		}

		public IListView<T> ItemTheme(string itemTheme)
		{
			Model.ItemTheme = itemTheme;
			return this;
		}

		public IListView<T> SearchTheme( string searchTheme )
		{
			Model.SearchTheme = searchTheme;
			return this;
		}

		public IListView<T> SearchFooterTheme( string searchFooterTheme )
		{
			Model.SearchFooterTheme = searchFooterTheme;
			return this;
		}

		public IListView<T> CountTheme( string countTheme )
		{
			Model.CountTheme = countTheme;
			return this;
		}

		public IListView<T> SubPageHeaderTheme( string subPageHeaderTheme )
		{
			Model.SubPageHeaderTheme = subPageHeaderTheme;
			return this;
		}

		public IListView<T> ListDividerTheme( string listDividerTheme )
		{
			Model.ListDividerTheme = listDividerTheme;
			return this;
		}

		public IListView<T> SearchTrayExpandLabel(string searchTrayExpandLabel)
		{
			Model.SearchTrayExpandLabel = searchTrayExpandLabel;
			return this;
		}

		public IListView<T> OData( bool oData )
		{
			Model.OData = oData;
			return this;
		}

		public IListView<T> CreateSubPagesOnInit(bool createSubPagesOnInit)
		{
			Model.CreateSubPagesOnInit = createSubPagesOnInit;
			return this;
		}

		/// <summary>
		/// Each call creates a new renderer from the model's current state, so options changed
		/// between two Render calls show up in the second output.
		/// </summary>
		public MvcHtmlString Render()
		{
			return MvcHtmlString.Create(new ListViewRenderer(_helper, Model).Render());
		}
	}
}
