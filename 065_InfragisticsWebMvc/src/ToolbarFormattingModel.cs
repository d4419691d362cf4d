namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Configuration options for the creation of a formatting toolbar.
    /// </summary>
    public class ToolbarFormattingModel : ModelBase, IToolbarModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ToolbarFormattingModel"/> class.
        /// </summary>
        /// <param name="toolbarName">The name which identifies given toolbar.</param>
        /// <param name="displayName">The display name of the toolbar</param>
        public ToolbarFormattingModel(string toolbarName, string displayName)
        {
            // These keys become the option names in the serialized output.
            this.SetString("name", toolbarName);
            this.SetString("displayName", displayName);
        }

        /// <summary>
        /// Gets the name which identifies given toolbar.
        /// </summary>
        public string Name
        {
            // Read-only: unlike the copy/paste toolbar, this name cannot be changed after
            // construction.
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
                // Nullable, so an unset option is different from false.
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
                this.SetBool("allowCollapsing", value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to have isJustifyLeft functionality in the toolbar.
        /// </summary>
        public bool? IsJustifyLeft
        {
            get
            {
                // The key is "isJustifyleft", with a lower-case "left" unlike the property name.
                // The client receives this exact string, so changing its case changes the option
                // name.
                return this.GetBool("isJustifyleft");
            }

            set
            {
                this.SetBool("isJustifyleft", value);
            }
        }

        /// <summary>
        /// Gets or sets the JustifyLeft button tooltip in the formatting toolbar.
        /// </summary>
        public string JustifyLeftButtonTooltip
        {
            get
            {
                // The key spells "justifyleft" in lower case, unlike the property name. It must
                // stay as written.
                return this.GetString("justifyleftButtonTooltip");
            }

            set
            {
                this.SetString("justifyleftButtonTooltip", value);
            }
        }

        /// <summary>
        /// Gets or sets the JustifyLeft button icon in the formatting toolbar.
        /// </summary>
        public string JustifyLeftButtonIcon
        {
            get
            {
                return this.GetString("justifyleftButtonIcon");
            }

            set
            {
                this.SetString("justifyleftButtonIcon", value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to have JustifyCenter functionality in the toolbar.
        /// </summary>
        public bool? IsJustifyCenter
        {
            get
            {
                // The key has a lower-case "center": "isJustifycenter".
                return this.GetBool("isJustifycenter");
            }
            set
            {
                this.SetBool("isJustifycenter", value);
            }
        }

        /// <summary>
        /// Gets or sets the JustifyCenter button tooltip in the formatting toolbar.
        /// </summary>
        public string JustifyCenterButtonTooltip
        {
            get
            {
                // The key uses "justifycenter", not the property's casing.
                return this.GetString("justifycenterButtonTooltip");
            }

            set
            {
                this.SetString("justifycenterButtonTooltip", value);
            }
        }
        /// <summary>
        /// Gets or sets the JustifyCenter button icon in the formatting toolbar.
        /// </summary>
        public string JustifyCenterButtonIcon
        {
            get
            {
                return this.GetString("justifycenterButtonIcon");
            }

            set
            {
                this.SetString("justifycenterButtonIcon", value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to have JustifyRight functionality in the toolbar.
        /// </summary>
        public bool? IsJustifyRight
        {
            get
            {
                // The key has a lower-case "right": "isJustifyright".
                return this.GetBool("isJustifyright");
            }
            set
            {
                this.SetBool("isJustifyright", value);
            }
        }

        /// <summary>
        /// Gets or sets the JustifyRight button tooltip in the formatting toolbar.
        /// </summary>
        public string JustifyRightButtonTooltip
        {
            get
            {
                // The key uses "justifyright", in lower case.
                return this.GetString("justifyrightButtonTooltip");
            }

            set
            {
                this.SetString("justifyrightButtonTooltip", value);
            }
        }

        /// <summary>
        /// Gets or sets the JustifyRight button icon in the formatting toolbar.
        /// </summary>
        public string JustifyRightButtonIcon
        {
            get
            {
                return this.GetString("justifyrightButtonIcon");
            }

            set
            {
                this.SetString("justifyrightButtonIcon", value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to have JustifyFull functionality in the toolbar.
        /// </summary>
        public bool? IsJustifyFull
        {
            get
            {
                // The key has a lower-case "full": "isJustifyfull".
                return this.GetBool("isJustifyfull");
            }
            set
            {
                this.SetBool("isJustifyfull", value);
            }
        }

        /// <summary>
        /// Gets or sets the JustifyFull button tooltip in the formatting toolbar.
        /// </summary>
        public string JustifyFullButtonTooltip
        {
            get
            {
                // The key uses "justifyfull", in lower case.
                return this.GetString("justifyfullButtonTooltip");
            }

            set
            {
                this.SetString("justifyfullButtonTooltip", value);
            }
        }

        /// <summary>
        /// Gets or sets the JustifyFull button icon in the formatting toolbar.
        /// </summary>
        public string JustifyFullButtonIcon
        {
            get
            {
                // Stored whether or not IsJustifyFull is set.
                return this.GetString("justifyfullButtonIcon");
            }

            set
            {
                this.SetString("justifyfullButtonIcon", value);
            }
        }
        
    }
}
