/*
 * Adds HTML-helper entry points to the generic InfragisticsSuite class for funnel charts, radial
 * gauges, grids, HTML editors, layout managers, loaders, maps, notifiers, OLAP data sources and
 * pivot data selectors. Most controls come in two forms. The model-based form validates the id and
 * the model, writes ID and HtmlAttributes onto the caller's model, and passes it to a renderer
 * whose string output is wrapped in MvcHtmlString. The factory form returns a wrapper object for
 * further fluent setup. Every renderer and wrapper is built around the suite's one Helper, grid
 * and map models are data-bound just before rendering, and loader calls set a flag in the current
 * request's HttpContext items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ServiceModel.Channels;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using JS = Newtonsoft.Json;
using Infragistics.Web.Mvc.Resources;

namespace Infragistics.Web.Mvc
{
    public partial class InfragisticsSuite<TModel>
    {
        // Methods

        #region   FunnelChart Methods

        #region SetupMethod

        private MvcHtmlString SetupFunnelChart(FunnelChartModel funnelChartModel)
        {
            // A new renderer is built on each call, so no renderer state carries over from one
            // chart to the next. The string from Render(false) is wrapped as MvcHtmlString so
            // Razor writes it out without HTML-encoding it a second time.
            return MvcHtmlString.Create(new FunnelChartRenderer(Helper, funnelChartModel).Render(false));
        }

        #endregion

        #region MethodsWithid

        /// <summary>
        /// The checks run in a fixed order, which decides the exception a caller sees. With
        /// FunnelChart(null, null) the null id throws ArgumentNullException before the model is
        /// ever looked at, so the error names the id.
        /// </summary>
        public MvcHtmlString FunnelChart(string id, FunnelChartModel funnelChart)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            // Only the exact empty string is rejected. An id of " " passes both checks and is
            // assigned unchanged. The message text comes from the SR resource lookup, so its
            // wording depends on the resource set.
            if (id == string.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }
            if (funnelChart == null)
            {
                throw new ArgumentNullException("FunnelChartModel");
            }
            // The caller's own model instance is changed in place, and any ID it already had is
            // replaced. That same instance is what the renderer receives.
            funnelChart.ID = id;
            return this.SetupFunnelChart(funnelChart);
        }

        #endregion

        #region MethodsWithoutid

        /// <summary>
        /// No id is set on this path, so the model keeps whatever ID it already carries.
        /// </summary>
        public MvcHtmlString FunnelChart(FunnelChartModel funnelChart, IDictionary<string, object> htmlAttributes)
        {
            if (funnelChart == null)
            {
                throw new ArgumentNullException("FunnelChartModel");
            }
            // The dictionary is assigned as given and replaces any earlier attributes. Passing
            // null leaves the model with a null HtmlAttributes.
            funnelChart.HtmlAttributes = htmlAttributes;

            return this.SetupFunnelChart(funnelChart);
        }

        public MvcHtmlString FunnelChart(FunnelChartModel funnelChart, object htmlAttributes)
        {
            if (funnelChart == null)
            {
                throw new ArgumentNullException("FunnelChartModel");
            }
            // This step is the only difference from the dictionary overload. The object, for
            // example new { style = "width:300px" }, is passed through the helper, and the result
            // lands in the same HtmlAttributes property.
            funnelChart.HtmlAttributes = Helper.AnonymousObjectToAttributes(htmlAttributes);

            return this.SetupFunnelChart(funnelChart);
        }

        /// <summary>
        /// Combines the id path and the dictionary path. The checks run id-null, id-empty, then
        /// model-null, and only after all three pass are ID and then HtmlAttributes written.
        /// </summary>
        public MvcHtmlString FunnelChart(string id, FunnelChartModel funnelChart, IDictionary<string, object> htmlAttributes)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            if (id == string.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }
            if (funnelChart == null)
            {
                throw new ArgumentNullException("FunnelChartModel");
            }
            funnelChart.ID = id;
            funnelChart.HtmlAttributes = htmlAttributes;

            return this.SetupFunnelChart(funnelChart);
        }

        /// <summary>
        /// Same as the previous overload, except the attributes arrive as an object and go through
        /// the helper before they are assigned.
        /// </summary>
        public MvcHtmlString FunnelChart(string id, FunnelChartModel funnelChart, object htmlAttributes)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            if (id == string.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }
            if (funnelChart == null)
            {
                throw new ArgumentNullException("FunnelChartModel");
            }
            funnelChart.ID = id;
            funnelChart.HtmlAttributes = Helper.AnonymousObjectToAttributes(htmlAttributes);

            return this.SetupFunnelChart(funnelChart);
        }

        #endregion


        #endregion

        #region   FunnelChartWrapper Methods
        #region   HtmlTable

        #region FunnelChart

        /// <summary>
        /// Returns a wrapper rather than markup. Nothing is validated, bound or rendered here, and
        /// the caller keeps configuring the returned object.
        /// </summary>
        public FunnelChart<T> FunnelChart<T>() where T : class
        {
            FunnelChart<T> fc = new FunnelChart<T>(Helper);

            return fc;
        }

        /// <summary>
        /// The data source is the non-generic IQueryable, so its element type is not tied to T at
        /// compile time. The Map&lt;T&gt; and Grid&lt;T&gt; factories differ here: they take
        /// IQueryable&lt;T&gt;.
        /// </summary>
        public FunnelChart<T> FunnelChart<T>(IQueryable dataSource) where T : class
        {
            FunnelChart<T> fc = new FunnelChart<T>(Helper);
            // The source is written directly onto the wrapper's Model, not through a fluent call.
            fc.Model.DataSource = dataSource;

            return fc;
        }

        public FunnelChart<T> FunnelChart<T>(IDictionary<string, object> htmlAttributes) where T : class
        {
            // HtmlAttributes returns the wrapper, so its result is returned as is, with no local
            // variable.
            return new FunnelChart<T>(Helper).HtmlAttributes(htmlAttributes);
        }
        public FunnelChart<T> FunnelChart<T>(object htmlAttributes) where T : class
        {
            return new FunnelChart<T>(Helper).HtmlAttributes(Helper.AnonymousObjectToAttributes(htmlAttributes));
        }

        //MethodWithoutid

        public FunnelChart<T> FunnelChart<T>(IQueryable dataSource, IDictionary<string, object> htmlAttributes) where T : class
        {
            // Same as the data-source factory, but it also writes the attributes straight onto the
            // model. The attribute-only factories instead use the fluent HtmlAttributes call.
            FunnelChart<T> fc = new FunnelChart<T>(Helper);
            fc.Model.DataSource = dataSource;
            fc.Model.HtmlAttributes = htmlAttributes;

            return fc;
        }
        public FunnelChart<T> FunnelChart<T>(IQueryable dataSource, object htmlAttributes) where T : class
        {
            // Same as the overload above, except the attributes come as an object and are
            // converted through the helper before they are stored on the model.
            FunnelChart<T> fc = new FunnelChart<T>(Helper);
            fc.Model.DataSource = dataSource;
            fc.Model.HtmlAttributes = Helper.AnonymousObjectToAttributes(htmlAttributes);

            return fc;
        }
        #endregion
        #endregion
        #endregion

        #region   RadialGauge Methods

        #region SetupMethod

        private MvcHtmlString SetupRadialGauge(RadialGaugeModel RadialGaugeModel)
        {
            // Works the same way as the funnel chart setup. No data binding step runs before
            // rendering, unlike the grid and map paths.
            return MvcHtmlString.Create(new RadialGaugeRenderer(Helper, RadialGaugeModel).Render(false));
        }

        #endregion

        #region MethodsWithid

        /// <summary>
        /// Validation and exception order match the funnel chart overloads. A null id is reported
        /// before a null model.
        /// </summary>
        public MvcHtmlString RadialGauge(string id, RadialGaugeModel RadialGauge)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            if (id == string.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }
            if (RadialGauge == null)
            {
                throw new ArgumentNullException("RadialGaugeModel");
            }
            // Overwrites the ID of the caller's gauge model in place before it is rendered.
            RadialGauge.ID = id;
            return this.SetupRadialGauge(RadialGauge);
        }

        #endregion

        #region MethodsWithoutid

        public MvcHtmlString RadialGauge(RadialGaugeModel RadialGauge, IDictionary<string, object> htmlAttributes)
        {
            if (RadialGauge == null)
            {
                throw new ArgumentNullException("RadialGaugeModel");
            }
            // Replaces the model's attributes with the given dictionary, null included, and leaves
            // the model's ID as it is.
            RadialGauge.HtmlAttributes = htmlAttributes;

            return this.SetupRadialGauge(RadialGauge);
        }

        public MvcHtmlString RadialGauge(RadialGaugeModel RadialGauge, object htmlAttributes)
        {
            if (RadialGauge == null)
            {
                throw new ArgumentNullException("RadialGaugeModel");
            }
            // The object is converted through the helper into the same attribute form that the
            // dictionary overload assigns directly.
            RadialGauge.HtmlAttributes = Helper.AnonymousObjectToAttributes(htmlAttributes);

            return this.SetupRadialGauge(RadialGauge);
        }

        public MvcHtmlString RadialGauge(string id, RadialGaugeModel RadialGauge, IDictionary<string, object> htmlAttributes)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            if (id == string.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }
            if (RadialGauge == null)
            {
                throw new ArgumentNullException("RadialGaugeModel");
            }
            // ID is written before HtmlAttributes, and both are set before the renderer is
            // constructed.
            RadialGauge.ID = id;
            RadialGauge.HtmlAttributes = htmlAttributes;

            return this.SetupRadialGauge(RadialGauge);
        }

        public MvcHtmlString RadialGauge(string id, RadialGaugeModel RadialGauge, object htmlAttributes)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            if (id == string.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }
            if (RadialGauge == null)
            {
                throw new ArgumentNullException("RadialGaugeModel");
            }
            // Same sequence as the dictionary overload, except the attributes go through the
            // helper first.
            RadialGauge.ID = id;
            RadialGauge.HtmlAttributes = Helper.AnonymousObjectToAttributes(htmlAttributes);

            return this.SetupRadialGauge(RadialGauge);
        }

        #endregion


        #endregion

        #region   RadialGaugeWrapper Methods
        #region   HtmlTable

        #region RadialGauge<T>()

        public RadialGauge<T> RadialGauge<T>() where T : class
        {
            // The local variable has the same name as the method. It holds the new, unconfigured
            // wrapper that is returned.
            RadialGauge<T> RadialGauge = new RadialGauge<T>(Helper);

            return RadialGauge;
        }

        public RadialGauge<T> RadialGauge<T>(IDictionary<string, object> htmlAttributes) where T : class
        {
            // Relies on the fluent HtmlAttributes call returning the wrapper, so the result can be
            // returned directly.
            return new RadialGauge<T>(Helper).HtmlAttributes(htmlAttributes);
        }

        public RadialGauge<T> RadialGauge<T>(object htmlAttributes) where T : class
        {
            return new RadialGauge<T>(Helper).HtmlAttributes(Helper.AnonymousObjectToAttributes(htmlAttributes));
        }

        #endregion

        #region RadialGauge()

        /// <summary>
        /// Non-generic shortcut that uses object as the type argument, for views that have no item
        /// type to bind the gauge to.
        /// </summary>
        public RadialGauge<object> RadialGauge()
        {
            RadialGauge<object> RadialGauge = new RadialGauge<object>(Helper);

            return RadialGauge;
        }

        /// <summary>
        /// Same as RadialGauge&lt;object&gt;() with attributes applied through the fluent call.
        /// </summary>
        public RadialGauge<object> RadialGauge(IDictionary<string, object> htmlAttributes)
        {
            return new RadialGauge<object>(Helper).HtmlAttributes(htmlAttributes);
        }

        public RadialGauge<object> RadialGauge(object htmlAttributes)
        {
            return new RadialGauge<object>(Helper).HtmlAttributes(Helper.AnonymousObjectToAttributes(htmlAttributes));
        }
        #endregion

        #endregion
        #endregion
        #region   Grid Methods

        #region SetupMethod
        /// <summary>
        /// The order of the steps matters. The helper is put on the model first, so it is already
        /// there when DataBind runs, and binding finishes before the renderer reads the model.
        /// Callers must pass a non-null model, since this method does no null check; every public
        /// Grid overload checks before calling it.
        /// </summary>
        private MvcHtmlString SetupGrid(IGridModel gridViewModel)
        {
            ((IGridModel)gridViewModel).HtmlHelper = Helper;
	
			((IGridModel)gridViewModel).DataBind();
            // Because this runs after DataBind, the renderer sees the data the binding step
            // produced.
            return MvcHtmlString.Create(new GridRenderer(Helper, gridViewModel).Render(false));
        }
        #endregion

        #region Method<T>s
        /// <summary>
        /// The only Grid overload with neither id nor attributes, so the model's existing ID and
        /// HtmlAttributes are left untouched.
        /// </summary>
        public MvcHtmlString Grid(IGridModel gridViewModel)
        {
            if (gridViewModel == null)
            {
                throw new ArgumentNullException("gridViewModel");
            }

            return SetupGrid(gridViewModel);
        }

        /// <summary>
        /// Same id checks as the other controls. An empty id throws ArgumentException with the
        /// localized message, and the model is only inspected after both id checks pass.
        /// </summary>
        public MvcHtmlString Grid(string id, IGridModel gridViewModel)
        {

            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            if (id == string.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }
            if (gridViewModel == null)
            {
                throw new ArgumentNullException("gridViewModel");
            }

            ((IGridModel)gridViewModel).ID = id;

            // ID is set before SetupGrid runs, so it is already on the model during both binding
            // and rendering.
            return SetupGrid(gridViewModel);
        }

        /// <summary>
        /// The dictionary replaces the model's attributes, null included, and the model's ID stays
        /// as it was.
        /// </summary>
        public MvcHtmlString Grid(IGridModel gridViewModel, IDictionary<string, object> htmlAttributes)
        {
            if (gridViewModel == null)
            {
                throw new ArgumentNullException("gridViewModel");
            }

            ((IGridModel)gridViewModel).HtmlAttributes = htmlAttributes;


			return SetupGrid(gridViewModel);
        }

        /// <summary>
        /// The object is converted through the helper before it is stored on the grid model.
        /// </summary>
        public MvcHtmlString Grid(IGridModel gridViewModel, object htmlAttributes)
        {
            if (gridViewModel == null)
            {
                throw new ArgumentNullException("gridViewModel");
            }

            ((IGridModel)gridViewModel).HtmlAttributes = Helper.AnonymousObjectToAttributes(htmlAttributes);


			return SetupGrid(gridViewModel);
        }

        /// <summary>
        /// Writes both ID and attributes before handing over to the shared setup path.
        /// </summary>
        public MvcHtmlString Grid(string id, IGridModel gridViewModel, IDictionary<string, object> htmlAttributes)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            if (id == string.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }
            if (gridViewModel == null)
            {
                throw new ArgumentNullException("gridViewModel");
            }

            ((IGridModel)gridViewModel).ID = id;
            ((IGridModel)gridViewModel).HtmlAttributes = htmlAttributes;


			return SetupGrid(gridViewModel);
        }

        /// <summary>
        /// Same as the overload above, with the attributes converted through the helper first.
        /// </summary>
        public MvcHtmlString Grid(string id, IGridModel gridViewModel, object htmlAttributes)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            if (id == string.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }
            if (gridViewModel == null)
            {
                throw new ArgumentNullException("gridViewModel");
            }

            ((IGridModel)gridViewModel).ID = id;
            ((IGridModel)gridViewModel).HtmlAttributes = Helper.AnonymousObjectToAttributes(htmlAttributes);


			return SetupGrid(gridViewModel);
        }


        #endregion

        #endregion

        #region   Grid Wrapper Methods
        #region   HtmlTable

        /// <summary>
        /// Returns a fluent grid wrapper with no data source and no attributes. Nothing is bound or
        /// rendered in this method.
        /// </summary>
        public GridWrapper<T> Grid<T>() where T : class
        {
            GridWrapper<T> gridView = new GridWrapper<T>(Helper);

            return gridView;
        }

        //withHtmlAttributes

        public GridWrapper<T> Grid<T>(IDictionary<string, object> htmlAttributes) where T : class
        {
            // The attributes are applied through the wrapper's fluent call, and its return value
            // is the result.
            return new GridWrapper<T>(Helper).HtmlAttributes(htmlAttributes);
        }

        public GridWrapper<T> Grid<T>(object htmlAttributes) where T : class
        {
            return new GridWrapper<T>(Helper).HtmlAttributes(Helper.AnonymousObjectToAttributes(htmlAttributes));
        }

        //withModel

        public GridWrapper<T> Grid<T>(IQueryable<T> model) where T : class
        {
            // The typed query is handed to the wrapper's DataSource call, so its element type must
            // be T.
            return new GridWrapper<T>(Helper).DataSource(model);
        }

        //withModel and attributes
		
        public GridWrapper<T> Grid<T>(IQueryable<T> model, IDictionary<string, object> htmlAttributes) where T : class
        {
            // The chain applies the attributes first and the data source second. Each call's
            // returned wrapper is the target of the next one.
            return new GridWrapper<T>(Helper).HtmlAttributes(htmlAttributes).DataSource(model);
        }

        public GridWrapper<T> Grid<T>(IQueryable<T> model, object htmlAttributes) where T : class
        {
            // Same chain as above, with the object converted through the helper before the
            // HtmlAttributes call.
            return new GridWrapper<T>(Helper).HtmlAttributes(Helper.AnonymousObjectToAttributes(htmlAttributes)).DataSource(model);
        }

		#endregion
		#endregion
		
		
		#region   HtmlEditor Methods

        #region SetupMethod

        /// <summary>
        /// The HtmlEditor overloads have no private setup method. Each one checks the model and
        /// builds its own HtmlEditorRenderer inline.
        /// </summary>
        public MvcHtmlString HtmlEditor(HtmlEditorModel htmlEditorModel)
        {
            if (htmlEditorModel == null)
            {
                throw new ArgumentNullException("htmlEditorModel");
            }

            // The model's existing ID and HtmlAttributes go to the renderer unchanged.
            return MvcHtmlString.Create(new HtmlEditorRenderer(Helper, htmlEditorModel).Render(false));
        }

        public MvcHtmlString HtmlEditor(HtmlEditorModel htmlEditorModel, IDictionary<string, object> htmlAttributes)
        {
            if (htmlEditorModel == null)
            {
                throw new ArgumentNullException("htmlEditorModel");
            }
            // Replaces the editor model's attributes with the dictionary, null included.
            htmlEditorModel.HtmlAttributes = htmlAttributes;


            return MvcHtmlString.Create(new HtmlEditorRenderer(Helper, htmlEditorModel).Render(false));
        }

        public MvcHtmlString HtmlEditor(HtmlEditorModel htmlEditorModel, object htmlAttributes)
        {
            if (htmlEditorModel == null)
            {
                throw new ArgumentNullException("htmlEditorModel");
            }

            // The object is converted through the helper into attribute form before it is
            // assigned.
            htmlEditorModel.HtmlAttributes = Helper.AnonymousObjectToAttributes(htmlAttributes);

            return MvcHtmlString.Create(new HtmlEditorRenderer(Helper, htmlEditorModel).Render(false));
        }
        #endregion
        #region MethodsWithid

        /// <summary>
        /// Checks the id first, both for null and for the empty string, then the model, and writes
        /// the ID only after all checks pass.
        /// </summary>
        public MvcHtmlString HtmlEditor(string id, HtmlEditorModel htmlEditorModel)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            if (id == string.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }
            if (htmlEditorModel == null)
            {
                throw new ArgumentNullException("htmlEditorModel");
            }
            htmlEditorModel.ID = id;



            return MvcHtmlString.Create(new HtmlEditorRenderer(Helper, htmlEditorModel).Render(false));
        }

        public MvcHtmlString HtmlEditor(string id, HtmlEditorModel htmlEditorModel, IDictionary<string, object> htmlAttributes)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            if (id == string.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }
            if (htmlEditorModel == null)
            {
                throw new ArgumentNullException("htmlEditorModel");
            }
            htmlEditorModel.ID = id;
            // ID is written before HtmlAttributes, and both are set before the renderer is
            // created.
            htmlEditorModel.HtmlAttributes = htmlAttributes;



            return MvcHtmlString.Create(new HtmlEditorRenderer(Helper, htmlEditorModel).Render(false));
        }

        public MvcHtmlString HtmlEditor(string id, HtmlEditorModel htmlEditorModel, object htmlAttributes)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            if (id == string.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }
            if (htmlEditorModel == null)
            {
                throw new ArgumentNullException("htmlEditorModel");
            }
            htmlEditorModel.ID = id;
            // Same as the dictionary overload, except the attributes are converted through the
            // helper.
            htmlEditorModel.HtmlAttributes = Helper.AnonymousObjectToAttributes(htmlAttributes);


            return MvcHtmlString.Create(new HtmlEditorRenderer(Helper, htmlEditorModel).Render(false));
        }
        #endregion
        #endregion


        #region   HtmlEditorWrapper Methods
        #region   HtmlTable

        /// <summary>
        /// Returns an HtmlEditorWrapper with nothing set, for the caller to configure fluently.
        /// </summary>
        public HtmlEditorWrapper HtmlEditor()
        {
            HtmlEditorWrapper htmlEditor = new HtmlEditorWrapper(Helper);

            return htmlEditor;
        }

        /// <summary>
        /// The wrapper is created and given the dictionary through its fluent HtmlAttributes call.
        /// </summary>
        public HtmlEditorWrapper HtmlEditor(IDictionary<string, object> htmlAttributes)
        {
            return new HtmlEditorWrapper(Helper).HtmlAttributes(htmlAttributes);
        }
        public HtmlEditorWrapper HtmlEditor(object htmlAttributes)
        {
            return new HtmlEditorWrapper(Helper).HtmlAttributes(Helper.AnonymousObjectToAttributes(htmlAttributes));
        }

        /// <summary>
        /// Strongly typed variant for the view's TModel. A single expression supplies the input
        /// name, the initial value and the element id.
        /// </summary>
        public HtmlEditorWrapper HtmlEditorFor<TProperty>(Expression<Func<TModel, TProperty>> expression)
        {
            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }

            string fullName;
            object modelObject;
            // Resolves the expression against the helper and returns two things through out
            // parameters: a full field name and the current model value.
            HelperExtensions.GetNameValueFromExpression<TModel, TProperty>(Helper, expression, out fullName, out modelObject);

            // GetExpressionText gives the member path, so m => m.Profile.Bio yields "Profile.Bio".
            // That path becomes the editor's ID, while fullName becomes its input name.
            string name = ExpressionHelper.GetExpressionText(expression);

            // The model value is cast directly to string, so the bound property must hold a string
            // or null. Any other runtime type makes the cast throw InvalidCastException.
            return InternalHtmlEditor(fullName, name, (string)modelObject);
        }

        /// <summary>
        /// Maps the three inputs onto a new wrapper: fullName becomes the input name, value becomes
        /// the editor value, and name becomes the ID.
        /// </summary>
        private HtmlEditorWrapper InternalHtmlEditor(string fullName, string name, string value)
        {
            HtmlEditorWrapper htmlEditor = new HtmlEditorWrapper(Helper);
            // The returned values of InputName, Value and ID are not stored, and the same
            // htmlEditor reference is returned at the end.
            htmlEditor.InputName(fullName);
            htmlEditor.Value(value);
            htmlEditor.ID(name);
            return htmlEditor;
        }
		
        #endregion
        #endregion
		 
		#region   LayoutManager Methods
		#region SetupMethod

		/// <summary>
		/// Layout manager overloads render inline like the editor, with no data binding. This form
		/// keeps the model's existing ID and attributes.
		/// </summary>
		public MvcHtmlString LayoutManager(LayoutManagerModel LayoutManagerModel)
		{
			if ( LayoutManagerModel == null )
			{
				throw new ArgumentNullException("LayoutManagerModel");
			}
		
			return MvcHtmlString.Create(new LayoutManagerRenderer(Helper, LayoutManagerModel).Render(false));
		}
		
		public MvcHtmlString LayoutManager( LayoutManagerModel LayoutManagerModel, IDictionary<string, object> htmlAttributes)
		{
			if ( LayoutManagerModel == null )
			{
				throw new ArgumentNullException("LayoutManagerModel");
			}
			// The dictionary replaces the model's attributes, null included, before rendering.
			LayoutManagerModel.HtmlAttributes = htmlAttributes;

		
			return MvcHtmlString.Create(new LayoutManagerRenderer(Helper, LayoutManagerModel).Render(false));
		}
		
		public MvcHtmlString LayoutManager( LayoutManagerModel LayoutManagerModel, object htmlAttributes)
		{
			if ( LayoutManagerModel == null )
			{
				throw new ArgumentNullException("LayoutManagerModel");
			}
		
			// The object is converted through the helper before it is assigned to the model.
			LayoutManagerModel.HtmlAttributes = Helper.AnonymousObjectToAttributes(htmlAttributes);
		
			return MvcHtmlString.Create(new LayoutManagerRenderer(Helper, LayoutManagerModel).Render(false));
		}
		#endregion
		#region MethodsWithid

		/// <summary>
		/// The checks run in this order: null id, then empty id, then null model. The ID is written
		/// only after all three pass.
		/// </summary>
		public MvcHtmlString LayoutManager(string id, LayoutManagerModel LayoutManagerModel)
		{
			if (id == null)
			{
				throw new ArgumentNullException("id");
			}
			if (id == string.Empty)
			{
				throw new ArgumentException( SR.GetString( "Common_IdCannotBeEmpty" ) );
			}
			if ( LayoutManagerModel == null )
			{
				throw new ArgumentNullException("TileManagerModel");
			}
			LayoutManagerModel.ID = id;
		

			return MvcHtmlString.Create(new LayoutManagerRenderer(Helper, LayoutManagerModel).Render(false));
		}
		/// <summary>
		/// ID and HtmlAttributes are both written onto the caller's model, in that order, before
		/// the renderer is built.
		/// </summary>
		public MvcHtmlString LayoutManager(string id, LayoutManagerModel LayoutManagerModel, IDictionary<string, object> htmlAttributes)
		{
			if (id == null)
			{
				throw new ArgumentNullException("id");
			}
			if (id == string.Empty)
			{
				throw new ArgumentException( SR.GetString( "Common_IdCannotBeEmpty" ) );
			}
			if ( LayoutManagerModel == null )
			{
				throw new ArgumentNullException("TileManagerModel");
			}
			LayoutManagerModel.ID = id;
			LayoutManagerModel.HtmlAttributes = htmlAttributes;

		
			return MvcHtmlString.Create(new LayoutManagerRenderer(Helper, LayoutManagerModel).Render(false));
		}
		
		/// <summary>
		/// Same as the dictionary overload, with the attributes converted through the helper.
		/// </summary>
		public MvcHtmlString LayoutManager(string id, LayoutManagerModel LayoutManagerModel, object htmlAttributes)
		{
			if (id == null)
			{
				throw new ArgumentNullException("id");
			}
			if (id == string.Empty)
			{
				throw new ArgumentException( SR.GetString( "Common_IdCannotBeEmpty" ) );
			}
			if ( LayoutManagerModel == null )
			{
				throw new ArgumentNullException("TileManagerModel");
			}
			LayoutManagerModel.ID = id;
			LayoutManagerModel.HtmlAttributes = Helper.AnonymousObjectToAttributes(htmlAttributes);
		
			return MvcHtmlString.Create(new LayoutManagerRenderer(Helper, LayoutManagerModel).Render(false));
		}
		#endregion
		#endregion
		
		
		#region   LayoutManagerWrapper Methods
		#region   HtmlTable
		public LayoutManagerWrapper LayoutManager()
		{
			// Uses this.Helper, which is the same Helper property that every other factory here
			// passes.
			LayoutManagerWrapper LayoutManager = new LayoutManagerWrapper(this.Helper);

			return LayoutManager;
		}

		public LayoutManagerWrapper LayoutManager(IDictionary<string, object> htmlAttributes)
		{
			return new LayoutManagerWrapper(this.Helper).HtmlAttributes(htmlAttributes);
		}
		public LayoutManagerWrapper LayoutManager(object htmlAttributes)
		{
			// Converts the attributes object with the same helper that the new wrapper receives.
			return new LayoutManagerWrapper(this.Helper).HtmlAttributes(this.Helper.AnonymousObjectToAttributes(htmlAttributes));
		}
		#endregion
		#endregion 
		
		#region   Loader Wrapper Methods
		/// <summary>
		/// Before creating the wrapper, sets the "useLoader" flag in HttpContext.Current.Items. The
		/// flag lasts only for the current request. Outside a request HttpContext.Current is null,
		/// and this line throws NullReferenceException.
		/// </summary>
		public LoaderWrapper Loader()
		{
			HttpContext.Current.Items["useLoader"] = true;
			LoaderWrapper Loader = new LoaderWrapper(Helper);
			return Loader;
		}

        public MvcHtmlString Loader( LoaderModel model)
        {
			// The model is checked before the request flag is touched, so a null model throws and
			// leaves Items unchanged.
			if(model == null)
			{
				throw new ArgumentNullException("model");
			}
        	HttpContext.Current.Items["useLoader"] = true;
        	// Calls Render with no argument, unlike the Render(false) used by most other controls
        	// in this class.
        	return MvcHtmlString.Create(new LoaderRenderer(Helper, model).Render());
        }
		#endregion
		
		
		#region   Map Methods

        #region SetupMethod

        /// <summary>
        /// Binds the map model's data before the renderer is built, so rendering works from the
        /// bound state. There is no null check here; each public Map overload validates the model
        /// before calling this.
        /// </summary>
        private MvcHtmlString SetupMap(MapModel mapModel)
        {
			mapModel.DataBind();
            return MvcHtmlString.Create(new MapRenderer(Helper, mapModel).Render(false));
        }
        #endregion
        #region MethodsWithid

        /// <summary>
        /// There is no Map overload that takes only a model. The shortest model-based form takes an
        /// id and a model.
        /// </summary>
        public MvcHtmlString Map(string id, MapModel mapModel)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            if (id == string.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }
            if (mapModel == null)
            {
                throw new ArgumentNullException("mapModel");
            }
            // ID is written before SetupMap, so the model already carries it during binding and
            // rendering.
            mapModel.ID = id;


            return SetupMap(mapModel);
        }
		#endregion
		
        #region MethodsWithoutid

        /// <summary>
        /// This form sets attributes but no ID, so the map keeps the ID already on its model.
        /// </summary>
        public MvcHtmlString Map(MapModel mapModel, IDictionary<string, object> htmlAttributes)
        {
            if (mapModel == null)
            {
                throw new ArgumentNullException("mapModel");
            }
            mapModel.HtmlAttributes = htmlAttributes;


            return SetupMap(mapModel);
        }

        public MvcHtmlString Map(MapModel mapModel, object htmlAttributes)
        {
            if (mapModel == null)
            {
                throw new ArgumentNullException("mapModel");
            }

            // The object is converted through the helper before the model is bound and rendered.
            mapModel.HtmlAttributes = Helper.AnonymousObjectToAttributes(htmlAttributes);

            return SetupMap(mapModel);
        }
		
        /// <summary>
        /// ID and attributes are both written before the shared bind-and-render path runs.
        /// </summary>
        public MvcHtmlString Map(string id, MapModel mapModel, IDictionary<string, object> htmlAttributes)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            if (id == string.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }
            if (mapModel == null)
            {
                throw new ArgumentNullException("mapModel");
            }
            mapModel.ID = id;
            mapModel.HtmlAttributes = htmlAttributes;


            return SetupMap(mapModel);
        }

        public MvcHtmlString Map(string id, MapModel mapModel, object htmlAttributes)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            if (id == string.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }
            if (mapModel == null)
            {
                throw new ArgumentNullException("mapModel");
            }
            // Same as the dictionary overload, except the attributes are converted through the
            // helper first.
            mapModel.ID = id;
            mapModel.HtmlAttributes = Helper.AnonymousObjectToAttributes(htmlAttributes);


            return SetupMap(mapModel);
        }

        #endregion

        #endregion

        #region   Map Wrapper Methods
        #region   HtmlTable

        #region Map

        public Map<T> Map<T>() where T : class
        {
            // Returns a map wrapper with no data source or attributes. No binding happens here,
            // unlike SetupMap.
            Map<T> map = new Map<T>(Helper);

            return map;
        }

        /// <summary>
        /// The data source is typed IQueryable&lt;T&gt;, so its element type must match T, unlike
        /// the untyped funnel chart factory.
        /// </summary>
        public Map<T> Map<T>(IQueryable<T> dataSource) where T : class
        {
            Map<T> map = new Map<T>(Helper);
            map.Model.DataSource = dataSource;

            return map;
        }

        public Map<T> Map<T>(IDictionary<string, object> htmlAttributes) where T : class
        {
            // The attributes are applied through the wrapper's fluent call, whose result is
            // returned.
            return new Map<T>(Helper).HtmlAttributes(htmlAttributes);
        }
        public Map<T> Map<T>(object htmlAttributes) where T : class
        {
            return new Map<T>(Helper).HtmlAttributes(Helper.AnonymousObjectToAttributes(htmlAttributes));
        }

        //MethodWithoutid

        public Map<T> Map<T>(IQueryable<T> dataSource, IDictionary<string, object> htmlAttributes) where T : class
        {
            // The data source and the attributes are both written directly onto the wrapper's
            // Model, not through fluent calls.
            Map<T> map = new Map<T>(Helper);
            map.Model.DataSource = dataSource;
            map.Model.HtmlAttributes = htmlAttributes;

            return map;
        }
        public Map<T> Map<T>(IQueryable<T> dataSource, object htmlAttributes) where T : class
        {
            Map<T> map = new Map<T>(Helper);
            map.Model.DataSource = dataSource;
            map.Model.HtmlAttributes = Helper.AnonymousObjectToAttributes(htmlAttributes);

            return map;
        }

        /// <summary>
        /// Non-generic shortcut that creates Map&lt;object&gt; for callers with no item type.
        /// </summary>
        public Map<object> Map()
        {
            Map<object> map = new Map<object>(Helper);

            return map;
        }
        #endregion
        #endregion
        #endregion
		
		#region   Notifier Methods

        #region SetupMethod

        /// <summary>
        /// Notifier overloads render inline and call Render with no argument, as Loader does.
        /// </summary>
        public MvcHtmlString Notifier(NotifierModel notifierModel)
        {
            if (notifierModel == null)
            {
                throw new ArgumentNullException("notifierModel");
            }

            return MvcHtmlString.Create(new NotifierRenderer(Helper, notifierModel).Render());
        }

        public MvcHtmlString Notifier(NotifierModel notifierModel, IDictionary<string, object> htmlAttributes)
        {
            if (notifierModel == null)
            {
                throw new ArgumentNullException("notifierModel");
            }
            // Replaces the notifier model's attributes with the dictionary, null included.
            notifierModel.HtmlAttributes = htmlAttributes;


            return MvcHtmlString.Create(new NotifierRenderer(Helper, notifierModel).Render());
        }

        public MvcHtmlString Notifier(NotifierModel notifierModel, object htmlAttributes)
        {
            if (notifierModel == null)
            {
                throw new ArgumentNullException("notifierModel");
            }

            // The object is converted through the helper before it is assigned to the model.
            notifierModel.HtmlAttributes = Helper.AnonymousObjectToAttributes(htmlAttributes);

            return MvcHtmlString.Create(new NotifierRenderer(Helper, notifierModel).Render());
        }
        #endregion
        #region MethodsWithid

        /// <summary>
        /// The id is checked for null and for the empty string before the model is checked, and the
        /// ID is written only after all checks pass.
        /// </summary>
        public MvcHtmlString Notifier(string id, NotifierModel notifierModel)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            if (id == string.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }
            if (notifierModel == null)
            {
                throw new ArgumentNullException("notifierModel");
            }
            notifierModel.ID = id;



            return MvcHtmlString.Create(new NotifierRenderer(Helper, notifierModel).Render());
        }

        public MvcHtmlString Notifier(string id, NotifierModel notifierModel, IDictionary<string, object> htmlAttributes)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            if (id == string.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }
            if (notifierModel == null)
            {
                throw new ArgumentNullException("notifierModel");
            }
            // ID is written before HtmlAttributes, and both are on the model before the renderer
            // is constructed.
            notifierModel.ID = id;
            notifierModel.HtmlAttributes = htmlAttributes;



            return MvcHtmlString.Create(new NotifierRenderer(Helper, notifierModel).Render());
        }

        public MvcHtmlString Notifier(string id, NotifierModel notifierModel, object htmlAttributes)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            if (id == string.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }
            if (notifierModel == null)
            {
                throw new ArgumentNullException("notifierModel");
            }
            // Same as the dictionary overload, with the attributes converted through the helper.
            notifierModel.ID = id;
            notifierModel.HtmlAttributes = Helper.AnonymousObjectToAttributes(htmlAttributes);


            return MvcHtmlString.Create(new NotifierRenderer(Helper, notifierModel).Render());
        }
        #endregion
        #endregion
		 

        #region   NotifierWrapper Methods
        #region   HtmlTable
        /// <summary>
        /// Returns an unconfigured NotifierWrapper built around the shared Helper.
        /// </summary>
        public NotifierWrapper Notifier()
        {
            NotifierWrapper notifier = new NotifierWrapper(Helper);

            return notifier;
        }

        public NotifierWrapper Notifier(IDictionary<string, object> htmlAttributes)
        {
            return new NotifierWrapper(Helper).HtmlAttributes(htmlAttributes);
        }
        public NotifierWrapper Notifier(object htmlAttributes)
        {
            return new NotifierWrapper(Helper).HtmlAttributes(Helper.AnonymousObjectToAttributes(htmlAttributes));
        }
        #endregion
        #endregion
        #region   OlapDataSource Methods

        #region SetupMethod
        /// <summary>
        /// OLAP data source has only two forms, model alone and id plus model, with no attribute
        /// overloads. This one keeps the model's existing ID.
        /// </summary>
        public MvcHtmlString OlapDataSource(OlapDataSourceModel olapDataSourceModel)
        {
            if (olapDataSourceModel == null)
            {
                throw new ArgumentNullException("olapDataSourceModel");
            }

            return MvcHtmlString.Create(new OlapDataSourceRenderer(this.Helper, olapDataSourceModel).Render(false));
        }
        #endregion

        #region MethodWithid

        public MvcHtmlString OlapDataSource(string id, OlapDataSourceModel olapDataSourceModel)
        {
            
			// Same validation order as the other controls: a null id, then an empty id, then a
			// null model.
			if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            if (id == string.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }
            if (olapDataSourceModel == null)
            {
                throw new ArgumentNullException("olapDataSourceModel");
            }
            // The caller's model gets this ID in place before it is rendered.
            olapDataSourceModel.ID=id;

            return MvcHtmlString.Create(new OlapDataSourceRenderer(this.Helper, olapDataSourceModel).Render(false));
        }

        #endregion
        #endregion 

		#region   OlapDataSource Wrapper Methods
		#region   HtmlTable

		/// <summary>
		/// The only wrapper factory for this control. It takes no arguments and returns a wrapper
		/// built around the shared Helper.
		/// </summary>
		public OlapDataSourceWrapper OlapDataSource()
		{
			OlapDataSourceWrapper olapDataSource = new OlapDataSourceWrapper(Helper);

			return olapDataSource;
        }
        #endregion
        #endregion
		 
		#region   PivotDataSelector Methods
		#region SetupMethod

		/// <summary>
		/// Pivot data selector has two overloads, model alone and model plus a dictionary. There is
		/// no id or anonymous-object form.
		/// </summary>
		public MvcHtmlString PivotDataSelector(PivotDataSelectorModel pivotDataSelectorModel)
		{
			if ( pivotDataSelectorModel == null )
			{
				throw new ArgumentNullException("pivotDataSelectorModel");
			}
		
			return MvcHtmlString.Create(new PivotDataSelectorRenderer(Helper, pivotDataSelectorModel).Render(false));
		}
		
		public MvcHtmlString PivotDataSelector( PivotDataSelectorModel pivotDataSelectorModel, IDictionary<string, object> htmlAttributes)
		{
			if ( pivotDataSelectorModel == null )
			{
				throw new ArgumentNullException("pivotDataSelectorModel");
			}
			// The dictionary replaces the model's attributes, null included, and the model's ID is
			// left as it was.
			pivotDataSelectorModel.HtmlAttributes = htmlAttributes;

		
			// A new renderer is built on each call, and its Render(false) output is wrapped so the
			// view writes it without encoding.
			return MvcHtmlString.Create(new PivotDataSelectorRenderer(Helper, pivotDataSelectorModel).Render(false));
		}
		#endregion
		#endregion
	}
}
