using System;
using System.Linq.Expressions;
using System.Web;
using System.Web.Mvc;
using System.Linq;
using System.Text;
using Infragistics.JSON;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Entry point for the mobile helpers in a view. Every renderer it creates shares the view's
    /// HtmlHelper, so markup and model names follow the current view's context.
    /// </summary>
    public class InfragisticsMobileSuite<TModel>
    {
        /// <summary>
        /// The HtmlHelper as passed by the page that instantiated InfragisticsMobileSuite
        /// </summary>
        internal HtmlHelper<TModel> Helper { get; set; }

        /// <summary>
        /// Constructs and initializes a new instance of the InfragisticsMobileSuite class
        /// </summary>
        /// <param name="helper">The HtmlHelper according to the strongly typed view model</param>
        public InfragisticsMobileSuite(HtmlHelper<TModel> helper)
        {
            Helper = helper;
        }


        public LoaderWrapper Loader()
        {
            // Marks the request as using a loader. The flag lives in HttpContext.Items, so it
            // lasts only for this request and needs a current HttpContext.
            HttpContext.Current.Items["useLoader"] = true;
            return new LoaderWrapper(Helper);
        }

        public MvcHtmlString Loader(LoaderModel model)
        {
            if (model == null)
                throw new ArgumentNullException("model");

            // The flag is set before rendering, the same as the builder overload, so both paths
            // mark the request the same way.
            HttpContext.Current.Items["useLoader"] = true;
            var renderer = new LoaderRenderer(Helper, model);
            return MvcHtmlString.Create(renderer.Render());
        }

        /// <summary>
        /// Returns the markup output for the ListView
        /// </summary>
        /// <returns>MvcHtmlString that dictates how the ListView is rendered</returns>
        public MvcHtmlString ListView(IListViewModel listViewModel)
        {
            if (listViewModel == null)
                throw new ArgumentNullException("listViewModel");
            
            // The helper must be attached before DataBind, because binding may read view context
            // through it.
            listViewModel.HtmlHelper = Helper;
            listViewModel.DataBind();

            var renderer = new ListViewRenderer(Helper, listViewModel);
            return MvcHtmlString.Create(renderer.Render());
        }

        /// <summary>
        /// Returns the markup output for the ListView
        /// </summary>
        /// <param name="id">The value to set for the id attribute of the ListView.
        ///     This value must be unique if more than one grid is to be rendered on the page.</param>
        /// <returns>MvcHtmlString that dictates how the ListView is rendered</returns>
        public MvcHtmlString ListView(string id, IListViewModel listViewModel)
        {
            if (id == null)
                throw new ArgumentNullException("id");

            // An empty id is rejected separately from null, so callers get an argument error
            // rather than a null error.
            if (id == string.Empty)
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));

            if (listViewModel == null)
                throw new ArgumentNullException("listViewModel");

            // The id is assigned before DataBind, so binding and rendering both see the caller's
            // id and not the model's own.
            listViewModel.ID = id;
            listViewModel.HtmlHelper = Helper;
            listViewModel.DataBind();

            var renderer = new ListViewRenderer(Helper, listViewModel);
            return MvcHtmlString.Create(renderer.Render());
        }

        public IListView<T> ListView<T>() where T : class
        {
            return new ListView<T>(Helper);
        }

        public IListView<T> ListView<T>(IQueryable<T> model) where T : class
        {
            return new ListView<T>(Helper).DataSource(model);
        }

        public RatingWrapper Rating()
        {
            return new RatingWrapper(Helper);
        }

        public RatingWrapper Rating(string id)
        {
            // Null and empty ids both raise ArgumentNullException here, unlike ListView, which
            // separates the two.
            if (string.IsNullOrEmpty(id))
                throw new ArgumentNullException("id");

            // check model properties by that name, get inputname and value if it is a match
            object val = Helper.ViewData.Eval(id);

            // The full name carries any HTML field prefix, so the posted input binds back to the
            // model. The short id stays as the element id.
            return InternalRating(Helper.GetFullName(id), id, val);
        }

        public RatingWrapper RatingFor<TProperty>(Expression<Func<TModel, TProperty>> expression)
        {
            if (expression == null)
                throw new ArgumentNullException("expression");

            string name;
            object value;
            Helper.GetNameValueFromExpression(expression, out name, out value);

            // Same as the id overload, with name and value read from the lambda instead of
            // ViewData.
            return InternalRating(Helper.GetFullName(name), name, value);
        }

        private RatingWrapper InternalRating(string fullName, string name, object value)
        {
            var builder = new RatingWrapper(Helper)
                .InputName(fullName)
                .ID(name);

            double d;
            // A value that does not convert to double is ignored, so the rating keeps its default
            // value.
            if (ConvertUtils.TryChangeType(value, out d))
                builder.Value(d);

            return builder;
        }

        public MvcHtmlString Rating(RatingModel model)
        {
            if (model == null)
                throw new ArgumentNullException("model");

            var renderer = new MobileRatingRenderer(Helper, model);
            return MvcHtmlString.Create(renderer.Render());
        }

        public MvcHtmlString Rating(string id, RatingModel model)
        {
            if (string.IsNullOrEmpty(id))
                throw new ArgumentNullException("id");
            
            if (model == null)
                throw new ArgumentNullException("model");

            model.InputName = Helper.GetFullName(id);
            model.ID = id;
            // Applies data annotation metadata for this id before rendering, so attribute rules
            // feed into the rendered rating.
            InfragisticsSuite<TModel>.AdjustForDataAnnotations(Helper, model, id, false, true, false);

            var renderer = new MobileRatingRenderer(Helper, model);
            return MvcHtmlString.Create(renderer.Render());
        }
    }
}
