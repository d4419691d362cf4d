using System;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc {
    /// <summary>
    /// A base class for representing radial menu item configuration options.
    /// </summary>
    public abstract class RadialMenuItemBaseModel : ModelWidgetBase {

        /// <summary>
        /// Gets the name (type string) for the item. This is stored as the Type of the item.
        /// </summary>
        protected abstract String ItemType {
            // Read by this class's constructor, before subclass fields are set up. Overrides must
            // therefore return constants and not use instance state.
            get;
        }
        /// <summary>
        /// Gets or sets the AutoRotateChildren property for the item.
        /// </summary>
        public Boolean? AutoRotateChildren {
            get {
                return this.GetBool("autoRotateChildren");
            }
            set {
                this.SetBool("autoRotateChildren", value);
            }
        }

        /// <summary>
        /// Gets or sets the CheckedHighlightBrush property for the item.
        /// </summary>
        public String CheckedHighlightBrush {
            get {
                // Returns the value as stored by SetBrush. This is a script literal, so it can be
                // brush JSON rather than the original string.
                return this.GetJSLiteral("checkedHighlightBrush");
            }
            set {
                // Accepts either a CSS brush string or the JSON produced by Brush.Model.ToJson.
                this.SetBrush("checkedHighlightBrush", value);
            }
        }

        /// <summary>
        /// Gets or sets the Foreground property for the item.
        /// </summary>
        public String Foreground {
            get {
                return this.GetJSLiteral("foreground");
            }
            set {
                this.SetBrush("foreground", value);
            }
        }

        /// <summary>
        /// Gets or sets the HighlightBrush property for the item.
        /// </summary>
        public String HighlightBrush {
            get {
                return this.GetJSLiteral("highlightBrush");
            }
            set {
                this.SetBrush("highlightBrush", value);
            }
        }

        /// <summary>
        /// Gets or sets the InnerAreaFill property for the item.
        /// </summary>
        public String InnerAreaFill {
            get {
                return this.GetJSLiteral("innerAreaFill");
            }
            set {
                this.SetBrush("innerAreaFill", value);
            }
        }

        /// <summary>
        /// Gets or sets the InnerAreaHotTrackFill property for the item.
        /// </summary>
        public String InnerAreaHotTrackFill {
            get {
                return this.GetJSLiteral("innerAreaHotTrackFill");
            }
            set {
                this.SetBrush("innerAreaHotTrackFill", value);
            }
        }

        /// <summary>
        /// Gets or sets the InnerAreaHotTrackStroke property for the item.
        /// </summary>
        public String InnerAreaHotTrackStroke {
            get {
                return this.GetJSLiteral("innerAreaHotTrackStroke");
            }
            set {
                this.SetBrush("innerAreaHotTrackStroke", value);
            }
        }

        /// <summary>
        /// Gets or sets the InnerAreaStroke property for the item.
        /// </summary>
        public String InnerAreaStroke {
            get {
                return this.GetJSLiteral("innerAreaStroke");
            }
            set {
                this.SetBrush("innerAreaStroke", value);
            }
        }

        /// <summary>
        /// Gets or sets the InnerAreaStrokeThickness property for the item.
        /// </summary>
        public Double? InnerAreaStrokeThickness {
            get {
                // Returns null when the value was never set, so the client widget keeps its own
                // default.
                return this.GetDouble("innerAreaStrokeThickness");
            }
            set {
                this.SetDouble("innerAreaStrokeThickness", value);
            }
        }

        /// <summary>
        /// Gets or sets the IsEnabled property for the item.
        /// </summary>
        public Boolean? IsEnabled {
            get {
                return this.GetBool("isEnabled");
            }
            set {
                this.SetBool("isEnabled", value);
            }
        }

        /// <summary>
        /// Gets or sets the IsToolTipEnabled property for the item.
        /// </summary>
        public Boolean? IsToolTipEnabled {
            get {
                return this.GetBool("isToolTipEnabled");
            }
            set {
                this.SetBool("isToolTipEnabled", value);
            }
        }

        /// <summary>
        /// Gets or sets the OuterRingButtonHotTrackFill property for the item.
        /// </summary>
        public String OuterRingButtonHotTrackFill {
            get {
                return this.GetJSLiteral("outerRingButtonHotTrackFill");
            }
            set {
                this.SetBrush("outerRingButtonHotTrackFill", value);
            }
        }

        /// <summary>
        /// Gets or sets the OuterRingButtonHotTrackForeground property for the item.
        /// </summary>
        public String OuterRingButtonHotTrackForeground {
            get {
                return this.GetJSLiteral("outerRingButtonHotTrackForeground");
            }
            set {
                this.SetBrush("outerRingButtonHotTrackForeground", value);
            }
        }

        /// <summary>
        /// Gets or sets the OuterRingButtonHotTrackStroke property for the item.
        /// </summary>
        public String OuterRingButtonHotTrackStroke {
            get {
                return this.GetJSLiteral("outerRingButtonHotTrackStroke");
            }
            set {
                this.SetBrush("outerRingButtonHotTrackStroke", value);
            }
        }

        /// <summary>
        /// Gets or sets the OuterRingButtonFill property for the item.
        /// </summary>
        public String OuterRingButtonFill {
            get {
                return this.GetJSLiteral("outerRingButtonFill");
            }
            set {
                this.SetBrush("outerRingButtonFill", value);
            }
        }

        /// <summary>
        /// Gets or sets the OuterRingButtonForeground property for the item.
        /// </summary>
        public String OuterRingButtonForeground {
            get {
                return this.GetJSLiteral("outerRingButtonForeground");
            }
            set {
                this.SetBrush("outerRingButtonForeground", value);
            }
        }

        /// <summary>
        /// Gets or sets the OuterRingButtonStroke property for the item.
        /// </summary>
        public String OuterRingButtonStroke {
            get {
                return this.GetJSLiteral("outerRingButtonStroke");
            }
            set {
                this.SetBrush("outerRingButtonStroke", value);
            }
        }

        /// <summary>
        /// Gets or sets the OuterRingButtonStrokeThickness property for the item.
        /// </summary>
        public Double? OuterRingButtonStrokeThickness {
            get {
                return this.GetDouble("outerRingButtonStrokeThickness");
            }
            set {
                this.SetDouble("outerRingButtonStrokeThickness", value);
            }
        }

        /// <summary>
        /// Gets or sets the WedgeIndex property for the item.
        /// </summary>
        public Int32? WedgeIndex {
            get {
                // Returns null when unset, so the widget places the item itself.
                return this.GetInt("wedgeIndex");
            }
            set {
                this.SetInt("wedgeIndex", value);
            }
        }

        /// <summary>
        /// Gets or sets the WedgeSpan property for the item.
        /// </summary>
        public Int32? WedgeSpan {
            get {
                return this.GetInt("wedgeSpan");
            }
            set {
                this.SetInt("wedgeSpan", value);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RadialMenuItemBaseModel"/> class.
        /// </summary>
        public RadialMenuItemBaseModel() {
            // Runs before any subclass constructor, so the "type" key is set on every item model,
            // for example "button", "coloritem" or "colorwell".
            this.Type = this.ItemType;
        }

        /// <summary>
        /// Gets or sets the Name property for the item.
        /// </summary>
        public String Name {
            get {
                // The name links an item to RecentItemName and CurrentOpenMenuItemName. Duplicate
                // names are not detected here.
                return this.GetString("name");
            }
            set {
                this.SetString("name", value);
            }
        }

        /// <summary>
        /// Gets or sets the item type string for the item.
        /// </summary>
        internal String Type {
            get {
                // Kept internal so callers cannot change the type that the ItemType override
                // fixes.
                return this.GetString("type");
            }
            set {
                this.SetString("type", value);
            }
        }
    }
}
