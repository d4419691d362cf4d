/*
 * Fluent builder for the spreadsheet helper. The constructor creates a fresh SpreadsheetModel, and
 * each setter writes one option to it and returns the same wrapper, so calls can be chained.
 * Render passes the finished model to SpreadsheetRenderer and wraps the returned markup as an
 * MvcHtmlString. Every setter writes into one shared model, so when an option is set twice the
 * later call wins. Nullable parameters are stored as given, including null. Render may also write
 * a generated ID into the model if none was set.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using Infragistics.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    public class SpreadsheetWrapper
    {
        /// <summary>
        /// The property is public and settable, so a caller can swap the whole model; Render uses
        /// whichever instance is present when it runs.
        /// </summary>
        public SpreadsheetModel Model { get; set; }

        /// <summary>
        /// Kept only for Render, which passes it to the renderer so that a missing ID can be
        /// generated.
        /// </summary>
        private HtmlHelper _helper;

        #region Constructor

        /// <summary>
        /// A null id leaves Model.ID unset, so the renderer generates a sequential ID at render
        /// time. The helper is also copied onto the model.
        /// </summary>
        public SpreadsheetWrapper(string id, HtmlHelper helper)
        {
            this._helper = helper;
            this.Model = new SpreadsheetModel();
            this.Model.Helper = helper;

            if (id != null)
            {
                this.Model.ID = id;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Unlike the constructor, this assigns null too, which clears an ID set earlier.
        /// </summary>
        public SpreadsheetWrapper ID(string id)
        {
            this.Model.ID = id;

            return this;
        }

        public SpreadsheetWrapper Width(string width)
        {
            this.Model.Width = width;

            return this;
        }

        public SpreadsheetWrapper Height(string height)
        {
            this.Model.Height = height;

            return this;
        }

        public SpreadsheetWrapper ActiveCell(string activeCell)
        {
            this.Model.ActiveCell = activeCell;

            return this;
        }

        public SpreadsheetWrapper IsScrollLocked(bool? isScrollLocked)
        {
            this.Model.IsScrollLocked = isScrollLocked;

            return this;
        }

        public SpreadsheetWrapper AllowAddWorksheet(bool? allowAddWorksheet)
        {
            this.Model.AllowAddWorksheet = allowAddWorksheet;

            return this;
        }

        public SpreadsheetWrapper AllowDeleteWorksheet(bool? allowDeleteWorksheet)
        {
            this.Model.AllowDeleteWorksheet = allowDeleteWorksheet;

            return this;
        }

        public SpreadsheetWrapper AreGridlinesVisible(bool? areGridlinesVisible)
        {
            this.Model.AreGridlinesVisible = areGridlinesVisible;

            return this;
        }

        public SpreadsheetWrapper AreHeadersVisible(bool? areHeadersVisible)
        {
            this.Model.AreHeadersVisible = areHeadersVisible;

            return this;
        }

        public SpreadsheetWrapper EnterKeyNavigationDirection(SpreadsheetEnterKeyNavigationDirection? enterKeyNavigationDirection)
        {
            this.Model.EnterKeyNavigationDirection = enterKeyNavigationDirection;

            return this;
        }

        public SpreadsheetWrapper FixedDecimalPlaceCount(int? fixedDecimalPlaceCount)
        {
            this.Model.FixedDecimalPlaceCount = fixedDecimalPlaceCount;

            return this;
        }

        public SpreadsheetWrapper IsEnterKeyNavigationEnabled(bool? isEnterKeyNavigationEnabled)
        {
            this.Model.IsEnterKeyNavigationEnabled = isEnterKeyNavigationEnabled;

            return this;
        }

        public SpreadsheetWrapper IsFixedDecimalEnabled(bool? isFixedDecimalEnabled)
        {
            this.Model.IsFixedDecimalEnabled = isFixedDecimalEnabled;

            return this;
        }

        public SpreadsheetWrapper IsFormulaBarVisible(bool? isFormulaBarVisible)
        {
            this.Model.IsFormulaBarVisible = isFormulaBarVisible;

            return this;
        }

        public SpreadsheetWrapper IsInEndMode(bool? isInEndMode)
        {
            this.Model.IsInEndMode = isInEndMode;

            return this;
        }

        public SpreadsheetWrapper IsUndoEnabled(bool? isUndoEnabled)
        {
            this.Model.IsUndoEnabled = isUndoEnabled;

            return this;
        }

        public SpreadsheetWrapper NameBoxWidth(int? nameBoxWidth)
        {
            this.Model.NameBoxWidth = nameBoxWidth;

            return this;
        }

        public SpreadsheetWrapper SelectionMode(SpreadsheetSelectionMode? selectionMode)
        {
            this.Model.SelectionMode = selectionMode;

            return this;
        }

        /// <summary>
        /// Edits the position object already held by the model through a wrapper, rather than
        /// replacing it. This expects Model.ValidationInputMessagePosition to exist, because the
        /// wrapper writes X and Y straight into it. A null action does nothing.
        /// </summary>
        public SpreadsheetWrapper ValidationInputMessagePosition(Action<ValidationInputMessagePositionWrapper> action)
        {
            if (action != null)
            {
                var wrapper = new ValidationInputMessagePositionWrapper(this.Model.ValidationInputMessagePosition);
                action(wrapper);
            }

            return this;
        }

        /// <summary>
        /// When this is non-empty, the renderer adds script that downloads the file at this URL and
        /// loads it as the widget's workbook. Null or empty skips that script.
        /// </summary>
        public SpreadsheetWrapper WorkbookURL(string url)
        {
            this.Model.WorkbookURL = url;

            return this;
        }

        public SpreadsheetWrapper ZoomLevel(int? zoomLevel)
        {
            this.Model.ZoomLevel = zoomLevel;

            return this;
        }

        #endregion

        #region Non-Explicit Properties

        /// <summary>
        /// Replaces any dictionary set earlier. The renderer merges these attributes into the
        /// container div, so they have no effect when rendering into an existing element.
        /// </summary>
        public SpreadsheetWrapper HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            this.Model.HtmlAttributes = htmlAttributes;

            return this;
        }

        #endregion

        #region Events

        public SpreadsheetWrapper ClientEvents(Dictionary<string, string> events)
        {
            this.Model.ClientEvents = events;

            return this;
        }

        public SpreadsheetWrapper AddClientEvent(string eventName, string jsFunction)
        {
            this.Model.AddClientEvent(eventName, jsFunction);

            return this;
        }

        #endregion

        /// <summary>
        /// A new renderer is built on each call. useExistingElement is passed through and decides
        /// whether a container div is written.
        /// </summary>
        public MvcHtmlString Render(bool useExistingElement = false)
        {
            var renderer = new SpreadsheetRenderer(this._helper, this.Model);

            return MvcHtmlString.Create(renderer.Render(useExistingElement));
        }
    }
}
