/*
 * A generic base for barcode builders. M is the option model, created once per builder by the
 * field initializer. A is the concrete builder type, so every setter returns (A)this and chaining
 * keeps the derived class's methods available. Each brush option has two forms: a string overload
 * stores the value directly, and an Action<Brush> overload lets the caller fill in a new Brush,
 * whose model JSON is then stored. Both forms write the same property, so the last call wins.
 */
namespace Infragistics.Web.Mvc
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The (A)this casts succeed only when the runtime object really is an A. Subclasses therefore
    /// pass themselves as A, as QRCodeBarcode&lt;T&gt; does.
    /// </summary>
    public abstract class XamBarcode<T, M, A>
        where T : class
        where M : XamBarcodeModel, new()
        where A : XamBarcode<T, M, A>
    {
        // Name = PixelScalingRatio
        public A PixelScalingRatio(double pixelScalingRatio)
        {
            this.Model.PixelScalingRatio = pixelScalingRatio;
            return (A)this;
        }

        // Name = BackingBrush
        public A BackingBrush(string backingBrush)
        {
            this.Model.BackingBrush = backingBrush;
            return (A)this;
        }

        /// <summary>
        /// The callback gets a fresh Brush. Whatever it sets is serialized with ToJson and stored
        /// through the model's brush setter, replacing any earlier backing brush.
        /// </summary>
        public A BackingBrush(Action<Brush> action)
        {
            var state = new Brush();
            action(state);
            Model.BackingBrush = state.Model.ToJson();
            return (A)this;
        }
        // Name = BackingOutline
        public A BackingOutline(string backingOutline)
        {
            this.Model.BackingOutline = backingOutline;
            return (A)this;
        }

        public A BackingOutline(Action<Brush> action)
        {
            var state = new Brush();
            action(state);
            Model.BackingOutline = state.Model.ToJson();
            return (A)this;
        }
        // Name = BackingStrokeThickness
        public A BackingStrokeThickness(double backingStrokeThickness)
        {
            this.Model.BackingStrokeThickness = backingStrokeThickness;
            return (A)this;
        }

        // Name = BarBrush
        public A BarBrush(string barBrush)
        {
            this.Model.BarBrush = barBrush;
            return (A)this;
        }

        public A BarBrush(Action<Brush> action)
        {
            var state = new Brush();
            action(state);
            Model.BarBrush = state.Model.ToJson();
            return (A)this;
        }
        // Name = FontBrush
        public A FontBrush(string fontBrush)
        {
            this.Model.FontBrush = fontBrush;
            return (A)this;
        }

        public A FontBrush(Action<Brush> action)
        {
            var state = new Brush();
            action(state);
            Model.FontBrush = state.Model.ToJson();
            return (A)this;
        }
        // Name = Font
        public A Font(string font)
        {
            this.Model.Font = font;
            return (A)this;
        }

        // Name = Data
        public A Data(string data)
        {
            this.Model.Data = data;
            return (A)this;
        }

        // Name = ErrorMessageText
        public A ErrorMessageText(string errorMessageText)
        {
            this.Model.ErrorMessageText = errorMessageText;
            return (A)this;
        }

        // Name = Stretch
        public A Stretch(Stretch stretch)
        {
            this.Model.Stretch = stretch;
            return (A)this;
        }

        /// <summary>
        /// Model always returns this same instance, so changes made directly through Model are also
        /// seen when the builder renders.
        /// </summary>
        protected M _model = new M();
        public M Model { get { return this._model; } }

        // Specific Properties
        public A ID(string id)
        {
            // ID and HtmlAttributes are plain properties on the model, not keyed options. The
            // renderer reads them to build the wrapper element.
            Model.ID = id;
            return (A)this;
        }

        public A HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            Model.HtmlAttributes = htmlAttributes;
            return (A)this;
        }

        public A Width(string width)
        {
            // Width and Height are strings stored under the "width" and "height" keys, so a value
            // is kept exactly as passed.
            Model.Width = width;
            return (A)this;
        }

        public A Height(string height)
        {
            Model.Height = height;
            return (A)this;
        }
    }
}
