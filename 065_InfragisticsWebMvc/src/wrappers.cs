/*
 * Builds the server-side option set for a radial menu widget and for its numeric gauge items, with
 * each option stored under a camelCase key through typed getters and setters inherited from the
 * base models. RadialMenuModel holds the menu-level options and a list of item models.
 * RadialMenuNumericGaugeModel is one such item model. RadialMenuNumericGauge<T> is a fluent
 * builder that writes into that item model and returns itself, so calls can be chained in any
 * order. Its Brush overloads first run a configuring callback on a new Brush, then store that
 * brush's model as JSON text in the same string property a literal brush would use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web.Mvc;
using System.Web.WebPages;
using Infragistics;
using Infragistics.Web.Mvc;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Menu-level options; apart from ID and HtmlAttributes, every property keeps its value only in
    /// the keyed store of ModelWidgetBase, so the key string in each getter must match the key in
    /// its setter or a written value will not read back.
    /// </summary>
    public class RadialMenuModel : ModelWidgetBase
    {
        public double? CenterButtonContentWidth
        {
            get
            {
                return GetDouble("centerButtonContentWidth");
            }
            set
            {
                SetDouble("centerButtonContentWidth", value);
            }
        }
        public double? CenterButtonContentHeight
        {
            get
            {
                return GetDouble("centerButtonContentHeight");
            }
            set
            {
                SetDouble("centerButtonContentHeight", value);
            }
        }
        /// <summary>
        /// Brush-valued options share one pattern: the setter hands the text to SetBrush, but the
        /// getter reads through GetJSLiteral, a different helper, so code should not assume the
        /// getter returns exactly the text that was assigned.
        /// </summary>
        public string CenterButtonClosedFill
        {
            get
            {
                return GetJSLiteral("centerButtonClosedFill");
            }
            set
            {
                SetBrush("centerButtonClosedFill", value);
            }
        }
        public string CenterButtonClosedStroke
        {
            get
            {
                return GetJSLiteral("centerButtonClosedStroke");
            }
            set
            {
                SetBrush("centerButtonClosedStroke", value);
            }
        }
        public string CenterButtonFill
        {
            get
            {
                return GetJSLiteral("centerButtonFill");
            }
            set
            {
                SetBrush("centerButtonFill", value);
            }
        }
        public string CenterButtonHotTrackFill
        {
            get
            {
                return GetJSLiteral("centerButtonHotTrackFill");
            }
            set
            {
                SetBrush("centerButtonHotTrackFill", value);
            }
        }
        public string CenterButtonHotTrackStroke
        {
            get
            {
                return GetJSLiteral("centerButtonHotTrackStroke");
            }
            set
            {
                SetBrush("centerButtonHotTrackStroke", value);
            }
        }
        public string CenterButtonStroke
        {
            get
            {
                return GetJSLiteral("centerButtonStroke");
            }
            set
            {
                SetBrush("centerButtonStroke", value);
            }
        }
        public double? CenterButtonStrokeThickness
        {
            get
            {
                return GetDouble("centerButtonStrokeThickness");
            }
            set
            {
                SetDouble("centerButtonStrokeThickness", value);
            }
        }
        public string Font
        {
            get
            {
                return GetString("font");
            }
            set
            {
                SetString("font", value);
            }
        }
        /// <summary>
        /// A nullable bool, like the other nullable options, so an unset option can be told apart
        /// from an explicit false.
        /// </summary>
        public bool? IsOpen
        {
            get
            {
                return GetBool("isOpen");
            }
            set
            {
                SetBool("isOpen", value);
            }
        }
        public string MenuBackground
        {
            get
            {
                return GetJSLiteral("menuBackground");
            }
            set
            {
                SetBrush("menuBackground", value);
            }
        }
        /// <summary>
        /// Kept separate from MenuOpenCloseAnimationDuration below; the two durations are stored
        /// under different keys and setting one leaves the other unchanged.
        /// </summary>
        public int? MenuItemOpenCloseAnimationDuration
        {
            get
            {
                return GetInt("menuItemOpenCloseAnimationDuration");
            }
            set
            {
                SetInt("menuItemOpenCloseAnimationDuration", value);
            }
        }
        public int? MenuOpenCloseAnimationDuration
        {
            get
            {
                return GetInt("menuOpenCloseAnimationDuration");
            }
            set
            {
                SetInt("menuOpenCloseAnimationDuration", value);
            }
        }
        public int? MinWedgeCount
        {
            get
            {
                return GetInt("minWedgeCount");
            }
            set
            {
                SetInt("minWedgeCount", value);
            }
        }
        public string OuterRingFill
        {
            get
            {
                return GetJSLiteral("outerRingFill");
            }
            set
            {
                SetBrush("outerRingFill", value);
            }
        }
        public double? OuterRingThickness
        {
            get
            {
                return GetDouble("outerRingThickness");
            }
            set
            {
                SetDouble("outerRingThickness", value);
            }
        }
        public string OuterRingStroke
        {
            get
            {
                return GetJSLiteral("outerRingStroke");
            }
            set
            {
                SetBrush("outerRingStroke", value);
            }
        }
        public double? OuterRingStrokeThickness
        {
            get
            {
                return GetDouble("outerRingStrokeThickness");
            }
            set
            {
                SetDouble("outerRingStrokeThickness", value);
            }
        }
        /// <summary>
        /// Rotation can be given in degrees here or as a fraction of a wedge in the next property;
        /// the two are stored under separate keys and neither setter clears the other.
        /// </summary>
        public double? RotationInDegrees
        {
            get
            {
                return GetDouble("rotationInDegrees");
            }
            set
            {
                SetDouble("rotationInDegrees", value);
            }
        }
        public double? RotationAsPercentageOfWedge
        {
            get
            {
                return GetDouble("rotationAsPercentageOfWedge");
            }
            set
            {
                SetDouble("rotationAsPercentageOfWedge", value);
            }
        }
        public double? WedgePaddingInDegrees
        {
            get
            {
                return GetDouble("wedgePaddingInDegrees");
            }
            set
            {
                SetDouble("wedgePaddingInDegrees", value);
            }
        }
        public double? PixelScalingRatio
        {
            get
            {
                return GetDouble("pixelScalingRatio");
            }
            set
            {
                SetDouble("pixelScalingRatio", value);
            }
		}
		/// <summary>
		/// A plain auto-property and not a keyed option, so assigning it adds no entry to the store
		/// that the other properties read and write.
		/// </summary>
		public string ID { get; set; }
		/// <summary>
		/// Width and Height are strings rather than numbers, so values with units can be stored as
		/// given.
		/// </summary>
		public string Width { get { return GetString("width"); } set { SetString("width", value); } }
		public string Height { get { return GetString("height"); } set { SetString("height", value); } }
		/// <summary>
		/// Item models of any type derived from RadialMenuItemBaseModel,
		/// RadialMenuNumericGaugeModel among them, are held under the "items" key; the getter asks
		/// the base for a List of that element type.
		/// </summary>
		public List<RadialMenuItemBaseModel>  Items { 
			get {
				return GetIEnumerable<List<RadialMenuItemBaseModel>>("items");
			}
			set {
				SetIEnumerable("items", value);
			}
		}
		/// <summary>
		/// Like ID, kept in an ordinary field rather than in the keyed option store.
		/// </summary>
		public IDictionary<string, object> HtmlAttributes { get; set; }
        /// <summary>
        /// Stores the name of a menu item as a string; nothing in this class checks that the name
        /// matches an entry in Items.
        /// </summary>
        public string CurrentOpenMenuItemName
        {
            get
            {
                return GetString("currentOpenMenuItemName");
            }
            set
            {
                SetString("currentOpenMenuItemName", value);
            }
        }
    }
}

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Fluent builder for one gauge item; each method writes one option into the
    /// RadialMenuNumericGaugeModel held by the base class and returns this, and the self-type
    /// parameter lets the inherited builder methods return this type too.
    /// </summary>
    public class RadialMenuNumericGauge<T> : RadialMenuItemBase<T, RadialMenuNumericGaugeModel, RadialMenuNumericGauge<T>> where T : class
    {
        public RadialMenuNumericGauge<T> PendingValueNeedleBrush(string pendingValueNeedleBrush)
        {
            Model.PendingValueNeedleBrush = pendingValueNeedleBrush;
            return this;
        }
        /// <summary>
        /// The callback runs before serialization, so whatever it sets on the new Brush is
        /// captured; a null callback fails at the call, before the model is changed.
        /// </summary>
        public RadialMenuNumericGauge<T> PendingValueNeedleBrush(Action<Brush> action)
        {
            Brush temp = new Brush();
            action(temp);
            // The brush is turned into JSON text and assigned through the string property, so it
            // reaches the same SetBrush path as a literal brush string.
            Model.PendingValueNeedleBrush = temp.Model.ToJson();
            return this;
        }
        public RadialMenuNumericGauge<T> ReserveFirstSlice(bool reserveFirstSlice)
        {
            Model.ReserveFirstSlice = reserveFirstSlice;
            return this;
        }
        public RadialMenuNumericGauge<T> SmallIncrement(double smallIncrement)
        {
            Model.SmallIncrement = smallIncrement;
            return this;
        }
        public RadialMenuNumericGauge<T> TickBrush(string tickBrush)
        {
            Model.TickBrush = tickBrush;
            return this;
        }
        /// <summary>
        /// Same callback-then-serialize pattern as PendingValueNeedleBrush, applied to the tick
        /// brush.
        /// </summary>
        public RadialMenuNumericGauge<T> TickBrush(Action<Brush> action)
        {
            Brush temp = new Brush();
            action(temp);
            Model.TickBrush = temp.Model.ToJson();
            return this;
        }
        public RadialMenuNumericGauge<T> ValueNeedleBrush(string valueNeedleBrush)
        {
            Model.ValueNeedleBrush = valueNeedleBrush;
            return this;
        }
        /// <summary>
        /// Same callback-then-serialize pattern again, writing the value needle brush.
        /// </summary>
        public RadialMenuNumericGauge<T> ValueNeedleBrush(Action<Brush> action)
        {
            Brush temp = new Brush();
            action(temp);
            Model.ValueNeedleBrush = temp.Model.ToJson();
            return this;
        }
        /// <summary>
        /// PendingValue and Value are separate options; setting one leaves the other as it was.
        /// </summary>
        public RadialMenuNumericGauge<T> PendingValue(double value)
        {
            Model.PendingValue = value;
            return this;
        }
        /// <summary>
        /// The array is copied into a new List, so later changes to the caller's array do not reach
        /// the model; passing null throws ArgumentNullException from the List constructor.
        /// </summary>
        public RadialMenuNumericGauge<T> Ticks(double[] ticks)
        {
            Model.Ticks = new List<double>(ticks);
            return this;
        }
        /// <summary>
        /// Start and end colours are plain strings set through SetString, not brushes, so the
        /// Action&lt;Brush&gt; overloads do not apply to them.
        /// </summary>
        public RadialMenuNumericGauge<T> TrackStartColor(string color)
        {
            Model.TrackStartColor = color;
            return this;
        }
        public RadialMenuNumericGauge<T> TrackEndColor(string color)
        {
            Model.TrackEndColor = color;
            return this;
        }
        public RadialMenuNumericGauge<T> Value(double value)
        {
            Model.Value = value;
            return this;
        }
    }
}
namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Options for a numeric gauge placed inside the radial menu; it derives from
    /// RadialMenuItemBaseModel, so an instance can be added to RadialMenuModel.Items.
    /// </summary>
    public class RadialMenuNumericGaugeModel : RadialMenuItemBaseModel
    {
        /// <summary>
        /// Brush options here follow the same SetBrush/GetJSLiteral split as the menu's brush
        /// properties.
        /// </summary>
        public string PendingValueNeedleBrush
        {
            get
            {
                return GetJSLiteral("pendingValueNeedleBrush");
            }
            set
            {
                SetBrush("pendingValueNeedleBrush", value);
            }
        }
        /// <summary>
        /// A nullable bool, so an unset value stays distinct from false, matching the other
        /// nullable options.
        /// </summary>
        public bool? ReserveFirstSlice
        {
            get
            {
                return GetBool("reserveFirstSlice");
            }
            set
            {
                SetBool("reserveFirstSlice", value);
            }
        }
        public double? SmallIncrement
        {
            get
            {
                return GetDouble("smallIncrement");
            }
            set
            {
                SetDouble("smallIncrement", value);
            }
        }
        public string TickBrush
        {
            get
            {
                return GetJSLiteral("tickBrush");
            }
            set
            {
                SetBrush("tickBrush", value);
            }
        }
        public string ValueNeedleBrush
        {
            get
            {
                return GetJSLiteral("valueNeedleBrush");
            }
            set
            {
                SetBrush("valueNeedleBrush", value);
            }
        }
        /// <summary>
        /// Hands the base item model the fixed tag "numericgauge", the only member here that is not
        /// backed by a keyed option.
        /// </summary>
        protected override string ItemType
        {
            get { return "numericgauge"; }
        }
        public double? PendingValue
        {
            get
            {
                return GetDouble("pendingValue");
            }
            set
            {
                SetDouble("pendingValue", value);
            }
        }
        /// <summary>
        /// Kept as a List&lt;double&gt; under the "ticks" key; the builder's Ticks method fills it
        /// from a copy of the caller's array.
        /// </summary>
        public List<double> Ticks
        {
            get
            {
                return this.GetIEnumerable<List<double>>("ticks");
            }
            set
            {
                this.SetIEnumerable<List<double>>("ticks", value);
            }
        }
        /// <summary>
        /// Stored with SetString rather than SetBrush, so a colour given here does not pass through
        /// the brush handling used for the needle and tick brushes.
        /// </summary>
        public string TrackStartColor
        {
            get
            {
                return GetString("trackStartColor");
            }
            set
            {
                SetString("trackStartColor", value);
            }
        }
        public string TrackEndColor
        {
            get
            {
                return GetString("trackEndColor");
            }
            set
            {
                SetString("trackEndColor", value);
            }
        }
        /// <summary>
        /// The gauge's current value, stored apart from PendingValue under its own key; nothing
        /// here ties it to the tick values or to SmallIncrement.
        /// </summary>
        public double? Value
        {
            get
            {
                return GetDouble("value");
            }
            set
            {
                SetDouble("value", value);
            }
        }
    }
}
