using System;
using System.Collections.Generic;
using System.Web;
using Infragistics.Web.Mvc.Framework;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// This is the default element comment
    /// </summary>
    [Serializable]
    public class ZoombarModel : LocalizationBaseModel
    {
        /// <summary>
        /// Holds the last value given to Clone, whatever its type; the getter uses it only to
        /// decide which stored form to read back.
        /// </summary>
        private object cloneValue;

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public ZoombarModel()
            : base()
        {
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        [Obsolete("The option is obsolete and will be removed. Please use the Provider option instead")]
        public ZoomableWidgetType? Type
        {
            get
            {
                // Still stored under "type" despite being obsolete, so setting it alongside
                // Provider stores both.
                return this.GetStringEnum<ZoomableWidgetType>("type");
            }
            set
            {
                this.SetStringEnum<ZoomableWidgetType>("type", value);
            }
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public string Provider
        {
            get
            {
                // Provider goes through the literal accessor, while Target below uses the string
                // accessor.
                return GetJSLiteral("provider");
            }
            set
            {
                SetJSLiteral("provider", value);
            }
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public string Target
        {
            get
            {
                // The renderer adds a leading "#" when it is missing, so "chart1" and "#chart1"
                // end up the same.
                return GetString("target");
            }
            set
            {
                SetString("target", value);
            }
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public object Clone
        {
            get
            {
                // Only a ZoombarCloneConfig or a DataChartModel reads back; any other value, null
                // included, makes the getter return null.
                if (cloneValue is ZoombarCloneConfig)
                {
                    return this.GetStringEnum<ZoombarCloneConfig>("clone");
                }
                else if (cloneValue is DataChartModel)
                {
                    return this.GetModel<DataChartModel>("clone");
                }

                return null;
            }
            set
            {
                // Recorded before the type checks, so a value of any other type still replaces the
                // remembered one.
                cloneValue = value;

                // Both supported types share the "clone" key, each in its own stored form.
                if (value is ZoombarCloneConfig)
                {
                    this.SetStringEnum<ZoombarCloneConfig>("clone", (ZoombarCloneConfig)value);
                }

                if (value is DataChartModel)
                {
                    this.SetModel<DataChartModel>("clone", (DataChartModel)value);
                }
            }
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public string Width
        {
            get
            {
                return GetString("width");
            }
            set
            {
                SetString("width", value);
            }
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public string Height
        {
            get
            {
                return GetString("height");
            }
            set
            {
                SetString("height", value);
            }
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public ZoomActionType? ZoomAction
        {
            get
            {
                return this.GetStringEnum<ZoomActionType>("zoomAction");
            }
            set
            {
                this.SetStringEnum<ZoomActionType>("zoomAction", value);
            }
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public ZoomWindow DefaultZoomWindow
        {
            get
            {
                // A nested model; the wrapper always assigns a freshly built window here rather
                // than editing the current one.
                return this.GetModel<ZoomWindow>("defaultZoomWindow");
            }
            set
            {
                this.SetModel<ZoomWindow>("defaultZoomWindow", value);
            }
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public int? ZoomWindowMoveDistance
        {
            get
            {
                // ZoombarWrapper declares no setter for this or for ZoomWindowMinWidth; set them
                // through its ZoombarModel property.
                return GetInt("zoomWindowMoveDistance");
            }
            set
            {
                SetInt("zoomWindowMoveDistance", value);
            }
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public int? ZoomWindowMinWidth
        {
            get
            {
                return GetInt("zoomWindowMinWidth");
            }
            set
            {
                SetInt("zoomWindowMinWidth", value);
            }
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public int? HoverStyleAnimationDuration
        {
            get
            {
                // Durations are stored as the ints given, with no unit or range check here.
                return GetInt("hoverStyleAnimationDuration");
            }
            set
            {
                SetInt("hoverStyleAnimationDuration", value);
            }
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public int? WindowPanDuration
        {
            get
            {
                return GetInt("windowPanDuration");
            }
            set
            {
                SetInt("windowPanDuration", value);
            }
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public int? TabIndex
        {
            get
            {
                return GetInt("tabIndex");
            }
            set
            {
                SetInt("tabIndex", value);
            }
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public IDictionary<string, object> HtmlAttributes { get; set; }
    }
}
