using System;
using System.Web.UI;
using System.ComponentModel;
using WEB_SCH = Infragistics.WebUI.WebSchedule;
using WEBSCH_DP = Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.Data
{
    /// <summary>
    /// Represents the data items that are bound and a set of mappings that match those items to <see cref="Infragistics.WebUI.WebSchedule.Activity"/> object properties.
    /// 
    /// </summary>
	public class ActivityBinding : ScheduleDataBinding
    {
        /// <summary>
        /// The fallback returned by DataKeyMember when no column name has been stored, and the
        /// value ShouldSerializeDataKeyMember compares against; it must match the DefaultValue
        /// attribute on DataKeyMember or the designer and the markup writer disagree about what
        /// counts as unchanged.
        /// </summary>
        private const string DEFAULT_DATAKEY = "ActivityID";

        /// <summary>
        /// Keys under which each column name is stored by GetValue and SetValue. Apart from
        /// DataKeyId, each key also doubles as the default column name, so renaming a constant
        /// changes both the storage key and the column the binding expects by default.
        /// </summary>
        private const string DataKeyId = "DataKey";
        private const string StartDateTimeUtcId = "StartDateTimeUtc";
        private const string DurationId = "Duration";
        private const string AllDayEventId = "AllDayEvent";
        private const string EnableReminderId = "EnableReminder";
        private const string ReminderIntervalId = "ReminderInterval";
        private const string ShowTimeAsId = "ShowTimeAs";
        private const string ImportanceId = "Importance";
        private const string ReminderEnabledId = "ReminderEnabled";
        private const string StatusId = "Status";
        /// <summary>
        /// The key and default column is "ResourceID", which is also the default data key of
        /// ResourceBinding, so an activity row and a resource row can be joined on a column of the
        /// same name without any mapping being set.
        /// </summary>
        private const string ResourceKeyId = "ResourceID";
        private const string RecurrencePatternId = "RecurrencePattern";
        private const string RecurrenceKeyId = "RecurrenceID";
        private const string VarianceKeyId = "VarianceID";
        /// <summary>
        /// Internal rather than private so other code in this assembly can refer to the same key
        /// and default column name for the variance's original start.
        /// </summary>
        internal const string OriginalStartDateTimeUtcId = "OriginalStartDateTimeUtc";

        #region Ctor

        // called by the framework
        protected ActivityBinding() { }
        #endregion //Ctor

        #region Methods

        #region CreateInstance

        /// <summary>
        /// Creates an instance of object to which the bind instance binds.
        /// </summary>
        /// <returns>The underlying <see cref="WEB_SCH.Activity"/> newly created.</returns>
        protected internal override object CreateInstance() { return new WEB_SCH.Activity(base.WebScheduleInfo); }
        #endregion //CreateInstance

        #region SetDataKeyProperty

        /// <summary>
        /// Allows setting of the data key property via the "strong" WebDataObject type
        /// </summary>
        /// <param name="instance">The object that is to be created from the provided row information.</param>
        /// <param name="keyValue">The new values for the Key member.</param>
        protected internal override void SetDataKeyProperty(object instance, object[] keyValue)
        {
            // A safe cast is used so an instance of an unexpected type is ignored instead of
            // throwing.
            WEB_SCH.Activity activity = instance as WEB_SCH.Activity;

            // Only the first element of keyValue is used; the key is treated as a single column
            // and keyValue must hold at least one element or indexing throws.
            if (activity != null)
                activity.DataKey = keyValue[0];
        } 
        #endregion //SetDataKeyProperty

        #endregion //Methods

        #region Properties

        #region DataKeyMember

        /// <summary>
        /// Represents the DataKey property in the Activity object.
        /// </summary>
        [DefaultValue(ActivityBinding.DEFAULT_DATAKEY)]
        [LocalizedCategory("LC_Data")]
        [NotifyParentProperty(true)]
        [WebScheduleDataBinding(typeof(WEBSCH_DP.WebDataObject), "Key", typeof(int))]
        [LocalizedDescription("LD_DataBinding_P_DataKeyMember")]
        public override string DataKeyMember
        {
            // The stored value is cast to string; with nothing stored, DEFAULT_DATAKEY is
            // returned.
            get { return (string)this.GetValue(DataKeyId, DEFAULT_DATAKEY); }
            set { this.SetValue(DataKeyId, value); }
        }

        /// <summary>
        /// Returns a value indicating whether the member value has been changed since it was created.
        /// </summary>
        /// <returns>True if DataKeyMember has been changed since it was created; otherwise, false.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override bool ShouldSerializeDataKeyMember()
        {
            // An ordinal, case-sensitive comparison, so "activityid" counts as changed and is
            // written to markup. A null member compares as less than the default and is also
            // written.
            return string.Compare(this.DataKeyMember, ActivityBinding.DEFAULT_DATAKEY) != 0;
        }

        /// <summary>
        /// Resets the property to its original value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void ResetDataKeyMember()
        {
            // Assigning the default stores it explicitly; ShouldSerializeDataKeyMember then
            // reports false because it compares values, not whether anything was stored.
            this.DataKeyMember = DEFAULT_DATAKEY;
        }

        #endregion //DataKeyMember

        #region ResourceKeyMember

        /// <summary>
        /// Gets or sets the name of the column in the ADO.NET data structure that is mapped to the <see cref="WEB_SCH.Appointment.ResourceKey"/> property of the <see cref="Infragistics.WebUI.WebSchedule.Activity"/> object bound.
        /// 
        /// </summary>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_DataBinding_P_ResourceKeyMember")]
        [NotifyParentProperty(true)]
        [WebScheduleDataBinding(typeof(WEB_SCH.Appointment), "ResourceKey", typeof(int))]
        [DefaultValue(ResourceKeyId)]
        public string ResourceKeyMember
        {
            // The key and the default column name are the same string, so an unset mapping reads
            // as "ResourceID".
            get { return (string)this.GetValue(ResourceKeyId, ResourceKeyId); }
            set { this.SetValue(ResourceKeyId, value); }
        }

        /// <summary>
        /// Gets or sets the name of the column in the Activities table that stores the recurrence pattern of the database record.
        /// 
        /// </summary>
        [NotifyParentProperty(true)]
        [DefaultValue(RecurrencePatternId)]
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_DataBinding_P_RecurrencePatternMember")]
        [WebScheduleDataBinding(typeof(WEB_SCH.Appointment), "RecurrencePattern", typeof(string))]
        public string RecurrencePatternMember
        {
            get { return (string)this.GetValue(RecurrencePatternId, RecurrencePatternId); }
            set { this.SetValue(RecurrencePatternId, value); }
        }

        /// <summary>
        /// Returns a value indicating whether the member value has been changed since it was created.
        /// 
        /// </summary>
        /// <returns>
        /// True if ResourceKeyMember has been changed since it was created; otherwise, false.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeResourceKeyMember()
        {
            // string.Compare tolerates a null member here, unlike the Equals calls used by the
            // other ShouldSerialize methods.
            return string.Compare(this.ResourceKeyMember, ResourceKeyId) != 0;
        }

        /// <summary>
        /// Returns a value indicating whether the member value has been changed since it was created.
        /// 
        /// </summary>
        /// <returns>
        /// True if RecurrencePatternMember has been changed since it was created; otherwise, false.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeRecurrencePatternMember()
        {
            return string.Compare(this.RecurrencePatternMember, RecurrencePatternId) != 0;
        }

        #endregion //ResourceKeyMember

        #region StartDateTimeMember

        /// <summary>
        /// Gets or sets the name of the column in the ADO.NET data structure that is mapped to the <see cref="P:Infragistics.WebUI.WebSchedule.Activity.StartDateTimeUtc"/> property of the <see cref="Infragistics.WebUI.WebSchedule.Activity"/> object bound.
        /// 
        /// </summary>
        /// <value>The name of the column in the database that stores the start date and time for the activity.</value>
        [NotifyParentProperty(true)]
        [DefaultValue(StartDateTimeUtcId)]
        [WebScheduleDataBinding(typeof(WEB_SCH.Appointment), "StartDateTimeUtc", typeof(DateTime))]
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_AppointmentsDataBinding_P_StartDateTimeMember")]
        public virtual string StartDateTimeUtcMember
        {
            get { return this.GetValue(StartDateTimeUtcId, StartDateTimeUtcId); }
            set { this.SetValue(StartDateTimeUtcId, value); }
        }

        /// <summary>
        /// Returns a value indicating whether the member value has been changed since it was created.
        /// 
        /// </summary>
        /// <returns>
        /// True if StartDateTimeMember has been changed since it was created; otherwise, false.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeStartDateTimeUtcMember()
        {
            // Calling Equals on the member throws if it is null, so this relies on GetValue
            // returning the default when nothing usable is stored.
            return !this.StartDateTimeUtcMember.Equals(StartDateTimeUtcId);
        }

        #endregion //StartDateTimeMember

        #region DurationMember

        /// <summary>
        /// Gets or sets the name of the column in the ADO.NET data structure that is mapped to the Duration property of the Activity object bound.
        /// 
        /// </summary>
        [LocalizedDescription("LD_AppointmentsDataBinding_P_DurationMember")]
        [WebScheduleDataBinding(typeof(WEB_SCH.Appointment), "Duration", typeof(int))]
        [LocalizedCategory("LC_Data")]
        [DefaultValue(DurationId)]
        [NotifyParentProperty(true)]
        public virtual string DurationMember
        {
            get { return (string)this.GetValue(DurationId, DurationId); }
            set { this.SetValue(DurationId, value); }
        }

        /// <summary>
        /// Returns a value indicating whether the member value has been changed since it was created.
        /// 
        /// </summary>
        /// <returns>
        /// True if DurationMember has been changed since it was created; otherwise, false.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeDurationMember()
        {
            return !this.DurationMember.Equals(DurationId);
        }

        #endregion //DurationMember

        #region AllDayEventMember

        /// <summary>
        /// Gets or sets the name of the column in the ADO.NET data structure that is mapped to the <see cref="P:Infragistics.WebUI.WebSchedule.Appointment.AllDayEvent"/> property of the <see cref="Infragistics.WebUI.WebSchedule.Activity"/> object bound.
        /// 
        /// </summary>
        [DefaultValue(AllDayEventId)]
        [LocalizedCategory("LC_Data")]
        [WebScheduleDataBinding(typeof(WEB_SCH.Appointment), "AllDayEvent", typeof(bool))]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_AppointmentsDataBinding_P_AllDayEventMember")]
        public virtual string AllDayEventMember
        {
            get { return this.GetValue(AllDayEventId, AllDayEventId); }
            set { this.SetValue(AllDayEventId, value); }
        }

        /// <summary>
        /// Returns a value indicating whether the member value has been changed since it was created.
        /// 
        /// </summary>
        /// <returns>
        /// True if AllDayEventMember has been changed since it was created; otherwise, false.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeAllDayEventMember()
        {
            return !this.AllDayEventMember.Equals(AllDayEventId);
        }

        #endregion //AllDayEventMember

        #region EnableReminder

        /// <summary>
        /// Gets or sets the name of the column in the ADO.NET data structure that is mapped to the <see cref="P:Infragistics.WebUI.WebSchedule.Appointment.EnableReminder"/> property of the <see cref="Infragistics.WebUI.WebSchedule.Activity"/> object bound.
        /// 
        /// </summary>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_AppointmentsDataBinding_P_EnableReminder")]
        [DefaultValue(EnableReminderId)]
        [WebScheduleDataBinding(typeof(WEB_SCH.Appointment), "EnableReminder", typeof(bool))]
        [NotifyParentProperty(true)]
        public virtual string EnableReminderMember
        {
            get { return this.GetValue(EnableReminderId, EnableReminderId); }
            set { this.SetValue(EnableReminderId, value); }
        }

        /// <summary>
        /// Returns a value indicating whether the member value has been changed since it was created.
        /// 
        /// </summary>
        /// <returns>
        /// True if EnableReminderMember has been changed since it was created; otherwise, false.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeEnableReminderMember()
        {
            return !this.EnableReminderMember.Equals(EnableReminderId);
        } 
        #endregion

        #region ReminderIntervalMember

        /// <summary>
        /// Gets or sets the name of the column in the ADO.NET data structure that is mapped to the <see cref="P:Infragistics.WebUI.WebSchedule.Appointment.ReminderInterval"/> property of the <see cref="Infragistics.WebUI.WebSchedule.Activity"/> object bound.
        /// 
        /// </summary>
        /// <value>The name of the database column that stores the reminder information for the activity.</value>
        [NotifyParentProperty(true)]
        [DefaultValue(ReminderIntervalId)]
        [WebScheduleDataBinding(typeof(WEB_SCH.Appointment), "ReminderInterval", typeof(int))]
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_AppointmentsDataBinding_P_ReminderInterval")]
        public virtual string ReminderIntervalMember
        {
            get { return this.GetValue(ReminderIntervalId, ReminderIntervalId); }
            set { this.SetValue(ReminderIntervalId, value); }
        }

        /// <summary>
        /// Returns a value indicating whether the member value has been changed since it was created.
        /// 
        /// </summary>
        /// <returns>
        /// True if ReminderIntervalMember has been changed since it was created; otherwise, false.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeReminderIntervalMember()
        {
            return !this.ReminderIntervalMember.Equals(ReminderIntervalId);
        }

        #endregion

        #region ShowTimeAsMember

        /// <summary>
        /// Gets or sets the name of the column in the ADO.NET data structure that is mapped to the <see cref="P:Infragistics.WebUI.WebSchedule.Appointment.ShowTimeAs"/> property of the <see cref="Infragistics.WebUI.WebSchedule.Activity"/> object bound.
        /// 
        /// </summary>
        [WebScheduleDataBinding(typeof(WEB_SCH.Appointment), "ShowTimeAs", typeof(int))]
        [NotifyParentProperty(true)]
        [DefaultValue(ShowTimeAsId)]
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_AppointmentsDataBinding_P_ShowTimeAs")]
        public virtual string ShowTimeAsMember
        {
            get { return this.GetValue(ShowTimeAsId, ShowTimeAsId); }
            set { this.SetValue(ShowTimeAsId, value); }
        }

        /// <summary>
        /// Returns a value indicating whether the member value has been changed since it was created.
        /// 
        /// </summary>
        /// <returns>
        /// True if ShowTimeAsMember has been changed since it was created; otherwise, false.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeShowTimeAsMember()
        {
            return !this.ShowTimeAsMember.Equals(ShowTimeAsId);
        }

        #endregion //ShowTimeAsMember

        #region ImportanceMember

        /// <summary>
        /// Gets or sets the name of the column in the ADO.NET data structure that is mapped to the <see cref="P:Infragistics.WebUI.WebSchedule.Appointment.Importance"/> property of the <see cref="Infragistics.WebUI.WebSchedule.Activity"/> object bound.
        /// 
        /// </summary>
        /// <value>The name of the database column that stores the "importance" information for the activity.</value>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_AppointmentsDataBinding_P_Importance")]
        [WebScheduleDataBinding(typeof(WEB_SCH.Appointment), "Importance", typeof(int))]
        [NotifyParentProperty(true)]
        [DefaultValue(ImportanceId)]
        public virtual string ImportanceMember
        {
            get { return this.GetValue(ImportanceId, ImportanceId); }
            set { this.SetValue(ImportanceId, value); }
        }

        /// <summary>
        /// Returns a value indicating whether the member value has been changed since it was created.
        /// 
        /// </summary>
        /// <returns>
        /// True if ImportanceMember has been changed since it was created; otherwise, false.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeImportanceMember()
        {
            return !this.ImportanceMember.Equals(ImportanceId);
        }

        #endregion //ImportanceMember

        #region StatusMember

        /// <summary>
        /// Gets or sets the name of the column in the ADO.NET data structure that is mapped to the <see cref="P:Infragistics.WebUI.WebSchedule.Activity.Status"/> property of the <see cref="Infragistics.WebUI.WebSchedule.Activity"/> object bound.
        /// 
        /// </summary>
        /// <value>The name of the database column that stores the availability information for the activity.</value>
        [WebScheduleDataBinding(typeof(WEB_SCH.Appointment), "Status", typeof(int))]
        [LocalizedCategory("LC_Data")]
        [DefaultValue(StatusId)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_AppointmentsDataBinding_P_StatusMember")]
        public virtual string StatusMember
        {
            get { return this.GetValue(StatusId, StatusId); }
            set { this.SetValue(StatusId, value); }
        }

        /// <summary>
        /// Returns a value indicating whether the member value has been changed since it was created.
        /// 
        /// </summary>
        /// <returns>
        /// True if StatusMember has been changed since it was created; otherwise, false.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeStatusMember()
        {
            return !this.StatusMember.Equals(StatusId);
        }

        #endregion //StatusMember

        #region RecurrenceKeyMember

        /// <summary>
        /// Gets or sets the name of the column in the ADO.NET data structure that is mapped to the <see cref="P:Infragistics.WebUI.WebSchedule.Activity.RecurrenceKey"/> property of the <see cref="Infragistics.WebUI.WebSchedule.Activity"/> object bound.
        /// 
        /// </summary>
        [LocalizedCategory("LC_Data")]
        [WebScheduleDataBinding(typeof(WEB_SCH.Activity), "RecurrenceKey", typeof(int))]
        [DefaultValue(RecurrenceKeyId)]
        [LocalizedDescription("LD_AppointmentsDataBinding_P_RecurrenceKeyMember")]
        [NotifyParentProperty(true)]
        public virtual string RecurrenceKeyMember
        {
            get { return this.GetValue(RecurrenceKeyId, RecurrenceKeyId); }
            set { this.SetValue(RecurrenceKeyId, value); }
        }

        /// <summary>
        /// Returns a value indicating whether the member value has been changed since it was created.
        /// 
        /// </summary>
        /// <returns>
        /// True if RecurrenceKeyMember has been changed since it was created; otherwise, false.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeRecurrenceKeyMember()
        {
            return !this.RecurrenceKeyMember.Equals(RecurrenceKeyId);
        }

        #endregion //RecurrenceKeyMember

        #region VarianceKeyMember

        /// <summary>
        /// Gets or sets the name of the column in the ADO.NET data structure that is mapped to the <see cref="P:Infragistics.WebUI.WebSchedule.Activity.VarianceKey"/> property of the <see cref="Infragistics.WebUI.WebSchedule.Activity"/> object bound.
        /// 
        /// </summary>
        [WebScheduleDataBinding(typeof(WEB_SCH.Activity), "VarianceKey", typeof(Guid))]
        [DefaultValue(VarianceKeyId)]
        [LocalizedCategory("LC_Data")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_AppointmentsDataBinding_P_VarianceKeyMember")]
        public virtual string VarianceKeyMember
        {
            get { return this.GetValue(VarianceKeyId, VarianceKeyId); }
            set { this.SetValue(VarianceKeyId, value); }
        }

        /// <summary>
        /// Returns a value indicating whether the member value has been changed since it was created.
        /// 
        /// </summary>
        /// <returns>
        /// True if VarianceKeyMember has been changed since it was created; otherwise, false.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeVarianceKeyMember()
        {
            return !this.VarianceKeyMember.Equals(VarianceKeyId);
        }

        #endregion //VarianceKeyMember

        #region OriginalStartDateTimeMember

        /// <summary>
        /// Gets or sets the name of the column in the ADO.NET data structure that is mapped to the <see cref="P:Infragistics.WebUI.WebSchedule.AppointmentVariance.OriginalStartDateTimeUtc"/> property of the <see cref="Infragistics.WebUI.WebSchedule.AppointmentVariance"/> object bound.
        /// 
        /// </summary>
        /// <value>The name of the database column that stores the start date and time of the base activity to which variance was made.</value>
        [NotifyParentProperty(true)]
        [DefaultValue(OriginalStartDateTimeUtcId)]
        [WebScheduleDataBinding(typeof(WEB_SCH.AppointmentVariance), "OriginalStartDateTimeUtc", typeof(DateTime))]
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_AppointmentsDataBinding_P_OriginalStartDateTimeUtcMember")]
        public virtual string OriginalStartDateTimeUtcMember
        {
            get { return this.GetValue(OriginalStartDateTimeUtcId, OriginalStartDateTimeUtcId); }
            set { this.SetValue(OriginalStartDateTimeUtcId, value); }
        }

        /// <summary>
        /// Returns a value indicating whether the member value has been changed since it was created.
        /// 
        /// </summary>
        /// <returns>
        /// True if OriginalStartDateTimeMember has been changed since it was created; otherwise, false.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeOriginalStartDateTimeUtcMember()
        {
            return !this.OriginalStartDateTimeUtcMember.Equals(OriginalStartDateTimeUtcId);
        }

        #endregion //OriginalStartDateTimeMember

        #region UnderlyingType
        /// <summary>
        /// Returns the type of data object that instances bound via this record binding will represent. 
        /// </summary>
        protected internal override Type UnderlyingType
        {
            get { return typeof(WEB_SCH.Activity); }
        }
        #endregion //UnderlyingType

        #region ShouldSerialize
        /// <summary>
        /// Decides whether the binding is written to the page markup at all: true when the base
        /// reports it, or when any listed column mapping differs from its default. The mappings for
        /// ResourceKey, RecurrencePattern, Status, VarianceKey and DataKey are not checked here, so
        /// changing only those leaves this check false unless the base says otherwise; a new
        /// mapping property has to be added to the list to be saved on its own.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override bool ShouldSerialize()
        {
            // IsBound
            if (base.ShouldSerialize())
                return true;

            // check properties, return if one answers positively
            if (this.ShouldSerializeAllDayEventMember() ||
                this.ShouldSerializeDurationMember() ||
                this.ShouldSerializeEnableReminderMember() ||
                this.ShouldSerializeImportanceMember() ||
                this.ShouldSerializeReminderIntervalMember() ||
                this.ShouldSerializeShowTimeAsMember() ||
                this.ShouldSerializeRecurrenceKeyMember() ||
                this.ShouldSerializeOriginalStartDateTimeUtcMember() ||
                this.ShouldSerializeStartDateTimeUtcMember()
                )
                return true;

            // no positive answer, not serializable
            return false;
        }
        #endregion //ShouldSerialize

        #endregion //Properties
    }
}
