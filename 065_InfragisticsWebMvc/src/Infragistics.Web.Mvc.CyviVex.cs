using System;
using System.Collections.Generic;
using System.IO;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using Infragistics.Web.Mvc.Lib;

namespace Infragistics.Web.Mvc {
    /// <summary>
    /// The Radial Menu.
    /// </summary>
    public class RadialMenu<T> where T : class {
        /// <summary>
        /// Kept only so Render can pass it to the renderer. It is set once in the constructor.
        /// </summary>
        private HtmlHelper _helper;
        /// <summary>
        /// Created with the builder, so every setter below writes into this one model. Changes made
        /// through the Model property show up in Render too.
        /// </summary>
        RadialMenuModel _model = new RadialMenuModel();

        /// <summary>
        /// Sets the CenterButtonContentWidth property on this radial menu configuration.
        /// 
        /// This is used to lay out the widget and also auto-scale the central content within the donut hole.
        /// Changing this value in combination with the CenterButtonContentHeight will change the size of the donut hole.
        /// </summary>
        /// <param name="centerButtonContentWidth">The value to set the width to.</param>
        /// <returns></returns>
        public RadialMenu<T> CenterButtonContentWidth(Double centerButtonContentWidth) {
            // Sets only the width. The height is a separate call, and the hole size depends on
            // both.
            this.Model.CenterButtonContentWidth = centerButtonContentWidth;
            return this;
        }

        /// <summary>
        /// Sets the CenterButtonContentHeight property on this radial menu configuration.
        /// 
        /// This is used to lay out the widget and also auto-scale the central content within the donut hole.
        /// Changing this value in combination with the CenterButtonContentWidth will change the size of the donut hole.
        /// </summary>
        /// <param name="centerButtonContentHeight">The value to set the height to.</param>
        /// <returns></returns>
        public RadialMenu<T> CenterButtonContentHeight(Double centerButtonContentHeight) {
            this.Model.CenterButtonContentHeight = centerButtonContentHeight;
            return this;
        }

        /// <summary>
        /// Sets the CenterButtonClosedFill property on this radial menu configuration.
        /// 
        /// This is used as the fill for the center donut hole of the menu while it is closed.
        /// </summary>
        /// <param name="centerButtonClosedFill">The value to set, formatted as a W3C CSS3 brush string.</param>
        /// <returns></returns>
        public RadialMenu<T> CenterButtonClosedFill(String centerButtonClosedFill) {
            this.Model.CenterButtonClosedFill = centerButtonClosedFill;
            return this;
        }

        /// <summary>
        /// Sets the CenterButtonClosedFill property on this radial menu configuration.
        /// 
        /// This is used as the fill for the center donut hole of the menu while it is closed.
        /// </summary>
        /// <param name="action">An action to perform against a brush editor instance to set the brush value to use.</param>
        /// <returns></returns>
        public RadialMenu<T> CenterButtonClosedFill(Action<Brush> action) {
            // A new Brush is made on each call, so earlier brush settings are never carried over.
            Brush brush = new Brush();
            // The action must run before ToJson so its edits are serialized. A null action throws
            // here, before the model changes.
            action.Invoke(brush);
            // Stores the brush as a JSON string, where the string overload stores the caller's
            // text unchanged. Either overload replaces whatever was set before.
            this.Model.CenterButtonClosedFill = brush.Model.ToJson();
            return this;
        }

        /// <summary>
        /// Sets the CenterButtonClosedStroke property on this radial menu configuration.
        /// 
        /// This is used as the stroke color for the border of the center donut hole of the menu while it is closed, along with CenterButtonStrokeThickness.
        /// </summary>
        /// <param name="centerButtonClosedStroke">The value to set, formatted as a W3C CSS3 brush string.</param>
        /// <returns></returns>
        public RadialMenu<T> CenterButtonClosedStroke(String centerButtonClosedStroke) {
            this.Model.CenterButtonClosedStroke = centerButtonClosedStroke;
            return this;
        }

        /// <summary>
        /// Sets the CenterButtonClosedStroke property on this radial menu configuration.
        /// 
        /// This is used as the stroke color for the border of the center donut hole of the menu while it is closed, along with CenterButtonStrokeThickness.
        /// </summary>
        /// <param name="action">An action to perform against a brush editor instance to set the brush value to use.</param>
        /// <returns></returns>
        public RadialMenu<T> CenterButtonClosedStroke(Action<Brush> action) {
            // Follows the same brush pattern: a new brush, the action, then the JSON string
            // replacing the previous value.
            Brush brush = new Brush();
            action.Invoke(brush);
            this.Model.CenterButtonClosedStroke = brush.Model.ToJson();
            return this;
        }

        /// <summary>
        /// Sets the CenterButtonFill property on this radial menu configuration.
        /// 
        /// This is used as the fill for the center donut hole of the menu while not hovered.
        /// </summary>
        /// <param name="centerButtonFill">The value to set, formatted as a W3C CSS3 brush string.</param>
        /// <returns></returns>
        public RadialMenu<T> CenterButtonFill(String centerButtonFill) {
            this.Model.CenterButtonFill = centerButtonFill;
            return this;
        }

        /// <summary>
        /// Sets the CenterButtonFill property on this radial menu configuration.
        /// 
        /// This is used as the fill for the center donut hole of the menu while not hovered.
        /// </summary>
        /// <param name="action">An action to perform against a brush editor instance to set the brush value to use.</param>
        /// <returns></returns>
        public RadialMenu<T> CenterButtonFill(Action<Brush> action) {
            // Follows the same brush pattern. The last of the string or brush overloads to be
            // called wins.
            Brush brush = new Brush();
            action.Invoke(brush);
            this.Model.CenterButtonFill = brush.Model.ToJson();
            return this;
        }

        /// <summary>
        /// Sets the CenterButtonHotTrackFill property on this radial menu configuration.
        /// 
        /// This is used as the fill for the center donut hole of the menu while hovered.
        /// </summary>
        /// <param name="centerButtonHotTrackFill">The value to set, formatted as a W3C CSS3 brush string.</param>
        /// <returns></returns>
        public RadialMenu<T> CenterButtonHotTrackFill(String centerButtonHotTrackFill) {
            this.Model.CenterButtonHotTrackFill = centerButtonHotTrackFill;
            return this;
        }

        /// <summary>
        /// Sets the CenterButtonHotTrackFill property on this radial menu configuration.
        /// 
        /// This is used as the fill for the center donut hole of the menu while hovered.
        /// </summary>
        /// <param name="action">An action to perform against a brush editor instance to set the brush value to use.</param>
        /// <returns></returns>
        public RadialMenu<T> CenterButtonHotTrackFill(Action<Brush> action) {
            // Follows the same brush pattern for the hover fill.
            Brush brush = new Brush();
            action.Invoke(brush);
            this.Model.CenterButtonHotTrackFill = brush.Model.ToJson();
            return this;
        }

        /// <summary>
        /// Sets the CenterButtonHotTrackStroke property on this radial menu configuration.
        /// 
        /// This is used as the stroke color for the border of the center donut hole of the menu while hovered, along with CenterButtonStrokeThickness.
        /// </summary>
        /// <param name="centerButtonHotTrackStroke">The value to set, formatted as a W3C CSS3 brush string.</param>
        /// <returns></returns>
        public RadialMenu<T> CenterButtonHotTrackStroke(String centerButtonHotTrackStroke) {
            this.Model.CenterButtonHotTrackStroke = centerButtonHotTrackStroke;
            return this;
        }

        /// <summary>
        /// Sets the CenterButtonHotTrackStroke property on this radial menu configuration.
        /// 
        /// This is used as the stroke color for the border of the center donut hole of the menu while hovered, along with CenterButtonStrokeThickness.
        /// </summary>
        /// <param name="action">An action to perform against a brush editor instance to set the brush value to use.</param>
        /// <returns></returns>
        public RadialMenu<T> CenterButtonHotTrackStroke(Action<Brush> action) {
            // Follows the same brush pattern for the hover stroke.
            Brush brush = new Brush();
            action.Invoke(brush);
            this.Model.CenterButtonHotTrackStroke = brush.Model.ToJson();
            return this;
        }

        /// <summary>
        /// Sets the CenterButtonStroke property on this radial menu configuration.
        /// 
        /// This is used as the stroke color for the border of the center donut hole of the menu while not hovered, along with CenterButtonStrokeThickness.
        /// </summary>
        /// <param name="centerButtonStroke">The value to set, formatted as a W3C CSS3 brush string.</param>
        /// <returns></returns>
        public RadialMenu<T> CenterButtonStroke(String centerButtonStroke) {
            this.Model.CenterButtonStroke = centerButtonStroke;
            return this;
        }

        /// <summary>
        /// Sets the CenterButtonStroke property on this radial menu configuration.
        /// 
        /// This is used as the stroke color for the border of the center donut hole of the menu while not hovered, along with CenterButtonStrokeThickness.
        /// </summary>
        /// <param name="action">An action to perform against a brush editor instance to set the brush value to use.</param>
        /// <returns></returns>
        public RadialMenu<T> CenterButtonStroke(Action<Brush> action) {
            // Follows the same brush pattern for the resting stroke.
            Brush brush = new Brush();
            action.Invoke(brush);
            this.Model.CenterButtonStroke = brush.Model.ToJson();
            return this;
        }

        /// <summary>
        /// Sets the CenterButtonStrokeThickness property on this radial menu configuration.
        /// 
        /// This is used as the stroke thickness/width for the border of the center donut hole of the menu, along with the stroke properties.
        /// </summary>
        /// <param name="centerButtonStrokeThickness">The value to set.</param>
        /// <returns></returns>
        public RadialMenu<T> CenterButtonStrokeThickness(Double centerButtonStrokeThickness) {
            // The thickness is shared by the closed, resting and hover strokes set above.
            this.Model.CenterButtonStrokeThickness = centerButtonStrokeThickness;
            return this;
        }

        /// <summary>
        /// Sets the Font property on this radial menu configuration.
        ///
        /// This is used as the font of the item headers.
        /// </summary>
        /// <param name="font">The value to set, formatted as a CSS font string.</param>
        /// <returns></returns>
        public RadialMenu<T> Font(String font) {
            this.Model.Font = font;
            return this;
        }

        /// <summary>
        /// Sets the IsOpen property on this radial menu configuration.
        /// 
        /// This is used to open or close the whole radial menu.
        /// </summary>
        /// <param name="isOpen">If set to true, the menu is open. Otherwise it is closed.</param>
        /// <returns></returns>
        public RadialMenu<T> IsOpen(Boolean isOpen) {
            this.Model.IsOpen = isOpen;
            return this;
        }

        /// <summary>
        /// Sets the MenuBackground property on this radial menu configuration.
        /// 
        /// This is used as the background underneah all the rings/items within the menu.
        /// </summary>
        /// <param name="menuBackground">The value to set, formatted as a W3C CSS3 brush string.</param>
        /// <returns></returns>
        public RadialMenu<T> MenuBackground(String menuBackground) {
            this.Model.MenuBackground = menuBackground;
            return this;
        }

        /// <summary>
        /// Sets the MenuBackground property on this radial menu configuration.
        /// 
        /// This is used as the background underneah all the rings/items within the menu.
        /// </summary>
        /// <param name="action">An action to perform against a brush editor instance to set the brush value to use.</param>
        /// <returns></returns>
        public RadialMenu<T> MenuBackground(Action<Brush> action) {
            // Follows the same brush pattern for the menu background.
            Brush brush = new Brush();
            action.Invoke(brush);
            this.Model.MenuBackground = brush.Model.ToJson();
            return this;
        }

        /// <summary>
        /// Sets the MenuItemOpenCloseAnimationDuration property on this radial menu configuration.
        /// 
        /// This is used as the duration of individual menu item open/close animations.
        /// </summary>
        /// <param name="menuItemOpenCloseAnimationDuration">The value to set.</param>
        /// <returns></returns>
        public RadialMenu<T> MenuItemOpenCloseAnimationDuration(Int32 menuItemOpenCloseAnimationDuration) {
            // Passed through unchanged. The unit and the allowed range are left to the client
            // widget.
            this.Model.MenuItemOpenCloseAnimationDuration = menuItemOpenCloseAnimationDuration;
            return this;
        }

        /// <summary>
        /// Sets the MenuOpenCloseAnimationDuration property on this radial menu configuration.
        /// 
        /// This is used as the duration of the overall menu open/close animation.
        /// </summary>
        /// <param name="menuOpenCloseAnimationDuration">The value to set.</param>
        /// <returns></returns>
        public RadialMenu<T> MenuOpenCloseAnimationDuration(Int32 menuOpenCloseAnimationDuration) {
            // Passed through unchanged, like the item animation duration.
            this.Model.MenuOpenCloseAnimationDuration = menuOpenCloseAnimationDuration;
            return this;
        }

        /// <summary>
        /// Sets the MinWedgeCount property on this radial menu configuration.
        /// 
        /// This is used as the minimum count of wedges on the widget for the purposes of auto-layout of the ring items if needed.
        /// </summary>
        /// <param name="minWedgeCount">The value to set.</param>
        /// <returns></returns>
        public RadialMenu<T> MinWedgeCount(Int32 minWedgeCount) {
            // Only a lower bound for the auto-layout. It is not checked against the number of
            // items.
            this.Model.MinWedgeCount = minWedgeCount;
            return this;
        }

        /// <summary>
        /// Sets the OuterRingFill property on this radial menu configuration.
        /// 
        /// This is used as the fill for the outer ring of the radial menu.
        /// </summary>
        /// <param name="outerRingFill">The value to set, formatted as a W3C CSS3 brush string.</param>
        /// <returns></returns>
        public RadialMenu<T> OuterRingFill(String outerRingFill) {
            this.Model.OuterRingFill = outerRingFill;
            return this;
        }

        /// <summary>
        /// Sets the OuterRingFill property on this radial menu configuration.
        /// 
        /// This is used as the fill for the outer ring of the radial menu.
        /// </summary>
        /// <param name="action">An action to perform against a brush editor instance to set the brush value to use.</param>
        /// <returns></returns>
        public RadialMenu<T> OuterRingFill(Action<Brush> action) {
            // Follows the same brush pattern for the outer ring fill.
            Brush brush = new Brush();
            action.Invoke(brush);
            this.Model.OuterRingFill = brush.Model.ToJson();
            return this;
        }

        /// <summary>
        /// Sets the OuterRingThickness property on this radial menu configuration.
        /// 
        /// This is used as the thickness of the outer ring of the radial menu.
        /// </summary>
        /// <param name="outerRingThickness">The value to set.</param>
        /// <returns></returns>
        public RadialMenu<T> OuterRingThickness(Double outerRingThickness) {
            this.Model.OuterRingThickness = outerRingThickness;
            return this;
        }

        /// <summary>
        /// Sets the OuterRingStroke property on this radial menu configuration.
        ///
        /// This is used as the stroke for the outer ring of the radial menu.
        /// </summary>
        /// <param name="outerRingStroke">The value to set, formatted as a W3C CSS3 brush string.</param>
        /// <returns></returns>
        public RadialMenu<T> OuterRingStroke(String outerRingStroke) {
            this.Model.OuterRingStroke = outerRingStroke;
            return this;
        }

        /// <summary>
        /// Sets the OuterRingStroke property on this radial menu configuration.
        ///
        /// This is used as the stroke for the outer ring of the radial menu.
        /// </summary>
        /// <param name="action">An action to perform against a brush editor instance to set the brush value to use.</param>
        /// <returns></returns>
        public RadialMenu<T> OuterRingStroke(Action<Brush> action) {
            // Follows the same brush pattern for the outer ring stroke.
            Brush brush = new Brush();
            action.Invoke(brush);
            this.Model.OuterRingStroke = brush.Model.ToJson();
            return this;
        }

        /// <summary>
        /// Sets the OuterRingStrokeThickness property on this radial menu configuration.
        /// 
        /// This is used as the stroke thickness of the outer ring of the radial menu.
        /// </summary>
        /// <param name="outerRingStrokeThickness">The value to set.</param>
        /// <returns></returns>
        public RadialMenu<T> OuterRingStrokeThickness(Double outerRingStrokeThickness) {
            this.Model.OuterRingStrokeThickness = outerRingStrokeThickness;
            return this;
        }

        /// <summary>
        /// Sets the RotationInDegrees property on this radial menu configuration.
        /// 
        /// This is used as the scalar amount of rotation in degrees for the whole menu for purposes of laying out the wedges/ring items.
        /// </summary>
        /// <param name="rotationInDegrees">The value to set.</param>
        /// <returns></returns>
        public RadialMenu<T> RotationInDegrees(Double rotationInDegrees) {
            // Both RotationInDegrees and RotationAsPercentageOfWedge are stored independently.
            // This builder does not combine them or make them exclusive.
            this.Model.RotationInDegrees = rotationInDegrees;
            return this;
        }

        /// <summary>
        /// Sets the RotationAsPercentageOfWedge property on this radial menu configuration.
        /// 
        /// This is used as the percentage amount of rotation of a whole wedge for purposes of laying out the wedges/ring items.
        /// </summary>
        /// <param name="rotationAsPercentageOfWedge">The value to set.</param>
        /// <returns></returns>
        public RadialMenu<T> RotationAsPercentageOfWedge(Double rotationAsPercentageOfWedge) {
            this.Model.RotationAsPercentageOfWedge = rotationAsPercentageOfWedge;
            return this;
        }

        /// <summary>
        /// Sets the WedgePaddingInDegrees property on this radial menu configuration.
        /// 
        /// This is used as the angular distance between neighboring wedge/ring items for purposes of laying out the wedges/ring items.
        /// </summary>
        /// <param name="wedgePaddingInDegrees">The value to set.</param>
        /// <returns></returns>
        public RadialMenu<T> WedgePaddingInDegrees(Double wedgePaddingInDegrees) {
            this.Model.WedgePaddingInDegrees = wedgePaddingInDegrees;
            return this;
        }

        /// <summary>
        /// Sets the PixelScalingRatio property on this radial menu configuration.
        /// 
        /// This is used as the percentage used to scale all pixel measurments within the widget.
        /// </summary>
        /// <param name="pixelScalingRatio">The value to set.</param>
        /// <returns></returns>
        public RadialMenu<T> PixelScalingRatio(Double pixelScalingRatio) {
            this.Model.PixelScalingRatio = pixelScalingRatio;
            return this;
        }

        /// <summary>
        /// Gets the configuration object for this radial menu instance.
        /// </summary>
        public RadialMenuModel Model {
            // Returns the live model rather than a copy.
            get { return this._model; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RadialMenu{T}"/> class using the specified <see cref="HtmlHelper"/>.
        /// </summary>
        /// <param name="helper">The HtmlHelper.</param>
        public RadialMenu(HtmlHelper helper) {
            // The helper is not checked for null here, so a null helper only shows up when Render
            // runs.
            this._helper = helper;
        }

        /// <summary>
        /// Sets the ID property on this radial menu configuration.
        /// </summary>
        /// <param name="id">The value to set.</param>
        /// <returns></returns>
        public RadialMenu<T> ID(String id) {
            this.Model.ID = id;
            return this;
        }

        /// <summary>
        /// Sets the HtmlAttributes property on this radial menu factory.
        /// </summary>
        /// <param name="htmlAttributes">The value to set.</param>
        /// <returns></returns>
        public RadialMenu<T> HtmlAttributes(IDictionary<String, Object> htmlAttributes) {
            // Keeps a reference to the caller's dictionary, so later changes to it reach the
            // model.
            this.Model.HtmlAttributes = htmlAttributes;
            return this;
        }

        /// <summary>
        /// Sets the Width property on this radial menu configuration.
        /// </summary>
        /// <param name="width">The value to set.</param>
        /// <returns></returns>
        public RadialMenu<T> Width(String width) {
            this.Model.Width = width;
            return this;
        }

        /// <summary>
        /// Sets the Height property on this radial menu configuration.
        /// </summary>
        /// <param name="height">The value to set.</param>
        /// <returns></returns>
        public RadialMenu<T> Height(String height) {
            this.Model.Height = height;
            return this;
        }

        /// <summary>
        /// Sets the current open menu item, which causes its child menu to be open. This is purely a helper method for setting the widget.Model.CurrentOpenMenuItemName property on the radial menu configuration.
        /// 
        /// If this is null, no sub child/menu items will be open.
        /// </summary>
        /// <param name="itemName">The value to set.</param>
        /// <returns></returns>
        public RadialMenu<T> CurrentOpenMenuItemName(String itemName) {
            // Passing null means no child menu is open.
            this.Model.CurrentOpenMenuItemName = itemName;
            return this;
        }

        /// <summary>
        /// Sets the collection of items to use on the top level ring of the menu.
        /// </summary>
        /// <param name="builder">A builder to execute against the ring item ordinal collection for easy configuration.</param>
        /// <returns>The current instance.</returns>
        public RadialMenu<T> Items(Action<RadialMenuItemBuilder<T>> builder) {
            // Each call builds a new collection and replaces the whole top-level list; it does not
            // append. An empty builder action leaves an empty list.
            var instance = new RadialMenuItemBuilder<T>();
            // A null builder throws here, before the existing items are replaced.
            builder.Invoke(instance);
            this.Model.Items = instance.Items;
            return this;
        }

        /// <summary>
        /// Sets the ClientEvents property on this radial menu configuration. This is a helper method for setting ClientEvents without manipulating the model directly.
        /// </summary>
        /// <param name="events">A dictionary of event  names and corresponding string values representing JavaScript anonymous function definitions.</param>
        /// <returns></returns>
        public RadialMenu<T> ClientEvents(Dictionary<String, String> events) {
            // Keeps a reference to the caller's dictionary and replaces any events set before. The
            // values are JavaScript function source text.
            this.Model.ClientEvents = events;
            return this;
        }

        /// <summary>
        /// Renders this radial menu and its configuration.
        /// </summary>
        /// <returns></returns>
        public MvcHtmlString Render() {
            // Renders from the model as it stands now, so setters called after Render do not
            // affect the returned markup. The false argument is passed to the renderer as is.
            String markup = new RadialMenuRenderer(this._helper, this.Model).Render(false);
            // Wraps the markup so Razor writes it without HTML-encoding it again.
            return MvcHtmlString.Create(markup);
        }
    }
}
