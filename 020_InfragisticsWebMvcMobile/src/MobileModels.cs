#region Using directives

using System.Web.Mvc;

#endregion

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Specifies the events associated with the <see cref="RatingModel"/>.
    /// </summary>
    public static class RatingEvents
    {
        /// <summary>
        /// Occurs when the value of the Rating Widget changes.
        /// </summary>
        public static string ValueChange = "valueChange";

        /// <summary>
        /// Occurs when the Mouse starts hovering over a different item of the rating widget.
        /// </summary>
        public static string HoverChange = "hoverChange";
    }

    /// <summary>
    /// An abstract class that all mobile form models must inherit from.
    /// </summary>
    public abstract class FormWidgetBase : MobileWidgetBase
    {
        #region Members

        /// <summary>
        /// Label text and hide flag are plain fields rather than entries in the option store, so
        /// they never appear among the data attributes produced by ToHtmlAttributes; only the
        /// renderer's label tag uses them.
        /// </summary>
        private bool _hideLabel; // defaults to false.
        private string _label;

        #endregion //Members

        #region Methods

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="FormWidgetBase"/> class.
        /// </summary>
        protected FormWidgetBase() {}

        #endregion // Constructor

        #region Properties

        #region Public

        #region Label

        /// <summary>
        /// Gets or sets the label text associated with the widget.
        /// </summary>
        public string Label
        {
            // Returns whatever was last assigned, including null; the renderer treats null and
            // empty alike and then leaves the label with no inner text.
            get
            {
                return _label;
            }
            set
            {
                _label = value;
            }
        }
            
        #endregion // Label

        #region HideLabel

        /// <summary>
        /// Gets or sets a Boolean value indicating whether the label should be displayed or not
        /// </summary>
        public virtual bool HideLabel
        {
            // False unless set; when true the label is still emitted but carries the
            // ui-hidden-accessible class, so it stays in the markup for assistive technology.
            get
            {
                return _hideLabel;
            }
            set
            {
                _hideLabel = value;
            }
        }

        #endregion // HideLabel 

        #endregion // Public

        #endregion  // Properties

        #endregion //Methods
    }

    /// <summary>
    /// A class abstract that validates sliders must inherit from
    /// </summary>
    public abstract class BaseSliderModel : FormWidgetBase
    {
        #region Members

        /// <summary>
        /// Alignment is kept out of the option store because it only steers where the renderer
        /// places the label; it never reaches the element's attributes. Its default is the enum's
        /// zero value.
        /// </summary>
        private Alignment _labelAlignment;

        #endregion //Members

        #region Methods

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseSliderModel"/> class.
        /// </summary>
        public BaseSliderModel() {}
	
        #endregion // Constructor

        #region Properties

        #region Public

        #region TrackTheme

        /// <summary>
        /// Gets or sets the swatch color to use for the selected range of the sliders on the track.
        /// </summary>
        public string TrackTheme
        {
            // Stored under the option key "trackTheme"; null means the key was never set.
            get
            {
                return GetString("trackTheme");
            }
            set
            {
                SetString("trackTheme", value);
            }
        }
            
        #endregion // TrackTheme

        #region Disabled

        /// <summary>
        /// Gets or sets a Boolean value automatically bind to the disabled state of the slider.
        /// </summary>
        public bool? Disabled
        {
            // Nullable so that an unset value can differ from an explicit false; only values that
            // were set are stored under "disabled".
            get
            {
                return GetBool("disabled");
            }
            set
            {
                SetBool("disabled", value);
            }
        }
            
        #endregion // Disabled

        #region LabelAlignment

        /// <summary>
        /// Gets or sets the position of the label relative to the widget.
        /// </summary>
        public Alignment LabelAlignment
        {
            get
            {
                return _labelAlignment;
            }
            set
            {
                _labelAlignment = value;
            }
        }
            

        #endregion // LabelAlignment
        #endregion // Public

        #endregion  // Properties

        #endregion //Methods
    }

    /// <summary>
    /// An abstract class that acts as the base class for all form renderers.
    /// </summary>    
    public abstract class FormWidgetRendererBase : MobileRendererBase
    {
        #region Members
         
        /// <summary>
        /// Kept as the form-specific type so AddLabel can read Label, HideLabel and ID, which the
        /// base renderer's model reference does not expose.
        /// </summary>
        private FormWidgetBase _formModel;

        #endregion //Members

        #region Methods

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FormWidgetRendererBase"/> class.
        /// </summary>
        public FormWidgetRendererBase() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormWidgetRendererBase"/> class.
        /// </summary>
        /// <param name="helper">The <see cref="HtmlHelper"/> invoking the method.</param>
        /// <param name="model">Model object to be rendered.</param>
        public FormWidgetRendererBase(HtmlHelper helper, FormWidgetBase model)
            : base(helper, model)
        {
            _formModel = model;
        }

        #endregion // Constructor 

        #region Properties

        #region Public

        #region Render

        /// <summary>
        /// Generates the markup for the initialization of a web mvc Mobile Form.
        /// </summary>
        /// <returns>A string containing the markup.</returns>
        public override string Render()
        {
            // The widget markup is built first so that its ID, generated in the base Render when
            // empty, already exists when the label's "for" attribute is filled in.
            string s = base.Render();

            return AddLabel(s);            
        }            
            
        #endregion // Render


        #endregion // Public

        #region Protected

        #region AddLabel

        /// <summary>
        /// Adds a label tag before the given widget.
        /// </summary>
        /// <param name="baseElement">A string representation of the widget to be rendered.</param>
        /// <returns>the generated string with the label added.</returns>
        protected virtual string AddLabel(string baseElement)
        {
            // The label is always emitted, even with no text, so the hidden-accessible class and
            // the "for" link are present whatever the options.
            TagBuilder labelTag = new TagBuilder("label");

            // Read after base.Render, which fills in a sequential ID when none was given; the
            // element's own id has '.', '[' and ']' replaced with '_', and the same replacement is
            // applied here so the two match.
            labelTag.MergeAttribute("for", ElementId(_formModel.ID));

            if (_formModel.HideLabel) labelTag.MergeAttribute("class", "ui-hidden-accessible");
                if (!string.IsNullOrEmpty(_formModel.Label)) labelTag.InnerHtml = _formModel.Label;

                    // The label goes before the widget, so the output reads as label then element.
                    baseElement = labelTag.ToString() + baseElement;

            return baseElement;
        }
            
        #endregion // AddLabel
        #endregion // Protected

        #endregion // Properties

        #endregion //Methods
    }

    /// <summary>
    /// An abstract class that acts as the base class for all slider renderers.
    /// </summary>    
    internal abstract class BaseSliderRenderer : FormWidgetRendererBase
    {
        #region Members

        /// <summary>
        /// The slider-typed model is needed for LabelAlignment, which the form base type does not
        /// have.
        /// </summary>
        private BaseSliderModel _slider;
        
        #endregion //Members

        #region Methods

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseSliderRenderer"/> class.
        /// </summary>
        /// <param name="helper">The <see cref="HtmlHelper"/> invoking the method.</param>
        /// <param name="model">Model object to be rendered.</param>
        public BaseSliderRenderer(HtmlHelper helper, BaseSliderModel model)
            : base(helper, model)
        {
            // The base constructors already ran with the same model, so this check fires only
            // after they have stored the null.
            if (model == null)
            {
                throw new System.ArgumentNullException("model");
            }
            this._slider = model;
        }
            
        #endregion // Constructor

        #region AddLabel

        /// <summary>
        /// Method that inserts the label in the right position with the correct configurations.
        /// </summary>
        /// <param name="baseElement">the slider element</param>
        /// <returns>the passed in element with the label added to it</returns>
        protected override string AddLabel(string baseElement)
        {
            // Overrides the base label entirely: it repeats the "for", hidden class and text
            // steps, then adds placement by LabelAlignment.
            TagBuilder labelTag = new TagBuilder("label");

            labelTag.MergeAttribute("for", ElementId(_slider.ID));

            if (_slider.HideLabel) labelTag.MergeAttribute("class", "ui-hidden-accessible");
            if (!string.IsNullOrEmpty(_slider.Label)) labelTag.InnerHtml = _slider.Label;

            // For side-by-side layouts the label gets width:inherit in its style attribute.
            if (_slider.LabelAlignment == Alignment.Right || _slider.LabelAlignment == Alignment.Left)
                labelTag.MergeAttribute("style", "width:inherit;");

            // Left and Top put the label before the slider and every other alignment puts it
            // after, so Right and Bottom both trail the element.
            if (_slider.LabelAlignment == Alignment.Left || _slider.LabelAlignment == Alignment.Top)
                baseElement = labelTag.ToString() + baseElement;
            else
                baseElement += labelTag.ToString();

           // Only the side-by-side alignments wrap label and slider in a fieldcontain div; for
           // example Left gives <div data-…role='fieldcontain'><label…/><slider…/></div>, while
           // Top gives label then slider with no wrapper.
           if (_slider.LabelAlignment == Alignment.Left || _slider.LabelAlignment == Alignment.Right)
                baseElement = "<div data-" + MobileModelBase.JQueryMobileNamespace + "role='fieldcontain'>" + baseElement + "</div>";

            return baseElement;
        }
        
        #endregion // AddLabel

        #endregion //Methods
    }

    /// <summary>
    /// An abstract class that all mobile content models must inherit from.
    /// </summary>
    public abstract class ContentModel : MobileWidgetBase, System.IDisposable
    {
        #region Members

        /// <summary>
        /// The context is kept only to reach its writer; the parameterless constructor leaves both
        /// null until SetContext is called.
        /// </summary>
        private System.Web.Mvc.ViewContext _viewContext;
        /// <summary>
        /// This writer is what Dispose writes the closing tag to, so a model with no writer closes
        /// nothing when disposed.
        /// </summary>
        private System.IO.TextWriter _writer;
        /// <summary>
        /// Ensures the closing "&lt;/div&gt;" is written at most once, even if Dispose is called
        /// again.
        /// </summary>
        private bool _disposed;

        #endregion //Members

        #region Methods

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ContentModel"/> class.
        /// </summary>
        public ContentModel(){}

        /// <summary>
        /// Initializes a new instance of the <see cref="ContentModel"/> class with the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        public ContentModel(System.Web.Mvc.ViewContext context)
        {
            // Reading context.Writer throws when context is null, so this constructor needs a
            // non-null context.
            _viewContext = context;
            // The writer is captured now; if the view later swaps its writer, the closing tag
            // still goes to the one captured here.
            _writer = context.Writer;
        }

        #endregion // Constructor

        #endregion //Methods
        #region Properties

        #region Public
        #region Mini


        /// <summary>
        /// Gets or sets a Boolean value indicating if the control renders on small screens.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override bool? Mini
        {
            // Content containers always report false here, whatever the stored options.
            get
            {
                return false;
            }

            // Setting throws, so chaining or binding code must not assign Mini on a plain content
            // model; subclasses that override Mini may allow it.
            set
            {
                throw new System.NotSupportedException(string.Format(SR.GetString("LE_CannotSetPropertyMessage"), "Mini", this.GetType().Name));
            }
        }
            
        #endregion // Mini

        #region UseNative

        /// <summary>
        /// Gets or sets a value indicating whether browser native controls should be used instead of the mobile controls.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        public override bool UseNative
        {
            // Native controls do not apply to content containers, so this is always false.
            get
            {
                return false;
            }

            // Any assignment throws, including false, the value already reported.
            set
            {
                throw new System.NotSupportedException(string.Format(SR.GetString("LE_CannotSetPropertyMessage"), "UseNative", this.GetType().Name));
            }
        }
            
        #endregion // UseNative

        #region ToString

        /// <summary>
        /// Returns an empty string so that the model writes nothing when it is output.
        /// </summary>
        /// <returns>An empty string.</returns>
        public override string ToString()
        {
            // Writing the model into a view, as a using block's return value would be, must add
            // nothing; the opening markup is written by the renderer and the closing tag by
            // Dispose.
            return string.Empty;
        }

        #endregion // ToString
        #endregion // Public

        #region Internal

        #region SetContext

        /// <summary>
        /// Sets the context.
        /// </summary>
        /// <param name="context">The context.</param>
        internal void SetContext(System.Web.Mvc.ViewContext context)
        {
            // Lets a model made with the parameterless constructor be bound to a view later;
            // context must not be null.
            _viewContext = context;
            _writer = context.Writer;
        }
        #endregion // SetContext

        #endregion // Internal

        #endregion  // Properties

        #region Interface implementation

        #region IDisposable

        /// <summary>
        /// Explicit interface implementation, so closing happens through a using block or a cast to
        /// IDisposable, not a public method.
        /// </summary>
        void System.IDisposable.Dispose()
        {
            // With no writer nothing is written and _disposed stays false, so a later call after
            // SetContext can still close.
            if (!_disposed && _writer != null)
            {
                // The flag is set before writing, so if Write throws the tag is not retried on a
                // second Dispose.
                _disposed = true;
                // Always a div, whatever the renderer's TagName; this matches the base renderer's
                // default tag.
                _writer.Write("</div>");
            }
        }
        #endregion // IDisposable
        #endregion // Interface implementation
    }

    /// <summary>
    /// A class representing a set of collapsibles that can be expanded or collapsed together.
    /// </summary>
    public class CollapsibleSetModel : ContentModel
    {
        #region Members
        /// <summary>
        /// Null until read or set; the getter fills in the default on first read.
        /// </summary>
        private string _selector;

        #endregion //Members

        #region Methods

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CollapsibleSetModel"/> class.
        /// </summary>
        public CollapsibleSetModel() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CollapsibleSetModel"/> class with the specified context.
        /// </summary>
        /// <param name="context">The context.</param>    
        public CollapsibleSetModel(System.Web.Mvc.ViewContext context) : base(context)
        {}

        #endregion // Constructor

        #endregion //Methods

        #region Properties

        #region Public

        #region ContentTheme

        /// <summary>
        /// Gets or sets the theme swatch to apply to the header.
        /// </summary>
        public string ContentTheme
        {
            get
            {
                return GetString("contentTheme");
            }
            set
            {
                SetString("contentTheme", value);
            }
        }
            
        #endregion // ContentTheme

        #region IconPosition

        /// <summary>
        /// Gets or sets the position of the header content in relation to the header. 
        /// </summary>
        public string IconPosition
        {
            get
            {
                return GetString("iconpos");
            }
            set
            {
                SetString("iconpos", value);
            }
        }
            
        #endregion // IconPosition

        #region Mini

        /// <summary>
        /// Gets or sets a Boolean value indicating if the control renders on small screens.
        /// </summary>
        public override bool? Mini
        {
            get
            {
                return GetBool("mini");
            }
            set
            {
                SetBool("mini", value);
            }
        }
            
        #endregion // Mini

        #region Inset

        /// <summary>
        /// Gets or sets a Boolean value indicating if the collapsible should have visible container styling.
        /// </summary>
        public bool? Inset
        {
            get
            {
                return GetBool("inset");
            }
            set
            {
                SetBool("inset", value);
            }
        }
            
        #endregion // Inset

        #region ExpandedIcon

        /// <summary>
        /// Gets or sets the icon that should appear in the content header when the content area is expanded.
        /// </summary>
        public string ExpandedIcon
        {
            get
            {
                return GetString("expandedIcon");
            }
            set
            {
                SetString("expandedIcon", value);
            }
        }
            
        #endregion // ExpandedIcon

        #region CollapsedIcon

        /// <summary>
        /// Gets or sets the icon that should appear in the content header when the content area is collapsed.
        /// </summary>
        public string CollapsedIcon
        {
            get
            {
                return GetString("collapsedIcon");
            }
            set
            {
                SetString("collapsedIcon", value);
            }
        }

        #endregion // CollapsedIcon    
        
        #region Selector

        /// <summary>
        /// Selector associated with the <see cref="CollapsibleSetModel"/>
        /// </summary>
        public override string Selector
        {
            get
            {
                // Both null and empty fall back to the default, so assigning "" resets to the
                // collapsible-set selector rather than clearing it.
                if (string.IsNullOrEmpty(_selector))
                {
                    _selector = ":jqmData(role='collapsible-set')";
                }

                return _selector;
            }
            set
            {
                _selector = value;
            }
        }
        #endregion Selector

        #region IdName

        /// <summary>
        /// Name used in client side ID generation.
        /// </summary>
        public override string IdName
        {
            get
            {
                // Used as the prefix when a sequential client ID is generated for a model with no
                // ID.
                return "CollapsibleSet";
            }
        }
        #endregion IdName


        #endregion // Public

        #endregion // Properties
    }

    /// <summary>
    /// A class representing a collapsible that can expand and collapse content.
    /// </summary>
    public class CollapsibleModel : ContentModel
    {
        #region Members
        private string _text;
        private string _selector;

        #endregion //Members

        #region Methods

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CollapsibleModel"/> class.
        /// </summary>
        public CollapsibleModel()
        {
            // Cue texts are set in the constructor so they are always present as options; a
            // wrapper or caller can still overwrite them later.
            this.ExpandCueText = SR.GetString("Collapsible_ExpandCueText");
            this.CollapseCueText = SR.GetString("Collapsible_CollapseCueText");            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CollapsibleModel"/> class with the specified context.
        /// </summary>
        /// <param name="context">The context.</param>    
        public CollapsibleModel(System.Web.Mvc.ViewContext context) : base(context)
        {
            // Same defaults as the parameterless constructor; the two must be kept in step.
            this.ExpandCueText = SR.GetString("Collapsible_ExpandCueText");
            this.CollapseCueText = SR.GetString("Collapsible_CollapseCueText");
        }

        #endregion // Constructor

        #endregion //Methods

        #region Properties

        #region Public

        #region HeaderText

        /// <summary>
        /// Gets or sets the header text.
        /// </summary>
        public string HeaderText
        {
            get
            {
                // The header text is a plain field, so it is not among the stored options and
                // never becomes a data attribute.
                return _text;
            }
            set
            {
                _text = value;
            }
        }
            
        #endregion // HeaderText

        #region Collapsed

        /// <summary>
        /// Gets or sets a value indicating whether the collapsible is collapsed.
        /// </summary>
        public bool? Collapsed
        {
            get
            {
                return GetBool("collapsed");
            }
            set
            {
                SetBool("collapsed", value);
            }
        }
            
        #endregion // Collapsed

        #region ContentTheme

        /// <summary>
        /// Gets or sets a theme swatch to apply to the header.
        /// </summary>
        public string ContentTheme
        {
            get
            {
                return GetString("contentTheme");
            }
            set
            {
                SetString("contentTheme", value);
            }
        }
            
        #endregion // ContentTheme

        #region IconPosition

        /// <summary>
        /// Gets or sets the position of the header content in relation to the header. 
        /// </summary>
        public string IconPosition
        {
            get
            {
                return GetString("iconpos");
            }
            set
            {
                SetString("iconpos", value);
            }
        }
            
        #endregion // IconPosition

        #region Mini

        /// <summary>
        /// Gets or sets a Boolean value indicating if the control renders on small screens.
        /// </summary>
        public override bool? Mini
        {
            get
            {
                return GetBool("mini");
            }
            set
            {
                SetBool("mini", value);
            }
        }
            
        #endregion // Mini

        #region ExpandCueText

        /// <summary>
        /// Gets or sets the text that is added as a label to the buttons displayed for expansion.
        /// </summary>
        public string ExpandCueText
        {
            get
            {
                return GetString("expandCueText");
            }
            set
            {
                SetString("expandCueText", value);
            }
        }

        #endregion // ExpandCueText

        #region CollapseCueText

        /// <summary>
        /// Gets or sets the text that is added as a label to the buttons displayed for collapsing.
        /// </summary>
        public string CollapseCueText
        {
            get
            {
                return GetString("collapseCueText");
            }
            set
            {
                SetString("collapseCueText", value);
            }
        }
            
        #endregion // CollapseCueText

        #region Inset

        /// <summary>
        /// Gets or sets a Boolean value indicating if the collapsible should have visible container styling.
        /// </summary>
        public bool? Inset
        {
            get
            {
                return GetBool("inset");
            }
            set
            {
                SetBool("inset", value);
            }
        }
            
        #endregion // Inset

        #region ExpandedIcon

        /// <summary>
        /// Gets or sets the icon that should appear in the content header when the content area is expanded.
        /// </summary>
        public string ExpandedIcon
        {
            get
            {
                return GetString("expandedIcon");
            }
            set
            {
                SetString("expandedIcon", value);
            }
        }
            
        #endregion // ExpandedIcon

        #region CollapsedIcon

        /// <summary>
        /// Gets or sets the icon that should appear in the content header when the content area is collapsed.
        /// </summary>
        public string CollapsedIcon
        {
            get
            {
                return GetString("collapsedIcon");
            }
            set
            {
                SetString("collapsedIcon", value);
            }
        }
        #endregion // CollapsedIcon
            
        #region Selector

        /// <summary>
        /// Selector associated with the <see cref="CollapsibleModel"/>
        /// </summary>
        public override string Selector
        {
            get
            {
                // Null or empty falls back to the collapsible selector, so an empty assignment
                // cannot leave it blank.
                if (string.IsNullOrEmpty(_selector))
                {
                    _selector = ":jqmData(role='collapsible')";
                }

                return _selector;
            }
            set
            {
                _selector = value;
            }
        }
        #endregion Selector

        #region IdName

        /// <summary>
        /// Name used in client side ID generation.
        /// </summary>
        public override string IdName
        {
            get
            {
                return "Collapsible";
            }
        }
        #endregion IdName

        #endregion // Public

        #endregion // Properties
    }
}
