/*
 * Builds a tree from a view by chaining calls: the constructor makes a fresh TreeModel, and each
 * method writes one option to it and returns the same wrapper. Nested options are set through
 * callbacks that receive wrappers over the model's own Bindings or DragAndDropSettings objects, so
 * their changes land on this model. DataSource, Bindings and LoadOnDemand should be set before
 * DataBind, which reads them and writes the serialized nodes under "dataSource". Render hands the
 * model to TreeRenderer.
 */
namespace Infragistics.Web.Mvc
{
    #region Using
    using System;
    using System.Collections.Generic;
    using Infragistics.Web.Mvc.Framework;
    using System.Web.Mvc;

    #endregion

    public class TreeWrapper : LocalizationBaseWrapper<TreeModel, TreeWrapper>
    {
        #region Private Members
        /// <summary>
        /// Kept only to pass to TreeRenderer, which uses it to generate an ID when none was set.
        /// </summary>
        private HtmlHelper _helper;
        #endregion

        #region Constructors
        public TreeWrapper(HtmlHelper helper)
            : base()
        {
            this._helper = helper;
            Model = new TreeModel();
        }
        #endregion

        #region Public Methods

        public TreeWrapper ID(string id)
        {
            Model.ID = id;

            return this;
        }

        public TreeWrapper HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            Model.HtmlAttributes = htmlAttributes;

            return this;
        }

        public TreeWrapper Width(string width)
        {
            Model.Width = width;

            return this;
        }

        public TreeWrapper Height(string height)
        {
            Model.Height = height;

            return this;
        }

        public TreeWrapper CheckboxMode(CheckboxMode? mode)
        {
            Model.CheckboxMode = mode;

            return this;
        }

        public TreeWrapper SingleBranchExpand(bool? singleBranchExpand)
        {
            Model.SingleBranchExpand = singleBranchExpand;

            return this;
        }

        public TreeWrapper AnimationDuration(int? animationDuration)
        {
            Model.AnimationDuration = animationDuration;

            return this;
        }

        public TreeWrapper ParentNodeImageUrl(string parentNodeImgUrl)
        {
            Model.ParentNodeImageUrl = parentNodeImgUrl;

            return this;
        }

        public TreeWrapper ParentNodeImageClass(string parentNodeImgClass)
        {
            Model.ParentNodeImageClass = parentNodeImgClass;

            return this;
        }

        public TreeWrapper ParentNodeImageTooltip(string parentNodeImgTooltip)
        {
            Model.ParentNodeImageTooltip = parentNodeImgTooltip;

            return this;
        }

        public TreeWrapper LeafNodeImageUrl(string leafNodeImgUrl)
        {
            Model.LeafNodeImageUrl = leafNodeImgUrl;

            return this;
        }

        public TreeWrapper LeafNodeImageClass(string leafNodeImgClass)
        {
            Model.LeafNodeImageClass = leafNodeImgClass;

            return this;
        }

        public TreeWrapper LeafNodeImageTooltip(string leafNodeImgTooltip)
        {
            Model.LeafNodeImageTooltip = leafNodeImgTooltip;

            return this;
        }

        /// <summary>
        /// Takes a plain char, so unlike the nullable options, this call always sets a value.
        /// </summary>
        public TreeWrapper PathSeparator(char pathSeparator)
        {
            Model.PathSeparator = pathSeparator;

            return this;
        }

        public TreeWrapper DataSourceUrl(string dataSourceUrl)
        {
            Model.DataSourceUrl = dataSourceUrl;

            return this;
        }

        public TreeWrapper DataSourceType(string dataSourceType)
        {
            Model.DataSourceType = dataSourceType;

            return this;
        }

        /// <summary>
        /// Takes a plain bool, so this call always gives the option a value.
        /// </summary>
        public TreeWrapper HotTracking(bool hotTracking)
        {
            Model.HotTracking = hotTracking;

            return this;
        }

        /// <summary>
        /// Stores the raw object, which becomes node data only when DataBind runs. A type other
        /// than IQueryable, IEnumerable or null then makes DataBind throw.
        /// </summary>
        public TreeWrapper DataSource(object dataSource) 
        { 
            Model.DataSource = dataSource;

            return this;
        }

        public TreeWrapper ResponseDataKey(string responseDataKey)
        {
            Model.ResponseDataKey = responseDataKey;

            return this;
        }

        public TreeWrapper ResponseDataType(string responseDataType)
        {
            Model.ResponseDataType = responseDataType;

            return this;
        }

        public TreeWrapper InitialExpandDepth(int? initialExpandDepth)
        {
            Model.InitialExpandDepth = initialExpandDepth;

            return this;
        }

        /// <summary>
        /// Read by DataBind: when true, child collections become empty placeholders instead of
        /// nested node lists.
        /// </summary>
        public TreeWrapper LoadOnDemand(bool? loadOnDemand)
        {
            Model.LoadOnDemand = loadOnDemand;

            return this;
        }

        /// <summary>
        /// Every call wraps the same Bindings object, created on first use, so repeated calls add
        /// to one binding set rather than replacing it.
        /// </summary>
        public TreeWrapper Bindings(Action<TreeBindingsWrapper> treeBindings)
        {
            var bindings = new TreeBindingsWrapper(Model.Bindings);
            treeBindings(bindings);

            return this;
        }

        public TreeWrapper DefaultNodeTarget(string defaultNodeTarget)
        {
            Model.DefaultNodeTarget = defaultNodeTarget;

            return this;
        }

        public TreeWrapper DragAndDrop(bool? dragAndDrop)
        {
            Model.DragAndDrop = dragAndDrop;

            return this;
        }

        public TreeWrapper UpdateUrl(string updateUrl)
        {
            Model.UpdateUrl = updateUrl;

            return this;
        }

        /// <summary>
        /// Works like Bindings: the callback fills the model's single drag-and-drop settings object
        /// in place.
        /// </summary>
        public TreeWrapper DragAndDropSettings(Action<TreeDragAndDropSettingsWrapper> dragAndDropSettings)
        {
            var bindings = new TreeDragAndDropSettingsWrapper(Model.DragAndDropSettings);
            dragAndDropSettings(bindings);

            return this;
        }

        public TreeWrapper ClientEvents(Dictionary<string, string> clientEvents)
        {
            Model.ClientEvents = clientEvents;
            return this;
        }

        public TreeWrapper AddClientEvent(string eventName, string eventHandler)
        {
            Model.AddClientEvent(eventName, eventHandler);
            return this;
        }

        /// <summary>
        /// Binds at once with the options set so far, so DataSource and Bindings only take effect
        /// if they were set before this call.
        /// </summary>
        public TreeWrapper DataBind()
        {
            Model.DataBind();
            return this;
        }

        #endregion

        #region Override(s)
        /// <summary>
        /// MvcHtmlString marks the output as already-encoded HTML, so Razor writes the div and the
        /// script without encoding them.
        /// </summary>
        public MvcHtmlString Render()
        {
            return MvcHtmlString.Create(new TreeRenderer(this._helper, Model).Render());
        }
        #endregion
    }
}
