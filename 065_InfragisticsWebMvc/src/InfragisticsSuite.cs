using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using Infragistics.Shared;
using Infragistics.Web.Shared;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// This class lists protperties and methods for different MVC controls.
    /// </summary>
    /// <typeparam name="TModel">The model type to get the type of the object in controls</typeparam>
    public partial class InfragisticsSuite<TModel>
    {
        #region QRCodeBarcode
        private MvcHtmlString SetupQRCodeBarcode(QRCodeBarcodeModel QRCodeBarcodeModel)
        {
            string gridContent;

            gridContent = new QRCodeBarcodeRenderer(this.Helper, QRCodeBarcodeModel).Render(false);

            return MvcHtmlString.Create(gridContent);
        }

        /// <summary>
        /// Returns the generated HTML for the QRCodeBarcode control.
        /// </summary>
        /// <param name="id">Client id of the QRCodeBarcode</param>
        /// <param name="QRCodeBarcode">The QRCodeBarcode model instance.</param>
        public MvcHtmlString QRCodeBarcode(string id, QRCodeBarcodeModel QRCodeBarcode)
        {
            // A null id and an empty id raise different exception types: ArgumentNullException for
            // null, ArgumentException for empty. A whitespace-only id passes both checks.
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (QRCodeBarcode == null)
            {
                throw new ArgumentNullException("QRCodeBarcodeModel");
            }

            // The id is written onto the caller's model, not onto a copy. If the same model
            // instance is rendered again, it keeps this id unless a later call overwrites it.
            QRCodeBarcode.ID = id;

            return SetupQRCodeBarcode(QRCodeBarcode);
        }

        /// <summary>
        /// Returns the generated HTML for the QRCodeBarcode control.
        /// </summary>
        /// <param name="QRCodeBarcode">The QRCodeBarcode model instance.</param>
        /// <param name="htmlAttributes">An object that contains the HTML attributes to set for the HTML element.</param>
        public MvcHtmlString QRCodeBarcode(QRCodeBarcodeModel QRCodeBarcode, IDictionary<string, object> htmlAttributes)
        {
            if (QRCodeBarcode == null)
            {
                throw new ArgumentNullException("QRCodeBarcodeModel");
            }

            // This replaces any attributes already on the model, and null is stored as given.
            // Overloads without an attributes argument leave the model's current attributes
            // untouched.
            QRCodeBarcode.HtmlAttributes = htmlAttributes;

            return SetupQRCodeBarcode(QRCodeBarcode);
        }

        /// <summary>
        /// Returns the generated HTML for the QRCodeBarcode control.
        /// </summary>
        /// <param name="QRCodeBarcode">The QRCodeBarcode model instance.</param>
        /// <param name="htmlAttributes">An object that contains the HTML attributes to set for the HTML element.</param>
        public MvcHtmlString QRCodeBarcode(QRCodeBarcodeModel QRCodeBarcode, object htmlAttributes)
        {
            if (QRCodeBarcode == null)
            {
                throw new ArgumentNullException("QRCodeBarcodeModel");
            }

            // The anonymous object is turned into an attribute dictionary through the helper
            // before it replaces the model's attributes.
            QRCodeBarcode.HtmlAttributes = HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes);

            return SetupQRCodeBarcode(QRCodeBarcode);
        }

        /// <summary>
        /// Returns the generated HTML for the QRCodeBarcode control.
        /// </summary>
        /// <param name="id">Client id of the QRCodeBarcode</param>
        /// <param name="QRCodeBarcode">The QRCodeBarcode model instance.</param>
        /// <param name="htmlAttributes">An object that contains the HTML attributes to set for the HTML element.</param>
        public MvcHtmlString QRCodeBarcode(string id, QRCodeBarcodeModel QRCodeBarcode, IDictionary<string, object> htmlAttributes)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (QRCodeBarcode == null)
            {
                throw new ArgumentNullException("QRCodeBarcodeModel");
            }

            // The id is set before the attributes. Both are written onto the caller's model,
            // replacing earlier values.
            QRCodeBarcode.ID = id;
            QRCodeBarcode.HtmlAttributes = htmlAttributes;

            return SetupQRCodeBarcode(QRCodeBarcode);
        }

        /// <summary>
        /// Returns the generated HTML for the QRCodeBarcode control.
        /// </summary>
        /// <param name="id">Client id of the QRCodeBarcode</param>
        /// <param name="QRCodeBarcode">The QRCodeBarcode model instance.</param>
        /// <param name="htmlAttributes">An object that contains the HTML attributes to set for the HTML element.</param>
        public MvcHtmlString QRCodeBarcode(string id, QRCodeBarcodeModel QRCodeBarcode, object htmlAttributes)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (QRCodeBarcode == null)
            {
                throw new ArgumentNullException("QRCodeBarcodeModel");
            }

            QRCodeBarcode.ID = id;
            QRCodeBarcode.HtmlAttributes = HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes);

            return SetupQRCodeBarcode(QRCodeBarcode);
        }

        /// <summary>
        /// Exposes QRCodeBarcode wrapper with methods allowing to set up a QRCodeBarcode with minimum lines of code.
        /// </summary>
        public QRCodeBarcode<T> QRCodeBarcode<T>() where T : class
        {
            return new QRCodeBarcode<T>(Helper);
        }

        /// <summary>
        /// Exposes QRCodeBarcode wrapper with methods allowing to set up a QRCodeBarcode with minimum lines of code.
        /// </summary>
        public QRCodeBarcode<T> QRCodeBarcode<T>(IDictionary<string, object> htmlAttributes) where T : class
        {
            // The wrapper is created first, then its HtmlAttributes call applies the dictionary.
            // The call returns the same fluent wrapper, so more settings can be chained.
            return new QRCodeBarcode<T>(Helper).HtmlAttributes(htmlAttributes);
        }

        /// <summary>
        /// Exposes QRCodeBarcode wrapper with methods allowing to set up a QRCodeBarcode with minimum lines of code.
        /// </summary>
        public QRCodeBarcode<T> QRCodeBarcode<T>(object htmlAttributes) where T : class
        {
            return new QRCodeBarcode<T>(Helper).HtmlAttributes(HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes));
        }

        /// <summary>
        /// Exposes QRCodeBarcode wrapper with methods allowing to set up a QRCodeBarcode with minimum lines of code.
        /// </summary>
        public QRCodeBarcode<object> QRCodeBarcode()
        {
            // The object type argument gives a wrapper for callers that have no specific row type.
            return new QRCodeBarcode<object>(Helper);
        }

        /// <summary>
        /// Exposes QRCodeBarcode wrapper with methods allowing to set up a QRCodeBarcode with minimum lines of code.
        /// </summary>
        public QRCodeBarcode<object> QRCodeBarcode(IDictionary<string, object> htmlAttributes)
        {
            return new QRCodeBarcode<object>(Helper).HtmlAttributes(htmlAttributes);
        }

        /// <summary>
        /// Exposes QRCodeBarcode wrapper with methods allowing to set up a QRCodeBarcode with minimum lines of code.
        /// </summary>
        public QRCodeBarcode<object> QRCodeBarcode(object htmlAttributes)
        {
            return new QRCodeBarcode<object>(Helper).HtmlAttributes(HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes));
        }

        #endregion QRCodeBarcode

        #region ColorPicker
        private MvcHtmlString SetupColorPicker(ColorPickerModel colorPickerModel)
        {
            string colorPicker;

            colorPicker = new ColorPickerRenderer(Helper, colorPickerModel).Render(false);

            return MvcHtmlString.Create(colorPicker);
        }

        /// <summary>
        /// Returns the generated HTML for the color picker.
        /// </summary>
        /// <param name="colorPickerModel">The color picker model instance.</param>
        public MvcHtmlString ColorPicker(ColorPickerModel colorPickerModel)
        {
            // This overload sets no id, so the model renders with whatever id it already carries.
            if (colorPickerModel == null)
            {
                throw new ArgumentNullException("colorPickerModel");
            }

            return SetupColorPicker(colorPickerModel);
        }

        /// <summary>
        /// Returns the generated HTML for the color picker.
        /// </summary>
        /// <param name="id">Client id of the color picker.</param>
        /// <param name="colorPickerModel">The color picker model instance.</param>
        public MvcHtmlString ColorPicker(string id, ColorPickerModel colorPickerModel)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (colorPickerModel == null)
            {
                throw new ArgumentNullException("colorPickerModel");
            }

            colorPickerModel.ID = id;

            return SetupColorPicker(colorPickerModel);
        }

        /// <summary>
        /// Returns the generated HTML for the color picker.
        /// </summary>
        /// <param name="colorPickerModel">The color picker model instance.</param>
        /// <param name="htmlAttributes">An object that contains the HTML attributes to set for the HTML element.</param>
        public MvcHtmlString ColorPicker(ColorPickerModel colorPickerModel, IDictionary<string, object> htmlAttributes)
        {
            if (colorPickerModel == null)
            {
                throw new ArgumentNullException("colorPickerModel");
            }

            colorPickerModel.HtmlAttributes = htmlAttributes;

            return SetupColorPicker(colorPickerModel);
        }

        /// <summary>
        /// Returns the generated HTML for the color picker.
        /// </summary>
        /// <param name="colorPickerModel">The color picker model instance.</param>
        /// <param name="htmlAttributes">An object that contains the HTML attributes to set for the HTML element.</param>
        public MvcHtmlString ColorPicker(ColorPickerModel colorPickerModel, object htmlAttributes)
        {
            if (colorPickerModel == null)
            {
                throw new ArgumentNullException("colorPickerModel");
            }

            colorPickerModel.HtmlAttributes = HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes);

            return SetupColorPicker(colorPickerModel);
        }

        /// <summary>
        /// Exposes color picker wrapper with methods allowing to set up a color picker with minimum lines of code.
        /// </summary>
        public ColorPickerWrapper ColorPicker()
        {
            return new ColorPickerWrapper(Helper);
        }

        /// <summary>
        /// Exposes color picker wrapper with methods allowing to set up a color picker with minimum lines of code.
        /// </summary>
        public ColorPickerWrapper ColorPicker(string id = null, string[][] colors = null, string[] standardColors = null, IDictionary<string, object> htmlAttributes = null)
        {
            // This starts from the same empty wrapper that the parameterless overload returns.
            // Each argument is applied only when supplied, so omitted ones keep the wrapper's
            // defaults.
            ColorPickerWrapper setupCP = ColorPicker();

            // Unlike the model-based overloads, a null or empty id here is skipped silently rather
            // than rejected.
            if (string.IsNullOrEmpty(id) == false)
            {
                setupCP.ID(id);
            }

            // An empty colors array is not null, so it is still passed on to the wrapper.
            if (colors != null)
            {
                setupCP.Colors(colors);
            }

            if (standardColors != null)
            {
                setupCP.StandardColors(standardColors);
            }

            if (htmlAttributes != null)
            {
                setupCP.HtmlAttributes(htmlAttributes);
            }

            return setupCP;
        }

        #endregion ColorPicker

        #region CategoryChart
        private MvcHtmlString SetupCategoryChart(CategoryChartModel categoryChartModel)
        {
            string widget;

            widget = new CategoryChartRenderer(this.Helper, categoryChartModel).Render(false);

            return MvcHtmlString.Create(widget);
        }

        /// <summary>
        /// Returns the generated HTML for the CategoryChart.
        /// </summary>
        /// <param name="id">Client id of the CategoryChart</param>
        /// <param name="categoryChart">The CategoryChart model instance.</param>
        public MvcHtmlString CategoryChart(string id, CategoryChartModel categoryChart)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (categoryChart == null)
            {
                throw new ArgumentNullException("XamCategoryChartModel");
            }

            categoryChart.ID = id;

            return SetupCategoryChart(categoryChart);
        }

        /// <summary>
        /// Returns the generated HTML for the CategoryChart.
        /// </summary>
        /// <param name="categoryChart">The CategoryChart model instance.</param>
        /// <param name="htmlAttributes">An object that contains the HTML attributes to set for the HTML element.</param>
        public MvcHtmlString CategoryChart(CategoryChartModel categoryChart, IDictionary<string, object> htmlAttributes)
        {
            if (categoryChart == null)
            {
                throw new ArgumentNullException("XamCategoryChartModel");
            }

            categoryChart.HtmlAttributes = htmlAttributes;

            return SetupCategoryChart(categoryChart);
        }

        /// <summary>
        /// Returns the generated HTML for the CategoryChart.
        /// </summary>
        /// <param name="categoryChart">The CategoryChart model instance.</param>
        /// <param name="htmlAttributes">An object that contains the HTML attributes to set for the HTML element.</param>
        public MvcHtmlString CategoryChart(CategoryChartModel categoryChart, object htmlAttributes)
        {
            if (categoryChart == null)
            {
                throw new ArgumentNullException("XamCategoryChartModel");
            }

            categoryChart.HtmlAttributes = HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes);

            return SetupCategoryChart(categoryChart);
        }

        /// <summary>
        /// Returns the generated HTML for the CategoryChart.
        /// </summary>
        /// <param name="id">Client id of the CategoryChart</param>
        /// <param name="categoryChart">The CategoryChart model instance.</param>
        /// <param name="htmlAttributes">An object that contains the HTML attributes to set for the HTML element.</param>
        public MvcHtmlString CategoryChart(string id, CategoryChartModel categoryChart, IDictionary<string, object> htmlAttributes)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (categoryChart == null)
            {
                throw new ArgumentNullException("XamCategoryChartModel");
            }

            categoryChart.ID = id;
            categoryChart.HtmlAttributes = htmlAttributes;

            return SetupCategoryChart(categoryChart);
        }

        /// <summary>
        /// Returns the generated HTML for the CategoryChart.
        /// </summary>
        /// <param name="id">Client id of the CategoryChart</param>
        /// <param name="categoryChart">The CategoryChart model instance.</param>
        /// <param name="htmlAttributes">An object that contains the HTML attributes to set for the HTML element.</param>
        public MvcHtmlString CategoryChart(string id, CategoryChartModel categoryChart, object htmlAttributes)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (categoryChart == null)
            {
                throw new ArgumentNullException("XamCategoryChartModel");
            }

            categoryChart.ID = id;
            categoryChart.HtmlAttributes = HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes);

            return SetupCategoryChart(categoryChart);
        }

        /// <summary>
        /// Exposes CategoryChart wrapper with methods allowing to set up a CategoryChart with minimum lines of code.
        /// </summary>
        public CategoryChart<T> CategoryChart<T>() where T : class
        {
            return new CategoryChart<T>(Helper);
        }

        /// <summary>
        /// Exposes CategoryChart wrapper with methods allowing to set up a CategoryChart with minimum lines of code.
        /// </summary>
        public CategoryChart<T> CategoryChart<T>(IQueryable dataSource) where T : class
        {
            // The object initializer sets DataSource on the Model the wrapper's constructor
            // created; it does not replace the Model. The data source is stored but not bound
            // here.
            return new CategoryChart<T>(Helper)
            {
                Model = { DataSource = dataSource }
            };
        }

        /// <summary>
        /// Exposes CategoryChart wrapper with methods allowing to set up a CategoryChart with minimum lines of code.
        /// </summary>
        public CategoryChart<T> CategoryChart<T>(IDictionary<string, object> htmlAttributes) where T : class
        {
            return new CategoryChart<T>(Helper).HtmlAttributes(htmlAttributes);
        }

        /// <summary>
        /// Exposes CategoryChart wrapper with methods allowing to set up a CategoryChart with minimum lines of code.
        /// </summary>
        public CategoryChart<T> CategoryChart<T>(object htmlAttributes) where T : class
        {
            return new CategoryChart<T>(Helper).HtmlAttributes(HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes));
        }

        /// <summary>
        /// Exposes CategoryChart wrapper with methods allowing to set up a CategoryChart with minimum lines of code.
        /// </summary>
        public CategoryChart<T> CategoryChart<T>(IQueryable dataSource, IDictionary<string, object> htmlAttributes) where T : class
        {
            // Both properties are set on the wrapper's existing Model in one initializer. Null
            // attributes are stored as given.
            return new CategoryChart<T>(Helper)
            {
                Model = { DataSource = dataSource, HtmlAttributes = htmlAttributes }
            };
        }

        /// <summary>
        /// Exposes CategoryChart wrapper with methods allowing to set up a CategoryChart with minimum lines of code.
        /// </summary>
        public CategoryChart<T> CategoryChart<T>(IQueryable dataSource, object htmlAttributes) where T : class
        {
            // The anonymous object is converted to an attribute dictionary before it is assigned
            // to the model.
            return new CategoryChart<T>(Helper)
            {
                Model = { DataSource = dataSource, HtmlAttributes = HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes) }
            };
        }

        #endregion CategoryChart

        #region XamLinearGauge
        /// <summary>
        /// This overload shares the model checks of the other widgets but renders without a binding
        /// step.
        /// </summary>
        private MvcHtmlString SetupLinearGauge(LinearGaugeModel LinearGaugeModel)
        {
            var widget = new LinearGaugeRenderer(this.Helper, LinearGaugeModel).Render(false);

            return MvcHtmlString.Create(widget);
        }

        /// <summary>
        /// Returns the generated HTML for the XamLinearGauge.
        /// </summary>
        /// <param name="id">Client id of the XamLinearGauge</param>
        /// <param name="LinearGauge">The XamLinearGauge model instance.</param>
        public MvcHtmlString LinearGauge(string id, LinearGaugeModel LinearGauge)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (LinearGauge == null)
            {
                throw new ArgumentNullException("LinearGaugeModel");
            }

            LinearGauge.ID = id;

            return SetupLinearGauge(LinearGauge);
        }

        /// <summary>
        /// Returns the generated HTML for the XamLinearGauge.
        /// </summary>
        /// <param name="LinearGauge">The XamLinearGauge model instance.</param>
        /// <param name="htmlAttributes">An object that contains the HTML attributes to set for the HTML element.</param>
        public MvcHtmlString LinearGauge(LinearGaugeModel LinearGauge, IDictionary<string, object> htmlAttributes)
        {
            if (LinearGauge == null)
            {
                throw new ArgumentNullException("LinearGaugeModel");
            }

            LinearGauge.HtmlAttributes = htmlAttributes;

            return SetupLinearGauge(LinearGauge);
        }

        /// <summary>
        /// Returns the generated HTML for the XamLinearGauge.
        /// </summary>
        /// <param name="LinearGauge">The XamLinearGauge model instance.</param>
        /// <param name="htmlAttributes">An object that contains the HTML attributes to set for the HTML element.</param>
        public MvcHtmlString LinearGauge(LinearGaugeModel LinearGauge, object htmlAttributes)
        {
            if (LinearGauge == null)
            {
                throw new ArgumentNullException("LinearGaugeModel");
            }

            LinearGauge.HtmlAttributes = HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes);

            return SetupLinearGauge(LinearGauge);
        }

        /// <summary>
        /// Returns the generated HTML for the XamLinearGauge.
        /// </summary>
        /// <param name="id">Client id of the XamLinearGauge</param>
        /// <param name="LinearGauge">The XamLinearGauge model instance.</param>
        /// <param name="htmlAttributes">An object that contains the HTML attributes to set for the HTML element.</param>
        public MvcHtmlString LinearGauge(string id, LinearGaugeModel LinearGauge, IDictionary<string, object> htmlAttributes)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (LinearGauge == null)
            {
                throw new ArgumentNullException("LinearGaugeModel");
            }

            LinearGauge.ID = id;
            LinearGauge.HtmlAttributes = htmlAttributes;

            return SetupLinearGauge(LinearGauge);
        }

        /// <summary>
        /// Returns the generated HTML for the XamLinearGauge.
        /// </summary>
        /// <param name="id">Client id of the XamLinearGauge</param>
        /// <param name="LinearGauge">The XamLinearGauge model instance.</param>
        /// <param name="htmlAttributes">An object that contains the HTML attributes to set for the HTML element.</param>
        public MvcHtmlString LinearGauge(string id, LinearGaugeModel LinearGauge, object htmlAttributes)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (LinearGauge == null)
            {
                throw new ArgumentNullException("LinearGaugeModel");
            }

            LinearGauge.ID = id;
            LinearGauge.HtmlAttributes = HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes);

            return SetupLinearGauge(LinearGauge);
        }

        /// <summary>
        /// Exposes XamLinearGauge wrapper with methods allowing to set up a XamLinearGauge with minimum lines of code.
        /// </summary>
        public LinearGauge<T> LinearGauge<T>() where T : class
        {
            return new LinearGauge<T>(Helper);
        }

        /// <summary>
        /// Exposes XamLinearGauge wrapper with methods allowing to set up a XamLinearGauge with minimum lines of code.
        /// </summary>
        public LinearGauge<T> LinearGauge<T>(IDictionary<string, object> htmlAttributes) where T : class
        {
            return new LinearGauge<T>(Helper).HtmlAttributes(htmlAttributes);
        }

        /// <summary>
        /// Exposes XamLinearGauge wrapper with methods allowing to set up a XamLinearGauge with minimum lines of code.
        /// </summary>
        public LinearGauge<T> LinearGauge<T>(object htmlAttributes) where T : class
        {
            return new LinearGauge<T>(Helper).HtmlAttributes(HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes));
        }

        /// <summary>
        /// Exposes XamLinearGauge wrapper with methods allowing to set up a XamLinearGauge with minimum lines of code.
        /// </summary>
        public LinearGauge<object> LinearGauge()
        {
            return new LinearGauge<object>(Helper);
        }

        /// <summary>
        /// Exposes XamLinearGauge wrapper with methods allowing to set up a XamLinearGauge with minimum lines of code.
        /// </summary>
        public LinearGauge<object> LinearGauge(IDictionary<string, object> htmlAttributes)
        {
            return new LinearGauge<object>(Helper).HtmlAttributes(htmlAttributes);
        }

        /// <summary>
        /// Exposes XamLinearGauge wrapper with methods allowing to set up a XamLinearGauge with minimum lines of code.
        /// </summary>
        public LinearGauge<object> LinearGauge(object htmlAttributes)
        {
            return new LinearGauge<object>(Helper).HtmlAttributes(HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes));
        }

        #endregion XamLinearGauge

        #region BulletGraph
        private MvcHtmlString SetupBulletGraph(BulletGraphModel BulletGraphModel)
        {
            var gridContent = new BulletGraphRenderer(this.Helper, BulletGraphModel).Render(false);

            return MvcHtmlString.Create(gridContent);
        }

        /// <summary>
        /// Returns the generated HTML for the BulletGraph control.
        /// </summary>
        /// <param name="id">Client id of the BulletGraph</param>
        /// <param name="BulletGraph">The BulletGraph model instance.</param>
        public MvcHtmlString BulletGraph(string id, BulletGraphModel BulletGraph)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (BulletGraph == null)
            {
                throw new ArgumentNullException("BulletGraphModel");
            }

            BulletGraph.ID = id;

            return SetupBulletGraph(BulletGraph);
        }

        /// <summary>
        /// Returns the generated HTML for the BulletGraph control.
        /// </summary>
        /// <param name="BulletGraph">The BulletGraph model instance.</param>
        /// <param name="htmlAttributes">An object that contains the HTML attributes to set for the HTML element.</param>
        public MvcHtmlString BulletGraph(BulletGraphModel BulletGraph, IDictionary<string, object> htmlAttributes)
        {
            if (BulletGraph == null)
            {
                throw new ArgumentNullException("BulletGraphModel");
            }

            BulletGraph.HtmlAttributes = htmlAttributes;

            return SetupBulletGraph(BulletGraph);
        }

        /// <summary>
        /// Returns the generated HTML for the BulletGraph control.
        /// </summary>
        /// <param name="BulletGraph">The BulletGraph model instance.</param>
        /// <param name="htmlAttributes">An object that contains the HTML attributes to set for the HTML element.</param>
        public MvcHtmlString BulletGraph(BulletGraphModel BulletGraph, object htmlAttributes)
        {
            if (BulletGraph == null)
            {
                throw new ArgumentNullException("BulletGraphModel");
            }

            BulletGraph.HtmlAttributes = HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes);

            return SetupBulletGraph(BulletGraph);
        }

        /// <summary>
        /// Returns the generated HTML for the BulletGraph control.
        /// </summary>
        /// <param name="id">Client id of the BulletGraph</param>
        /// <param name="BulletGraph">The BulletGraph model instance.</param>
        /// <param name="htmlAttributes">An object that contains the HTML attributes to set for the HTML element.</param>
        public MvcHtmlString BulletGraph(string id, BulletGraphModel BulletGraph, IDictionary<string, object> htmlAttributes)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (BulletGraph == null)
            {
                throw new ArgumentNullException("BulletGraphModel");
            }

            BulletGraph.ID = id;
            BulletGraph.HtmlAttributes = htmlAttributes;

            return SetupBulletGraph(BulletGraph);
        }

        /// <summary>
        /// Returns the generated HTML for the BulletGraph control.
        /// </summary>
        /// <param name="id">Client id of the BulletGraph</param>
        /// <param name="BulletGraph">The BulletGraph model instance.</param>
        /// <param name="htmlAttributes">An object that contains the HTML attributes to set for the HTML element.</param>
        public MvcHtmlString BulletGraph(string id, BulletGraphModel BulletGraph, object htmlAttributes)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (BulletGraph == null)
            {
                throw new ArgumentNullException("BulletGraphModel");
            }

            BulletGraph.ID = id;
            BulletGraph.HtmlAttributes = HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes);

            return SetupBulletGraph(BulletGraph);
        }

        /// <summary>
        /// Exposes BulletGraph wrapper with methods allowing to set up a BulletGraph with minimum lines of code.
        /// </summary>
        public BulletGraph<T> BulletGraph<T>() where T : class
        {
            return new BulletGraph<T>(Helper);
        }

        /// <summary>
        /// Exposes BulletGraph wrapper with methods allowing to set up a BulletGraph with minimum lines of code.
        /// </summary>
        public BulletGraph<T> BulletGraph<T>(IDictionary<string, object> htmlAttributes) where T : class
        {
            return new BulletGraph<T>(Helper).HtmlAttributes(htmlAttributes);
        }

        /// <summary>
        /// Exposes BulletGraph wrapper with methods allowing to set up a BulletGraph with minimum lines of code.
        /// </summary>
        public BulletGraph<T> BulletGraph<T>(object htmlAttributes) where T : class
        {
            return new BulletGraph<T>(Helper).HtmlAttributes(HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes));
        }

        /// <summary>
        /// Exposes BulletGraph wrapper with methods allowing to set up a BulletGraph with minimum lines of code.
        /// </summary>
        public BulletGraph<object> BulletGraph()
        {
            return new BulletGraph<object>(Helper);
        }

        /// <summary>
        /// Exposes BulletGraph wrapper with methods allowing to set up a BulletGraph with minimum lines of code.
        /// </summary>
        public BulletGraph<object> BulletGraph(IDictionary<string, object> htmlAttributes)
        {
            return new BulletGraph<object>(Helper).HtmlAttributes(htmlAttributes);
        }

        /// <summary>
        /// Exposes BulletGraph wrapper with methods allowing to set up a BulletGraph with minimum lines of code.
        /// </summary>
        public BulletGraph<object> BulletGraph(object htmlAttributes)
        {
            return new BulletGraph<object>(Helper).HtmlAttributes(HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes));
        }

        #endregion BulletGraph

        #region DataChart

        /// <summary>
        /// Shared by the DataChart overloads that take a model. Unlike the gauge, barcode and
        /// picker paths, this path binds data before rendering.
        /// </summary>
        private MvcHtmlString SetupChart(DataChartModel dataChartModel)
        {
            // The chart data is bound before the renderer is built, so the rendered HTML reflects
            // the bound state. Each render call binds again.
            dataChartModel.DataBind();

            string widget;

            widget = new DataChartRenderer(this.Helper, dataChartModel).Render();

            return MvcHtmlString.Create(widget);
        }

        private MvcHtmlString SetupPieChart(PieChartModel pieChartModel)
        {
            // As with the data chart, binding comes first, and it repeats on every call with the
            // same model.
            pieChartModel.DataBind();

            string widget;

            widget = new PieChartRenderer(this.Helper, pieChartModel).Render(false);

            return MvcHtmlString.Create(widget);
        }

        /// <summary>
        /// Returns the generated HTML for the Chart.
        /// </summary>
        /// <param name="id">Client id of the Chart</param>
        /// <param name="dataChartModel">The Chart model instance.</param>
        public MvcHtmlString DataChart(string id, DataChartModel dataChartModel)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (dataChartModel == null)
            {
                throw new ArgumentNullException("dataChartModel");
            }

            dataChartModel.ID = id;

            return SetupChart(dataChartModel);
        }

        /// <summary>
        /// Returns the generated HTML for the Chart.
        /// </summary>
        /// <param name="dataChartModel">The Chart model instance.</param>
        /// <param name="htmlAttributes">An object that contains the HTML attributes to set for the HTML element.</param>
        public MvcHtmlString DataChart(DataChartModel dataChartModel, IDictionary<string, object> htmlAttributes)
        {
            if (dataChartModel == null)
            {
                throw new ArgumentNullException("dataChartModel");
            }

            dataChartModel.HtmlAttributes = htmlAttributes;

            return SetupChart(dataChartModel);
        }

        /// <summary>
        /// Returns the generated HTML for the Chart.
        /// </summary>
        /// <param name="dataChartModel">The Chart model instance.</param>
        /// <param name="htmlAttributes">An object that contains the HTML attributes to set for the HTML element.</param>
        public MvcHtmlString DataChart(DataChartModel dataChartModel, object htmlAttributes)
        {
            if (dataChartModel == null)
            {
                throw new ArgumentNullException("dataChartModel");
            }

            dataChartModel.HtmlAttributes = HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes);

            return SetupChart(dataChartModel);
        }

        /// <summary>
        /// Returns the generated HTML for the Chart.
        /// </summary>
        /// <param name="id">Client id of the Chart</param>
        /// <param name="dataChartModel">The Chart model instance.</param>
        /// <param name="htmlAttributes">An object that contains the HTML attributes to set for the HTML element.</param>
        public MvcHtmlString DataChart(string id, DataChartModel dataChartModel, IDictionary<string, object> htmlAttributes)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (dataChartModel == null)
            {
                throw new ArgumentNullException("dataChartModel");
            }

            dataChartModel.ID = id;
            dataChartModel.HtmlAttributes = htmlAttributes;

            return SetupChart(dataChartModel);
        }

        /// <summary>
        /// Returns the generated HTML for the Chart.
        /// </summary>
        /// <param name="id">Client id of the Chart</param>
        /// <param name="dataChartModel">The Chart model instance.</param>
        /// <param name="htmlAttributes">An object that contains the HTML attributes to set for the HTML element.</param>
        public MvcHtmlString DataChart(string id, DataChartModel dataChartModel, object htmlAttributes)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (dataChartModel == null)
            {
                throw new ArgumentNullException("dataChartModel");
            }

            dataChartModel.ID = id;
            dataChartModel.HtmlAttributes = HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes);

            return SetupChart(dataChartModel);
        }

        /// <summary>
        /// Exposes Widget wrapper with methods allowing to set up a Chart with minimum lines of code.
        /// </summary>
        public DataChart<T> DataChart<T>() where T : class
        {
            return new DataChart<T>(Helper);
        }

        /// <summary>
        /// Exposes Widget wrapper with methods allowing to set up a Chart with minimum lines of code.
        /// </summary>
        public DataChart<T> DataChart<T>(IQueryable<T> dataSource) where T : class
        {
            // The typed data source is only stored on the model. Binding happens later, when the
            // wrapper renders.
            return new DataChart<T>(Helper)
            {
                Model = { DataSource = dataSource }
            };
        }

        /// <summary>
        /// Exposes Widget wrapper with methods allowing to set up a Chart with minimum lines of code.
        /// </summary>
        public DataChart<T> DataChart<T>(IDictionary<string, object> htmlAttributes) where T : class
        {
            return new DataChart<T>(Helper).HtmlAttributes(htmlAttributes);
        }

        /// <summary>
        /// Exposes Widget wrapper with methods allowing to set up a Chart with minimum lines of code.
        /// </summary>
        public DataChart<T> DataChart<T>(object htmlAttributes) where T : class
        {
            return new DataChart<T>(Helper).HtmlAttributes(HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes));
        }

        /// <summary>
        /// Exposes Widget wrapper with methods allowing to set up a Chart with minimum lines of code.
        /// </summary>
        public DataChart<T> DataChart<T>(IQueryable<T> dataSource, IDictionary<string, object> htmlAttributes) where T : class
        {
            return new DataChart<T>(Helper)
            {
                Model = { DataSource = dataSource, HtmlAttributes = htmlAttributes }
            };
        }

        /// <summary>
        /// Exposes Widget wrapper with methods allowing to set up a Chart with minimum lines of code.
        /// </summary>
        public DataChart<T> DataChart<T>(IQueryable<T> dataSource, object htmlAttributes) where T : class
        {
            return new DataChart<T>(Helper)
            {
                Model = { DataSource = dataSource, HtmlAttributes = HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes) }
            };
        }

        /// <summary>
        /// Exposes Widget wrapper with methods allowing to set up a Chart with minimum lines of code.
        /// </summary>
        public DataChart<System.Object> DataChart()
        {
            return new DataChart<System.Object>(Helper);
        }

        /// <summary>
        /// Returns the generated HTML for the Chart.
        /// </summary>
        /// <param name="id">Client id of the Chart</param>
        /// <param name="pieChartModel">The Chart model instance.</param>
        public MvcHtmlString PieChart(string id, PieChartModel pieChartModel)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (pieChartModel == null)
            {
                throw new ArgumentNullException("pieChartModel");
            }

            pieChartModel.ID = id;

            return SetupPieChart(pieChartModel);
        }

        /// <summary>
        /// Returns the generated HTML for the Chart.
        /// </summary>
        /// <param name="pieChartModel">The Chart model instance.</param>
        /// <param name="htmlAttributes">An object that contains the HTML attributes to set for the HTML element.</param>
        public MvcHtmlString PieChart(PieChartModel pieChartModel, IDictionary<string, object> htmlAttributes)
        {
            if (pieChartModel == null)
            {
                throw new ArgumentNullException("pieChartModel");
            }

            pieChartModel.HtmlAttributes = htmlAttributes;

            return SetupPieChart(pieChartModel);
        }

        /// <summary>
        /// Returns the generated HTML for the Chart.
        /// </summary>
        /// <param name="pieChartModel">The Chart model instance.</param>
        /// <param name="htmlAttributes">An object that contains the HTML attributes to set for the HTML element.</param>
        public MvcHtmlString PieChart(PieChartModel pieChartModel, object htmlAttributes)
        {
            if (pieChartModel == null)
            {
                throw new ArgumentNullException("pieChartModel");
            }

            pieChartModel.HtmlAttributes = HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes);

            return SetupPieChart(pieChartModel);
        }

        /// <summary>
        /// Returns the generated HTML for the Chart.
        /// </summary>
        /// <param name="id">Client id of the Chart</param>
        /// <param name="pieChartModel">The Chart model instance.</param>
        /// <param name="htmlAttributes">An object that contains the HTML attributes to set for the HTML element.</param>
        public MvcHtmlString PieChart(string id, PieChartModel pieChartModel, IDictionary<string, object> htmlAttributes)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (pieChartModel == null)
            {
                throw new ArgumentNullException("pieChartModel");
            }

            pieChartModel.ID = id;
            pieChartModel.HtmlAttributes = htmlAttributes;

            return SetupPieChart(pieChartModel);
        }

        /// <summary>
        /// Returns the generated HTML for the Chart.
        /// </summary>
        /// <param name="id">Client id of the Chart</param>
        /// <param name="pieChartModel">The Chart model instance.</param>
        /// <param name="htmlAttributes">An object that contains the HTML attributes to set for the HTML element.</param>
        public MvcHtmlString PieChart(string id, PieChartModel pieChartModel, object htmlAttributes)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (pieChartModel == null)
            {
                throw new ArgumentNullException("pieChartModel");
            }

            pieChartModel.ID = id;
            pieChartModel.HtmlAttributes = HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes);

            return SetupPieChart(pieChartModel);
        }

        /// <summary>
        /// Exposes Widget wrapper with methods allowing to set up a Chart with minimum lines of code.
        /// </summary>
        public PieChart<T> PieChart<T>() where T : class
        {
            return new PieChart<T>(Helper);
        }

        /// <summary>
        /// Exposes Widget wrapper with methods allowing to set up a Chart with minimum lines of code.
        /// </summary>
        public PieChart<System.Object> PieChart()
        {
            return new PieChart<System.Object>(Helper);
        }

        /// <summary>
        /// Exposes Widget wrapper with methods allowing to set up a Chart with minimum lines of code.
        /// </summary>
        public PieChart<T> PieChart<T>(IQueryable<T> dataSource) where T : class
        {
            return new PieChart<T>(Helper)
            {
                Model = { DataSource = dataSource }
            };
        }

        /// <summary>
        /// Exposes Widget wrapper with methods allowing to set up a Chart with minimum lines of code.
        /// </summary>
        public PieChart<T> PieChart<T>(IDictionary<string, object> htmlAttributes) where T : class
        {
            return new PieChart<T>(Helper).HtmlAttributes(htmlAttributes);
        }

        /// <summary>
        /// Exposes Widget wrapper with methods allowing to set up a Chart with minimum lines of code.
        /// </summary>
        public PieChart<T> PieChart<T>(object htmlAttributes) where T : class
        {
            return new PieChart<T>(Helper).HtmlAttributes(HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes));
        }

        /// <summary>
        /// Exposes Widget wrapper with methods allowing to set up a Chart with minimum lines of code.
        /// </summary>
        public PieChart<T> PieChart<T>(IQueryable<T> dataSource, IDictionary<string, object> htmlAttributes) where T : class
        {
            return new PieChart<T>(Helper)
            {
                Model = { DataSource = dataSource, HtmlAttributes = htmlAttributes }
            };
        }

        /// <summary>
        /// Exposes Widget wrapper with methods allowing to set up a Chart with minimum lines of code.
        /// </summary>
        public PieChart<T> PieChart<T>(IQueryable<T> dataSource, object htmlAttributes) where T : class
        {
            return new PieChart<T>(Helper)
            {
                Model = { DataSource = dataSource, HtmlAttributes = HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes) }
            };
        }

        #endregion DataChart

        #region Combo

        /// <summary>
        /// Shared by every Combo overload that takes a model. Each caller has already checked the
        /// model for null and set any id or attributes on it.
        /// </summary>
        private MvcHtmlString SetupCombo(ComboModel comboModel)
        {
            string gridContent;
            // The helper is attached to the model before DataBind runs, and binding finishes
            // before the renderer is built. Keep this order so the model already has its helper
            // and bound data when it is rendered.
            comboModel.Helper = this.Helper;
            // Binding happens on every render call. A model passed twice is bound twice.
            comboModel.DataBind();

            gridContent = new ComboRenderer(this.Helper, comboModel).Render(false);

            return MvcHtmlString.Create(gridContent);
        }

        /// <summary>
        /// Returns the generated HTML for the combobox control.
        /// </summary>
        /// <param name="comboModel">The combobox model instance.</param>
        public MvcHtmlString Combo(ComboModel comboModel)
        {
            // Without an id argument, the combo keeps whatever id the model already has.
            if (comboModel == null)
            {
                throw new ArgumentNullException("comboModel");
            }

            return SetupCombo(comboModel);
        }

        /// <summary>
        /// Returns the generated HTML for the combobox control.
        /// </summary>
        /// <param name="id">Client id of the combobox.</param>
        /// <param name="comboModel">The combobox model instance.</param>
        public MvcHtmlString Combo(string id, ComboModel comboModel)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (comboModel == null)
            {
                throw new ArgumentNullException("gridViewModel");
            }

            comboModel.ID = id;

            return SetupCombo(comboModel);
        }

        /// <summary>
        /// Returns the generated HTML for the combobox control.
        /// </summary>
        /// <param name="comboModel">The combobox model instance.</param>
        /// <param name="htmlAttributes">An object that contains the HTML attributes to set for the HTML element.</param>
        public MvcHtmlString Combo(ComboModel comboModel, IDictionary<string, object> htmlAttributes)
        {
            if (comboModel == null)
            {
                throw new ArgumentNullException("comboModel");
            }

            comboModel.HtmlAttributes = htmlAttributes;

            return SetupCombo(comboModel);
        }

        /// <summary>
        /// Returns the generated HTML for the combobox control.
        /// </summary>
        /// <param name="comboModel">The combobox model instance.</param>
        /// <param name="htmlAttributes">An object that contains the HTML attributes to set for the HTML element.</param>
        public MvcHtmlString Combo(ComboModel comboModel, object htmlAttributes)
        {
            if (comboModel == null)
            {
                throw new ArgumentNullException("comboModel");
            }

            comboModel.HtmlAttributes = HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes);

            return SetupCombo(comboModel);
        }

        /// <summary>
        /// Exposes combo wrapper with methods allowing to set up a combo with minimum lines of code.
        /// </summary>
        public ComboWrapper Combo()
        {
            return new ComboWrapper(Helper);
        }

        /// <summary>
        /// Exposes combo wrapper with methods allowing to set up a combo with minimum lines of code.
        /// </summary>
        public ComboWrapper Combo(string id)
        {
            // A null id and an empty id both raise ArgumentNullException here.
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentNullException("id");
            }

            // The value is looked up in view data under the given id and passed on as the combo's
            // current value, which may be null when nothing matches.
            var metadata = Helper.ViewData.Eval(id);
            // The name from GetFullName becomes the first argument while the raw id is the second,
            // so the rendered name and the client id can differ. All options left null fall back
            // to the setter's defaults, and no model metadata is supplied.
            return InternalSetter(HelperExtensions.GetFullName(Helper, id), id, metadata, null, null, null, null, null, null);
        }

        /// <summary>
        /// Exposes combo wrapper with methods allowing to set up a combo with minimum lines of code.
        /// </summary>
        public ComboWrapper Combo(string id, IEnumerable dataSource)
        {
            // Unlike the overload above, this one does not read view data, so the combo starts
            // without a value taken from the model.
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentNullException("expression");
            }

            ComboWrapper setupCombo = new ComboWrapper(Helper);
            setupCombo.ID(id);
            // A null data source is passed through unchanged.
            setupCombo.DataSource(dataSource);

            return setupCombo;
        }

        /// <summary>
        /// Exposes combo wrapper with methods allowing to set up a combo with minimum lines of code.
        /// </summary>
        public ComboWrapper ComboFor<TProperty>(Expression<Func<TModel, TProperty>> expression)
        {
            // The shorter ComboFor overloads all forward here, with null for every option they do
            // not take.
            return ComboFor(expression, null, null, null, null);
        }

        /// <summary>
        /// Exposes combo wrapper with methods allowing to set up a combo with minimum lines of code.
        /// </summary>
        public ComboWrapper ComboFor<TProperty>(Expression<Func<TModel, TProperty>> expression, IEnumerable dataSource)
        {
            return ComboFor(expression, dataSource, null, null, null);
        }

        /// <summary>
        /// Exposes combo wrapper with methods allowing to set up a combo with minimum lines of code.
        /// </summary>
        public ComboWrapper ComboFor<TProperty>(Expression<Func<TModel, TProperty>> expression, ComboMultiSelectionSettings multiSelection)
        {
            return ComboFor(expression, null, multiSelection, null, null);
        }

        /// <summary>
        /// Exposes combo wrapper with methods allowing to set up a combo with minimum lines of code.
        /// </summary>
        public ComboWrapper ComboFor<TProperty>(Expression<Func<TModel, TProperty>> expression, IEnumerable dataSource, ComboMultiSelectionSettings multiSelection, string nullTextLabel, IDictionary<string, object> htmlAttributes)
        {
            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }

            string id;
            object metadata;
            // The field name and the current value both come from the expression evaluated against
            // this helper; they are returned through the out parameters.
            HelperExtensions.GetNameValueFromExpression<TModel, TProperty>(Helper, expression, out id, out metadata);

            // The expression text is used as the client id, while the name from
            // GetNameValueFromExpression is the first argument. Model metadata is built from the
            // same lambda and view data, so validation attributes follow the bound property.
            return InternalSetter(id, ExpressionHelper.GetExpressionText(expression), metadata, dataSource, multiSelection, nullTextLabel, htmlAttributes, null, ModelMetadata.FromLambdaExpression<TModel, TProperty>(expression, Helper.ViewData));
        }

        #endregion Combo
    }
}
