namespace Infragistics.Web.Mvc
{
	using Infragistics.Web.Mvc.Internal;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.DataAnnotations;
	using System.Linq;
	using System.Collections;
	using System.ServiceModel;
	using System.Web;
	using System.Web.Mvc;
	using System.Web.UI;
	using Infragistics.Web.Mvc;


	/// <summary>
	/// Container class for templates.
	/// </summary>
	/// <typeparam name="TModel"></typeparam>
	public partial class InfragisticsSuite<TModel>
	{
		#region TileManager Helpers

		/// <summary>
		/// Defines an HTML &lt;canvas&gt; based tile manager control.
		/// </summary>
		/// <param name="TileManagerModel">[Required] Defines the behavior and content </param>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public MvcHtmlString TileManager(TileManagerModel TileManagerModel, object htmlAttributes)
		{
			// This overload never sets an ID on the model.
			if (TileManagerModel == null)
			{
				throw new ArgumentNullException("TileManagerModel");
			}
			// The anonymous object is turned into an attribute dictionary before DataBind runs, so
			// binding and rendering see the final attributes.
			TileManagerModel.HtmlAttributes = this.Helper.AnonymousObjectToAttributes(htmlAttributes);
			TileManagerModel.DataBind();
			var renderer = new TileManagerRenderer(this.Helper, TileManagerModel);
			return MvcHtmlString.Create(renderer.Render());
		}


		/// <summary>
		/// Defines an HTML &lt;canvas&gt; based tile manager control.
		/// </summary>
		/// <param name="id">[Optional] A unique ID of control for addressing during client manipulation. If not provided will be set by SetAutomaticIDs method.</param>
		/// <param name="TileManagerModel">[Required] Defines the behavior and content </param>
		/// <returns></returns>
		public MvcHtmlString TileManager(string id, TileManagerModel TileManagerModel)
		{
			// An explicit ID must be non-empty. Null and empty are reported with different
			// exception types.
			if (id == null)
			{
				throw new ArgumentNullException("id");
			}
			else if (id == string.Empty)
			{
				throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
			}
			if (TileManagerModel == null)
			{
				throw new ArgumentNullException("TileManagerModel");
			}

			// The ID and attributes are assigned before DataBind, so binding runs on the final
			// configuration.
			TileManagerModel.ID = id;
			TileManagerModel.DataBind();
			var renderer = new TileManagerRenderer(this.Helper, TileManagerModel);
			return MvcHtmlString.Create(renderer.Render());
		}

		/// <summary>
		/// Defines an HTML &lt;canvas&gt; based tile manager control.
		/// </summary>
		/// <param name="id">[Optional] A unique ID of control for addressing during client manipulation. If not provided will be set by SetAutomaticIDs method.</param>
		/// <param name="TileManagerModel">[Required] Defines the behavior and content </param>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public MvcHtmlString TileManager(string id, TileManagerModel TileManagerModel, IDictionary<string, object> htmlAttributes)
		{
			if (id == null)
			{
				throw new ArgumentNullException("id");
			}
			else if (id == string.Empty)
			{
				throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
			}
			if (TileManagerModel == null)
			{
				throw new ArgumentNullException("TileManagerModel");
			}

			TileManagerModel.ID = id;
			TileManagerModel.HtmlAttributes = htmlAttributes;
			TileManagerModel.DataBind();
			var renderer = new TileManagerRenderer(this.Helper, TileManagerModel);
			return MvcHtmlString.Create(renderer.Render());
		}

		/// <summary>
		/// Defines an HTML &lt;canvas&gt; based tile manager control.
		/// </summary>
		/// <param name="id">[Optional] A unique ID of control for addressing during client manipulation. If not provided will be set by SetAutomaticIDs method.</param>
		/// <param name="TileManagerModel">[Required] Defines the behavior and content </param>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public MvcHtmlString TileManager(string id, TileManagerModel TileManagerModel, object htmlAttributes)
		{
			if (id == null)
			{
				throw new ArgumentNullException("id");
			}
			else if (id == string.Empty)
			{
				throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
			}
			if (TileManagerModel == null)
			{
				throw new ArgumentNullException("TileManagerModel");
			}

			TileManagerModel.ID = id;
			TileManagerModel.HtmlAttributes = this.Helper.AnonymousObjectToAttributes(htmlAttributes);
			TileManagerModel.DataBind();
			var renderer = new TileManagerRenderer(this.Helper, TileManagerModel);
			return MvcHtmlString.Create(renderer.Render());
		}


		/// <summary>
		/// Defines an HTML &lt;canvas&gt; based tile manager control.
		/// </summary>
		/// <returns></returns>
		public TileManagerWrapper TileManager()
		{
			// This returns a fluent wrapper. Nothing is rendered until the wrapper itself is
			// rendered.
			return new TileManagerWrapper(this.Helper);
		}

		/// <summary>
		/// Defines an HTML &lt;canvas&gt; based tile manager control.
		/// </summary>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public TileManagerWrapper TileManager(IDictionary<string, object> htmlAttributes)
		{
			return new TileManagerWrapper(this.Helper).HtmlAttributes(htmlAttributes);
		}

		/// <summary>
		/// Defines an HTML &lt;canvas&gt; based tile manager control.
		/// </summary>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public TileManagerWrapper TileManager(object htmlAttributes)
		{
			return new TileManagerWrapper(this.Helper).HtmlAttributes(this.Helper.AnonymousObjectToAttributes(htmlAttributes));
		}


		/// <summary>
		/// Defines an HTML &lt;canvas&gt; based tile manager control.
		/// </summary>
		/// <param name="model">[Required] A reference to a IQueryable object that represents a model</param>
		/// <returns></returns>
		public TileManagerWrapper TileManager(IQueryable model)
		{
			return new TileManagerWrapper(this.Helper).DataSource(model);
		}

		/// <summary>
		/// Defines an HTML &lt;canvas&gt; based tile manager control.
		/// </summary>
		/// <param name="model">[Required] A reference to a IQueryable object that represents a model</param>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public TileManagerWrapper TileManager(IQueryable model, IDictionary<string, object> htmlAttributes)
		{
			// The attributes are applied before the data source. Each call returns the wrapper so
			// the calls can be chained.
			return new TileManagerWrapper(this.Helper).HtmlAttributes(htmlAttributes).DataSource(model);
		}

		/// <summary>
		/// Defines an HTML &lt;canvas&gt; based tile manager control.
		/// </summary>
		/// <param name="model">[Required] A reference to a IQueryable object that represents a model</param>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public TileManagerWrapper TileManager(IQueryable model, object htmlAttributes)
		{
			return new TileManagerWrapper(this.Helper).HtmlAttributes(this.Helper.AnonymousObjectToAttributes(htmlAttributes)).DataSource(model);
		}
		#endregion TileManager Helpers

		#region TreeGrid Helpers

		/// <summary>
		/// Setups the tree grid.
		/// </summary>
		/// <param name="treeGridModel">The tree grid model.</param>
		/// <returns></returns>
		private MvcHtmlString SetupTreeGrid(ITreeGridModel treeGridModel)
		{
			// The helper is given to the model before DataBind, since binding on this interface is
			// done through the model.
			treeGridModel.HtmlHelper = this.Helper;
			treeGridModel.DataBind();

			// The renderer is built only after binding, so it sees the bound data.
			var renderer = new TreeGridRenderer(this.Helper, treeGridModel);
			return MvcHtmlString.Create(renderer.Render());
		}

		/// <summary>
		/// Defines an HTML (DIV) tree grid control.
		/// </summary>
		/// <param name="gridViewModel">[Required] Defines the behavior and content of tree grid</param>
		/// <returns></returns>
		public MvcHtmlString TreeGrid(ITreeGridModel gridViewModel)
		{
			if (gridViewModel == null)
			{
				throw new ArgumentNullException("gridViewModel");
			}
			return this.SetupTreeGrid(gridViewModel);
		}

		/// <summary>
		/// Defines an HTML (DIV) tree grid control.
		/// </summary>
		/// <param name="id">[Optional] A unique ID of control for addressing during client manipulation. If not provided will be set by SetAutomaticIDs method.</param>
		/// <param name="gridViewModel">[Required] Defines the behavior and content of tree grid</param>
		/// <returns></returns>
		public MvcHtmlString TreeGrid(string id, ITreeGridModel gridViewModel)
		{
			if (id == null)
			{
				throw new ArgumentNullException("id");
			}
			else if (id == string.Empty)
			{
				throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
			}

			if (gridViewModel == null)
			{
				throw new ArgumentNullException("gridViewModel");
			}
			gridViewModel.ID = id;
			return this.SetupTreeGrid(gridViewModel);
		}


		/// <summary>
		/// Defines an HTML (DIV) tree grid control.
		/// </summary>
		/// <param name="gridViewModel">[Required] Defines the behavior and content of tree grid</param>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public MvcHtmlString TreeGrid(ITreeGridModel gridViewModel, IDictionary<string, object> htmlAttributes)
		{
			if (gridViewModel == null)
			{
				throw new ArgumentNullException("gridViewModel");
			}

			gridViewModel.HtmlAttributes = htmlAttributes;
			return this.SetupTreeGrid(gridViewModel);
		}

		/// <summary>
		/// Defines an HTML (DIV) tree grid control.
		/// </summary>
		/// <param name="gridViewModel">[Required] Defines the behavior and content of tree grid</param>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public MvcHtmlString TreeGrid(ITreeGridModel gridViewModel, object htmlAttributes)
		{
			if (gridViewModel == null)
			{
				throw new ArgumentNullException("gridViewModel");
			}

			gridViewModel.HtmlAttributes = this.Helper.AnonymousObjectToAttributes(htmlAttributes);
			return this.SetupTreeGrid(gridViewModel);
		}

		/// <summary>
		/// Defines an HTML (DIV) tree grid control.
		/// </summary>
		/// <param name="id">[Optional] A unique ID of control for addressing during client manipulation. If not provided will be set by SetAutomaticIDs method.</param>
		/// <param name="gridViewModel">[Required] Defines the behavior and content of tree grid</param>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public MvcHtmlString TreeGrid(string id, ITreeGridModel gridViewModel, IDictionary<string, object> htmlAttributes)
		{
			if (id == null)
			{
				throw new ArgumentNullException("id");
			}
			else if (id == string.Empty)
			{
				throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
			}
			if (gridViewModel == null)
			{
				throw new ArgumentNullException("gridViewModel");
			}

			gridViewModel.ID = id;
			gridViewModel.HtmlAttributes = htmlAttributes;
			return this.SetupTreeGrid(gridViewModel);
		}

		/// <summary>
		/// Defines an HTML (DIV) tree grid control.
		/// </summary>
		/// <param name="id">[Optional] A unique ID of control for addressing during client manipulation. If not provided will be set by SetAutomaticIDs method.</param>
		/// <param name="gridViewModel">[Required] Defines the behavior and content of tree grid</param>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public MvcHtmlString TreeGrid(string id, ITreeGridModel gridViewModel, object htmlAttributes)
		{
			if (id == null)
			{
				throw new ArgumentNullException("id");
			}
			else if (id == string.Empty)
			{
				throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
			}

			if (gridViewModel == null)
			{
				throw new ArgumentNullException("gridViewModel");
			}
			gridViewModel.ID = id;
			gridViewModel.HtmlAttributes = this.Helper.AnonymousObjectToAttributes(htmlAttributes);
			return this.SetupTreeGrid(gridViewModel);
		}


		/// <summary>
		/// Defines an HTML (DIV) tree grid control.
		/// </summary>
		/// <returns></returns>
		public TreeGridWrapper<T> TreeGrid<T>() where T : class
		{
			return new TreeGridWrapper<T>(this.Helper);
		}

		/// <summary>
		/// Defines an HTML (DIV) tree grid control.
		/// </summary>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public TreeGridWrapper<T> TreeGrid<T>(IDictionary<string, object> htmlAttributes) where T : class
		{
			return new TreeGridWrapper<T>(this.Helper).HtmlAttributes(htmlAttributes);
		}

		/// <summary>
		/// Defines an HTML (DIV) tree grid control.
		/// </summary>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public TreeGridWrapper<T> TreeGrid<T>(object htmlAttributes) where T : class
		{
			return new TreeGridWrapper<T>(this.Helper).HtmlAttributes(this.Helper.AnonymousObjectToAttributes(htmlAttributes));
		}

		/// <summary>
		/// Defines an HTML (DIV) tree grid control.
		/// </summary>
		/// <param name="model">[Required] A reference to a IQueryable object that represents a model</param>
		/// <returns></returns>
		public TreeGridWrapper<T> TreeGrid<T>(IQueryable<T> model) where T : class
		{
			return new TreeGridWrapper<T>(this.Helper).DataSource(model);
		}

		/// <summary>
		/// Defines an HTML (DIV) tree grid control.
		/// </summary>
		/// <param name="model">[Required] A reference to a IQueryable object that represents a model</param>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public TreeGridWrapper<T> TreeGrid<T>(IQueryable<T> model, IDictionary<string, object> htmlAttributes) where T : class
		{
			return new TreeGridWrapper<T>(this.Helper).HtmlAttributes(htmlAttributes).DataSource(model);
		}

		/// <summary>
		/// Defines an HTML (DIV) tree grid control.
		/// </summary>
		/// <param name="model">[Required] A reference to a IQueryable object that represents a model</param>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public TreeGridWrapper<T> TreeGrid<T>(IQueryable<T> model, object htmlAttributes) where T : class
		{
			return new TreeGridWrapper<T>(this.Helper).HtmlAttributes(this.Helper.AnonymousObjectToAttributes(htmlAttributes)).DataSource(model);
		}
		#endregion


		#region Tree Helpers

		/// <summary>
		/// Defines an HTML (DIV) tree control
		/// </summary>
		/// <param name="treeModel">[Required] Defines the behavior and content of tree</param>
		/// <returns></returns>
		public MvcHtmlString Tree(TreeModel treeModel)
		{
			if (treeModel == null)
			{
				throw new ArgumentNullException("treeModel");
			}
			// The tree is bound before the renderer is created, as with the tile manager.
			treeModel.DataBind();
			var renderer = new TreeRenderer(this.Helper, treeModel);
			return MvcHtmlString.Create(renderer.Render());
		}

		/// <summary>
		/// Defines an HTML (DIV) tree control
		/// </summary>
		/// <param name="treeModel">[Required] Defines the behavior and content of tree</param>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public MvcHtmlString Tree(TreeModel treeModel, IDictionary<string, object> htmlAttributes)
		{
			if (treeModel == null)
			{
				throw new ArgumentNullException("treeModel");
			}

			treeModel.HtmlAttributes = htmlAttributes;
			treeModel.DataBind();
			var renderer = new TreeRenderer(this.Helper, treeModel);
			return MvcHtmlString.Create(renderer.Render());
		}

		/// <summary>
		/// Defines an HTML (DIV) tree control
		/// </summary>
		/// <param name="treeModel">[Required] Defines the behavior and content of tree</param>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public MvcHtmlString Tree(TreeModel treeModel, object htmlAttributes)
		{
			if (treeModel == null)
			{
				throw new ArgumentNullException("treeModel");
			}

			treeModel.HtmlAttributes = this.Helper.AnonymousObjectToAttributes(htmlAttributes);
			treeModel.DataBind();
			var renderer = new TreeRenderer(this.Helper, treeModel);
			return MvcHtmlString.Create(renderer.Render());
		}

		/// <summary>
		/// Defines an HTML (DIV) tree control
		/// </summary>
		/// <param name="id">[Optional] A unique ID of control for addressing during client manipulation. If not provided will be set by SetAutomaticIDs method.</param>
		/// <param name="treeModel">[Required] Defines the behavior and content of tree</param>
		/// <returns></returns>
		public MvcHtmlString Tree(string id, TreeModel treeModel)
		{
			if (id == null)
			{
				throw new ArgumentNullException("id");
			}
			else if (id == string.Empty)
			{
				throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
			}

			if (treeModel == null)
			{
				throw new ArgumentNullException("treeModel");
			}
			treeModel.ID = id;
			treeModel.DataBind();
			var renderer = new TreeRenderer(this.Helper, treeModel);
			return MvcHtmlString.Create(renderer.Render());
		}

		/// <summary>
		/// Defines an HTML (DIV) tree control
		/// </summary>
		/// <param name="id">[Optional] A unique ID of control for addressing during client manipulation. If not provided will be set by SetAutomaticIDs method.</param>
		/// <param name="treeModel">[Required] Defines the behavior and content of tree</param>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public MvcHtmlString Tree(string id, TreeModel treeModel, IDictionary<string, object> htmlAttributes)
		{
			if (id == null)
			{
				throw new ArgumentNullException("id");
			}
			else if (id == string.Empty)
			{
				throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
			}

			if (treeModel == null)
			{
				throw new ArgumentNullException("treeModel");
			}

			treeModel.ID = id;
			treeModel.HtmlAttributes = htmlAttributes;
			treeModel.DataBind();
			var renderer = new TreeRenderer(this.Helper, treeModel);
			return MvcHtmlString.Create(renderer.Render());
		}

		/// <summary>
		/// Defines an HTML (DIV) tree control
		/// </summary>
		/// <param name="id">[Optional] A unique ID of control for addressing during client manipulation. If not provided will be set by SetAutomaticIDs method.</param>
		/// <param name="treeModel">[Required] Defines the behavior and content of tree</param>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public MvcHtmlString Tree(string id, TreeModel treeModel, object htmlAttributes)
		{
			if (id == null)
			{
				throw new ArgumentNullException("id");
			}
			else if (id == string.Empty)
			{
				throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
			}

			if (treeModel == null)
			{
				throw new ArgumentNullException("treeModel");
			}
			treeModel.ID = id;
			treeModel.HtmlAttributes = this.Helper.AnonymousObjectToAttributes(htmlAttributes);
			treeModel.DataBind();
			var renderer = new TreeRenderer(this.Helper, treeModel);
			return MvcHtmlString.Create(renderer.Render());
		}


		/// <summary>
		/// Defines an HTML (DIV) tree control
		/// </summary>
		/// <returns></returns>
		public TreeWrapper Tree()
		{
			return new TreeWrapper(this.Helper);
		}

		/// <summary>
		/// Defines an HTML (DIV) tree control
		/// </summary>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public TreeWrapper Tree(IDictionary<string, object> htmlAttributes)
		{
			return new TreeWrapper(this.Helper).HtmlAttributes(htmlAttributes);
		}

		/// <summary>
		/// Defines an HTML (DIV) tree control
		/// </summary>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public TreeWrapper Tree(object htmlAttributes)
		{
			return new TreeWrapper(this.Helper).HtmlAttributes(this.Helper.AnonymousObjectToAttributes(htmlAttributes));
		}

		/// <summary>
		/// Defines an HTML (DIV) tree control
		/// </summary>
		/// <param name="model">[Required] A reference to a IQueryable object that represents a model</param>
		/// <returns></returns>
		public TreeWrapper Tree(IQueryable model)
		{
			return new TreeWrapper(this.Helper).DataSource(model);
		}

		/// <summary>
		/// Defines an HTML (DIV) tree control
		/// </summary>
		/// <param name="model">[Required] A reference to a IQueryable object that represents a model</param>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public TreeWrapper Tree(IQueryable model, IDictionary<string, object> htmlAttributes)
		{
			return new TreeWrapper(this.Helper).HtmlAttributes(htmlAttributes).DataSource(model);
		}

		/// <summary>
		/// Defines an HTML (DIV) tree control
		/// </summary>
		/// <param name="model">[Required] A reference to a IQueryable object that represents a model</param>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public TreeWrapper Tree(IQueryable model, object htmlAttributes)
		{
			return new TreeWrapper(this.Helper).HtmlAttributes(this.Helper.AnonymousObjectToAttributes(htmlAttributes)).DataSource(model);
		}


		#endregion

		#region Upload Helpers

		/// <summary>
		/// Defines an HTML (DIV) Upload control.
		/// </summary>
		/// <param name="uploadModel">[Required] Defines the behavior and content of upload</param>
		/// <returns></returns>
		public MvcHtmlString Upload(UploadModel uploadModel)
		{
			if (uploadModel == null)
			{
				throw new ArgumentNullException("uploadModel");
			}

			// Upload, validator, video player and zoombar models are rendered without a DataBind
			// step.
			var renderer = new UploadRenderer(this.Helper, uploadModel);
			return MvcHtmlString.Create(renderer.Render());
		}

		/// <summary>
		/// Defines an HTML (DIV) Upload control.
		/// </summary>
		/// <param name="id">[Optional] A unique ID of control for addressing during client manipulation. If not provided will be set by SetAutomaticIDs method.</param>
		/// <param name="uploadModel">[Required] Defines the behavior and content of upload</param>
		/// <returns></returns>
		public MvcHtmlString Upload(string id, UploadModel uploadModel)
		{
			if (id == null)
			{
				throw new ArgumentNullException("id");
			}
			else if (id == string.Empty)
			{
				throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
			}

			if (uploadModel == null)
			{
				throw new ArgumentNullException("uploadModel");
			}

			// The given ID replaces any ID already on the model.
			uploadModel.ID = id;
			var renderer = new UploadRenderer(this.Helper, uploadModel);
			return MvcHtmlString.Create(renderer.Render());
		}

		/// <summary>
		/// Defines an HTML (DIV) Upload control.
		/// </summary>
		/// <returns></returns>
		public UploadWrapper Upload()
		{
			return new UploadWrapper(this.Helper);
		}

		/// <summary>
		/// Defines an HTML (DIV) Upload control.
		/// </summary>
		/// <param name="uploadModel">[Required] Defines the behavior and content of upload</param>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public MvcHtmlString Upload(UploadModel uploadModel, IDictionary<string, object> htmlAttributes)
		{
			if (uploadModel == null)
			{
				throw new ArgumentNullException("uploadModel");
			}

			uploadModel.HtmlAttributes = htmlAttributes;
			var renderer = new UploadRenderer(this.Helper, uploadModel);
			return MvcHtmlString.Create(renderer.Render());
		}

		/// <summary>
		/// Defines an HTML (DIV) Upload control.
		/// </summary>
		/// <param name="uploadModel">[Required] Defines the behavior and content of upload</param>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public MvcHtmlString Upload(UploadModel uploadModel, object htmlAttributes)
		{
			if (uploadModel == null)
			{
				throw new ArgumentNullException("uploadModel");
			}

			uploadModel.HtmlAttributes = this.Helper.AnonymousObjectToAttributes(htmlAttributes);
			var renderer = new UploadRenderer(this.Helper, uploadModel);
			return MvcHtmlString.Create(renderer.Render());
		}

		/// <summary>
		/// Defines an HTML (DIV) Upload control.
		/// </summary>
		/// <param name="id">[Optional] A unique ID of control for addressing during client manipulation. If not provided will be set by SetAutomaticIDs method.</param>
		/// <param name="uploadModel">[Required] Defines the behavior and content of upload</param>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public MvcHtmlString Upload(string id, UploadModel uploadModel, IDictionary<string, object> htmlAttributes)
		{
			if (id == null)
			{
				throw new ArgumentNullException("id");
			}
			else if (id == string.Empty)
			{
				throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
			}

			if (uploadModel == null)
			{
				throw new ArgumentNullException("uploadModel");
			}
			uploadModel.ID = id;
			uploadModel.HtmlAttributes = htmlAttributes;
			var renderer = new UploadRenderer(this.Helper, uploadModel);
			return MvcHtmlString.Create(renderer.Render());
		}

		/// <summary>
		/// Defines an HTML (DIV) Upload control.
		/// </summary>
		/// <param name="id">[Optional] A unique ID of control for addressing during client manipulation. If not provided will be set by SetAutomaticIDs method.</param>
		/// <param name="uploadModel">[Required] Defines the behavior and content of upload</param>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public MvcHtmlString Upload(string id, UploadModel uploadModel, object htmlAttributes)
		{
			if (id == null)
			{
				throw new ArgumentNullException("id");
			}
			else if (id == string.Empty)
			{
				throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
			}

			if (uploadModel == null)
			{
				throw new ArgumentNullException("uploadModel");
			}
			uploadModel.ID = id;
			uploadModel.HtmlAttributes = this.Helper.AnonymousObjectToAttributes(htmlAttributes);
			var renderer = new UploadRenderer(this.Helper, uploadModel);
			return MvcHtmlString.Create(renderer.Render());
		}

		/// <summary>
		/// Defines an HTML (DIV) Upload control.
		/// </summary>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public UploadWrapper Upload(IDictionary<string, object> htmlAttributes)
		{
			return new UploadWrapper(this.Helper).HtmlAttributes(htmlAttributes);
		}

		/// <summary>
		/// Defines an HTML (DIV) Upload control.
		/// </summary>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public UploadWrapper Upload(object htmlAttributes)
		{
			return new UploadWrapper(this.Helper).HtmlAttributes(this.Helper.AnonymousObjectToAttributes(htmlAttributes));
		}

		#endregion

		/// <summary>
		/// Adjusts for data annotations.
		/// </summary>
		/// <param name="helper">The helper.</param>
		/// <param name="model">The model.</param>
		/// <param name="name">The name.</param>
		/// <param name="editor">if set to <c>true</c> [editor].</param>
		/// <param name="number">if set to <c>true</c> [number].</param>
		/// <param name="date">if set to <c>true</c> [date].</param>
		/// <returns></returns>
		internal static object AdjustForDataAnnotations(HtmlHelper helper, ModelBase model, string name, bool editor, bool number, bool date = false, ModelMetadata metadata = null)
		{
			// This stays null unless an editor field has a Password or MultilineText data type.
			object textMode = null;
			// adjust for data annotations
			object[] attributes = helper.GetDataAnnotationAttributes(name);
			int count = attributes == null ? 0 : attributes.Length;
			// Walks the attributes from last to first. When several attributes set the same key,
			// the one nearest the start of the array is applied last and wins.
			while (count-- > 0)
			{
				// A rating widget is turned off through "disabled", while every other model is
				// marked "readOnly". Only an explicit AllowEdit of false has any effect.
				if (attributes[count] is EditableAttribute &&
							((EditableAttribute)attributes[count]).AllowEdit == false)
				{
					if (model is RatingModel)
					{
						model.SetObjectInternal("disabled", true);
					}
					else
					{
						model.SetObjectInternal("readOnly", true);
					}
				}
				if (attributes[count] is DataTypeAttribute)
				{
					DataType t = ((DataTypeAttribute)attributes[count]).DataType;

					// The text mode is only worked out for editors. It is returned to the caller
					// rather than stored on the model, so the caller decides how to apply it.
					// Other DataType values leave it unchanged.
					if (editor)
					{
						if (t == DataType.Password)
						{
							textMode = TextEditorTextMode.Password;
						}
						else if (t == DataType.MultilineText)
						{
							textMode = TextEditorTextMode.Multiline;
						}
					}
				}
				if (attributes[count] is DisplayFormatAttribute)
				{
					string placeHolder = ((DisplayFormatAttribute)attributes[count]).NullDisplayText;

					// An empty or null NullDisplayText is skipped, so an existing placeholder is
					// not cleared.
					if (!string.IsNullOrEmpty(placeHolder))
					{
						model.SetObjectInternal("placeHolder", placeHolder);
					}

					// XamDateTime editor mask
					string mask = ((DisplayFormatAttribute)attributes[count]).DataFormatString;

					// A format string becomes "dateInputFormat" for date editors and "inputMask"
					// for non-numeric, non-date editors. Numeric editors ignore it.
					if (editor && !string.IsNullOrEmpty(mask))
					{
						if (date)
						{
							model.SetObjectInternal("dateInputFormat", mask);
						}
						else if (!number)
						{
							// XamMaskedInput edit mask
							model.SetObjectInternal("inputMask", mask);
						}
					}
				}


				// SPECIAL NOTE: we do not handle the [DisplayFormat(ApplyFormatInEditMode = true)]
				// for EditorFor since we always apply format in edit mode on EditorFor
			}

			// handle validation
			if (metadata == null)
			{
				metadata = ModelMetadata.FromStringExpression(name, helper.ViewData);
			}
			var validators = (metadata == null) ? null
			: ModelValidatorProviders.Providers.GetValidators(metadata,
															  helper.ViewContext);
			if (validators != null)
			{
				FixValidation(validators, model, name, editor, number, date);
			}

			return textMode;
		}

		/// <summary>
		/// Fixes the validation.
		/// </summary>
		/// <param name="validators">The validators.</param>
		/// <param name="model">The model.</param>
		/// <param name="name">The name.</param>
		/// <param name="editor">if set to <c>true</c> [editor].</param>
		/// <param name="number">if set to <c>true</c> [number].</param>
		/// <param name="date">if set to <c>true</c> [date].</param>
		private static void FixValidation(IEnumerable<ModelValidator> validators,
										  ModelBase model,
										  string name,
										  bool editor,
										  bool number,
										  bool date)
		{
			// This stays null until the first recognised rule, so a field with no client rules
			// gets no "validatorOptions" entry.
			EditorValidatorOptions options = null;
			string rule;
			string message;
			// track rules already set
			bool rangeSet = false;
			bool lengthSet = false;
			bool regexSet = false;
			bool equalsSet = false;

			foreach (ModelValidator mv in validators)
			{
				foreach (var rv in
					mv.GetClientValidationRules())
				{
					rule = rv.ValidationType;
					message = rv.ErrorMessage;
					bool parms = false;
					// Rule names are compared case-sensitively. Client rule types other than the
					// seven listed here are ignored and add nothing to the options.
					if (rule.Equals("required"))
					{
						if (options == null)
						{
							options = new EditorValidatorOptions();
						}

						options.Required = new ValidatorRule(message);
					}
					else if (rule.Equals("email"))
					{
						if (options == null)
						{
							options = new EditorValidatorOptions();
						}

						options.Email = new ValidatorRule(message);
					}
					else if (rule.Equals("creditcard"))
					{
						if (options == null)
						{
							options = new EditorValidatorOptions();
						}

						options.CreditCard = new ValidatorRule(message);
					}
					else if (rule.Equals("range"))
					{
						if (options == null)
						{
							options = new EditorValidatorOptions();
						}

						// A rule is only created here when it has a message. Otherwise the
						// parameter loop below creates a bare rule the first time it sees "min" or
						// "max".
						if (!string.IsNullOrEmpty(message))
						{
							options.ValueRange =
								new ValueRangeValidatorRule(null, null, message);
							rangeSet = true;
						}

						// Only range, length, regex and equalto carry parameters, so only they
						// enter the parameter loop.
						parms = true;
					}
					else if (rule.Equals("length"))
					{
						if (options == null)
						{
							options = new EditorValidatorOptions();
						}

						if (!string.IsNullOrEmpty(message))
						{
							options.LengthRange =
								new LengthRangeValidatorRule(null, null, message);
							lengthSet = true;
						}

						parms = true;
					}
					else if (rule.Equals("regex"))
					{
						if (options == null)
						{
							options = new EditorValidatorOptions();
						}

						if (!string.IsNullOrEmpty(message))
						{
							options.Pattern = new PatternValidatorRule(null,
																	   message);
							regexSet = true;
						}

						parms = true;
					}
					else if (rule.Equals("equalto"))
					{
						if (options == null)
						{
							options = new EditorValidatorOptions();
						}

						if (!string.IsNullOrEmpty(message))
						{
							options.EqualTo = new EqualToValidatorRule(null,
																	   message);
							equalsSet = true;
						}

						parms = true;
					}

					if (parms)
					{
						foreach (KeyValuePair<string, object> kv in
							rv.ValidationParameters)
						{
							string key = kv.Key;
							object value = kv.Value;
							// Each parameter goes both into the validator options and, for range,
							// onto the model as "minValue" or "maxValue". This keeps the editor's
							// own limits and the validation rule in step.
							if (rule.Equals("range"))
							{
								if (key.Equals("min"))
								{
									// Range bounds arrive as strings. For numeric editors they are
									// converted to double, and if the conversion fails the raw
									// string is kept. The conversion uses the current culture.
									if (number && value is string)
									{
										try
										{
											value =
												Convert.ChangeType(
													((string)value), typeof(double));
										}
										catch
										{
											// ignore if can't convert
										}
									}

									// For date editors the bound is parsed as a DateTime. It stays
									// a string if parsing fails.
									if (date && value is string)
									{
										try
										{
											value =
												Convert.ChangeType(
													((string)value),
													typeof(DateTime));
										}
										catch
										{
											// ignore if can't convert
										}
									}

									if (options == null)
									{
										options =
											new EditorValidatorOptions();
									}

									// The rule is created lazily so that "min" and "max" share one
									// ValueRange object, whichever comes first.
									if (!rangeSet)
									{
										options.ValueRange =
											new ValueRangeValidatorRule();
										rangeSet = true;
									}

									options.ValueRange.Min = value;
									model.SetObjectInternal(
										"minValue", value);
								}
								else if (key.Equals("max"))
								{
									if (number && value is string)
									{
										try
										{
											value =
												Convert.ChangeType(
													((string)value), typeof(double));
										}
										catch
										{
											// ignore if can't convert
										}
									}

									if (date && value is string)
									{
										try
										{
											value =
												Convert.ChangeType(
													((string)value),
													typeof(DateTime));
										}
										catch
										{
											// ignore if can't convert
										}
									}

									if (options == null)
									{
										options =
											new EditorValidatorOptions();
									}

									if (!rangeSet)
									{
										options.ValueRange =
											new ValueRangeValidatorRule();
										rangeSet = true;
									}

									// This repeats the "min" handling for the upper bound and sets
									// "maxValue" on the model.
									options.ValueRange.Max = value;
									model.SetObjectInternal(
										"maxValue", value);
								}
							}
							else if (rule.Equals("length"))
							{
								if (key.Equals("min"))
								{
									if (options == null)
									{
										options =
											new EditorValidatorOptions();
									}

									if (!lengthSet)
									{
										options.LengthRange =
											new LengthRangeValidatorRule();
										lengthSet = true;
									}

									// This is an unboxing cast. The parameter value must be a
									// boxed int or null, or an InvalidCastException is thrown.
									options.LengthRange.Min = (int?)value;
								}

								if (key.Equals("max"))
								{
									if (options == null)
									{
										options =
											new EditorValidatorOptions();
									}

									if (!lengthSet)
									{
										options.LengthRange =
											new LengthRangeValidatorRule();
										lengthSet = true;
									}

									options.LengthRange.Max = (int?)value;
								}
								
							}
							else if (rule.Equals("regex"))
							{
								if (options == null)
								{
									options = new EditorValidatorOptions();
								}

								// Several regex parameters would overwrite one another. The last
								// pattern seen is the one kept.
								if (!regexSet)
								{
									options.Pattern =
										new PatternValidatorRule();
									regexSet = true;
								}

								options.Pattern.Expression = (string)value;
							}
							else if (rule.Equals("equalto"))
							{
								if (options == null)
								{
									options = new EditorValidatorOptions();
								}

								if (!equalsSet)
								{
									options.EqualTo = new EqualToValidatorRule();
									equalsSet = true;
								}

								// A selector of the form "*.Other" refers to a sibling property.
								// The wildcard is replaced with this field's prefix up to and
								// including its last dot. For example, with name "Order.Password",
								// "*.Confirm" becomes "Order.Confirm". When the name has no dot,
								// LastIndexOf returns -1, so the prefix is empty and the result is
								// "Confirm".
								string selector = (string)value;
								if (selector.StartsWith("*."))
								{
									selector =
										selector.Replace("*.",
														 name.Substring(0,
																		name.LastIndexOf(
																			".") + 1));
								}

								// The client matches the comparison field by its name attribute
								// among form inputs.
								options.EqualTo.Selector =
									":input[name='" + selector + "']";
							}
						}
					}
				}
			}

			// Options are attached only when at least one recognised rule was seen. The messages
			// are tied to this field's name.
			if (options != null)
			{
				options.MessageTarget = name;
				model.SetObjectInternal("validatorOptions", options);
			}
		}

		#region Validator Helpers

		/// <summary>
		/// Defines an HTML (DIV) validator control for testing validation rules
		/// </summary>
		/// <returns></returns>
		public ValidatorWrapper Validator()
		{
			return new ValidatorWrapper(this.Helper);
		}

		/// <summary>
		/// Defines an HTML (DIV) validator control for testing validation rules
		/// </summary>
		/// <param name="model">[Required] Defines the behavior and content of validator</param>
		/// <returns></returns>
		public MvcHtmlString Validator(ValidatorModel model)
		{
			if (model == null)
			{
				throw new ArgumentNullException("model");
			}

			// The model is rendered as passed. This overload does not assign an ID.
			var renderer = new ValidatorRenderer(this.Helper, model);
			return MvcHtmlString.Create(renderer.Render());
		}

		/// <summary>
		/// Defines an HTML (DIV) validator control for testing validation rules
		/// </summary>
		/// <param name="id">[Optional] A unique ID of control for addressing during client manipulation. If not provided will be set by SetAutomaticIDs method.</param>
		/// <param name="model">[Required] Defines the behavior and content of validator</param>
		/// <returns></returns>
		public MvcHtmlString Validator(string id, ValidatorModel model)
		{
			if (id == null)
			{
				throw new ArgumentNullException("id");
			}
			else if (id == string.Empty)
			{
				throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
			}

			if (model == null)
			{
				throw new ArgumentNullException("model");
			}
			// The given ID overrides the model's own ID before rendering.
			model.ID = id;
			var renderer = new ValidatorRenderer(this.Helper, model);
			return MvcHtmlString.Create(renderer.Render());
		}

		#endregion Validator Helpers

		#region VideoPlayer Helpers

		/// <summary>
		/// Defines an HTML video player control.
		/// </summary>
		/// <param name="videoPlayerModel">[Required] Defines the behavior and content </param>
		/// <returns></returns>
		public MvcHtmlString VideoPlayer(VideoPlayerModel videoPlayerModel)
		{
			if (videoPlayerModel == null)
			{
				throw new ArgumentNullException("videoPlayerModel");
			}

			var renderer = new VideoPlayerRenderer(this.Helper, videoPlayerModel);
			return MvcHtmlString.Create(renderer.Render());
		}

		/// <summary>
		/// Defines an HTML video player control.
		/// </summary>
		/// <param name="videoPlayerModel">[Required] Defines the behavior and content </param>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public MvcHtmlString VideoPlayer(VideoPlayerModel videoPlayerModel, IDictionary<string, object> htmlAttributes)
		{
			if (videoPlayerModel == null)
			{
				throw new ArgumentNullException("videoPlayerModel");
			}

			// The attributes dictionary is assigned as is, and a null argument clears any
			// attributes already on the model.
			videoPlayerModel.HtmlAttributes = htmlAttributes;

			var renderer = new VideoPlayerRenderer(this.Helper, videoPlayerModel);
			return MvcHtmlString.Create(renderer.Render());
		}

		/// <summary>
		/// Defines an HTML video player control.
		/// </summary>
		/// <param name="videoPlayerModel">[Required] Defines the behavior and content </param>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public MvcHtmlString VideoPlayer(VideoPlayerModel videoPlayerModel, object htmlAttributes)
		{
			if (videoPlayerModel == null)
			{
				throw new ArgumentNullException("videoPlayerModel");
			}

			// The anonymous object's properties become HTML attributes on the rendered element.
			videoPlayerModel.HtmlAttributes = this.Helper.AnonymousObjectToAttributes(htmlAttributes);

			var renderer = new VideoPlayerRenderer(this.Helper, videoPlayerModel);
			return MvcHtmlString.Create(renderer.Render());
		}

		/// <summary>
		/// Defines an HTML video player control.
		/// </summary>
		/// <param name="id">[Optional] A unique ID of control for addressing during client manipulation. If not provided will be set by SetAutomaticIDs method.</param>
		/// <param name="videoPlayerModel">[Required] Defines the behavior and content </param>
		/// <returns></returns>
		public MvcHtmlString VideoPlayer(string id, VideoPlayerModel videoPlayerModel)
		{
			if (id == null)
			{
				throw new ArgumentNullException("id");
			}
			else if (id == string.Empty)
			{
				throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
			}

			if (videoPlayerModel == null)
			{
				throw new ArgumentNullException("videoPlayerModel");
			}

			videoPlayerModel.ID = id;

			var renderer = new VideoPlayerRenderer(this.Helper, videoPlayerModel);
			return MvcHtmlString.Create(renderer.Render());
		}


		/// <summary>
		/// Defines an HTML video player control.
		/// </summary>
		/// <param name="id">[Optional] A unique ID of control for addressing during client manipulation. If not provided will be set by SetAutomaticIDs method.</param>
		/// <param name="videoPlayerModel">[Required] Defines the behavior and content </param>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public MvcHtmlString VideoPlayer(string id, VideoPlayerModel videoPlayerModel, IDictionary<string, object> htmlAttributes)
		{
			if (id == null)
			{
				throw new ArgumentNullException("id");
			}
			else if (id == string.Empty)
			{
				throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
			}

			if (videoPlayerModel == null)
			{
				throw new ArgumentNullException("videoPlayerModel");
			}

			videoPlayerModel.ID = id;
			videoPlayerModel.HtmlAttributes = htmlAttributes;

			var renderer = new VideoPlayerRenderer(this.Helper, videoPlayerModel);
			return MvcHtmlString.Create(renderer.Render());
		}

		/// <summary>
		/// Defines an HTML video player control.
		/// </summary>
		/// <param name="id">[Optional] A unique ID of control for addressing during client manipulation. If not provided will be set by SetAutomaticIDs method.</param>
		/// <param name="videoPlayerModel">[Required] Defines the behavior and content </param>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public MvcHtmlString VideoPlayer(string id, VideoPlayerModel videoPlayerModel, object htmlAttributes)
		{
			if (id == null)
			{
				throw new ArgumentNullException("id");
			}
			else if (id == string.Empty)
			{
				throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
			}

			if (videoPlayerModel == null)
			{
				throw new ArgumentNullException("videoPlayerModel");
			}

			videoPlayerModel.ID = id;
			videoPlayerModel.HtmlAttributes = this.Helper.AnonymousObjectToAttributes(htmlAttributes);

			var renderer = new VideoPlayerRenderer(this.Helper, videoPlayerModel);
			return MvcHtmlString.Create(renderer.Render());
		}


		/// <summary>
		/// Defines an HTML video player control.
		/// </summary>
		/// <returns></returns>
		public VideoPlayerWrapper VideoPlayer()
		{
			return new VideoPlayerWrapper(this.Helper);
		}

		/// <summary>
		/// Defines an HTML video player control.
		/// </summary>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public VideoPlayerWrapper VideoPlayer(IDictionary<string, object> htmlAttributes)
		{
			return new VideoPlayerWrapper(this.Helper).HtmlAttributes(htmlAttributes);
		}

		/// <summary>
		/// Defines an HTML video player control.
		/// </summary>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public VideoPlayerWrapper VideoPlayer(object htmlAttributes)
		{
			return new VideoPlayerWrapper(this.Helper).HtmlAttributes(this.Helper.AnonymousObjectToAttributes(htmlAttributes));
		}
		#endregion VideoPlayer Helpers

		#region Zoombar Helpers

		/// <summary>
		/// Defines an HTML zoombar control.
		/// </summary>
		/// <param name="zoombarModel">[Required] Defines the behavior and content of zoombar</param>
		/// <returns></returns>
		public MvcHtmlString Zoombar(ZoombarModel zoombarModel)
		{
			if (zoombarModel == null)
			{
				throw new ArgumentNullException("zoombarModel");
			}

			var renderer = new ZoombarRenderer(this.Helper, zoombarModel);
			return MvcHtmlString.Create(renderer.Render());
		}

		/// <summary>
		/// Defines an HTML zoombar control.
		/// </summary>
		/// <param name="zoombarModel">[Required] Defines the behavior and content of zoombar</param>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public MvcHtmlString Zoombar(ZoombarModel zoombarModel, IDictionary<string, object> htmlAttributes)
		{
			if (zoombarModel == null)
			{
				throw new ArgumentNullException("zoombarModel");
			}

			// The dictionary passed here replaces the model's existing attributes rather than
			// merging with them.
			zoombarModel.HtmlAttributes = htmlAttributes;
			var renderer = new ZoombarRenderer(this.Helper, zoombarModel);
			return MvcHtmlString.Create(renderer.Render());
		}

		/// <summary>
		/// Defines an HTML zoombar control.
		/// </summary>
		/// <param name="zoombarModel">[Required] Defines the behavior and content of zoombar</param>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public MvcHtmlString Zoombar(ZoombarModel zoombarModel, object htmlAttributes)
		{
			if (zoombarModel == null)
			{
				throw new ArgumentNullException("zoombarModel");
			}

			zoombarModel.HtmlAttributes = this.Helper.AnonymousObjectToAttributes(htmlAttributes);
			var renderer = new ZoombarRenderer(this.Helper, zoombarModel);
			return MvcHtmlString.Create(renderer.Render());
		}

		/// <summary>
		/// Defines an HTML zoombar control.
		/// </summary>
		/// <param name="id">[Optional] A unique ID of control for addressing during client manipulation. If not provided will be set by SetAutomaticIDs method.</param>
		/// <param name="zoombarModel">[Required] Defines the behavior and content of zoombar</param>
		/// <returns></returns>
		public MvcHtmlString Zoombar(string id, ZoombarModel zoombarModel)
		{
			if (id == null)
			{
				throw new ArgumentNullException("id");
			}
			else if (id == string.Empty)
			{
				throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
			}

			if (zoombarModel == null)
			{
				throw new ArgumentNullException("zoombarModel");
			}

			// The ID is set just before rendering. The model's other settings are left untouched.
			zoombarModel.ID = id;
			var renderer = new ZoombarRenderer(this.Helper, zoombarModel);
			return MvcHtmlString.Create(renderer.Render());
		}

		/// <summary>
		/// Defines an HTML zoombar control.
		/// </summary>
		/// <param name="id">[Optional] A unique ID of control for addressing during client manipulation. If not provided will be set by SetAutomaticIDs method.</param>
		/// <param name="zoombarModel">[Required] Defines the behavior and content of zoombar</param>
		/// <param name="htmlAttributes">[Optional] A set of HTML attributes to apply during rendering</param>
		/// <returns></returns>
		public MvcHtmlString Zoombar(string id, ZoombarModel zoombarModel, IDictionary<string, object> htmlAttributes)
		{
			if (id == null)
			{
				throw new ArgumentNullException("id");
			}
			else if (id == string.Empty)
			{
				throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
			}

			if (zoombarModel == null)
			{
				throw new ArgumentNullException("zoombarModel");
			}

			// The ID and attributes are both assigned before the renderer reads the model.
			zoombarModel.ID = id;
			zoombarModel.HtmlAttributes = htmlAttributes;
			var renderer = new ZoombarRenderer(this.Helper, zoombarModel);
			return MvcHtmlString.Create(renderer.Render());
		}

		#endregion Zoombar Helpers
	}
}
