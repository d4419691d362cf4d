using System;
using System.ComponentModel;
using WebSch = Infragistics.WebUI.WebSchedule;

namespace Infragistics.WebUI.Data
{
    /// <summary>
    /// Represents the data items that are bound and a set of mappings that match those items to <see cref="Infragistics.WebUI.WebSchedule.Appointment"/> object properties.
    /// 
    /// </summary>
	public class AppointmentBinding : ActivityBinding
	{
        /// <summary>
        /// Public, unlike the keys in ActivityBinding, so other code can read these default column
        /// names. The description column defaults to "ActivityDescription", not "Description".
        /// </summary>
        public const string SubjectId = "Subject";
        public const string DescriptionId = "ActivityDescription";
        public const string LocationId = "Location";


		#region Ctor

		// called by the framework
		protected internal AppointmentBinding() { }
		#endregion //Ctor

		#region Methods

        #region CreateInstance

		/// <summary>
		/// Creates an instance of object to which the bind instance binds.
		/// </summary>
		protected internal override object CreateInstance() { return new WebSch.Appointment(WebScheduleInfo); }
        #endregion //CreateInstance

        #region SetDataKeyProperty

        /// <summary>
        /// Allows setting of the data key property via the "strong" WebDataObject type
        /// </summary>
        /// <param name="instance">The object that is to be created from the provided row information.</param>
        /// <param name="keyValue">The new values for the Key member.</param>
        protected internal override void SetDataKeyProperty(object instance, object[] keyValue)
        {
            // A safe cast is used so an instance of another type is silently left without a key.
            WebSch.Appointment appointment = instance as WebSch.Appointment;

            // Only keyValue[0] is used, so the key is a single column; an empty array throws.
            if (appointment != null)
                appointment.DataKey = keyValue[0];
        }
        #endregion //SetDataKeyProperty

        #endregion //Methods

        #region Properties

        #region SubjectMember
        /// <summary>
        /// Gets or sets the name of the column in the ADO.NET data structure that is mapped to the Subject property of the Appointment object bound.
        /// 
        /// </summary>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_AppointmentsDataBinding_P_SubjectMember")]
        [WebScheduleDataBinding(typeof(WebSch.Appointment), "Subject", typeof(string))]
        [DefaultValue(SubjectId)]
        [NotifyParentProperty(true)]
        public virtual string SubjectMember
        {
            get { return this.GetValue(SubjectId, SubjectId); }
            set { this.SetValue(SubjectId, value); }
        }

        /// <summary>
        /// Returns a value indicating whether the member value has been changed since it was created.
        /// 
        /// </summary>
        /// <returns>
        /// True if SubjectMember has been changed since it was created; otherwise, false.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeSubjectMember()
        {
            // Equals is an ordinal comparison, so a column name that differs only in case is still
            // written to markup.
            return !this.SubjectMember.Equals(SubjectId);
        }

        #endregion //SubjectMember

        #region DescriptionMember

        /// <summary>
        /// Gets or sets the name of the column in the ADO.NET data structure that is mapped to the <see cref="P:Infragistics.WebUI.WebSchedule.Appointment.Description"/> property of the <see cref="Infragistics.WebUI.WebSchedule.Activity"/> object bound.
        /// 
        /// </summary>
        [LocalizedDescription("LD_AppointmentsDataBinding_P_DescriptionMember")]
        [WebScheduleDataBinding(typeof(WebSch.Appointment), "Description", typeof(string))]
        [LocalizedCategory("LC_Data")]
        [DefaultValue(DescriptionId)]
        [NotifyParentProperty(true)]
        public virtual string DescriptionMember
        {
            get { return this.GetValue(DescriptionId, DescriptionId); }
            set { this.SetValue(DescriptionId, value); }
        }

        /// <summary>
        /// Returns a value indicating whether the member value has been changed since it was created.
        /// 
        /// </summary>
        /// <returns>
        /// True if DescriptionMember has been changed since it was created; otherwise, false.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeDescriptionMember()
        {
            return !this.DescriptionMember.Equals(DescriptionId);
        }

        #endregion //DescriptionMember

        #region LocationMember

        /// <summary>
        /// Gets or sets the name of the column in the ADO.NET data structure that is mapped to the <see cref="P:Infragistics.WebUI.WebSchedule.Appointment.Location"/> property of the <see cref="Infragistics.WebUI.WebSchedule.Activity"/> object bound.
        /// 
        /// </summary>
        [WebScheduleDataBinding(typeof(WebSch.Appointment), "Location", typeof(string))]
        [DefaultValue(LocationId)]
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_AppointmentsDataBinding_P_LocationMember")]
        [NotifyParentProperty(true)]
        public virtual string LocationMember
        {
            get { return this.GetValue(LocationId, LocationId); }
            set { this.SetValue(LocationId, value); }
        }

        /// <summary>
        /// Returns a value indicating whether the member value has been changed since it was created.
        /// 
        /// </summary>
        /// <returns>
        /// True if LocationMember has been changed since it was created; otherwise, false.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeLocationMember()
        {
            return !this.LocationMember.Equals(LocationId);
        }

        #endregion //LocationMember

        #region UnderlyingType
        /// <summary>
        /// Returns the type of data object that instances bound via this record binding will represent. 
        /// </summary>
        protected internal override Type UnderlyingType
        {
            get { return typeof(WebSch.Appointment); }
        }
        #endregion //UnderlyingType

        #region ShouldSerialize
        /// <summary>
        /// The base check already covers every ActivityBinding mapping it lists, so only the three
        /// appointment-specific mappings are added here. Any new mapping declared in this class has
        /// to be added to the list to make the binding serialize when it alone is changed.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override bool ShouldSerialize()
        {
            // IsBound
            if (base.ShouldSerialize())
                return true;

            // check properties, return if one answers positively
            if (this.ShouldSerializeDescriptionMember() ||
                this.ShouldSerializeLocationMember() ||
                this.ShouldSerializeSubjectMember()
                    )
                return true;

            // no positive answer, not serializable
            return false;

        }
        #endregion //ShouldSerialize

        #endregion //Properties
	}
}
