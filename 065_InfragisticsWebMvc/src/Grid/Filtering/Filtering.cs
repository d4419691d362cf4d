using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Grid.Filtering
{
    /// <summary>
    /// A fluent interface class for creating a <see cref="FilteringLocale"/>.
    /// </summary>
    public class ColumnFilteringLocaleBuilder<T>
    {

        /// <summary>
        /// Each builder owns exactly one filtering locale, created together with the builder. Every
        /// fluent call below writes into this same object.
        /// </summary>
        private FilteringLocale settings = new FilteringLocale();

        /// <summary>
        /// Gets the <see cref="FilteringLocale"/> object being built.
        /// </summary>
        public FilteringLocale Locale
        {
          // This returns the live instance held by the builder, not a copy. Values set through the
          // builder after this read still show up in it.
          get { return settings; }
        }


        /// <summary>
        /// Gets or sets a summary of a column's filter conditions, where "The records where {0} is {1}." becomes "The records were Column1 is x." 
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> FilterSummaryTemplate(string filterSummaryTemplate)
        {
            // The template is stored as given. Nothing here checks that the {0} and {1}
            // placeholders are present. FilterSummaryTitleLabel is a separate property with its
            // own key, so setting this one leaves that one unchanged.
            settings.FilterSummaryTemplate = filterSummaryTemplate;
            return this;
        }

        /// <summary>
        /// Gets or sets the tooltip that is displayed for column filter drop down.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> TooltipTemplate(string tooltipTemplate)
        {
            settings.TooltipTemplate = tooltipTemplate;
            return this;
        }

        /// <summary>
        /// Gets or sets the text that is displayed in the feature chooser. By default, this is "Filter".
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> FeatureChooserText(string featureChooserText)
        {
            settings.FeatureChooserText = featureChooserText;
            return this;
        }

        /// <summary>
        /// Gets or sets the text for when there are items currently displayed in the chooser that is displayed in the feature chooser. By default, this is "Hide Filter".
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> FeatureChooserTextHide(string featureChooserTextHide)
        {
            settings.FeatureChooserTextHide = featureChooserTextHide;
            return this;
        }

        /// <summary>
        /// Gets or sets the advanced filter feature text that is displayed in the feature chooser.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> FeatureChooserTextAdvancedFilter(string featureChooserTextAdvancedFilter)
        {
            settings.FeatureChooserTextAdvancedFilter = featureChooserTextAdvancedFilter;
            return this;
        }

        /// <summary>
        /// Gets or sets the advanced button label that is displayed in the filter drop down.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> AdvancedButtonLabel(string advancedButtonLabel)
        {
            settings.AdvancedButtonLabel = advancedButtonLabel;
            return this;
        }
        /// <summary>
        /// Gets or sets the "After" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> AfterLabel(string after)
        {
            settings.AfterLabel = after;
            return this;
        }
        /// <summary>
        /// Gets or sets the "Before" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> Before(string before)
        {
            // The method name drops the Label suffix, but the value lands in BeforeLabel. Several
            // setters below follow the same pattern, such as Clear, Contains, Empty and Today.
            settings.BeforeLabel = before;
            return this;
        }

        /// <summary>
        /// Gets or sets the "Clear" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> Clear(string clear)
        {
            settings.ClearLabel = clear;
            return this;
        }

        /// <summary>
        /// Gets or sets the "Contains" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> Contains(string contains)
        {
            settings.ContainsLabel = contains;
            return this;
        }

        /// <summary>
        /// Gets or sets the "DoesNotContain" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> DoesNotContain(string doesNotContain)
        {
            // This writes through the DoesNotContainsLabel property, which stores the value under
            // the doesNotContainLabel key.
            settings.DoesNotContainsLabel = doesNotContain;
            return this;
        }

        /// <summary>
        /// Gets or sets the "DoesNotEqual" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> DoesNotEqual(string doesNotEqual)
        {
            settings.DoesNotEqualLabel = doesNotEqual;
            return this;
        }

        /// <summary>
        /// Gets or sets the "Empty" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> Empty(string empty)
        {
            settings.EmptyLabel = empty;
            return this;
        }

        /// <summary>
        /// Gets or sets the "EndsWith" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> EndsWith(string endsWith)
        {
            settings.EndsWithLabel = endsWith;
            return this;
        }

        /// <summary>
        /// Gets or sets the "Equals" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> Equals(string equals)
        {
            // This method has a string parameter, so it is an overload of the inherited object
            // Equals rather than an override. A call on the builder with a string argument binds
            // here and returns the builder instead of a bool.
            settings.EqualsLabel = equals;
            return this;
        }

        /// <summary>
        /// Gets or sets the "FalseLabel" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> False(string falseLabel)
        {
            // False and FalseLabel both write the same FalseLabel property. Whichever of the two
            // is called last decides the stored value.
            settings.FalseLabel = falseLabel;
            return this;
        }
        
        /// <summary>
        /// Gets or sets the "FalseLabel" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> FalseLabel(string falseLabel)
        {
            // This is the same target as False above. Calling both in a chain keeps only the later
            // value.
            settings.FalseLabel = falseLabel;
            return this;
        }

        /// <summary>
        /// Gets or sets the "Add" locale string that is displayed in the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> FilterDialogAddLabel(string filterDialogAddLabel )
        {
            settings.FilterDialogAddLabel = filterDialogAddLabel;
            return this;
        }
        
        /// <summary>
        /// Gets or sets the  "All" locale string that is displayed in the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> FilterDialogAllLabel(string filterDialogAllLabel )
        {
            settings.FilterDialogAllLabel = filterDialogAllLabel;
            return this;
        }
        
        /// <summary>
        /// Gets or sets the "Any" locale string that is displayed in the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> FilterDialogAnyLabel(string filterDialogAnyLabel )
        {
            settings.FilterDialogAnyLabel = filterDialogAnyLabel;
            return this;
        }

        /// <summary>
        /// Gets or sets the "Cancel" locale string that is displayed in the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> FilterDialogCancelLabel(string filterDialogCancelLabel )
        {
            settings.FilterDialogCancelLabel = filterDialogCancelLabel;
            return this;
        }
        
        /// <summary>
        /// Gets or sets the "Advanced Filter" caption locale string that is displayed in the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> FilterDialogCaptionLabel(string filterDialogCaptionLabel )
        {
            settings.FilterDialogCaptionLabel = filterDialogCaptionLabel;
            return this;
        }
        
        /// <summary>
        /// Gets or sets the "Clear All" locale string that is displayed in the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> FilterDialogClearAllLabel(string filterDialogClearAllLabel )
        {
            settings.FilterDialogClearAllLabel = filterDialogClearAllLabel;
            return this;
        }
        
        /// <summary>
        /// Gets or sets the first condition string value that is displayed in the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> FilterDialogConditionLabel1(string filterDialogConditionLabel1 )
        {
            // The first and second condition labels are stored under different keys. Setting one
            // of them leaves the other as it was.
            settings.FilterDialogConditionLabel1 = filterDialogConditionLabel1;
            return this;
        }

        /// <summary>
        /// Gets or sets the second condition string value that is displayed in the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> FilterDialogConditionLabel2(string filterDialogConditionLabel2 )
        {
            settings.FilterDialogConditionLabel2 = filterDialogConditionLabel2;
            return this;
        }
        
        /// <summary>
        /// Gets or sets the "Filter Syntax Error" message that is displayed in the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> FilterDialogErrorLabel(string filterDialogErrorLabel )
        {
            settings.FilterDialogErrorLabel = filterDialogErrorLabel;
            return this;
        }
        
        /// <summary>
        /// Gets or sets the "OK" button label that is displayed in the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> FilterDialogOkLabel(string filterDialogOkLabel )
        {
            settings.FilterDialogOkLabel = filterDialogOkLabel;
            return this;
        }
        
        /// <summary>
        /// Gets or sets the "Filter" summary title. By default, this is "The records where {0} is {1}". The required parameter {0} is the name of the header.
        /// The required parameter {1} is the filter expression summary.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> FilterSummaryTitleLabel(string filterSummaryTitleLabel )
        {
            // The value is stored as given. Nothing here checks that the {0} header name and {1}
            // expression summary placeholders are present. This is a separate key from
            // FilterSummaryTemplate.
            settings.FilterSummaryTitleLabel = filterSummaryTitleLabel;
            return this;
        }
        
        /// <summary>
        /// Gets or sets the "Greater Than" comparison locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> GreaterThan(string greaterThan)
        {
            settings.GreaterThanLabel = greaterThan;
            return this;
        }
        
        /// <summary>
        /// Gets or sets the "Greater Than Or Equal To" comparison locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> GreaterThanOrEqualTo(string greaterThanOrEqualTo)
        {
            settings.GreaterThanOrEqualToLabel = greaterThanOrEqualTo;
            return this;
        }
        
        /// <summary>
        /// Gets or sets the "Last Month" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> LastMonth(string lastMonth)
        {
            settings.LastMonthLabel = lastMonth;
            return this;
        }
        
        /// <summary>
        /// Gets or sets the "Last Year" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> LastYear(string lastYear)
        {
            settings.LastYearLabel = lastYear;
            return this;
        }
        
        /// <summary>
        /// Gets or sets the "Less Than" comparison locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> LessThan(string lessThan)
        {
            settings.LessThanLabel = lessThan;
            return this;
        }
        
        /// <summary>
        /// Gets or sets the "Less Than Or Equal To" comparison locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> LessThanOrEqualTo(string lessThanOrEqualTo)
        {
            settings.LessThanOrEqualToLabel = lessThanOrEqualTo;
            return this;
        }
        
        /// <summary>
        /// Gets or sets the "Next Month" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> NextMonth(string nextMonth)
        {
            settings.NextMonthLabel = nextMonth;
            return this;
        }
        
        /// <summary>
        /// Gets or sets the "Next Year" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> NextYear(string nextYear)
        {
            settings.NextYearLabel = nextYear;
            return this;
        }
        
        /// <summary>
        /// Gets or sets the "No Filter" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> NoFilter(string noFilter)
        {
            settings.NoFilterLabel = noFilter;
            return this;
        }
        
        /// <summary>
        /// Gets or sets the "Not Empty" comparison locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> NotEmpty(string notEmpty)
        {
            settings.NotEmptyLabel = notEmpty;
            return this;
        }
        
        /// <summary>
        /// Gets or sets the "Not Null" comparison locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> NotNull(string notNull)
        {
            settings.NotNullLabel = notNull;
            return this;
        }
        
        /// <summary>
        /// Gets or sets the "Not On" comparison locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> NotOn(string notOn)
        {
            settings.NotOnLabel = notOn;
            return this;
        }
        
        /// <summary>
        /// Gets or sets the "Null" comparison locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> NullLabel(string nullLabel)
        {
            // Unlike the neighbouring setters, this method keeps the Label suffix in its name. It
            // still writes only the NullLabel property.
            settings.NullLabel = nullLabel;
            return this;
        }
        
        /// <summary>
        /// Gets or sets the "On" comparison locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> On(string on)
        {
            settings.OnLabel = on;
            return this;
        }
        
        /// <summary>
        /// Gets or sets the "This Month" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> ThisMonth(string thisMonth)
        {
            settings.ThisMonthLabel = thisMonth;
            return this;
        }
        
        /// <summary>
        /// Gets or sets the "This Year" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> ThisYear(string thisYear)
        {
            settings.ThisYearLabel = thisYear;
            return this;
        }
        
        /// <summary>
        /// Gets or sets the "Today" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> Today(string today)
        {
            settings.TodayLabel = today;
            return this;
        }
        
        /// <summary>
        /// Gets or sets the "TrueLabel" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> True(string trueLabel)
        {
            // True and TrueLabel both write the same TrueLabel property. Whichever of the two is
            // called last decides the stored value.
            settings.TrueLabel = trueLabel;
            return this;
        }
        
        /// <summary>
        /// Gets or sets the "TrueLabel" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> TrueLabel(string trueLabel)
        {
            // This is the same target as True above. Calling both in a chain keeps only the later
            // value.
            settings.TrueLabel = trueLabel;
            return this;
        }
        
        /// <summary>
        /// Gets or sets the "yesterday" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public ColumnFilteringLocaleBuilder<T> Yesterday(string yesterday)
        {
            settings.YesterdayLabel = yesterday;
            return this;
        }

    }


	/// <summary>
    /// Provides properties to configure the globalization and error messages of Filtering.
	/// </summary>
	public class FilteringLocale : ModelBase
	{
        /// <summary>
        /// Gets or sets a summary of a column's filter conditions, where "The records where {0} is {1}." becomes "The records were Column1 is x." 
        /// </summary>
        public string FilterSummaryTemplate { get { return GetString( "filterSummaryTemplate" ); } set { SetString( "filterSummaryTemplate", value ); } }

        /// <summary>
        /// Gets or sets the tooltip that is displayed for column filter drop down.
        /// </summary>
        public string TooltipTemplate { get { return GetString( "tooltipTemplate" ); } set { SetString( "tooltipTemplate", value ); } }

        /// <summary>
        /// Gets or sets the text that is displayed in the feature chooser. By default, this is "Filter".
        /// </summary>
        public string FeatureChooserText { get { return GetString( "featureChooserText" ); } set { SetString( "featureChooserText", value ); } }

        /// <summary>
        /// Gets or sets the text for when there are items currently displayed in the chooser that is displayed in the feature chooser. By default, this is "Hide Filter".
        /// </summary>
        public string FeatureChooserTextHide { get { return GetString( "featureChooserTextHide" ); } set { SetString( "featureChooserTextHide", value ); } }

        /// <summary>
        /// Gets or sets the advanced filter feature text that is displayed in the feature chooser.
        /// </summary>
        public string FeatureChooserTextAdvancedFilter { get { return GetString( "featureChooserTextAdvancedFilter" ); } set { SetString( "featureChooserTextAdvancedFilter", value ); } }

        /// <summary>
        /// Gets or sets the advanced button label that is displayed in the filter drop down.
        /// </summary>
        public string AdvancedButtonLabel { get { return GetString( "advancedButtonLabel" ); } set { SetString( "advancedButtonLabel", value ); } }

        /// <summary>
        /// Gets or sets the "After" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public string AfterLabel { get { return GetString( "afterLabel" ); } set { SetString( "afterLabel", value ); } }

        /// <summary>
        /// Gets or sets the "Before" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public string BeforeLabel { get { return GetString( "beforeLabel" ); } set { SetString( "beforeLabel", value ); } }

        /// <summary>
        /// Gets or sets the "Clear" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public string ClearLabel { get { return GetString( "clearLabel" ); } set { SetString( "clearLabel", value ); } }

        /// <summary>
        /// Gets or sets the "Contains" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public string ContainsLabel { get { return GetString( "containsLabel" ); } set { SetString( "containsLabel", value ); } }

        /// <summary>
        /// Gets or sets the "DoesNotContain" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public string DoesNotContainsLabel { get { return GetString( "doesNotContainLabel" ); } set { SetString( "doesNotContainLabel", value ); } }

        /// <summary>
        /// Gets or sets the "DoesNotEqual" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public string DoesNotEqualLabel { get { return GetString( "doesNotEqualLabel" ); } set { SetString( "doesNotEqualLabel", value ); } }

        /// <summary>
        /// Gets or sets the "Empty" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public string EmptyLabel { get { return GetString( "emptyLabel" ); } set { SetString( "emptyLabel", value ); } }

        /// <summary>
        /// Gets or sets the "EndsWith" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public string EndsWithLabel { get { return GetString( "endsWithLabel" ); } set { SetString( "endsWithLabel", value ); } }

        /// <summary>
        /// Gets or sets the "Equals" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public string EqualsLabel { get { return GetString( "equalsLabel" ); } set { SetString( "equalsLabel", value ); } }

        /// <summary>
        /// Gets or sets the "FalseLabel" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public string FalseLabel { get { return GetString( "falseLabel" ); } set { SetString( "falseLabel", value ); } }

        /// <summary>
        /// Gets or sets the "TrueLabel" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public string TrueLabel { get { return GetString( "trueLabel" ); } set { SetString( "trueLabel", value ); } }

        /// <summary>
        /// Gets or sets the "Add" locale string that is displayed in the advanced dialog.
        /// </summary>
        public string FilterDialogAddLabel { get { return GetString( "filterDialogAddLabel" ); } set { SetString( "filterDialogAddLabel", value ); } }

        /// <summary>
        /// Gets or sets the  "All" locale string that is displayed in the advanced dialog.
        /// </summary>
        public string FilterDialogAllLabel { get { return GetString( "filterDialogAllLabel" ); } set { SetString( "filterDialogAllLabel", value ); } }

        /// <summary>
        /// Gets or sets the "Any" locale string that is displayed in the advanced dialog.
        /// </summary>
        public string FilterDialogAnyLabel { get { return GetString( "filterDialogAnyLabel" ); } set { SetString( "filterDialogAnyLabel", value ); } }

        /// <summary>
        /// Gets or sets the "Cancel" locale string that is displayed in the advanced dialog.
        /// </summary>
        public string FilterDialogCancelLabel { get { return GetString( "filterDialogCancelLabel" ); } set { SetString( "filterDialogCancelLabel", value ); } }

        /// <summary>
        /// Gets or sets the "Advanced Filter" caption locale string that is displayed in the advanced dialog.
        /// </summary>
        public string FilterDialogCaptionLabel { get { return GetString( "filterDialogCaptionLabel" ); } set { SetString( "filterDialogCaptionLabel", value ); } }

        /// <summary>
        /// Gets or sets the "Clear All" locale string that is displayed in the advanced dialog.
        /// </summary>
        public string FilterDialogClearAllLabel { get { return GetString( "filterDialogClearAllLabel" ); } set { SetString( "filterDialogClearAllLabel", value ); } }

        /// <summary>
        /// Gets or sets the first condition locale string that is displayed in the advanced dialog.
        /// </summary>
        public string FilterDialogConditionLabel1 { get { return GetString( "filterDialogConditionLabel1" ); } set { SetString( "filterDialogConditionLabel1", value ); } }

        /// <summary>
        /// Gets or sets the second condition locale string that is displayed in the advanced dialog.
        /// </summary>
        public string FilterDialogConditionLabel2 { get { return GetString( "filterDialogConditionLabel2" ); } set { SetString( "filterDialogConditionLabel2", value ); } }

        /// <summary>
        /// Gets or sets the "Filter Syntax Error" message that is displayed in the advanced dialog.
        /// </summary>
        public string FilterDialogErrorLabel { get { return GetString( "filterDialogErrorLabel" ); } set { SetString( "filterDialogErrorLabel", value ); } }

        /// <summary>
        /// Gets or sets the "OK" button label that is displayed in the advanced dialog.
        /// </summary>
        public string FilterDialogOkLabel { get { return GetString( "filterDialogOkLabel" ); } set { SetString( "filterDialogOkLabel", value ); } }

        /// <summary>
        /// Gets or sets the "Filter" summary title. By default, this is "The records where {0} is {1}". The required parameter {0} is the name of the header.
        /// The required parameter {1} is the filter expression summary.
        /// </summary>
        public string FilterSummaryTitleLabel { get { return GetString( "filterSummaryTitleLabel" ); } set { SetString( "filterSummaryTitleLabel", value ); } }

        /// <summary>
        /// Gets or sets the "Greater Than" comparison locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public string GreaterThanLabel { get { return GetString( "greaterThanLabel" ); } set { SetString( "greaterThanLabel", value ); } }

        /// <summary>
        /// Gets or sets the "Greater Than Or Equal To" comparison locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public string GreaterThanOrEqualToLabel { get { return GetString( "greaterThanOrEqualToLabel" ); } set { SetString( "greaterThanOrEqualToLabel", value ); } }

        /// <summary>
        /// Gets or sets the "Last Month" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public string LastMonthLabel { get { return GetString( "lastMonthLabel" ); } set { SetString( "lastMonthLabel", value ); } }

        /// <summary>
        /// Gets or sets the "Last Year" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public string LastYearLabel { get { return GetString( "lastYearLabel" ); } set { SetString( "lastYearLabel", value ); } }

        /// <summary>
        /// Gets or sets the "Less Than" comparison locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public string LessThanLabel { get { return GetString( "lessThanLabel" ); } set { SetString( "lessThanLabel", value ); } }

        /// <summary>
        /// Gets or sets the "Less Than Or Equal To" comparison locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public string LessThanOrEqualToLabel { get { return GetString( "lessThanOrEqualToLabel" ); } set { SetString( "lessThanOrEqualToLabel", value ); } }

        /// <summary>
        /// Gets or sets the "Next Month" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public string NextMonthLabel { get { return GetString( "nextMonthLabel" ); } set { SetString( "nextMonthLabel", value ); } }

        /// <summary>
        /// Gets or sets the "Next Year" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public string NextYearLabel { get { return GetString( "nextYearLabel" ); } set { SetString( "nextYearLabel", value ); } }

        /// <summary>
        /// Gets or sets the "No Filter" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public string NoFilterLabel { get { return GetString( "noFilterLabel" ); } set { SetString( "noFilterLabel", value ); } }

        /// <summary>
        /// Gets or sets the "Not Empty" comparison locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public string NotEmptyLabel { get { return GetString( "notEmptyLabel" ); } set { SetString( "notEmptyLabel", value ); } }

        /// <summary>
        /// Gets or sets the "Not Null" comparison locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public string NotNullLabel { get { return GetString( "notNullLabel" ); } set { SetString( "notNullLabel", value ); } }

        /// <summary>
        /// Gets or sets the "Not On" comparison locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public string NotOnLabel { get { return GetString( "notOnLabel" ); } set { SetString( "notOnLabel", value ); } }

        /// <summary>
        /// Gets or sets the "Null" comparison locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public string NullLabel { get { return GetString( "nullLabel" ); } set { SetString( "nullLabel", value ); } }

        /// <summary>
        /// Gets or sets the "On" comparison locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public string OnLabel { get { return GetString( "onLabel" ); } set { SetString( "onLabel", value ); } }

        /// <summary>
        /// Gets or sets the "StartsWith" comparison locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public string StartsWithLabel { get { return GetString( "startsWithLabel" ); } set { SetString( "startsWithLabel", value ); } }

        /// <summary>
        /// Gets or sets the "This Month" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public string ThisMonthLabel { get { return GetString( "thisMonthLabel" ); } set { SetString( "thisMonthLabel", value ); } }

        /// <summary>
        /// Gets or sets the "This Year" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public string ThisYearLabel { get { return GetString( "thisYearLabel" ); } set { SetString( "thisYearLabel", value ); } }

        /// <summary>
        /// Gets or sets the "Today" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public string TodayLabel { get { return GetString( "todayLabel" ); } set { SetString( "todayLabel", value ); } }

        /// <summary>
        /// Gets or sets the "yesterday" locale string that is displayed in the filter drop down and the advanced dialog.
        /// </summary>
        public string YesterdayLabel { get { return GetString( "yesterdayLabel" ); } set { SetString( "yesterdayLabel", value ); } }

	}
}
