/*
 * Writes combo data as JSON. The constructor lifts the serializer limits and allows GET;
 * ExecuteResult checks the GET rule, sets content type and encoding, serializes Data with
 * JavaScriptSerializer and, when the ComboModel's counts show filtering or paging, appends one
 * totals object to the end of the JSON array before writing it to the response.
 */
namespace Infragistics.Web.Mvc
{
    using JavaScriptSerializer = System.Web.Script.Serialization.JavaScriptSerializer;

    public class ComboJsonResult : Infragistics.Web.Mvc.LargeJsonResult
    {
        private ComboModel _combo;

        /// <summary>
        /// With AllowGet set here, the DenyGet check in ExecuteResult applies only if
        /// JsonRequestBehavior is changed after construction.
        /// </summary>
        public ComboJsonResult(ComboModel combo, object data)
        {
            MaxJsonLength = int.MaxValue;
            RecursionLimit = 100;
            JsonRequestBehavior = System.Web.Mvc.JsonRequestBehavior.AllowGet;
            _combo = combo;
            Data = data;
        }

        public override void ExecuteResult(System.Web.Mvc.ControllerContext context)
        {
            if (context == null)
                throw new System.ArgumentNullException("context");
            if ((JsonRequestBehavior == System.Web.Mvc.JsonRequestBehavior.DenyGet) && string.Equals(context.HttpContext.Request.HttpMethod, "GET", System.StringComparison.OrdinalIgnoreCase))
                throw new System.InvalidOperationException(Infragistics.Web.Mvc.SR.GetString("Common_JsonRequestGetNotAllowed"));
            System.Web.HttpResponseBase response = context.HttpContext.Response;
            // An explicit ContentType wins; otherwise application/json is used.
            if (!string.IsNullOrEmpty(ContentType))
                response.ContentType = ContentType;
            else
                response.ContentType = "application/json";
            if (ContentEncoding != null)
                response.ContentEncoding = ContentEncoding;

            // Null Data writes no body at all.
            if (Data != null)
            {
                var jsSerializer = new JavaScriptSerializer()
                {
                    MaxJsonLength = this.MaxJsonLength,
                    RecursionLimit = this.RecursionLimit
                };

                var comboText = jsSerializer.Serialize(this.Data);

                //append the row totals as a trailing item when the data is filtered or paged
                if (this._combo != null)
                {
                    int length = comboText == null ? 0 : comboText.Length;
                    int totalRows = _combo.totalCount;
                    // Only a serialized array with at least one element qualifies; length above 2
                    // excludes [] so the inserted comma never follows the opening bracket.
                    if (length > 2 && comboText[length - 1] == ']')
                    {
                        // Totals are appended when the shown count differs from the full count, or
                        // a positive page size is below the shown count; e.g. totalCount 5 and
                        // totalCountAll 40 end the array with {":totals:":"5:40"}. The attribute
                        // leaves totalCountAll at -1 when it did not filter.
                        if (totalRows != _combo.totalCountAll ||
                            (_combo.pageSize > 0 && _combo.pageSize < totalRows))
                        {
                            comboText = comboText.Substring(0, length - 1)
                                        + ",{\":totals:\":\"" + totalRows + ":" + _combo.totalCountAll + "\"}]";
                        }
                    }
                }
                // The text is written directly rather than through the base class's ExecuteResult.
                response.Write(comboText);
            }

        }
    }
}
