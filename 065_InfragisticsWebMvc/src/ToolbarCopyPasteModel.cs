namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Configuration options for the creation of a copypaste toolbar.
    /// </summary>
    public class ToolbarCopyPasteModel : ModelBase, IToolbarModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ToolbarCopyPasteModel"/> class.
        /// </summary>
        /// <param name="toolbarName">The name which identifies given toolbar.</param>
        /// <param name="displayName">The display name of the toolbar</param>
        public ToolbarCopyPasteModel(string toolbarName, string displayName)
        {
            // These keys become the option names in the serialized output, so they must stay
            // exactly as written.
            this.SetString("name", toolbarName);
            // DisplayName has no setter, so the constructor is the only place it is set.
            this.SetString("displayName", displayName);
        }

        /// <summary>
        /// Gets or sets the name which identifies given toolbar.
        /// </summary>
        public string Name
        {
            get
            {
                return GetString("name");
            }

            // Unlike the formatting and insert object toolbars, this toolbar's name can be changed
            // after construction.
            set
            {
                this.SetString("name", value);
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
                // Nullable, so leaving the option unset is different from setting it to false.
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
                // The url text is stored as given; no check is made here that it points anywhere.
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
                // Stored on its own key; it does not change Expanded.
                this.SetBool("allowCollapsing", value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to have copy functionality in the toolbar.
        /// </summary>
        public bool? IsCopy
        {
            get
            {
                // Each button has three independent keys: the flag, the tooltip and the icon.
                // Setting a tooltip or an icon never sets the flag.
                return this.GetBool("isCopy");
            }

            set
            {
                this.SetBool("isCopy", value);
            }
        }

        /// <summary>
        /// Gets or sets the copy button tooltip in the copypaste toolbar.
        /// </summary>
        public string CopyButtonTooltip
        {
            get
            {
                // Stored even when the copy flag is unset or false.
                return this.GetString("copyButtonTooltip");
            }

            set
            {
                this.SetString("copyButtonTooltip", value);
            }
        }

        /// <summary>
        /// Gets or sets the copy button icon in the copypaste toolbar.
        /// </summary>
        public string CopyButtonIcon
        {
            get
            {
                return this.GetString("copyButtonIcon");
            }

            set
            {
                this.SetString("copyButtonIcon", value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to have cut functionality in the toolbar.
        /// </summary>
        public bool? IsCut
        {
            get
            {
                // The cut flag has its own key and is not tied to the copy flag.
                return this.GetBool("isCut");
            }

            set
            {
                this.SetBool("isCut", value);
            }
        }

        /// <summary>
        /// Gets or sets the cut button tooltip in the copypaste toolbar.
        /// </summary>
        public string CutButtonTooltip
        {
            get
            {
                return this.GetString("cutButtonTooltip");
            }

            set
            {
                this.SetString("cutButtonTooltip", value);
            }
        }

        /// <summary>
        /// Gets or sets the cut button icon in the copypaste toolbar.
        /// </summary>
        public string CutButtonIcon
        {
            get
            {
                return this.GetString("cutButtonIcon");
            }

            set
            {
                this.SetString("cutButtonIcon", value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to have paste functionality in the toolbar.
        /// </summary>
        public bool? IsPaste
        {
            get
            {
                // The paste flag is stored apart from the cut and copy flags.
                return this.GetBool("isPaste");
            }

            set
            {
                this.SetBool("isPaste", value);
            }
        }

        /// <summary>
        /// Gets or sets the paste button tooltip in the copypaste toolbar.
        /// </summary>
        public string PasteButtonTooltip
        {
            get
            {
                return this.GetString("pasteButtonTooltip");
            }

            set
            {
                this.SetString("pasteButtonTooltip", value);
            }
        }

        /// <summary>
        /// Gets or sets the paste button icon in the copypaste toolbar.
        /// </summary>
        public string PasteButtonIcon
        {
            get
            {
                return this.GetString("pasteButtonIcon");
            }

            set
            {
                this.SetString("pasteButtonIcon", value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to have undo functionality in the toolbar.
        /// </summary>
        public bool? IsUndo
        {
            get
            {
                // Undo and redo use separate keys, so each can be turned on without the other.
                return this.GetBool("isUndo");
            }

            set
            {
                this.SetBool("isUndo", value);
            }
        }

        /// <summary>
        /// Gets or sets the undo button tooltip in the copypaste toolbar.
        /// </summary>
        public string UndoButtonTooltip
        {
            get
            {
                return this.GetString("undoButtonTooltip");
            }

            set
            {
                this.SetString("undoButtonTooltip", value);
            }
        }

        /// <summary>
        /// Gets or sets the undo button icon in the copypaste toolbar.
        /// </summary>
        public string UndoButtonIcon
        {
            get
            {
                return this.GetString("undoButtonIcon");
            }

            set
            {
                this.SetString("undoButtonIcon", value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to have redo functionality in the toolbar.
        /// </summary>
        public bool? IsRedo
        {
            get
            {
                // The redo flag is independent of the undo flag.
                return this.GetBool("isRedo");
            }

            set
            {
                this.SetBool("isRedo", value);
            }
        }

        /// <summary>
        /// Gets or sets the redo button tooltip in the copypaste toolbar.
        /// </summary>
        public string RedoButtonTooltip
        {
            get
            {
                return this.GetString("redoButtonTooltip");
            }

            set
            {
                this.SetString("redoButtonTooltip", value);
            }
        }
        /// <summary>
        /// Gets or sets the redo button icon in the copypaste toolbar.
        /// </summary>
        public string RedoButtonIcon
        {
            get
            {
                return this.GetString("redoButtonIcon");
            }

            set
            {
                // Like every key in this model, renaming this string changes the option name sent
                // to the client.
                this.SetString("redoButtonIcon", value);
            }
        }

    }
}
