namespace Infragistics.Web.Mvc
{
    using System.Collections.Generic;
    using System.Web;


    /// <summary>
    /// Manages the creation and configuration of  toolbars 
    /// This is the entry point for ASPX markup based toolbars definition.
    /// </summary>
    public class ToolbarBuilder
    {
        /// <summary>
        /// Model that holds all toolbars for the given container (XamTextEditor)
        /// </summary>
        public List<IToolbarModel> Model { get; set; }

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="ToolbarBuilder"/> class.
        /// </summary>
        /// <param name="model">The Model that holds all toolbars for the given container (XamTextEditor).</param>
        public ToolbarBuilder(List<IToolbarModel> model)
        {
            // The list is kept by reference, so every toolbar added through this builder goes
            // straight into the caller's collection, in call order.
            this.Model = model;
        }
        #endregion Construction

        /// <summary>
        /// Configures the formatting section of the given toolbar. Adds the toolbar to the collection of all toolbars of editor.
        /// </summary>
        /// <returns></returns>
        public ToolbarFormattingWrapper FormattingToolbarSettings()
        {
            // The name and display name are fixed. Calling this twice adds two toolbars with the
            // same name, because nothing checks the list for an existing one.
            var toolbar = new ToolbarFormattingModel("formattingToolbar", "text formatting toolbar");
            // The toolbar is added before the wrapper is returned, so it is in the collection even
            // if no setting is made on the wrapper.
            this.Model.Add(toolbar);

            var wrapper = new ToolbarFormattingWrapper(toolbar);

            return wrapper;
        }

        /// <summary>
        /// Configures the text section of the given toolbar. Adds the toolbar to the collection of all toolbars of editor.
        /// </summary>
        /// <returns></returns>
        public ToolbarTextWrapper TextToolbarSettings()
        {
            // Same pattern as the formatting toolbar: fixed names, and a new entry on every call.
            var toolbar = new ToolbarTextModel("textToolbar", "text manipulation toolbar");
            this.Model.Add(toolbar);

            var wrapper = new ToolbarTextWrapper(toolbar);

            return wrapper;
        }

        /// <summary>
        /// Configures the insert object section of the given toolbar. Adds the toolbar to the collection of all toolbars of editor.
        /// </summary>
        /// <returns></returns>
        public ToolbarInsertObjectWrapper InsertObjectToolbarSettings()
        {
            // Fixed names; a second call appends a second insert object toolbar.
            var toolbar = new ToolbarInsertObjectModel("insertObjectToolbar", "objects insertion toolbar");
            this.Model.Add(toolbar);

            var wrapper = new ToolbarInsertObjectWrapper(toolbar);

            return wrapper;
        }

        /// <summary>
        /// Configures the copy/paste section of the given toolbar. Adds the toolbar to the collection of all toolbars of editor.
        /// </summary>
        /// <returns></returns>
        public ToolbarCopyPasteWrapper CopyPasteToolbarSettings()
        {
            // Fixed names; a second call appends a second copy/paste toolbar.
            var toolbar = new ToolbarCopyPasteModel("copyPasteToolbar", "copy/paste toolbar");
            this.Model.Add(toolbar);

            var wrapper = new ToolbarCopyPasteWrapper(toolbar);

            return wrapper;
        }

        /// <summary>
        /// Configures custom toolbar section of the given toolbar.Adds the toolbar to the collection of all toolbars of editor.
        /// </summary>
        /// <param name="toolbarName">The name of the <see cref="T:Infragistics.Web.Mvc.CustomToolbarModel"/> toolbar.</param>
        /// <returns></returns>
        public CustomToolbarWrapper CustomToolbar(string toolbarName)
        {
            // The identifier is also used as the display name.
            var toolbar = new CustomToolbarModel(toolbarName, toolbarName);
            this.Model.Add(toolbar);

            CustomToolbarWrapper wrapper = new CustomToolbarWrapper(toolbar);

            return wrapper;
        }


        /// <summary>
        /// Configures custom toolbar section of the given toolbar.Adds the toolbar to the collection of all toolbars of editor.
        /// </summary>
        /// <param name="toolbarName">The which identifies the <see cref="T:Infragistics.Web.Mvc.CustomToolbarModel"/> toolbar.</param>
        /// <param name="displayName">The display name of the <see cref="T:Infragistics.Web.Mvc.CustomToolbarModel"/> toolbar.</param>
        /// <returns></returns>
        public CustomToolbarWrapper CustomToolbar(string toolbarName, string displayName)
        {
            // Nothing checks that toolbarName is unique among the toolbars already in the list.
            var toolbar = new CustomToolbarModel(toolbarName, displayName);
            this.Model.Add(toolbar);

            var wrapper = new CustomToolbarWrapper(toolbar);

            return wrapper;
        }
    }
}
