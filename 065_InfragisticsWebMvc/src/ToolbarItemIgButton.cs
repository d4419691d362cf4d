/*
 * Describes one button entry of a toolbar as a set of named options kept by ModelBase. Each
 * property reads or writes its value by option name, such as width or labelText, through the
 * inherited GetString, GetBool or GetModel helpers. The constructor records the item kind under
 * type before any other option is set. ToolbarItemIgButtonWrapper supplies the fluent calls that
 * fill these properties in.
 */
using System;
using System.Text;

namespace Infragistics.Web.Mvc
{
    public class ToolbarItemIgButton : ModelBase, IToolbarItem
    {
        /// <summary>
        /// Assigned only here; the constructor copies it into the type option and Type returns it,
        /// so every button reports igButton.
        /// </summary>
        private string _type = "igButton";

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolbarItemIgButton"/> class.
        /// </summary>
        public ToolbarItemIgButton()
            : base()
        {
            // Runs after the base constructor, so the type option is present on every instance
            // even when no other option is ever set.
            this.SetString("type", _type);
        }

        /// <summary>
        /// Icons and Link hold nested option objects through GetModel and SetModel rather than
        /// plain values; the wrapper edits whatever these getters return.
        /// </summary>
        public ToolbarItemIgButtonIcon Icons
        {
            get
            {
                return this.GetModel<ToolbarItemIgButtonIcon>("icons");
            }
            set
            {
                this.SetModel<ToolbarItemIgButtonIcon>("icons", value);
            }
        }

        public string Width
        {
            get
            {
                return this.GetString("width");
            }
            set
            {
                this.SetString("width", value);
            }
        }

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

        public string LabelText
        {
            get
            {
                return this.GetString("labelText");
            }
            set
            {
                this.SetString("labelText", value);
            }
        }

        public bool? CenterLabel
        {
            get
            {
                return this.GetBool("centerLabel");
            }
            set
            {
                this.SetBool("centerLabel", value);
            }
        }

        public bool? OnlyIcons
        {
            get
            {
                return this.GetBool("onlyIcons");
            }
            set
            {
                this.SetBool("onlyIcons", value);
            }
        }

        /// <summary>
        /// Unlike ToolbarItemIgButtonLink.Title, which is a string, this title option is a nullable
        /// flag.
        /// </summary>
        public bool? Title
        {
            get
            {
                return this.GetBool("title");
            }
            set
            {
                this.SetBool("title", value);
            }
        }

        public ToolbarItemIgButtonLink Link 
        {
            get
            {
                return this.GetModel<ToolbarItemIgButtonLink>("link");
            }
            set
            {
                this.SetModel<ToolbarItemIgButtonLink>("link", value);
            }
        }

        /// <summary>
        /// Reads the field, not the stored type option, and has no setter, so the kind cannot
        /// change after construction.
        /// </summary>
        public string Type 
        {
            get { return this._type; }
        }

        public string Action
        {
            get
            {
                return this.GetString("action");
            }
            set
            {
                this.SetString("action", value);
            }
        }

    }
}
