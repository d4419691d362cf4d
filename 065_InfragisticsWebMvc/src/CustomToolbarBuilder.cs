using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI;
using Infragistics.Web.Mvc;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Represents an object that is responsible for the creation and manipulation of the client-side custom toolbar models.
	/// </summary>
	public class CustomToolbarBuilder
	{
		/// <summary>
		/// Gets or sets the model used by the CustomToolbarBuilder when building the client-side model.
		/// </summary>
		/// <value>
		/// Returns a collection of <see cref="IToolbarModel"/> objects representing the client-side model of the <see cref="HtmlEditor"/> toolbar.
		/// </value>
		public List<IToolbarModel> Model
		{
			// This is the list the builder was given, not a copy. Toolbars added here go directly
			// into the caller's collection, such as HtmlEditorModel.CustomToolbars.
			get;
			set;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CustomToolbarBuilder"/> class.
		/// </summary>
		/// <param name="model">The model to manipulate.</param>
		public CustomToolbarBuilder(List<IToolbarModel> model)
		{
			// There is no null check here. A null list makes AddToolbar throw when it calls Add.
			this.Model = model;
		}

		/// <summary>
		/// Creates and initializes the model for a custom toolbar as part of the toolbar structure.
		/// </summary>
		/// <param name="toolbarName">Name of the custom toolbar.</param>
		public CustomToolbarWrapper AddToolbar(string toolbarName)
		{
			// The name doubles as the display text. Toolbars are appended in call order, and
			// duplicate names are not checked.
			var toolbar = new CustomToolbarModel(toolbarName, toolbarName);
			Model.Add(toolbar);

			// The wrapper holds the same model that was just added, so settings made through it
			// show up in Model.
			return new CustomToolbarWrapper(toolbar);
		}

		/// <summary>
		/// Creates and initializes the model for a custom toolbar as part of the toolbar structure.
		/// </summary>
		/// <param name="toolbarName">Name of the custom toolbar.</param>
		/// <param name="displayName">Display text of the custom toolbar.</param>
		public CustomToolbarWrapper AddToolbar(string toolbarName, string displayName)
		{
			var toolbar = new CustomToolbarModel(toolbarName, displayName);
			Model.Add(toolbar);

			return new CustomToolbarWrapper(toolbar);
		}
	}

	/// <summary>
	/// Represents a client-side model model for a custom toolbar
	/// </summary>
	public class CustomToolbarModel : ModelBase, IToolbarModel
	{
		/// <summary>
		/// The name and display text are fixed here. Both properties are read-only afterwards.
		/// </summary>
		public CustomToolbarModel(string toolbarName, string displayName)
		{
			this.SetString("name", toolbarName);
			this.SetString("displayName", displayName);
		}

		/// <summary>
		/// Gets the display text for the custom toolbar.
		/// </summary>
		/// <value>
		/// Returns the display text of the custom toolbar as a string.
		/// </value>
		public string DisplayName
		{
			get
			{
				return this.GetString("displayName");
			}
		}

		/// <summary>
		/// Gets or sets the width of the custom toolbar.
		/// </summary>
		/// <value>
		/// Returns the width of the custom toolbar as a string.
		/// </value>
		public string Width
		{
			get 
			{
				return this.GetString("width");
			}
			set
			{
				this.SetString("width", value);
			}
		}

		/// <summary>
		/// Gets or sets the height of the custom toolbar.
		/// </summary>
		/// <value>
		/// Returns the height of the custom toolbar as a string.
		/// </value>
		public string Height
		{
			get
			{
				return this.GetString("height");
			}
			set
			{
				this.SetString("height", value);
			}
		}

		/// <summary>
		/// Gets or sets whether the custom toolbar container is expanded by default.
		/// </summary>
		/// <value>
		/// Returns whether the toolbar container is expanded by default as a boolean.
		/// </value>
		public bool? Expanded
		{
			get
			{
				return this.GetBool("expanded");
			}
			set
			{
				this.SetBool("expanded", value);
			}
		}

		/// <summary>
		/// Gets or sets whether collapsing of the custom toolbar is allowed.
		/// </summary>
		/// <value>
		/// Returns whether collapsing of the custom toolbar is allowed as a boolean.
		/// </value>
		public bool? AllowCollapsing
		{
			get
			{
				return this.GetBool("allowCollapsing");
			}
			set
			{
				this.SetBool("allowCollapsing", value);
			}
		}

		/// <summary>
		/// Gets or sets a client-side collection of inner-toolbar items to render in the widget as part of the custom toolbar.
		/// </summary>
		/// <value>
		/// Returns an array of <see cref="IToolbarItem"/> objects that represent the inner-toolbar elements of the custom toolbar.
		/// </value>
		public List<IToolbarItem> Items
		{
			get
			{
				return this.GetIEnumerable<List<IToolbarItem>>("items");
			}
			set
			{
				this.SetIEnumerable<List<IToolbarItem>>("items", value);
			}
		}

		/// <summary>
		/// Gets the name of the custom toolbar.
		/// </summary>
		/// <value>
		/// Returns the name of the custom toolbar as a string.
		/// </value>
		public string Name
		{
			get
			{
				return this.GetString("name");
			}
		}

		/// <summary>
		/// Gets or sets the icon to display on the button that would expand the custom toolbar if collapsed.
		/// </summary>
		/// <value>
		/// Returns the class of the icon to use on the button that would expand the toolbar as a string.
		/// </value>
		public string ExpandButtonIcon
		{
			get
			{
				return this.GetString("expandButtonIcon");
			}
			set
			{
				this.SetString("expandButtonIcon", value);
			}
		}

		/// <summary>
		/// Gets or sets the icon to display on the button that would collapse the custom toolbar if expanded.
		/// </summary>
		/// <value>
		/// Returns the class of the icon to use on the button that would collapse the toolbar as a string.
		/// </value>
		public string CollapseButtonIcon
		{
			get
			{
				return this.GetString("collapseButtonIcon");
			}
			set
			{
				this.SetString("collapseButtonIcon", value);
			}
		}
	}

	/// <summary>
	/// Represents a wrapper for for the CustomToolbarModel for convenient additional methods for the client-side toolbar
	/// </summary>
	public class CustomToolbarWrapper
	{
		/// <summary>
		/// Gets the CustomToolbarModel that the wrapper is based on.
		/// </summary>
		/// <value>
		/// CustomToolbarModel that the wrapper is built upon.
		/// </value>
		public CustomToolbarModel Model;

		/// <summary>
		/// Initializes a new instance of the <see cref="CustomToolbarWrapper"/> class.
		/// </summary>
		/// <param name="model">The model to manipulate.</param>
		public CustomToolbarWrapper(CustomToolbarModel model)
		{
			this.Model = model;
		}

		/// <summary>
		/// Sets whether the toolbar container is expanded by default.
		/// </summary>
		/// <param name="expanded">Indicator of whether the toolbar container is expanded by default.</param>
		/// <returns>The modified <see cref="CustomToolbarWrapper"/>.</returns>
		public CustomToolbarWrapper Expanded(bool? expanded)
		{
			this.Model.Expanded = expanded;
			return this;
		}

		/// <summary>
		/// Sets a client-side collection of inner-toolbar items in the widget and the custom toolbar.
		/// </summary>
		/// <param name="builderAction">An action that takes a <see cref="ToolbarCustomItemBuilder"/> to be used for client-side inner-toolbar item creation.</param>
		/// <returns>The modified <see cref="CustomToolbarWrapper"/>.</returns>
		public CustomToolbarWrapper Items(Action<ToolbarCustomItemBuilder> builderAction)
		{
			// The action runs once, immediately, with a builder over this toolbar's Items list.
			// Nothing is deferred until rendering.
			var itemBuilder = new ToolbarCustomItemBuilder(this.Model.Items);
			builderAction(itemBuilder);
			return this;
		}
	}
}
