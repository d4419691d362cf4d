using System;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// A class representing the Rendering Engine for mobile MVC Content.
    /// </summary>    
    internal class ContentRenderer : MobileRendererBase
    {
        #region Members

        /// <summary>
        /// Kept for subclasses that need the content model type.
        /// </summary>
        private ContentModel _container;
        private ViewContext _context;
        private System.IO.TextWriter _writer;

        #endregion //Members

        #region Methods

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ContentRenderer"/> class.
        /// </summary>
        /// <param name="helper">The helper.</param>
        /// <param name="model">Model to be rendered</param>
        public ContentRenderer(HtmlHelper helper, ContentModel model)
            : base(helper, model)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            _container = model;
            // The helper must not be null: its view context and writer are read at once.
            _context = helper.ViewContext;
            _writer = _context.Writer;
        }

        #endregion // Constructor

        #region BeginRender

        /// <summary>
        /// Starts the render.
        /// </summary>
        /// <returns>A string containing the rendered element.</returns>
        public virtual string BeginRender()
        {
            // Only the opening tag is produced, so the content between BeginRender and the close
            // comes from the view.
            string result = this.Render(TagRenderMode.StartTag);

            // The start tag is written to the view here and also returned, so the caller must not
            // output the returned string as well.
            if (_writer != null)
            {
                _writer.Write(result);
            }

            return result;
        }
        #endregion // BeginRender

        #region EndRender

        /// <summary>
        /// Ends the render.
        /// </summary>
        /// <returns>A string containing the rendered closing element.</returns>
        public override string EndRender()
        {
            // Closes with the renderer's TagName, which for these renderers is the base default
            // div, so it matches the "</div>" that Dispose writes.
            return "</" + TagName + ">" + base.EndRender();
        }
            
        #endregion // EndRender

        #region Resource

        /// <summary>
        /// Gets the resource name of the script file.
        /// </summary>
        public override string Resource
        {
            get { return string.Empty; }
        }
        #endregion // Resource
            
        #endregion // Methods
        #region Protected

        #region Writer
        /// <summary>
        /// Gets the Text Writer.
        /// </summary>
        protected System.IO.TextWriter Writer
        {
            get { return _writer; }
        }
            
        #endregion // Writer

        #region RoleName
        /// <summary>
        /// There is no role attribute value for this widget.
        /// </summary>        
        protected override string RoleName
        {
            // A plain content container gets no data-role.
            get { return string.Empty; }
        }
            
        #endregion // RoleName
        #endregion // Protected
    }

    /// <summary>
    /// A class representing the Rendering Engine for mobile MVC CollapsibleSet.
    /// </summary>    
    internal class CollapsibleSetRenderer : ContentRenderer
    {
        #region Members

        private CollapsibleSetModel _collapsibleSet;
            
            
        #endregion //Members

        #region Methods

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="CollapsibleSetRenderer"/> class.
        /// </summary>
        /// <param name="helper">The helper.</param>
        /// <param name="model">Model to be rendered</param>
        public CollapsibleSetRenderer(HtmlHelper helper, CollapsibleSetModel model)
            : base(helper, model)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            _collapsibleSet = model;
        }
            
        #endregion // Constructor

        #region Resource

        /// <summary>
        /// Gets the resource name of the script file.
        /// </summary>
        public override string Resource
        {
            get { return string.Empty; }
        }
        #endregion // Resource

        #region BeforeRenderingElement

        /// <summary>
        /// Method called before rendering the element of the widget.
        /// </summary>
        /// <param name="tag">TagBuilder which will be used to render the element.</param>
        protected override void BeforeRenderingElement(TagBuilder tag)
        {
            // Force the call
            base.BeforeRenderingElement(tag);
        }
        #endregion // BeforeRenderingElement
        #endregion // Methods

        #region Protected

        #region RoleName
        /// <summary>
        /// Gets the value for the 'data-role' attribute for the root HTML element of the widget.
        /// </summary>
        protected override string RoleName
        {
            // This role makes jQuery Mobile treat the div as a group of collapsibles.
            get { return "collapsible-set"; }
        }
            
        #endregion // RoleName
        #endregion // Protected
    }
}
