/*
 * Fills a ColumnFilteringLabels instance through chained calls. Each method copies its argument
 * into the matching label property and returns the same builder, so calls can be chained. The
 * builder creates one labels object when it is constructed and never replaces it, so every call on
 * a given builder writes into that single object. Labels hands out that object itself, so the
 * caller can read the result after the chain or at any point during it.
 */
namespace Infragistics.Web.Mvc.Grid.Filtering
{
    /// <summary>
    /// The order of calls matters only when the same method is called more than once. Each call
    /// assigns again, so the property receives the last argument passed.
    /// </summary>
    public class ColumnFilteringLabelsBuilder<T>
    {
        /// <summary>
        /// Starts as a fresh ColumnFilteringLabels with nothing set. Any label never passed to a
        /// builder method stays whatever the model reports for an unset key.
        /// </summary>
        private ColumnFilteringLabels settings = new ColumnFilteringLabels();
        /// <summary>
        /// Returns the reference, not a copy. Later builder calls show up in an object already
        /// obtained here, and changes made directly on that object are visible through this builder
        /// too.
        /// </summary>
        public ColumnFilteringLabels Labels { get { return this.settings; } }

        /// <summary>
        /// Each method passes its argument on unchanged, including null or empty strings. No check
        /// is made here, so any handling of such values is left to the property setter.
        /// </summary>
        public ColumnFilteringLabelsBuilder<T> AdvancedButtonLabel(string advancedButtonLabel)
        {
            this.settings.AdvancedButtonLabel = advancedButtonLabel;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> After(string after)
        {
            this.settings.After = after;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> Before(string before)
        {
            this.settings.Before = before;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> Clear(string clear)
        {
            this.settings.Clear = clear;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> Contains(string contains)
        {
            this.settings.Contains = contains;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> DoesNotContain(string doesNotContain)
        {
            this.settings.DoesNotContain = doesNotContain;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> DoesNotEqual(string doesNotEqual)
        {
            this.settings.DoesNotEqual = doesNotEqual;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> Empty(string empty)
        {
            this.settings.Empty = empty;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> EndsWith(string endsWith)
        {
            this.settings.EndsWith = endsWith;
            return this;
        }

        /// <summary>
        /// For a string argument, C# overload resolution picks this method over the inherited
        /// Equals(object). So builder.Equals("x") sets the label and returns the builder instead of
        /// comparing, while an argument typed as object still reaches the inherited comparison.
        /// </summary>
        public ColumnFilteringLabelsBuilder<T> Equals(string equals)
        {
            this.settings.Equals = equals;
            return this;
        }

        /// <summary>
        /// Despite its parameter name, this writes the False property (key "false"), not
        /// FalseLabel. The next method sets FalseLabel.
        /// </summary>
        public ColumnFilteringLabelsBuilder<T> False(string falseLabel)
        {
            this.settings.False = falseLabel;
            return this;
        }

        /// <summary>
        /// Sets FalseLabel only, so a chain that wants both texts must call False and FalseLabel
        /// separately.
        /// </summary>
        public ColumnFilteringLabelsBuilder<T> FalseLabel(string falseLabel)
        {
            this.settings.FalseLabel = falseLabel;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> FilterDialogAddLabel(string filterDialogAddLabel)
        {
            this.settings.FilterDialogAddLabel = filterDialogAddLabel;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> FilterDialogAllLabel(string filterDialogAllLabel)
        {
            this.settings.FilterDialogAllLabel = filterDialogAllLabel;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> FilterDialogAnyLabel(string filterDialogAnyLabel)
        {
            this.settings.FilterDialogAnyLabel = filterDialogAnyLabel;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> FilterDialogCancelLabel(string filterDialogCancelLabel)
        {
            this.settings.FilterDialogCancelLabel = filterDialogCancelLabel;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> FilterDialogCaptionLabel(string filterDialogCaptionLabel)
        {
            this.settings.FilterDialogCaptionLabel = filterDialogCaptionLabel;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> FilterDialogClearAllLabel(string filterDialogClearAllLabel)
        {
            this.settings.FilterDialogClearAllLabel = filterDialogClearAllLabel;
            return this;
        }

        /// <summary>
        /// The two condition-label methods set separate properties, so calling only one leaves the
        /// other unset.
        /// </summary>
        public ColumnFilteringLabelsBuilder<T> FilterDialogConditionLabel1(string filterDialogConditionLabel1)
        {
            this.settings.FilterDialogConditionLabel1 = filterDialogConditionLabel1;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> FilterDialogConditionLabel2(string filterDialogConditionLabel2)
        {
            this.settings.FilterDialogConditionLabel2 = filterDialogConditionLabel2;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> FilterDialogErrorLabel(string filterDialogErrorLabel)
        {
            this.settings.FilterDialogErrorLabel = filterDialogErrorLabel;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> FilterDialogOkLabel(string filterDialogOkLabel)
        {
            this.settings.FilterDialogOkLabel = filterDialogOkLabel;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> FilterSummaryTitleLabel(string filterSummaryTitleLabel)
        {
            this.settings.FilterSummaryTitleLabel = filterSummaryTitleLabel;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> GreaterThan(string greaterThan)
        {
            this.settings.GreaterThan = greaterThan;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> GreaterThanOrEqualTo(string greaterThanOrEqualTo)
        {
            this.settings.GreaterThanOrEqualTo = greaterThanOrEqualTo;
            return this;
        }

        /// <summary>
        /// This method and the other date-range methods below each set only their own property.
        /// None sets another as a side effect.
        /// </summary>
        public ColumnFilteringLabelsBuilder<T> LastMonth(string lastMonth)
        {
            this.settings.LastMonth = lastMonth;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> LastYear(string lastYear)
        {
            this.settings.LastYear = lastYear;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> LessThan(string lessThan)
        {
            this.settings.LessThan = lessThan;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> LessThanOrEqualTo(string lessThanOrEqualTo)
        {
            this.settings.LessThanOrEqualTo = lessThanOrEqualTo;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> NextMonth(string nextMonth)
        {
            this.settings.NextMonth = nextMonth;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> NextYear(string nextYear)
        {
            this.settings.NextYear = nextYear;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> NoFilter(string noFilter)
        {
            this.settings.NoFilter = noFilter;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> NotEmpty(string notEmpty)
        {
            this.settings.NotEmpty = notEmpty;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> NotNull(string notNull)
        {
            this.settings.NotNull = notNull;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> NotOn(string notOn)
        {
            this.settings.NotOn = notOn;
            return this;
        }

        /// <summary>
        /// NullLabel and NotNull set unrelated properties, so setting one never fills in the other.
        /// </summary>
        public ColumnFilteringLabelsBuilder<T> NullLabel(string nullLabel)
        {
            this.settings.NullLabel = nullLabel;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> On(string on)
        {
            this.settings.On = on;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> ThisMonth(string thisMonth)
        {
            this.settings.ThisMonth = thisMonth;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> ThisYear(string thisYear)
        {
            this.settings.ThisYear = thisYear;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> Today(string today)
        {
            this.settings.Today = today;
            return this;
        }

        /// <summary>
        /// As with False, the parameter is named trueLabel but the value goes to True. Use
        /// TrueLabel for the "trueLabel" key.
        /// </summary>
        public ColumnFilteringLabelsBuilder<T> True(string trueLabel)
        {
            this.settings.True = trueLabel;
            return this;
        }

        public ColumnFilteringLabelsBuilder<T> TrueLabel(string trueLabel)
        {
            this.settings.TrueLabel = trueLabel;
            return this;
        }

        /// <summary>
        /// Returns the builder like every other method, not the labels object, so the finished
        /// result is read through Labels.
        /// </summary>
        public ColumnFilteringLabelsBuilder<T> Yesterday(string yesterday)
        {
            this.settings.Yesterday = yesterday;
            return this;
        }
    }
}
