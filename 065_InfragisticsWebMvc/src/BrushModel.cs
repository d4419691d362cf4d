using System;
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Defines the type of brush.
    /// </summary>
    public class BrushModel : ModelWidgetBase
    {
       
        /// <summary>
        /// Gets or sets the brush type. The default is SolidColorBrush. 
        /// ExtendedBrush is the base class of GradientBrush (from which ExtendedLinearGradientBrush and ExtendedRadialGradientBrush inherit),
        /// CustomAppearanceBrush, and GradientLayeredBrush.
        /// </summary>
        public BrushType? Type
        {
            // Reads the "type" option back from its stored string form into the enum.
            get
            {
                return this.GetStringEnum<BrushType>("type");
            }

            // Stored in camelized string form under "type", the form the client widget reads from
            // the JSON options.
            set
            {
                this.SetCamelizedStringEnum<BrushType>("type", value);
            }
        }

        /// <summary>
        /// Gets or sets the collection of ColorStop objects that represent the gradations of the brush. 
        /// A ColorStop object is a pairing of a color and a offset value where the offset indicates the position 
        /// between the start and end points of the brush where the specified color should be in full effect.
        /// </summary>
        public List<ColorStopModel> ColorStops
        {
            // Returns whatever list was last stored under "colorStops". Stops keep the order they
            // were added in and are neither sorted by offset nor checked for duplicates.
            get 
            {
                return (List<ColorStopModel>)GetIEnumerable<List<ColorStopModel>>("colorStops");
            }

            // Replaces the whole "colorStops" list. Later changes to the list passed in are
            // reflected only if the stored value is that same instance.
            set 
            {
                this.SetIEnumerable<List<ColorStopModel>>("colorStops", value);
            }
        }

        /// <summary>
        /// Gets or sets a value that represents one end of the gradient axis (the first ColorStop along the 
        /// gradient would be placed at this point). Value is relative to element. 
        /// </summary>
        public PointModel StartPoint
        {
            // Start of the gradient axis, where the first colour stop applies.
            get 
            {
                return (PointModel)GetModel<PointModel>("startPoint");
            }

            // Stored as a nested model under "startPoint". Together with EndPoint it sets the
            // gradient direction; for example, (0,0) to (1,0) gives a left-to-right gradient.
            set 
            {
                this.SetModel<PointModel>("startPoint", value);
            }
        }

        /// <summary>
        /// Gets or sets a value that represents the other end of the gradient axis (the last ColorStop along the gradient 
        /// would be placed at this point). Value is relative to element.
        /// </summary>
        public PointModel EndPoint
        {
            // End of the gradient axis, where the last colour stop applies.
            get 
            {
                return (PointModel)GetModel<PointModel>("endPoint");
            }

            // Stored as a nested model under "endPoint". If it equals StartPoint, the gradient
            // axis has zero length.
            set 
            {
                this.SetModel<PointModel>("endPoint", value);
            }
        }
    }
}
