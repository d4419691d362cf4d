/*
 * Builds a scheduler through chained calls in a view. The constructor creates an empty
 * SchedulerModel, each method sets one part of it and returns the same wrapper, and Render passes
 * the model to SchedulerRenderer and returns the markup as an MvcHtmlString. The settings methods
 * take callbacks that receive a wrapper around one of the model's view settings objects or its
 * views list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Infragistics.Web.Mvc;
using Infragistics.Web.Mvc.Scheduler;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
	public class SchedulerWrapper
	{
		/// <summary>
		/// Used only by Render, which passes it to the renderer so it can generate an ID when none
		/// was set.
		/// </summary>
		private HtmlHelper _helper;

		public SchedulerModel Model
		{
			get;
			set;
		}
		public SchedulerWrapper(HtmlHelper helper)
		{
			this._helper = helper;
			this.Model = new SchedulerModel();
		}
		public SchedulerWrapper DataSource(object dataSource)
		{
			this.Model.DataSource = dataSource;
			return this;
		}

		public SchedulerWrapper Resources(object resources)
		{
			this.Model.Resources = resources;
			return this;
		}

		public SchedulerWrapper HtmlAttributes(IDictionary<string, object> htmlAttributes)
		{
			this.Model.HtmlAttributes = htmlAttributes;
			return this;
		}

		public SchedulerWrapper ClientEvents(Dictionary<string, string> events)
		{
			this.Model.ClientEvents = events;
			return this;
		}
		public SchedulerWrapper AddClientEvent(string eventName, string jsFunction)
		{
			this.Model.AddClientEvent(eventName, jsFunction);
			return this;
		}
		public SchedulerWrapper ID(string id)
		{
			this.Model.ID = id;
			return this;
		}
		public SchedulerWrapper Width(string width)
		{
			this.Model.Width = width;
			return this;
		}
		public SchedulerWrapper Height(string height)
		{
			this.Model.Height = height;
			return this;
		}
		
		/// <summary>
		/// The callback edits the settings object returned by the model's getter, and the wrapper
		/// is discarded afterwards. A null callback throws a NullReferenceException at Invoke.
		/// </summary>
		public SchedulerWrapper AgendaViewSettings(Action<SchedulerAgendaViewSettingsWrapper> AgendaViewActionWrapper)
		{
			SchedulerAgendaViewSettingsWrapper wrapper = new SchedulerAgendaViewSettingsWrapper(this.Model.AgendaViewSettings);
			AgendaViewActionWrapper.Invoke(wrapper);
			return this;
		}
		
		public SchedulerWrapper MonthViewSettings(Action<SchedulerMonthViewSettingsWrapper> monthViewActionWrapper)
		{
			SchedulerMonthViewSettingsWrapper wrapper = new SchedulerMonthViewSettingsWrapper(this.Model.MonthViewSettings);
			monthViewActionWrapper.Invoke(wrapper);
			return this;
		}
		
		public SchedulerWrapper WeekViewSettings(Action<SchedulerWeekViewSettingsWrapper> weekViewActionWrapper)
		{
			SchedulerWeekViewSettingsWrapper wrapper = new SchedulerWeekViewSettingsWrapper(this.Model.WeekViewSettings);
			weekViewActionWrapper.Invoke(wrapper);
			return this;
		}
		
		public SchedulerWrapper DayViewSettings(Action<SchedulerDayViewSettingsWrapper> dayViewActionWrapper)
		{
			SchedulerDayViewSettingsWrapper wrapper = new SchedulerDayViewSettingsWrapper(this.Model.DayViewSettings);
			dayViewActionWrapper.Invoke(wrapper);
			return this;
		}
		/// <summary>
		/// Follows the same pattern as the view settings methods, but for the views list read from
		/// the model.
		/// </summary>
		public SchedulerWrapper Views(Action<SchedulerViewModeSettingsWrapper> viewModeActionWrapper)
		{
			SchedulerViewModeSettingsWrapper wrapper = new SchedulerViewModeSettingsWrapper(this.Model.Views);
			viewModeActionWrapper.Invoke(wrapper);
			return this;
		}

		public SchedulerWrapper AppointmentDialogSupress(bool? enable)
		{
			this.Model.AppointmentDialogSuppress = enable;
			return this;
		}

		public SchedulerWrapper EnableTodayButton(bool? enable)
		{
			this.Model.EnableTodayButton = enable;
			return this;
		}

		/// <summary>
		/// Always passes false, so the output always includes the container div. Each call builds a
		/// new renderer over the same model.
		/// </summary>
		public MvcHtmlString Render()
		{
			SchedulerRenderer r = new SchedulerRenderer(this._helper, this.Model);
			return MvcHtmlString.Create(r.Render(false));
		}
	}
}
