using System;
using System.Collections.Generic;
using System.Web.Mvc;
namespace Infragistics.Web.Mvc
{
    public partial class InfragisticsSuite<TModel>
    {
        /// <summary>
        /// Returns Spreadsheet helper instance.
        /// </summary>
        /// <returns>SpreadsheetWrapper</returns>
        public SpreadsheetWrapper Spreadsheet()
        {
            // A null id is passed, so the builder starts with no id until the caller sets one.
            return new SpreadsheetWrapper(null, Helper);
        }

        /// <summary>
        /// Returns Spreadsheet helper instance.
        /// </summary>
        /// <param name="id">Unique control ID.</param>
        /// <returns>SpreadsheetWrapper</returns>
        public SpreadsheetWrapper Spreadsheet(string id)
        {
            // The cast picks the dictionary overload; a bare null would be ambiguous with the
            // object overload.
            return Spreadsheet(id, (IDictionary<string, object>)null);
        }

        /// <summary>
        /// Returns Spreadsheet helper instance.
        /// </summary>
        /// <param name="id">Unique control ID.</param>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the Spreadsheet.</param>
        /// <returns>SpreadsheetWrapper</returns>
        public SpreadsheetWrapper Spreadsheet(string id, IDictionary<string, object> htmlAttributes)
        {
            // Null and empty id both throw ArgumentNullException here.
            if (String.IsNullOrEmpty(id))
            {
                throw new ArgumentNullException("id");
            }

            var spreadsheetWrapper = new SpreadsheetWrapper(id, Helper);

            // Null attributes are skipped, so the wrapper keeps its defaults.
            if (htmlAttributes != null)
            {
                spreadsheetWrapper.HtmlAttributes(htmlAttributes);
            }

            return spreadsheetWrapper;
        }

        /// <summary>
        /// Returns Spreadsheet helper instance.
        /// </summary>
        /// <param name="id">Unique control ID.</param>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the Spreadsheet.</param>
        /// <returns>SpreadsheetWrapper</returns>
        public SpreadsheetWrapper Spreadsheet(string id, object htmlAttributes)
        {
            // The converted attributes go through the dictionary overload, so the same id
            // validation applies.
            return Spreadsheet(id, HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes));
        }


        /// <summary>
        /// Returns Spreadsheet helper instance.
        /// </summary>
        /// <param name="model">SpreadsheetModel instance.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString Spreadsheet(SpreadsheetModel model)
        {
            // Renders the model as it is, keeping whatever ID it already has.
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            return MvcHtmlString.Create(new SpreadsheetRenderer(Helper, model).Render());
        }

        /// <summary>
        /// Returns Spreadsheet helper instance.
        /// </summary>
        /// <param name="id">Unique control ID.</param>
        /// <param name="model">SpreadsheetModel instance.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString Spreadsheet(string id, SpreadsheetModel model)
        {
            if (String.IsNullOrEmpty(id))
            {
                throw new ArgumentNullException("id");
            }

            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            // Overwrites the model's ID in place before rendering.
            model.ID = id;

            return MvcHtmlString.Create(new SpreadsheetRenderer(Helper, model).Render());
        }
    }
}
