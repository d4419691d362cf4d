namespace Infragistics.Web.Mvc
{
    #region ComboResponseDataType enum
    /// <summary>
    /// Represents the data type of the response to a combo request.
    /// </summary>
    public enum ComboResponseDataType
    {
        /// <summary>JSON response.</summary>
        Json,
        /// <summary>XML response.</summary>
        Xml,
        /// <summary>HTML response.</summary>
        Html,
        /// <summary>Script response.</summary>
        Script,
        /// <summary>JSONP response.</summary>
        Jsonp,
        /// <summary>Text response.</summary>
        Text
    }
    #endregion // ComboResponseDataType enum

}
