using System;
using System.Collections.Generic;
using System.Web.Mvc;
using Infragistics.Web.Mvc.Lib;

namespace Infragistics.Web.Mvc {
    /// <summary>
    /// The base class for radial menu items.
    /// </summary>
    public abstract class RadialMenuItemBase<T, M, A> : RadialMenuItemBaseRoot<T>
        where T : class
        where M : RadialMenuItemBaseModel, new()
        where A : RadialMenuItemBase<T, M, A> {
        /// <summary>
        /// Created through the new() constraint, so the model's constructor sets its item type as
        /// soon as this builder exists.
        /// </summary>
        private M _model = new M();

        /// <summary>
        /// Gets the configuration model instance for this item.
        /// </summary>
        public M Model {
            // Returns the live model, typed as M so callers can reach members of the specific
            // model.
            get { return this._model; }
        }

        /// <summary>
        /// Sets the AutoRotateChildren property for this radial menu item. This controls whether the child ring items are rotated automatically.
        /// </summary>
        /// <param name="autoRotateChildren">The value.</param>
        /// <returns>The current instance.</returns>
        public A AutoRotateChildren(Boolean autoRotateChildren) {
            // Nullable in the model; this setter always writes a concrete value.
            this.Model.AutoRotateChildren = autoRotateChildren;
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the CheckedHighlightBrush property on this radial menu item configuration.
        /// 
        /// This is the fill shape that is shown under the item when it is checked.
        /// </summary>
        /// <param name="checkedHighlightBrush">The value to set, formatted as a W3C CSS3 brush string.</param>
        /// <returns>The current instance.</returns>
        public A CheckedHighlightBrush(String checkedHighlightBrush) {
            // Stored via SetBrush and read back via GetJSLiteral, so the value ends up as a script
            // literal rather than a quoted string.
            this.Model.CheckedHighlightBrush = checkedHighlightBrush;
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the CheckedHighlightBrush property on this radial menu configuration.
        /// 
        /// This is the fill shape that is shown under the item when it is checked.
        /// </summary>
        /// <param name="action">An action to perform against a brush editor instance to set the brush value to use.</param>
        /// <returns>The current instance.</returns>
        public A CheckedHighlightBrush(Action<Brush> action) {
            // Follows the same brush pattern as the menu builder: a new Brush, the action, then
            // JSON that replaces the prior value. A null action throws before any change.
            Brush brush = new Brush();
            action.Invoke(brush);
            this.Model.CheckedHighlightBrush = brush.Model.ToJson();
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the Foreground property on this radial menu item configuration.
        /// 
        /// This is the foreground text and icon color.
        /// </summary>
        /// <param name="foreground">The value to set, formatted as a W3C CSS3 brush string.</param>
        /// <returns>The current instance.</returns>
        public A Foreground(String foreground) {
            this.Model.Foreground = foreground;
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the Foreground property on this radial menu configuration.
        /// 
        /// This is the foreground text and icon color.
        /// </summary>
        /// <param name="action">An action to perform against a brush editor instance to set the brush value to use.</param>
        /// <returns>The current instance.</returns>
        public A Foreground(Action<Brush> action) {
            // Follows the same brush pattern for the foreground.
            Brush brush = new Brush();
            action.Invoke(brush);
            this.Model.Foreground = brush.Model.ToJson();
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the HighlightBrush property on this radial menu item configuration.
        /// 
        /// This is the fill shape that is shown under the item when it is hovered.
        /// </summary>
        /// <param name="highlightBrush">The value to set, formatted as a W3C CSS3 brush string.</param>
        /// <returns>The current instance.</returns>
        public A HighlightBrush(String highlightBrush) {
            this.Model.HighlightBrush = highlightBrush;
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the HighlightBrush property on this radial menu configuration.
        /// 
        /// This is the fill shape that is shown under the item when it is hovered.
        /// </summary>
        /// <param name="action">An action to perform against a brush editor instance to set the brush value to use.</param>
        /// <returns>The current instance.</returns>
        public A HighlightBrush(Action<Brush> action) {
            // Follows the same brush pattern for the hover highlight.
            Brush brush = new Brush();
            action.Invoke(brush);
            this.Model.HighlightBrush = brush.Model.ToJson();
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the InnerAreaFill property on this radial menu item configuration.
        ///
        /// This is the fill that is shown inside the button while not hovered.
        /// </summary>
        /// <param name="innerAreaFill">The value to set, formatted as a W3C CSS3 brush string.</param>
        /// <returns>The current instance.</returns>
        public A InnerAreaFill(String innerAreaFill) {
            this.Model.InnerAreaFill = innerAreaFill;
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the InnerAreaFill property on this radial menu configuration.
        ///
        /// This is the fill that is shown inside the button while not hovered.
        /// </summary>
        /// <param name="action">An action to perform against a brush editor instance to set the brush value to use.</param>
        /// <returns>The current instance.</returns>
        public A InnerAreaFill(Action<Brush> action) {
            // Follows the same brush pattern for the inner area fill.
            Brush brush = new Brush();
            action.Invoke(brush);
            this.Model.InnerAreaFill = brush.Model.ToJson();
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the InnerAreaHotTrackFill property on this radial menu item configuration.
        ///
        /// This is the fill that is shown inside the button while hovered.
        /// </summary>
        /// <param name="innerAreaHotTrackFill">The value to set, formatted as a W3C CSS3 brush string.</param>
        /// <returns>The current instance.</returns>
        public A InnerAreaHotTrackFill(String innerAreaHotTrackFill) {
            this.Model.InnerAreaHotTrackFill = innerAreaHotTrackFill;
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the InnerAreaHotTrackFill property on this radial menu configuration.
        ///
        /// This is the fill that is shown inside the button while hovered.
        /// </summary>
        /// <param name="action">An action to perform against a brush editor instance to set the brush value to use.</param>
        /// <returns>The current instance.</returns>
        public A InnerAreaHotTrackFill(Action<Brush> action) {
            // Follows the same brush pattern for the inner area hover fill.
            Brush brush = new Brush();
            action.Invoke(brush);
            this.Model.InnerAreaHotTrackFill = brush.Model.ToJson();
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the InnerAreaHotTrackStroke property on this radial menu item configuration.
        ///
        /// This is the stroke that is shown inside the button while hovered.
        /// </summary>
        /// <param name="innerAreaHotTrackStroke">The value to set, formatted as a W3C CSS3 brush string.</param>
        /// <returns>The current instance.</returns>
        public A InnerAreaHotTrackStroke(String innerAreaHotTrackStroke) {
            this.Model.InnerAreaHotTrackStroke = innerAreaHotTrackStroke;
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the InnerAreaHotTrackStroke property on this radial menu configuration.
        ///
        /// This is the stroke that is shown inside the button while hovered.
        /// </summary>
        /// <param name="action">An action to perform against a brush editor instance to set the brush value to use.</param>
        /// <returns>The current instance.</returns>
        public A InnerAreaHotTrackStroke(Action<Brush> action) {
            // Follows the same brush pattern for the inner area hover stroke.
            Brush brush = new Brush();
            action.Invoke(brush);
            this.Model.InnerAreaHotTrackStroke = brush.Model.ToJson();
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the InnerAreaStroke property on this radial menu item configuration.
        ///
        /// This is the stroke that is shown inside the button while not hovered.
        /// </summary>
        /// <param name="innerAreaStroke">The value to set, formatted as a W3C CSS3 brush string.</param>
        /// <returns>The current instance.</returns>
        public A InnerAreaStroke(String innerAreaStroke) {
            this.Model.InnerAreaStroke = innerAreaStroke;
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the InnerAreaStroke property on this radial menu configuration.
        ///
        /// This is the stroke that is shown inside the button while not hovered.
        /// </summary>
        /// <param name="action">An action to perform against a brush editor instance to set the brush value to use.</param>
        /// <returns>The current instance.</returns>
        public A InnerAreaStroke(Action<Brush> action) {
            // Follows the same brush pattern for the inner area stroke.
            Brush brush = new Brush();
            action.Invoke(brush);
            this.Model.InnerAreaStroke = brush.Model.ToJson();
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the InnerAreaStrokeThickness property on this radial menu configuration.
        /// 
        /// This is the stroke thickness that is used with the stroke to draw the inner area.
        /// </summary>
        /// <param name="innerAreaStrokeThickness">The value to set.</param>
        /// <returns>The current instance.</returns>
        public A InnerAreaStrokeThickness(Double innerAreaStrokeThickness) {
            // Applies to both the resting and the hover inner strokes.
            this.Model.InnerAreaStrokeThickness = innerAreaStrokeThickness;
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the IsEnabled property on this radial menu item configuration.
        /// 
        /// Indicates whether the menu item is enabled.
        /// </summary>
        /// <param name="isEnabled">The value to set.</param>
        /// <returns>The current instance.</returns>
        public A IsEnabled(Boolean isEnabled) {
            this.Model.IsEnabled = isEnabled;
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the IsToolTipEnabled property on this radial menu item configuration.
        /// 
        /// Indicates whether tooltips are enabled.
        /// </summary>
        /// <param name="isToolTipEnabled">The value to set.</param>
        /// <returns>The current instance.</returns>
        public A IsToolTipEnabled(Boolean isToolTipEnabled) {
            this.Model.IsToolTipEnabled = isToolTipEnabled;
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the OuterRingButtonHotTrackFill property on this radial menu item configuration.
        /// 
        /// This is the fill shown in the ring area the button while hovered.
        /// </summary>
        /// <param name="outerRingButtonHotTrackFill">The value to set, formatted as a W3C CSS3 brush string.</param>
        /// <returns>The current instance.</returns>
        public A OuterRingButtonHotTrackFill(String outerRingButtonHotTrackFill) {
            this.Model.OuterRingButtonHotTrackFill = outerRingButtonHotTrackFill;
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the OuterRingButtonHotTrackFill property on this radial menu configuration.
        /// 
        /// This is the fill shown in the ring area the button while hovered.
        /// </summary>
        /// <param name="action">An action to perform against a brush editor instance to set the brush value to use.</param>
        /// <returns>The current instance.</returns>
        public A OuterRingButtonHotTrackFill(Action<Brush> action) {
            // Follows the same brush pattern for the ring button hover fill.
            Brush brush = new Brush();
            action.Invoke(brush);
            this.Model.OuterRingButtonHotTrackFill = brush.Model.ToJson();
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the OuterRingButtonHotTrackForeground property on this radial menu item configuration.
        /// 
        /// This is the foreground text and icon color shown in the ring area the button while hovered.
        /// </summary>
        /// <param name="outerRingButtonHotTrackForeground">The value to set, formatted as a W3C CSS3 brush string.</param>
        /// <returns>The current instance.</returns>
        public A OuterRingButtonHotTrackForeground(String outerRingButtonHotTrackForeground) {
            this.Model.OuterRingButtonHotTrackForeground = outerRingButtonHotTrackForeground;
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the OuterRingButtonHotTrackForeground property on this radial menu configuration.
        /// 
        /// This is the foreground text and icon color shown in the ring area the button while hovered.
        /// </summary>
        /// <param name="action">An action to perform against a brush editor instance to set the brush value to use.</param>
        /// <returns>The current instance.</returns>
        public A OuterRingButtonHotTrackForeground(Action<Brush> action) {
            // Follows the same brush pattern for the ring button hover foreground.
            Brush brush = new Brush();
            action.Invoke(brush);
            this.Model.OuterRingButtonHotTrackForeground = brush.Model.ToJson();
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the OuterRingButtonHotTrackStroke property on this radial menu item configuration.
        /// 
        /// This is the stroke shown in the ring area the button while hovered.
        /// </summary>
        /// <param name="outerRingButtonHotTrackStroke">The value to set, formatted as a W3C CSS3 brush string.</param>
        /// <returns>The current instance.</returns>
        public A OuterRingButtonHotTrackStroke(String outerRingButtonHotTrackStroke) {
            this.Model.OuterRingButtonHotTrackStroke = outerRingButtonHotTrackStroke;
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the OuterRingButtonHotTrackStroke property on this radial menu configuration.
        /// 
        /// This is the stroke shown in the ring area the button while hovered.
        /// </summary>
        /// <param name="action">An action to perform against a brush editor instance to set the brush value to use.</param>
        /// <returns>The current instance.</returns>
        public A OuterRingButtonHotTrackStroke(Action<Brush> action) {
            // Follows the same brush pattern for the ring button hover stroke.
            Brush brush = new Brush();
            action.Invoke(brush);
            this.Model.OuterRingButtonHotTrackStroke = brush.Model.ToJson();
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the OuterRingButtonFill property on this radial menu item configuration.
        /// 
        /// This is the fill shown in the ring area the button while not hovered.
        /// </summary>
        /// <param name="outerRingButtonFill">The value to set, formatted as a W3C CSS3 brush string.</param>
        /// <returns>The current instance.</returns>
        public A OuterRingButtonFill(String outerRingButtonFill) {
            this.Model.OuterRingButtonFill = outerRingButtonFill;
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the OuterRingButtonFill property on this radial menu configuration.
        /// 
        /// This is the fill shown in the ring area the button while not hovered.
        /// </summary>
        /// <param name="action">An action to perform against a brush editor instance to set the brush value to use.</param>
        /// <returns>The current instance.</returns>
        public A OuterRingButtonFill(Action<Brush> action) {
            // Follows the same brush pattern for the ring button fill.
            Brush brush = new Brush();
            action.Invoke(brush);
            this.Model.OuterRingButtonFill = brush.Model.ToJson();
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the OuterRingButtonForeground property on this radial menu item configuration.
        /// 
        /// This is the foreground text and icon color shown in the ring area the button while not hovered.
        /// </summary>
        /// <param name="outerRingButtonForeground">The value to set, formatted as a W3C CSS3 brush string.</param>
        /// <returns>The current instance.</returns>
        public A OuterRingButtonForeground(String outerRingButtonForeground) {
            this.Model.OuterRingButtonForeground = outerRingButtonForeground;
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the OuterRingButtonForeground property on this radial menu configuration.
        /// 
        /// This is the foreground text and icon color shown in the ring area the button while not hovered.
        /// </summary>
        /// <param name="action">An action to perform against a brush editor instance to set the brush value to use.</param>
        /// <returns>The current instance.</returns>
        public A OuterRingButtonForeground(Action<Brush> action) {
            // Follows the same brush pattern for the ring button foreground.
            Brush brush = new Brush();
            action.Invoke(brush);
            this.Model.OuterRingButtonForeground = brush.Model.ToJson();
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the OuterRingButtonStroke property on this radial menu item configuration.
        /// 
        /// This is the stroke shown in the ring area the button while not hovered.
        /// </summary>
        /// <param name="outerRingButtonStroke">The value to set, formatted as a W3C CSS3 brush string.</param>
        /// <returns>The current instance.</returns>
        public A OuterRingButtonStroke(String outerRingButtonStroke) {
            this.Model.OuterRingButtonStroke = outerRingButtonStroke;
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the OuterRingButtonStroke property on this radial menu configuration.
        /// 
        /// This is the stroke shown in the ring area the button while not hovered.
        /// </summary>
        /// <param name="action">An action to perform against a brush editor instance to set the brush value to use.</param>
        /// <returns>The current instance.</returns>
        public A OuterRingButtonStroke(Action<Brush> action) {
            // Follows the same brush pattern for the ring button stroke.
            Brush brush = new Brush();
            action.Invoke(brush);
            this.Model.OuterRingButtonStroke = brush.Model.ToJson();
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the OuterRingButtonStrokeThickness property on this radial menu configuration.
        /// 
        /// This is the thickness of the stroke shown in the ring area of the button.
        /// </summary>
        /// <param name="outerRingButtonStrokeThickness">The value to set.</param>
        /// <returns>The current instance.</returns>
        public A OuterRingButtonStrokeThickness(Double outerRingButtonStrokeThickness) {
            this.Model.OuterRingButtonStrokeThickness = outerRingButtonStrokeThickness;
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the WedgeIndex property on this radial menu item configuration.
        /// 
        /// This is the index of the wedge the item is placed on.
        /// </summary>
        /// <param name="wedgeIndex">The value to set.</param>
        /// <returns>The current instance.</returns>
        public A WedgeIndex(Int32 wedgeIndex) {
            // Not checked against the wedge count or against other items. Overlapping indices are
            // passed through unchanged.
            this.Model.WedgeIndex = wedgeIndex;
            return (A)(Object)this;
        }

        /// <summary>
        /// Sets the WedgeSpan property on this radial menu item configuration.
        /// 
        /// This is the number of wedges the item is spanning.
        /// </summary>
        /// <param name="wedgeSpan">The value to set.</param>
        /// <returns>The current instance.</returns>
        public A WedgeSpan(Int32 wedgeSpan) {
            // Not checked either: zero or negative spans are stored as given.
            this.Model.WedgeSpan = wedgeSpan;
            return (A)(Object)this;
        }

        /// <summary>
        /// Gets the configuration object base again (as base).
        /// </summary>
        public override RadialMenuItemBaseModel ItemModel {
            // Exposes the same model instance through the non-generic root type, so code without M
            // can still reach it.
            get { return this.Model; }
        }

        /// <summary>
        /// Sets the ClientEvents property on this radial menu item configuration. This is a helper method for setting ClientEvents without manipulating the model directly.
        /// </summary>
        /// <param name="events">A dictionary of event  names and corresponding string values representing JavaScript anonymous function definitions.</param>
        /// <returns>The current instance.</returns>
        public A ClientEvents(Dictionary<String, String> events) {
            // Keeps a reference to the caller's dictionary and replaces any events set before.
            this.Model.ClientEvents = events;
            return (A)(Object)this;
        }
    }
}
