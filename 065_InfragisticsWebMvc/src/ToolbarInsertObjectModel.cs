namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Configuration options for the creation of a insert object toolbar.
    /// </summary>
    public class ToolbarInsertObjectModel : ModelBase, IToolbarModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ToolbarInsertObjectModel"/> class.
        /// </summary>
        /// <param name="toolbarName">The name which identifies given toolbar.</param>
        /// <param name="displayName">The display name of the toolbar</param>
        public ToolbarInsertObjectModel(string toolbarName, string displayName)
        {
            // These keys become the option names in the serialized output. Here they follow the
            // property names in camel case.
            this.SetString("name", toolbarName);
            // DisplayName has no setter, so it is fixed from this point on.
            this.SetString("displayName", displayName);
        }

        /// <summary>
        /// Gets the name which identifies given toolbar.
        /// </summary>
        public string Name
        {
            // Read-only, like the formatting toolbar's name. Only the copy/paste toolbar allows a
            // rename.
            get
            {
                return GetString("name");
            }
        }

        /// <summary>
        /// Gets the display name of the toolbar.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return GetString("displayName");
            }
        }

        /// <summary>
        /// Gets or sets the width of the toolbar.
        /// </summary>
        public string Width
        {
            get
            {
                return this.GetString("width");
            }

            set
            {
                // Stored as the given string, with no parsing or range check here.
                this.SetString("width", value);
            }
        }

        /// <summary>
        /// Gets or sets the height of the toolbar.
        /// </summary>
        public string Height
        {
            get
            {
                return this.GetString("height");
            }

            set
            {
                // Stored as the given string, like Width.
                this.SetString("height", value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the toolbar should be initially expanded.
        /// </summary>
        public bool? Expanded
        {
            get
            {
                // Nullable, so leaving the option unset is different from false.
                return this.GetBool("expanded");
            }

            set
            {
                this.SetBool("expanded", value);
            }
        }

        /// <summary>
        /// Gets or sets the image url of the toolbar expand button.
        /// </summary>
        public string ExpandButtonIcon
        {
            get
            {
                return this.GetString("expandButtonIcon");
            }

            set
            {
                // The url text is stored as given.
                this.SetString("expandButtonIcon", value);
            }
        }

        /// <summary>
        /// Gets or sets the image url of the toolbar collapse button.
        /// </summary>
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

        /// <summary>
        /// Gets or sets a value indicating whether the toolbar can be collapsed.
        /// </summary>
        public bool? AllowCollapsing
        {
            get
            {
                return this.GetBool("allowCollapsing");
            }

            set
            {
                // Stored on its own key, apart from Expanded.
                this.SetBool("allowCollapsing", value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to have isImage functionality in the toolbar.
        /// </summary>
        public bool? IsImage
        {
            get
            {
                // Each button has three independent keys: the flag, the tooltip and the icon.
                // Setting a tooltip or icon never sets the flag.
                return this.GetBool("isImage");
            }

            set
            {
                this.SetBool("isImage", value);
            }
        }

        /// <summary>
        /// Gets or sets the image button tooltip in the insert object toolbar.
        /// </summary>
        public string ImageButtonTooltip
        {
            get
            {
                // Stored even when the image flag is unset or false.
                return this.GetString("imageButtonTooltip");
            }

            set
            {
                this.SetString("imageButtonTooltip", value);
            }
        }

        /// <summary>
        /// Gets or sets the image button icon in the insert object toolbar.
        /// </summary>
        public string ImageButtonIcon
        {
            get
            {
                return this.GetString("imageButtonIcon");
            }

            set
            {
                this.SetString("imageButtonIcon", value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to have isLink functionality in the toolbar.
        /// </summary>
        public bool? IsLink
        {
            get
            {
                // Independent of the image flag.
                return this.GetBool("isLink");
            }

            set
            {
                this.SetBool("isLink", value);
            }
        }

        /// <summary>
        /// Gets or sets the link button tooltip in the insert object toolbar.
        /// </summary>
        public string LinkButtonTooltip
        {
            get
            {
                // Stored whether or not IsLink is set.
                return this.GetString("linkButtonTooltip");
            }

            set
            {
                this.SetString("linkButtonTooltip", value);
            }
        }

        /// <summary>
        /// Gets or sets the link button icon in the insert object toolbar.
        /// </summary>
        public string LinkButtonIcon
        {
            get
            {
                return this.GetString("linkButtonIcon");
            }

            set
            {
                this.SetString("linkButtonIcon", value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to have isTable functionality in the toolbar.
        /// </summary>
        public bool? IsTable
        {
            get
            {
                // The table flag is stored apart from the row and column flags below. Nothing here
                // links them.
                return this.GetBool("isTable");
            }

            set
            {
                this.SetBool("isTable", value);
            }
        }

        /// <summary>
        /// Gets or sets the table button tooltip in the insert object toolbar.
        /// </summary>
        public string TableButtonTooltip
        {
            get
            {
                return this.GetString("tableButtonTooltip");
            }

            set
            {
                // Stored whether or not IsTable is set.
                this.SetString("tableButtonTooltip", value);
            }
        }

        /// <summary>
        /// Gets or sets the table button icon in the insert object toolbar.
        /// </summary>
        public string TableButtonIcon
        {
            get
            {
                return this.GetString("tableButtonIcon");
            }

            set
            {
                this.SetString("tableButtonIcon", value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to have isAddRow functionality in the toolbar.
        /// </summary>
        public bool? IsAddRow
        {
            get
            {
                // Set on its own key. It does not turn on IsTable.
                return this.GetBool("isAddRow");
            }

            set
            {
                this.SetBool("isAddRow", value);
            }
        }

        /// <summary>
        /// Gets or sets the AddRow button tooltip in the insert object toolbar.
        /// </summary>
        public string AddRowButtonTooltip
        {
            get
            {
                // Stored whether or not IsAddRow is set.
                return this.GetString("addRowButtonTooltip");
            }

            set
            {
                this.SetString("addRowButtonTooltip", value);
            }
        }

        /// <summary>
        /// Gets or sets the AddRow button icon in the insert object toolbar.
        /// </summary>
        public string AddRowButtonIcon
        {
            get
            {
                return this.GetString("addRowButtonIcon");
            }

            set
            {
                this.SetString("addRowButtonIcon", value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to have isAddColumn functionality in the toolbar.
        /// </summary>
        public bool? IsAddColumn
        {
            get
            {
                // Independent of IsAddRow and IsTable.
                return this.GetBool("isAddColumn");
            }

            set
            {
                this.SetBool("isAddColumn", value);
            }
        }

        /// <summary>
        /// Gets or sets the AddColumn button tooltip in the insert object toolbar.
        /// </summary>
        public string AddColumnButtonTooltip
        {
            get
            {
                return this.GetString("addColumnButtonTooltip");
            }

            set
            {
                this.SetString("addColumnButtonTooltip", value);
            }
        }

        /// <summary>
        /// Gets or sets the AddColumn button icon in the insert object toolbar.
        /// </summary>
        public string AddColumnButtonIcon
        {
            get
            {
                return this.GetString("addColumnButtonIcon");
            }

            set
            {
                this.SetString("addColumnButtonIcon", value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to have isRemoveRow functionality in the toolbar.
        /// </summary>
        public bool? IsRemoveRow
        {
            get
            {
                // Independent of IsAddRow, so a remove button can be enabled without the matching
                // add button.
                return this.GetBool("isRemoveRow");
            }

            set
            {
                this.SetBool("isRemoveRow", value);
            }
        }

        /// <summary>
        /// Gets or sets the RemoveRow button tooltip in the insert object toolbar.
        /// </summary>
        public string RemoveRowButtonTooltip
        {
            get
            {
                // Stored whether or not IsRemoveRow is set.
                return this.GetString("removeRowButtonTooltip");
            }

            set
            {
                this.SetString("removeRowButtonTooltip", value);
            }
        }

        /// <summary>
        /// Gets or sets the RemoveRow button icon in the insert object toolbar.
        /// </summary>
        public string RemoveRowButtonIcon
        {
            get
            {
                return this.GetString("removeRowButtonIcon");
            }

            set
            {
                this.SetString("removeRowButtonIcon", value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to have isRemoveColumn functionality in the toolbar.
        /// </summary>
        public bool? IsRemoveColumn
        {
            get
            {
                // Independent of IsAddColumn.
                return this.GetBool("isRemoveColumn");
            }

            set
            {
                this.SetBool("isRemoveColumn", value);
            }
        }

        /// <summary>
        /// Gets or sets the RemoveColumn button tooltip in the insert object toolbar.
        /// </summary>
        public string RemoveColumnButtonTooltip
        {
            get
            {
                return this.GetString("removeColumnButtonTooltip");
            }

            set
            {
                this.SetString("removeColumnButtonTooltip", value);
            }
        }

        /// <summary>
        /// Gets or sets the RemoveColumn button icon in the insert object toolbar.
        /// </summary>
        public string RemoveColumnButtonIcon
        {
            get
            {
                return this.GetString("removeColumnButtonIcon");
            }

            set
            {
                // Like every key in this model, renaming this string changes the option name sent
                // to the client.
                this.SetString("removeColumnButtonIcon", value);
            }
        }
        
    }
}
