#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web.Mvc;

#endregion

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// A class representing the model for mvc CheckBox
    /// </summary>
    public class CheckBoxModel : MobileWidgetBase
    {
        /// <summary>
        /// Null until the getter first supplies the default.
        /// </summary>
        private string _selector;

        #region Public

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckBoxModel"/> class.
        /// </summary>
        public CheckBoxModel() { }

        #endregion // Constructor

        #region Text

        /// <summary>
        /// Gets or sets the text of the checkbox.
        /// </summary>
        public string Text { get; set; }

        #endregion // Text

        #region Checked

        /// <summary>
        /// Gets or sets a Boolean value inidicating whether the checkbox is checked.
        /// </summary>
        public bool? Checked { get; set; }

        #endregion // Checked

        #region IdName

        /// <summary>
        /// Name used in client side ID generation.
        /// </summary>
        public override string IdName
        {
            // Prefix for sequential IDs given to checkboxes with no ID; inside a group the
            // renderer uses the item's index as its value, not this ID.
            get
            {
                return "CheckBox";
            }

        }

        #endregion IdName

        #region Selector

        /// <summary>
        /// Selector associated with the <see cref="CheckBoxModel"/>.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string Selector
        {
            get
            {
                // An empty assignment falls back to the default selector.
                if (string.IsNullOrEmpty(_selector))
                {
                    _selector = "input[type='checkbox']";
                }

                return _selector;
            }
            set
            {
                _selector = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the checkbox.
        /// </summary>
        internal string Value
        {
            // Internal because only the group renderer sets it, to the item's ID or its index.
            get;
            set;
        }
        #endregion Selector

        #endregion // Public
    }

    /// <summary>
    /// A class representing the Rendering Engine for mobile MVC checkbox.
    /// </summary>    
    internal class CheckBoxRenderer : MobileRendererBase
    {
        #region Members

        /// <summary>
        /// Kept as the checkbox type for Text, Checked, InputName and Value.
        /// </summary>
        private CheckBoxModel _checkBox;
            
            
        #endregion //Members

        #region Methods

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckBoxRenderer"/> class.
        /// </summary>
        /// <param name="helper">The helper.</param>
        /// <param name="model">Model to be rendered</param>
        public CheckBoxRenderer(HtmlHelper helper, CheckBoxModel model)
            : base(helper, model)
        {
            // The base constructor has already stored the model before this check runs.
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            _checkBox = model;
        }
        #endregion // Constructor

        #region TagName

        /// <summary>
        /// Gets the name of the root HTML tag.
        /// </summary>
        protected override string TagName
        {
            // The root element is the input; its label is appended after it.
            get { return "input"; }
        }

        #endregion // TagName

        #region Resource

        /// <summary>
        /// Gets the resource name of the script file.
        /// </summary>
        public override string Resource
        {
            // No loader script is requested for a checkbox.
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

            // Attributes
            var name = _checkBox.InputName;

            // Name and value are emitted only when an input name exists, so a stand-alone checkbox
            // without one posts nothing.
            if (!string.IsNullOrEmpty(name))
            {
                tag.MergeAttribute("name", name);

                var value = _checkBox.Value;

                if (string.IsNullOrEmpty(value))
                {
                    // When no value is set the box posts "true", the usual boolean form value.
                    value = "true";
                }

                tag.MergeAttribute("value", value);
            }

            // Merged after the model's attributes; MergeAttribute does not replace, so a "type"
            // already supplied by those attributes is kept.
            tag.MergeAttribute("type", "checkbox");

            // Options
            if (_checkBox.Checked == true)
            {
                tag.MergeAttribute("checked", "checked");
            }
        }
            
        #endregion // BeforeRenderingElement

        #region AfterRenderedElement

        /// <summary>
        /// Method called after rendering the element of the widget.
        /// </summary>
        /// <param name="builder">String builder holding the content of the widget.</param>
        protected override void AfterRenderedElement(StringBuilder builder)
        {
            // Force the call
            base.AfterRenderedElement(builder);

            TagBuilder labelTag = new TagBuilder("label");
            labelTag.MergeAttribute("for", ElementId(_checkBox.ID));
            var text = _checkBox.Text;
            // A non-breaking space keeps the label from being empty when there is no text.
            labelTag.InnerHtml = string.IsNullOrEmpty(text) ? "&nbsp;" : text;
            // The label follows the input with "for" set to the model ID, with '.', '[' and ']'
            // replaced as in the input's id.
            builder.Append(labelTag.ToString(TagRenderMode.Normal));
        }
            
        #endregion // AfterRenderedElement
        #endregion // Methods
        #region Protected

        #region RoleName
        /// <summary>
        /// Gets the value for the 'data-role' attribute for the root HTML element of the widget.
        /// </summary>
        protected override string RoleName
        {
            // An empty role makes the base renderer skip the data-role attribute.
            get { return string.Empty; }
        }
            
        #endregion // RoleName
        #endregion // Protected
    }

    /// <summary>
    /// A class representing the model for CheckBoxGroup.
    /// </summary>
    public class CheckBoxGroupModel : MobileWidgetBase
    {
        #region Members
        string _text;
        string[] _checkedIDs;
        /// <summary>
        /// Theme and Mini are plain fields, not stored options, so they do not appear as attributes
        /// of the fieldset; the renderer passes them down to the child checkboxes.
        /// </summary>
        private bool? _mini;
        private string _theme;
        private List<CheckBoxModel> _items;
        #endregion Members
        
        #region Public

        #region Items

        /// <summary>
        /// Gets or sets the checkbox items.
        /// </summary>
        public List<CheckBoxModel> Items
        {
            get
            {
                // Created on first read, so the getter never returns null unless null was assigned
                // through the setter.
                if (_items == null)
                {
                    _items = new List<CheckBoxModel>();
                }
                return _items;
            }
            set
            {
                _items = value;
            }
        }

        #region Horizontal

        /// <summary>
        /// Specifies if the checkboxes are in a horizontal or vertical position.
        /// </summary>
        public bool Horizontal
        {
            get
            {
                // True only when the stored value is exactly "horizontal".
                return GetString("type") == "horizontal";
            }
            set
            {
                if(value)
                    SetString("type", "horizontal");
                else
                    Store.Remove("type");
            }
        }
            
        #endregion // Horizontal

        #endregion // Items

        #region Theme
        /// <summary>
        /// Gets or sets the theme swatch to apply to the checkbox.
        /// </summary>
        public override string Theme
        {
            get
            {
                return _theme;
            }
            set
            {
                _theme = value;
            }
        }

        #endregion // Theme

        #region Mini
        /// <summary>
        /// Gets or sets a Boolean value indicating if the control renders on small screens.
        /// </summary>
        public override bool? Mini
        {
            get
            {
                return _mini;
            }
            set
            {
                _mini = value;
            }
        }
        #endregion // Mini

        #region Text

        /// <summary>
        /// The text of the checkbox group.
        /// </summary>        
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        }
        #endregion // Text

        #region UseNative
        /// <summary>
        /// returns false.
        /// </summary>       
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override bool UseNative
        {
            get
            {
                return false;
            }
            set
            {
                throw new NotSupportedException(string.Format(SR.GetString("LE_CannotSetPropertyMessage"), "UseNative", this.GetType().Name));
            }
        }
        #endregion // UseNative

        #region IdName

        /// <summary>
        /// Name used in client side ID generation.
        /// </summary>
        public override string IdName
        {
            get
            {
                return "CheckBoxGroup";
            }

        }

        #endregion IdName
        #endregion //Methods

        #region Internal

        #region CheckedIDs

        /// <summary>
        /// Setting this list makes it the source of checked state: every item's explicit Checked is
        /// reset to null so the renderer decides from the IDs.
        /// </summary>
        internal string[] CheckedIDs
        {
            get
            {
                return _checkedIDs;
            }
            set
            {
                _checkedIDs = value;
                // Items is never null from its getter, so this check is always true.
                if (Items != null)
                {
                    foreach(CheckBoxModel cb in Items)
                    {
                        if(cb.Checked != null)
                        {
                            cb.Checked = null;
                        }
                    }
                }
            }
        }
            
        #endregion // CheckedID
        #endregion // Internal
    }

    /// <summary>
    /// A class representing the rendering engine for CheckBoxGroup.
    /// </summary>
    internal class CheckBoxGroupRenderer : MobileRendererBase
    {
        #region Members

        /// <summary>
        /// Kept as the group type for Items, Text, CheckedIDs, Mini and Theme.
        /// </summary>
        private CheckBoxGroupModel _checkBoxGroup;
        #endregion //Members

        #region Methods

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckBoxGroupRenderer"/> class.
        /// </summary>
        /// <param name="helper">The helper.</param>
        /// <param name="model">Model to be rendered</param>
        public CheckBoxGroupRenderer(HtmlHelper helper, CheckBoxGroupModel model)
            : base(helper, model)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            _checkBoxGroup = model;
        }
        #endregion // Constructor

        #region TagName

        /// <summary>
        /// Gets the name of the root HTML tag.
        /// </summary>
        protected override string TagName
        {
            get { return "fieldset"; }
        }

        #endregion // TagName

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

            // All children are built into one string and set as the fieldset's inner HTML before
            // the tag is rendered.
            string content = "";

            // Options
            if (!string.IsNullOrEmpty(_checkBoxGroup.Text))
            {
                // Text is inserted as raw markup, not encoded.
                content += "<legend>" + _checkBoxGroup.Text + "</legend>";
            }

            string inputName = _checkBoxGroup.InputName;
            string idFromCheckBox;
            string[] checkedItems = _checkBoxGroup.CheckedIDs;
            CheckBoxModel localCheckBox;
            // -1 marks "no list", so an empty array (0) differs from null, but neither checks
            // anything.
            int checkedCount = checkedItems == null ? -1 : checkedItems.Length;

            var items = _checkBoxGroup.Items;
            var count = items == null ? 0 : items.Count;
            int index2;

            // Equivalent to i from 0 to count-1.
            for (int i = -1; ++i < count; )
            {
                localCheckBox = items[i];
                // Every child gets the group's input name, so all boxes post under one name; this
                // overwrites any name set on the item.
                localCheckBox.InputName = inputName;

                idFromCheckBox = localCheckBox.ID;
                if (string.IsNullOrEmpty(idFromCheckBox))
                {
                    // With no ID the item's zero-based index is used as its posted value; for
                    // example the third unnamed item posts "2".
                    idFromCheckBox = i.ToString(CultureInfo.InvariantCulture);
                }
                // Value is set on the shared model, so rendering changes the item models
                // themselves.
                localCheckBox.Value = idFromCheckBox;

                // An item that already has Checked set keeps it; the ID list only fills in items
                // still null.
                if (localCheckBox.Checked == null && checkedCount > -1)
                {
                    index2 = checkedCount;
                    // Scans the list from its end; the first ordinal, case-sensitive match checks
                    // the item.
                    while (index2-- > 0)
                    {
                        if (idFromCheckBox.Equals(checkedItems[index2]))
                        {
                            localCheckBox.Checked = true;
                            break;
                        }
                    }
                }

                if (_checkBoxGroup.Mini != null)
                {
                    // The group's Mini fills in only items that have none, so an item's own
                    // setting wins.
                    if (localCheckBox.Mini == null)
                    {
                        localCheckBox.Mini = _checkBoxGroup.Mini;
                    }
                }

                // Likewise, the group theme applies only to items with no theme of their own.
                if (!string.IsNullOrEmpty(_checkBoxGroup.Theme) && string.IsNullOrEmpty(localCheckBox.Theme))
                {
                    localCheckBox.Theme = _checkBoxGroup.Theme;
                }

                // The group's helper is used because items made through the builder have no helper
                // of their own.
                CheckBoxRenderer renderer = new CheckBoxRenderer(this.Helper, localCheckBox);
                content += renderer.Render();
            }

            tag.InnerHtml = content;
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
            // controlgroup makes jQuery Mobile style the fieldset's checkboxes as one grouped
            // control.
            get { return "controlgroup"; }
        }
            
        #endregion // RoleName
        #endregion // Protected
    }
    
    /// <summary>
    /// A class representing a collection of checkboxes builder using te fluent API.
    /// </summary>
    public class CheckBoxModelsBuilder : ICollection<CheckBoxModel>
    {
        #region Members
        /// <summary>
        /// Created with the builder and never replaced, so GroupItems always returns the same list
        /// and is never null.
        /// </summary>
        private List<CheckBoxModel> _groupItems = new List<CheckBoxModel>();

        #endregion //Members
        #region Methods
        
        #region Properties
        
        #region Public
        
        #region GroupItems
        /// <summary>
        /// Gets or sets the group items.
        /// </summary>
        /// <value>The group items.</value>
        public List<CheckBoxModel> GroupItems
        {
            get
            {
                return _groupItems;
            }
        }
            
        #endregion // GroupItems
        #endregion // Public
        
        #endregion // Properties
        
        #region CheckBox
        
        /// <summary>
        /// Specifies single checkbox component for the collection.
        /// </summary>
        /// <returns>the created checkbox wrapper after it has been added to the group.</returns>
        public CheckBoxWrapper CheckBox()
        {
            // The wrapper has no helper, so calling its Render throws; its model is rendered by
            // the group instead.
            CheckBoxWrapper wrapper = new CheckBoxWrapper(null);
            // The model goes into the list at once, so settings chained on the returned wrapper
            // still apply to the group item.
            _groupItems.Add(wrapper.Model);
            return wrapper;
        }
            
        #endregion // CheckBox
        
        #region IEnumerable<T> members
        /// <summary>
        /// Returns an enumerator that iterates
        /// through the collection.
        /// </summary>
        /// <returns>A <see cref="T:System.Collections.Generic.IEnumerator`1"/> that
        /// can be used to iterate through the collection.</returns>
        public IEnumerator<CheckBoxModel> GetEnumerator()
        {
            return _groupItems.GetEnumerator();
        }
        #endregion
        
        #region IEnumerable members
        /// <summary>
        /// Returns an enumerator that iterates
        /// through the collection.
        /// </summary>
        /// <returns>A <see cref="T:System.Collections.IEnumerator"/>
        /// object that can be used to iterate
        /// through the collection.</returns>
        System.Collections.IEnumerator
            System.Collections.IEnumerable.GetEnumerator()
        {
            return _groupItems.GetEnumerator();
        }
        #endregion
        
        #region ICollection<T> members
        /// <summary>
        /// The collection members are explicit so the builder's public surface stays at CheckBox();
        /// they all pass through to the list.
        /// </summary>
        void ICollection<CheckBoxModel>.Add(CheckBoxModel s)
        {
            _groupItems.Add(s);
        }
        
        void ICollection<CheckBoxModel>.Clear()
        {
            _groupItems.Clear();
        }
        
        bool ICollection<CheckBoxModel>.Remove(CheckBoxModel s)
        {
            return _groupItems.Remove(s);
        }
        
        bool ICollection<CheckBoxModel>.IsReadOnly
        {
            get { return false; }
        }
        
        int ICollection<CheckBoxModel>.Count
        {
            get { return _groupItems.Count; }
        }
        
        bool ICollection<CheckBoxModel>.Contains(CheckBoxModel s)
        {
            return _groupItems.Contains(s);
        }
        
        void ICollection<CheckBoxModel>.CopyTo(CheckBoxModel[] array, int arrayIndex)
        {
            _groupItems.CopyTo(array, arrayIndex);
        }
        #endregion
            
        #endregion // Methods
    }
}
