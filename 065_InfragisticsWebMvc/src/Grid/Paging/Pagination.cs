using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Grid.Paging
{
	/// <summary>
	/// Provides properties to configure the globalization and error messages of Paging.
	/// </summary>
	public class PagingLocale : ModelBase
	{
        /// <summary>
        /// Locale text for the label that is displayed at the beginning (leading) of the page size field. 
        /// The default value is blank for accessibility reasons.
        /// </summary>
        public string PageSizeDropDownLabel { get { return GetString( "pageSizeDropDownLabel" ); } set { SetString( "pageSizeDropDownLabel", value ); } }

        /// <summary>
        /// Locale text for the label that is displayed at the end (trailing) of the page size field. The default value is For Example: "Records per Page."
        /// </summary>
        public string PageSizeDropDownTrailingLabel { get { return GetString( "pageSizeDropDownTrailingLabel" ); } set { SetString( "pageSizeDropDownTrailingLabel", value ); } }

        /// <summary>
        /// Locale template/text for the label that is displayed representing the record count of the current page. Valid field substitutions are
        /// $PageSize, $PageFirstRecord, $PageLastRecord, $PageRecordCount, $DataSourceRecordCount, $PageNumber and $PageCount. The default value is
        /// "$PageFirstRecord - $PageLastRecord of $DataSourceRecordCount records".
        /// </summary>
        public string PagerRecordsLabelTemplate { get { return GetString( "pagerRecordsLabelTemplate" ); } set { SetString( "pagerRecordsLabelTemplate", value ); } }

        /// <summary>
        /// Locale text for the tooltip that is displayed for the Previous Page button. By default, this is "Go to Previous Page".
        /// </summary>
        public string PrevPageLabelText { get { return GetString( "prevPageLabelText" ); } set { SetString( "prevPageLabelText", value ); } }
		
		/// <summary>
        /// Locale text for the tooltip that is displayed for the Next Page button. By default, this is "Go to Next Page".
		/// </summary>
        public string NextPageLabelText { get { return GetString( "nextPageLabelText" ); } set { SetString( "nextPageLabelText", value ); } }
		
		/// <summary>
        /// Locale text for the tooltip that is displayed for the First Page button. By default, this is "Go to First Page".
		/// </summary>
        public string FirstPageLabelText { get { return GetString( "firstPageLabelText" ); } set { SetString( "firstPageLabelText", value ); } }
		
		/// <summary>
        /// Locale text for the tooltip that is displayed for the Last Page button. By default, this is "Go to Last Page".
		/// </summary>
        public string LastPageLabelText { get { return GetString( "lastPageLabelText" ); } set { SetString( "lastPageLabelText", value ); } }

        /// <summary>
        /// Locale text for the label that is displayed at the beginning (leading) of the current page field.
        /// </summary>
        public string CurrentPageDropDownLeadingLabel { get { return GetString( "currentPageDropDownLeadingLabel" ); } set { SetString( "currentPageDropDownLeadingLabel", value ); } }

        /// <summary>
        /// Locale text for the label that is displayed at the end (trailing) of the current page field. 
        /// </summary>
        public string CurrentPageDropDownTrailingLabel { get { return GetString( "currentPageDropDownTrailingLabel" ); } set { SetString( "currentPageDropDownTrailingLabel", value ); } }

        /// <summary>
        /// Locale text for the tooltip that is displayed for the current page field. The default value is For Example: "Current Page".
        /// </summary>
        public string CurrentPageDropDownTooltip { get { return GetString( "currentPageDropDownTooltip" ); } set { SetString( "currentPageDropDownTooltip", value ); } }

		/// <summary>
		/// Locale text for the tooltip that is displayed for the page size field. The default value is For Example: "Page Size".
		/// </summary>
        public string PageSizeDropDownTooltip { get { return GetString( "pageSizeDropDownTooltip" ); } set { SetString( "pageSizeDropDownTooltip", value ); } }

		/// <summary>
        /// Locale text for the tooltip that is displayed for the record count label.
		/// </summary>
        public string PagerRecordsLabelTooltip { get { return GetString( "pagerRecordsLabelTooltip" ); } set { SetString( "pagerRecordsLabelTooltip", value ); } }
		
		/// <summary>
        /// Locale text for the tooltip that is displayed for the Prev Page button. By default, this is "Go to Previous Page {i}".
		/// </summary>
        public string PrevPageTooltip { get { return GetString( "prevPageTooltip" ); } set { SetString( "prevPageTooltip", value ); } }
		
		/// <summary>
        /// Locale text for the tooltip that is displayed for the Next Page button. By default, this is "Go to Next Page {i}".
		/// </summary>
        public string NextPageTooltip { get { return GetString( "nextPageTooltip" ); } set { SetString( "nextPageTooltip", value ); } }
		
		/// <summary>
        /// Locale text for the tooltip that is displayed for the First Page button. By default, this is "Go to First Page {1}".
		/// </summary>
        public string FirstPageTooltip { get { return GetString( "firstPageTooltip" ); } set { SetString( "firstPageTooltip", value ); } }
		
		/// <summary>
        /// Locale text for the tooltip that is displayed for the Last Page button. By default, this is "Go to Last Page {i}".
		/// </summary>
		public string LastPageTooltip{ get { return GetString( "lastPageTooltip" ); } set { SetString( "lastPageTooltip", value ); } }

        /// <summary>
        /// Locale text for the tooltip that takes precedence when the hyperlink through which a Page Number is chosen is hovered. By default, this value is "Page {0}".
        /// 
        /// The <b>{0}</b> parameter represents the page number.
        /// 
        /// In example, If you <b>PageTooltipFormat</b> is set to hovered over the third page, a tooltip with text similar to "Page 3" is displayed.
        /// </summary>
        public string PageTooltipFormat { get { return GetString( "pageTooltipFormat" ); } set { SetString( "pageTooltipFormat", value ); } }
	}

    /// <summary>
    /// A fluent interface class for creating a <see cref="PagingLocale"/>.
    /// </summary>
    public class PagingLocaleBuilder<T>
    {
        
        /// <summary>
        /// Each builder owns exactly one locale instance, created together with the builder. Every
        /// fluent call below writes into this same object. Nothing is copied or reset between
        /// calls.
        /// </summary>
        private PagingLocale locale = new PagingLocale();
        
        /// <summary>
        /// Gets the <see cref="PagingLocale"/> object being built.
        /// </summary>
        public PagingLocale Locale
        {
          // This returns the live instance held by the builder. A caller that reads Locale early
          // still sees any values set through the builder afterwards.
          get { return locale; }
        }

        /// <summary>
        /// Locale text for the label that is displayed at the beginning (leading) of the page size field. 
        /// The default value is blank for accessibility reasons.
        /// </summary>
        public PagingLocaleBuilder<T> PageSizeDropDownLabel(string pageSizeDropDownLabel)
        {
          locale.PageSizeDropDownLabel = pageSizeDropDownLabel;
          // Returning the builder itself is what makes chained calls possible. Every setter in
          // this class has the same shape: it writes one property on the shared locale and leaves
          // all the others as they were.
          return this;
        }

        /// <summary>
        /// Locale text for the label that is displayed at the end (trailing) of the page size field. The default value is For Example: "Records per Page."
        /// </summary>
        public PagingLocaleBuilder<T> PageSizeDropDownTrailingLabel(string pageSizeDropDownTrailingLabel)
        {
          locale.PageSizeDropDownTrailingLabel = pageSizeDropDownTrailingLabel;
          return this;
        }

        /// <summary>
        /// Locale template/text for the label that is displayed representing the record count of the current page. Valid field substitutions are
        /// $PageSize, $PageFirstRecord, $PageLastRecord, $PageRecordCount, $DataSourceRecordCount, $PageNumber and $PageCount. The default value is
        /// "$PageFirstRecord - $PageLastRecord of $DataSourceRecordCount records".
        /// </summary>
        public PagingLocaleBuilder<T> PagerRecordsLabelTemplate(string pagerRecordsLabelTemplate)
        {
          // The template is stored exactly as given. Nothing here checks that it uses only the
          // listed $ field names, so a misspelled field name passes through unchanged.
          locale.PagerRecordsLabelTemplate = pagerRecordsLabelTemplate;
          return this;
        }

        /// <summary>
        /// Locale text for the tooltip that is displayed for the Previous Page button. By default, this is "Go to Previous Page".
        /// </summary>
        public PagingLocaleBuilder<T> PrevPageLabelText(string prevPageLabelText)
        {
          // PrevPageLabelText and PrevPageTooltip are separate properties stored under separate
          // keys. Setting one of them never changes the other, and the same holds for the Next,
          // First and Last pairs.
          locale.PrevPageLabelText = prevPageLabelText;
          return this;
        }
        
        /// <summary>
        /// Locale text for the tooltip that is displayed for the Next Page button. By default, this is "Go to Next Page".
        /// </summary>
        public PagingLocaleBuilder<T> NextPageLabelText(string nextPageLabelText)
        {
          locale.NextPageLabelText = nextPageLabelText;
          return this;
        }
        
        /// <summary>
        /// Locale text for the tooltip that is displayed for the First Page button. By default, this is "Go to First Page".
        /// </summary>
        public PagingLocaleBuilder<T> FirstPageLabelText(string firstPageLabelText)
        {
          locale.FirstPageLabelText = firstPageLabelText;
          return this;
        }
        
        /// <summary>
        /// Locale text for the tooltip that is displayed for the Last Page button. By default, this is "Go to Last Page".
        /// </summary>
        public PagingLocaleBuilder<T> LastPageLabelText(string lastPageLabelText)
        {
          locale.LastPageLabelText = lastPageLabelText;
          return this;
        }

        /// <summary>
        /// Locale text for the label that is displayed at the beginning (leading) of the current page field.
        /// </summary>
        public PagingLocaleBuilder<T> CurrentPageDropDownLeadingLabel(string currentPageDropDownLeadingLabel)
        {
              // The leading and trailing labels of the current page field are stored under
              // different keys. Each one has to be set on its own.
              locale.CurrentPageDropDownLeadingLabel = currentPageDropDownLeadingLabel;
              return this;
        }

        /// <summary>
        /// Locale text for the label that is displayed at the end (trailing) of the current page field. 
        /// </summary>
        public PagingLocaleBuilder<T> CurrentPageDropDownTrailingLabel(string currentPageDropDownTrailingLabel)
        {
            locale.CurrentPageDropDownTrailingLabel = currentPageDropDownTrailingLabel;
            return this;
        }
        /// <summary>
        /// Locale text for the tooltip that is displayed for the current page field. The default value is For Example: "Current Page".
        /// </summary>
        public PagingLocaleBuilder<T> CurrentPageDropDownTooltip(string currentPageDropDownTooltip)
        {
            locale.CurrentPageDropDownTooltip = currentPageDropDownTooltip;
            return this;
        }

        /// <summary>
        /// Locale text for the tooltip that is displayed for the page size field. The default value is For Example: "Page Size".
        /// </summary>
        public PagingLocaleBuilder<T> PageSizeDropDownTooltip(string pageSizeDropDownTooltip)
        {
            locale.PageSizeDropDownTooltip = pageSizeDropDownTooltip;
            return this;
        }

        /// <summary>
        /// Locale text for the tooltip that is displayed for the record count label.
        /// </summary>
        public PagingLocaleBuilder<T> PagerRecordsLabelTooltip(string pagerRecordsLabelTooltip)
        {
            locale.PagerRecordsLabelTooltip = pagerRecordsLabelTooltip;
            return this;
        }

        /// <summary>
        /// Locale text for the tooltip that is displayed for the Prev Page button. By default, this is "Go to Previous Page".
        /// </summary>
        public PagingLocaleBuilder<T> PrevPageTooltip(string prevPageTooltip)
        {
            // This stores under the prevPageTooltip key, not the prevPageLabelText key that
            // PrevPageLabelText writes.
            locale.PrevPageTooltip = prevPageTooltip;
            return this;
        }

        /// <summary>
        /// Locale text for the tooltip that is displayed for the Next Page button. By default, this is "Go to Next Page {i}".
        /// </summary>
        public PagingLocaleBuilder<T> NextPageTooltip(string nextPageTooltip)
        {
            locale.NextPageTooltip = nextPageTooltip;
            return this;
        }

        /// <summary>
        /// Locale text for the tooltip that is displayed for the First Page button. By default, this is "Go to First Page {1}".
        /// </summary>
        public PagingLocaleBuilder<T> FirstPageTooltip(string firstPageTooltip)
        {
            locale.FirstPageTooltip = firstPageTooltip;
            return this;
        }

        /// <summary>
        /// Locale text for the tooltip that is displayed for the Last Page button. By default, this is "Go to Last Page {i}".
        /// </summary>
        public PagingLocaleBuilder<T> LastPageTooltip(string lastPageTooltip)
        {
            locale.LastPageTooltip = lastPageTooltip;
            return this;
        }
        /// <summary>
        /// Locale text for the tooltip that takes precedence when the hyperlink through which a Page Number is chosen is hovered. By default, this value is "Page {0}".
        /// 
        /// The <b>{0}</b> parameter represents the page number.
        /// 
        /// In example, If you <b>PageTooltipFormat</b> is set to hovered over the third page, a tooltip with text similar to "Page 3" is displayed.
        /// </summary>
        public PagingLocaleBuilder<T> PageTooltipFormat(string pageTooltipFormat)
        {
            // The format string is stored as given. No check is made here that it contains the {0}
            // page number placeholder.
            locale.PageTooltipFormat = pageTooltipFormat;
            return this;
        }

    }
}
