using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Infragistics.Web.Mvc.Framework;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Helper method for the <see cref="igCombo"/> widget.
	/// </summary>
	public class ComboWrapper : LocalizationBaseWrapper<ComboModel, ComboWrapper>
	{
		private HtmlHelper _helper;

		/// <summary>
		/// Creates new instance of the ComboWrapper class.
		/// </summary>
		/// <param name="helper">The HTML helper for current MVC app.</param>
		public ComboWrapper(HtmlHelper helper)
		{
			// The helper is kept both here, for Render, and on the model, so the model and the
			// renderer work from the same HtmlHelper.
			_helper = helper;
			this.Model = new ComboModel();
			this.Model.Helper = helper;
		}

		/// <summary>
		/// Used by serverside code to set data source.
		/// </summary>
		/// <param name="dataSource"></param>
		/// <returns></returns>
		public ComboWrapper DataSource(Object dataSource)
		{
			// Stores the object as given; nothing is read from it until DataBind or rendering.
			this.Model.DataSource = dataSource;
			return this;
		}

		/// <summary>
		/// Gets or sets a value that is shortcut for the igCombo.dataSourceUrl option.
		/// </summary>
		/// <param name="url"></param>
		/// <returns></returns>
		public ComboWrapper DataSourceUrl(string url)
		{
			this.Model.DataSourceUrl = url;
			return this;
		}

		/// <summary>
		/// Binds the widgets to the data source.
		/// </summary>
		/// <returns></returns>
		public ComboWrapper DataBind()
		{
			// Binding uses whatever DataSource holds at the time of the call, so set DataSource
			// first.
			this.Model.DataBind();
			return this;
		}

		/// <summary>
		/// Gets or sets the HTML attributes the Combo will be rendered with.
		/// </summary>
		/// <param name="htmlAttributes"></param>
		/// <returns></returns>
		public ComboWrapper HtmlAttributes(IDictionary<String, Object> htmlAttributes)
		{
			// Replaces the whole attribute dictionary rather than merging into it.
			this.Model.HtmlAttributes = htmlAttributes;
			return this;
		}

		/// <summary>
		/// Used to define client events for the igCombo.
		/// </summary>
		/// <param name="events"></param>
		/// <returns></returns>
		public ComboWrapper ClientEvents(Dictionary<String, String> events)
		{
			// Replaces the model's whole ClientEvents map with the given dictionary.
			this.Model.ClientEvents = events;
			return this;
		}

		/// <summary>
		/// Used to define client events for the igCombo.
		/// </summary>
		/// <param name="eventName"></param>
		/// <param name="jsFunction"></param>
		/// <returns></returns>
		public ComboWrapper AddClientEvent(string eventName, string jsFunction)
		{
			// Adds a single handler; jsFunction is client-side script text, not a C# delegate.
			this.Model.AddClientEvent(eventName, jsFunction);
			return this;
		}

		/// <summary>
		/// Gets or sets a shortcut for the igCombo.id option.
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public ComboWrapper ID(string id)
		{
			this.Model.ID = id;
			return this;
		}

		/// <summary>
		/// A shortcut for igCombo.width option.
		/// </summary>
		/// <param name="width"></param>
		/// <returns></returns>
		public ComboWrapper Width(string width)
		{
			this.Model.Width = width;
			return this;
		}

		/// <summary>
		/// A shortcut for igCombo.height option.
		/// </summary>
		/// <param name="height"></param>
		/// <returns></returns>
		public ComboWrapper Height(string height)
		{
			this.Model.Height = height;
			return this;
		}

		/// <summary>
		/// A shortcut for the igCombo.dataSourceType option.
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public ComboWrapper DataSourceType(string type)
		{
			this.Model.DataSourceType = type;
			return this;
		}

		/// <summary>
		/// A shortcut for the igCombo.responseTotalRecCountKey option.
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public ComboWrapper ResponseTotalRecCountKey(string key)
		{
			this.Model.ResponseTotalRecCountKey = key;
			return this;
		}

		/// <summary>
		/// A shortcut for the igCombo.responseDataKey option.
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public ComboWrapper ResponseDataKey(string key)
		{
			this.Model.ResponseDataKey = key;
			return this;
		}

		/// <summary>
		/// A shortcut for the igCombo.responseContentType option.
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public ComboWrapper ResponseContentType(string key)
		{
			this.Model.ResponseContentType = key;
			return this;
		}

		/// <summary>
		/// A shortcut for the igCombo.requestType option.
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public ComboWrapper RequestType(string key)
		{
			this.Model.RequestType = key;
			return this;
		}

		/// <summary>
		/// A shortcut for the igCombo.valueKey option.
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public ComboWrapper ValueKey(string key)
		{
			this.Model.ValueKey = key;
			return this;
		}

		/// <summary>
		/// A shortcut for the igCombo.textKey option.
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public ComboWrapper TextKey(string key)
		{
			this.Model.TextKey = key;
			return this;
		}

		/// <summary>
		/// A shortcut for the igCombo.itemTemplate option.
		/// </summary>
		/// <param name="template"></param>
		/// <returns></returns>
		public ComboWrapper ItemTemplate(string template)
		{
			this.Model.ItemTemplate = template;
			return this;
		}

		/// <summary>
		/// A shortcut for the igCombo.headerTemplate option.
		/// </summary>
		/// <param name="template"></param>
		/// <returns></returns>
		public ComboWrapper HeaderTemplate(string template)
		{
			this.Model.HeaderTemplate = template;
			return this;
		}

		/// <summary>
		/// A shortcut for the igCombo.footerTemplate option.
		/// </summary>
		/// <param name="template"></param>
		/// <returns></returns>
		public ComboWrapper FooterTemplate(string template)
		{
			this.Model.FooterTemplate = template;
			return this;
		}

		/// <summary>
		/// A shortcut for the igCombo.inputName option.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public ComboWrapper InputName(string name)
		{
			this.Model.InputName = name;
			return this;
		}

		/// <summary>
		/// A shortcut for the igCombo.format option.
		/// </summary>
		/// <param name="format"></param>
		/// <returns></returns>
		public ComboWrapper Format(string format)
		{
			this.Model.Format = format;
			return this;
		}

		/// <summary>
		/// A shortcut for the igCombo.filterExprUrlKey option.
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public ComboWrapper FilterExprUrlKey(string key)
		{
			this.Model.FilterExprUrlKey = key;
			return this;
		}

		/// <summary>
		/// Used to def a value of the igCombo.dropDownWidth option.
		/// </summary>
		/// <param name="width"></param>
		/// <returns></returns>
		public ComboWrapper DropDownWidth(string width)
		{
			// This string overload writes dropDownWidth by name through AddOption, while the int?
			// overload sets the typed DropDownWidth property; both target the same client option.
			this.Model.AddOption("dropDownWidth", width);
			return this;
		}

		/// <summary>
		/// Used to def a value of the igCombo.locale option.
		/// </summary>
		/// <param name="wrapperAction"></param>
		/// <returns></returns>
		public ComboWrapper Locale(Action<ComboLocaleOptionsWrapper> wrapperAction)
		{
			// A fresh wrapper is built on every call, so Model.Locale is replaced, not merged. A
			// null wrapperAction throws NullReferenceException here.
			ComboLocaleOptionsWrapper wrapper = new ComboLocaleOptionsWrapper();
			wrapperAction(wrapper);
			this.Model.Locale = wrapper.Locale;

			return this;
		}

		/// <summary>
		/// Sets whether the drop-down element is appended to body element (positioned and animated absolutely), or inside the editor element (positioned and animated
		/// normally).	 By default it is appended inside the editor element. Note: Not all containers are supported with this option, especially those that provide
		/// focus-management and tab-chaining - the code has a method of "is container supported" which checks a reasonably adequate number of selectors to do a
		/// good job of identifying basic containers like a jqWidget, a composite igWidget derivative, or even a simple div or td controlled by the reg system as
		/// editable, and within a form. But it will for example not work with a jqWidget inside of a composite igWidget, and it might not work within a third
		/// party container, that manages tabbing and focus losses completely independently of jqWidgets.
		/// </summary>
		/// <param name="enable"></param>
		/// <returns></returns>
		public ComboWrapper DropDownAttachedToBody(bool? enable)
		{
			// Null is passed through to the model, the same as the other bool? setters below.
			this.Model.DropDownAttachedToBody = enable;
			return this;
		}

		/// <summary>
		/// Used to def a value of the igCombo.virtualization option.
		/// </summary>
		/// <param name="enable"></param>
		/// <returns></returns>
		public ComboWrapper Virtualization(bool? enable)
		{
			this.Model.Virtualization = enable;
			return this;
		}

		/// <summary>
		/// Used to def a value of the igCombo.caseSensitive option.
		/// </summary>
		/// <param name="enable"></param>
		/// <returns></returns>
		public ComboWrapper CaseSensitive(bool? enable)
		{
			this.Model.CaseSensitive = enable;
			return this;
		}

		/// <summary>
		/// Used to define a value of the igCombo.autoSelectFirstMatch option.
		/// </summary>
		/// <param name="enable"></param>
		/// <returns></returns>
		public ComboWrapper AutoSelectFirstMatch(bool? enable)
		{
			this.Model.AutoSelectFirstMatch = enable;
			return this;
		}

		/// <summary>
		/// Used to define a value of the igCombo.closeDropDownOnBlur option.
		/// </summary>
		/// <param name="enable"></param>
		/// <returns></returns>
		public ComboWrapper CloseDropDownOnBlur(bool? enable)
		{
			this.Model.CloseDropDownOnBlur = enable;
			return this;
		}

		/// <summary>
		/// Used to define a value of the igCombo.dropDownOnFocus option.
		/// </summary>
		/// <param name="enable"></param>
		/// <returns></returns>
		public ComboWrapper DropDownOnFocus(bool? enable)
		{
			this.Model.DropDownOnFocus = enable;
			return this;
		}

		/// <summary>
		/// Used to define a value of the igCombo.closeDropDownOnSelect option.
		/// </summary>
		/// <param name="enable"></param>
		/// <returns></returns>
		public ComboWrapper CloseDropDownOnSelect(bool? enable)
		{
			this.Model.CloseDropDownOnSelect = enable;
			return this;
		}

		/// <summary>
		/// Used to define a value of the igCombo.selectItemBySpaceKey option.
		/// </summary>
		/// <param name="enable"></param>
		/// <returns></returns>
		public ComboWrapper SelectItemBySpaceKey(bool? enable)
		{
			this.Model.SelectItemBySpaceKey = enable;
			return this;
		}

		/// <summary>
		/// Used to define a value of the igCombo.compactData option.
		/// </summary>
		/// <param name="compact"></param>
		/// <returns></returns>
		public ComboWrapper CompactData(bool? compact)
		{
			this.Model.CompactData = compact;
			return this;
		}

		/// <summary>
		/// Used to define a value of the igCombo.preventSubmitOnEnter option.
		/// </summary>
		/// <param name="prevent"></param>
		/// <returns></returns>
		public ComboWrapper PreventSubmitOnEnter(bool? prevent)
		{
			this.Model.PreventSubmitOnEnter = prevent;
			return this;
		}

		/// <summary>
		/// Used to define a value of the igCombo.suppressKeyboard option.
		/// </summary>
		/// <param name="enable"></param>
		/// <returns></returns>
		public ComboWrapper SuppressKeyboard(bool? enable)
		{
			this.Model.SuppressKeyboard = enable;
			return this;
		}

		/// <summary>
		/// Gets or sets a value indicating whether the clear button will be displayed.
		/// </summary>
		/// <param name="enableClearButton">bool?</param>
		/// <returns></returns>
		public ComboWrapper EnableClearButton(bool? enableClearButton)
		{
			Model.EnableClearButton = enableClearButton;
			return this;
		}

		/// <summary>
		/// Used to define a value of the igCombo.disabled option.
		/// </summary>
		/// <param name="disabled"></param>
		/// <returns></returns>
		public ComboWrapper Disabled(bool? disabled)
		{
			this.Model.Disabled = disabled;
			return this;
		}

		/// <summary>
		/// Used to define a value of the igCombo.autoComplete option.
		/// </summary>
		/// <param name="autoComplete"></param>
		/// <returns></returns>
		public ComboWrapper AutoComplete(bool? autoComplete)
		{
			this.Model.AutoComplete = autoComplete;
			return this;
		}

		/// <summary>
		/// Used to define a value of the igCombo.allowCustomValue option.
		/// </summary>
		/// <param name="allowCustomValue"></param>
		/// <returns></returns>
		public ComboWrapper AllowCustomValue(bool? allowCustomValue)
		{
			this.Model.AllowCustomValue = allowCustomValue;
			return this;
		}

		/// <summary>
		/// Used to define a value of the igCombo.dropDownWidth option.
		/// </summary>
		/// <param name="width"></param>
		/// <returns></returns>
		public ComboWrapper DropDownWidth(int? width)
		{
			this.Model.DropDownWidth = width;
			return this;
		}

		/// <summary>
		/// Used to define a value of the igCombo.animationShowDuration option.
		/// </summary>
		/// <param name="duration"></param>
		/// <returns></returns>
		public ComboWrapper AnimationShowDuration(int? duration)
		{
			this.Model.AnimationShowDuration = duration;
			return this;
		}

		/// <summary>
		/// Used to define a value of the igCombo.animationHideDuration option.
		/// </summary>
		/// <param name="duration"></param>
		/// <returns></returns>
		public ComboWrapper AnimationHideDuration(int? duration)
		{
			this.Model.AnimationHideDuration = duration;
			return this;
		}

		/// <summary>
		/// Used to define a value of the igCombo.visibleItemsCount option.
		/// </summary>
		/// <param name="count"></param>
		/// <returns></returns>
		public ComboWrapper VisibleItemsCount(int? count)
		{
			this.Model.VisibleItemsCount = count;
			return this;
		}

		/// <summary>
		/// Used to define a value of the igCombo.delayFilteringOnKeyUp option.
		/// </summary>
		/// <param name="delay"></param>
		/// <returns></returns>
		public ComboWrapper DelayFilteringOnKeyUp(int? delay)
		{
			this.Model.DelayFilteringOnKeyUp = delay;
			return this;
		}

		/// <summary>
		/// Used to define a value of the igCombo.tabIndex option.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public ComboWrapper TabIndex(int? index)
		{
			this.Model.TabIndex = index;
			return this;
		}

		/// <summary>
		/// Used to define a value of the igCombo.responseDataType option.
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public ComboWrapper ResponseDataType(ComboResponseDataType? type)
		{
			this.Model.ResponseDataType = type;
			return this;
		}

		/// <summary>
		/// Used to define a value of the igCombo.filteringType option.
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public ComboWrapper FilteringType(ComboFilteringType? type)
		{
			this.Model.FilteringType = type;
			return this;
		}

		/// <summary>
		/// Used to define a value of the igCombo.filteringCondition option.
		/// </summary>
		/// <param name="condition"></param>
		/// <returns></returns>
		public ComboWrapper FilteringCondition(ComboFilteringCondition? condition)
		{
			this.Model.FilteringCondition = condition;
			return this;
		}

		/// <summary>
		/// Used to define a value of the igCombo.filteringLogic option.
		/// </summary>
		/// <param name="logic"></param>
		/// <returns></returns>
		public ComboWrapper FilteringLogic(ComboFilteringLogic? logic)
		{
			this.Model.FilteringLogic = logic;
			return this;
		}

		/// <summary>
		/// Used to define a value of the igCombo.mode option.
		/// </summary>
		/// <param name="mode"></param>
		/// <returns></returns>
		public ComboWrapper Mode(ComboMode? mode)
		{
			this.Model.Mode = mode;
			return this;
		}

		/// <summary>
		/// Used to define a value of the igCombo.highlightMatchesMode option.
		/// </summary>
		/// <param name="mode"></param>
		/// <returns></returns>
		public ComboWrapper HighlightMatchesMode(ComboHighlightMatchesMode? mode)
		{
			this.Model.HighlightMatchesMode = mode;
			return this;
		}

		/// <summary>
		/// Used to define a value of the igCombo.dropDownOrientation option.
		/// </summary>
		/// <param name="orientation"></param>
		/// <returns></returns>
		public ComboWrapper DropDownOrientation(ComboDropDownOrientation? orientation)
		{
			this.Model.DropDownOrientation = orientation;
			return this;
		}

		/// <summary>
		/// Used to define a value of the igCombo.validatorOptions option.
		/// </summary>
		/// <param name="wrapperAction"></param>
		/// <returns></returns>
		public ComboWrapper ValidatorOptions(Action<EditorValidatorOptionsWrapper> wrapperAction)
		{
			// A null action clears the validator options instead of leaving them unchanged.
			if (wrapperAction == null)
			{
				this.Model.ValidatorOptions = null;
			}
			else
			{
				// The wrapper is handed the model's current ValidatorOptions, so repeated calls
				// edit the same settings object rather than starting over.
				var wrapper = new EditorValidatorOptionsWrapper(this.Model.ValidatorOptions);
				wrapperAction(wrapper);
			}

			return this;
		}

		/// <summary>
		/// Used to define settings of the igCombo.loadOnDemandSettings option.
		/// </summary>
		/// <param name="wrapperAction"></param>
		/// <returns></returns>
		public ComboWrapper LoadOnDemandSettings(Action<ComboLoadOnDemandSettingsWrapper> wrapperAction)
		{
			// A null action clears load-on-demand settings.
			if (wrapperAction == null)
			{
				this.Model.LoadOnDemandSettings = null;
			}
			else
			{
				// Built over the existing LoadOnDemandSettings, so successive calls accumulate
				// changes.
				var wrapper = new ComboLoadOnDemandSettingsWrapper(this.Model.LoadOnDemandSettings);
				wrapperAction(wrapper);
			}

			return this;
		}

		/// <summary>
		/// Used to define settings of the igCombo.multiSelectionSettings option.
		/// </summary>
		/// <param name="wrapperAction"></param>
		/// <returns></returns>
		public ComboWrapper MultiSelectionSettings(Action<ComboMultiSelectionSettingsWrapper> wrapperAction)
		{
			// A null action clears multi-selection settings.
			if (wrapperAction == null)
			{
				this.Model.MultiSelectionSettings = null;
			}
			else
			{
				// Built over the existing MultiSelectionSettings, so successive calls accumulate
				// changes.
				var wrapper = new ComboMultiSelectionSettingsWrapper(this.Model.MultiSelectionSettings);
				wrapperAction(wrapper);
			}

			return this;
		}

		/// <summary>
		/// Used to define settings of the igCombo.grouping option.
		/// </summary>
		/// <param name="wrapperAction"></param>
		/// <returns></returns>
		public ComboWrapper Grouping(Action<ComboGroupingWrapper> wrapperAction)
		{
			// A null action clears grouping settings.
			if (wrapperAction == null)
			{
				this.Model.Grouping = null;
			}
			else
			{
				// Built over the existing Grouping settings, so successive calls accumulate
				// changes.
				var wrapper = new ComboGroupingWrapper(this.Model.Grouping);
				wrapperAction(wrapper);
			}

			return this;
		}

		/// <summary>
		/// Used to def a value of the igCombo.multiSelectionSettings option.
		/// </summary>
		/// <param name="builder"></param>
		/// <returns></returns>
		public ComboWrapper MultiSelectionSettings(Action<ComboMultiSelectionSettingsBuilder> builder)
		{
			// Unlike the wrapper overload above, this builder starts empty, and its Settings
			// replace whatever multi-selection settings were set before.
			ComboMultiSelectionSettingsBuilder item = new ComboMultiSelectionSettingsBuilder();
			builder(item);
			Model.MultiSelectionSettings = item.Settings;
			return this;
		}

		/// <summary>
		/// Used to def a value of the igCombo.initialSelectedItems option.
		/// </summary>
		/// <param name="list"></param>
		/// <returns></returns>
		public ComboWrapper ComboInitialSelectedItems(Action<ComboInitialSelectedItemsSettingsBuilder<ComboInitialSelectedItemsSettings>> list)
		{
			// Each call replaces InitialSelectedItemsSettings with what the builder collected, so
			// an earlier call's items are dropped.
			var item = new ComboInitialSelectedItemsSettingsBuilder<ComboInitialSelectedItemsSettings>();
			list(item);
			this.Model.InitialSelectedItemsSettings = item.Settings;
			return this;
		}

		/// <summary>
		/// A shortcut for the igCombo.selectedIndexes option.
		/// </summary>
		/// <param name="indexes"></param>
		/// <returns></returns>
		public ComboWrapper SelectedIndexes(int[] indexes)
		{
			// Sets selection by position. SelectedValues below sets selection by value.
			this.Model.SelectedIndexes = indexes;
			return this;
		}

		/// <summary>
		/// A shortcut for the igCombo.selectedValues option.
		/// </summary>
		/// <param name="values"></param>
		/// <returns></returns>
		public ComboWrapper SelectedValues(IEnumerable values)
		{
			this.Model.SelectedValues = values;
			return this;
		}

		/// <summary>
		/// Renders output.
		/// </summary>
		/// <returns></returns>
		public MvcHtmlString Render()
		{
			// The renderer is always called with false here; this wrapper has no way to ask for
			// the existing-element mode.
			return MvcHtmlString.Create(new ComboRenderer(_helper, Model).Render(false));
		}
	}
}
