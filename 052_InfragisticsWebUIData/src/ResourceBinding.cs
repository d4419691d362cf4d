using System;
using System.ComponentModel;
using WEBSCH = Infragistics.WebUI.WebSchedule;
using WEBSCH_DP = Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.Data
{
    /// <summary>
    /// Represents the data items that are bound and a set of mappings that match those items to <see cref="Infragistics.WebUI.WebSchedule.Resource"/> object properties.
    /// 
    /// </summary>
	public class ResourceBinding : ScheduleDataBinding
    {
        /// <summary>
        /// The fallback for DataKeyMember and the value ShouldSerializeDataKeyMember compares with;
        /// it has to stay equal to the DefaultValue attribute on that property.
        /// </summary>
        private const string DEFAULT_DATAKEY = "ResourceID";

        /// <summary>
        /// Each constant is the key used with GetValue and SetValue; except for DataKeyId, it is
        /// also the default column name. The description default "ResourceDescription" differs from
        /// the appointment's "ActivityDescription", so one table can hold both without colliding.
        /// </summary>
        private const string DataKeyId = "DataKey";
        private const string NameId = "ResourceName";
        private const string EmailAddressId = "EmailAddress";
        private const string DescriptionId = "ResourceDescription";
        private const string EnableEmailRemindersId = "EnableEmailReminders";

        #region Ctor

        // called by the framework
        protected internal ResourceBinding() { }
        #endregion //Ctor

        #region Methods

        #region CreateInstance

        /// <summary>
        /// Creates an instance of object to which the bind instance binds.
        /// </summary>
        /// <returns>The underlying <see cref="WEBSCH.Resource"/> newly created.</returns>
        protected internal override object CreateInstance() { return new WEBSCH.Resource(); }
        #endregion //CreateInstance

        #region SetDataKeyProperty

        /// <summary>
        /// Allows setting of the data key property via the "strong" WebDataObject type
        /// </summary>
        /// <param name="instance">The object that is to be created from the provided row information.</param>
        /// <param name="keyValue">The new values for the Key member.</param>
        protected internal override void SetDataKeyProperty(object instance, object[] keyValue)
        {
            // A safe cast, so a non-Resource instance is ignored instead of causing an exception.
            WEBSCH.Resource resource = instance as WEBSCH.Resource;

            // The key is taken from the first element only; keyValue must not be empty.
            if (resource != null)
                resource.DataKey = keyValue[0];
        }
        #endregion //SetDataKeyProperty

        #endregion //Methods

        #region Properties

        #region DataKeyMember

        /// <summary>
        /// Gets or sets the name of the column in the ADO.NET structure that is bound, representing the Key property on the object instance.
        /// 
        /// </summary>
        [LocalizedDescription("LD_DataBinding_P_DataKeyMember")]
        [WebScheduleDataBinding(typeof(WEBSCH_DP.WebDataObject), "Key", typeof(int))]
        [DefaultValue(ResourceBinding.DEFAULT_DATAKEY)]
        [LocalizedCategory("LC_Data")]
        [NotifyParentProperty(true)]
        public override string DataKeyMember
        {
            // With nothing stored, the data key column defaults to "ResourceID".
            get { return this.GetValue(DataKeyId, DEFAULT_DATAKEY); }
            set { this.SetValue(DataKeyId, value); }
        }

        /// <summary>
        /// Returns a value indicating whether the member value has been changed since it was created.
        /// </summary>
        /// <returns>True if DataKeyMember has been changed since it was created; otherwise, false.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override bool ShouldSerializeDataKeyMember()
        {
            // Ordinal, case-sensitive comparison; a null member also counts as changed.
            return string.Compare(this.DataKeyMember, DEFAULT_DATAKEY) != 0;
        }

        /// <summary>
        /// Resets the property to its original value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void ResetDataKeyMember()
        {
            // Stores the default explicitly; serialization then reports false because only the
            // value is compared.
            this.DataKeyMember = DEFAULT_DATAKEY;
        }

        #endregion //DataKeyMember

        #region NameMember

        /// <summary>
        /// Gets or sets the name of the column in the ADO.NET data structure that is mapped to the <see cref="P:Infragistics.WebUI.WebSchedule.Resource.Name"/> property of the <see cref="Infragistics.WebUI.WebSchedule.Resource"/> object bound.
        /// 
        /// </summary>
        [WebScheduleDataBinding(typeof(WEBSCH.Resource), "Name", typeof(string))]
        [DefaultValue(NameId)]
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_ResourcesDataBinding_P_NameMember")]
        [NotifyParentProperty(true)]
        public virtual string NameMember
        {
            get { return this.GetValue(NameId, NameId); }
            set { this.SetValue(NameId, value); }
        }

        /// <summary>
        /// Returns a value indicating whether the member value has been changed since it was created.
        /// 
        /// </summary>
        /// <returns>
        /// True if NameMember has been changed since it was created; otherwise, false.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeNameMember()
        {
            // Calls Equals on the member and so relies on it never being null; a null member would
            // throw here.
            return !this.NameMember.Equals(NameId);
        }

        #endregion //NameMember

        #region EmailAddressMember

        /// <summary>
        /// Gets or sets the name of the column in the ADO.NET data structure that is mapped to the <see cref="P:Infragistics.WebUI.WebSchedule.Resource.EmailAddress"/> property of the <see cref="Infragistics.WebUI.WebSchedule.Resource"/> object bound.
        /// 
        /// </summary>
        [DefaultValue(EmailAddressId)]
        [WebScheduleDataBinding(typeof(WEBSCH.Resource), "EmailAddress", typeof(string))]
        [LocalizedCategory("LC_Data")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_ResourcesDataBinding_P_EmailAddressMember")]
        public virtual string EmailAddressMember
        {
            get { return this.GetValue(EmailAddressId, EmailAddressId); }
            set { this.SetValue(EmailAddressId, value); }
        }

        /// <summary>
        /// Returns a value indicating whether the member value has been changed since it was created.
        /// 
        /// </summary>
        /// <returns>
        /// True if EmailAddressMember has been changed since it was created; otherwise, false.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeEmailAddressMember()
        {
            return !this.EmailAddressMember.Equals(EmailAddressId);
        }

        #endregion //EmailAddressMember

        #region DescriptionMember

        /// <summary>
        /// Gets or sets the name of the column in the ADO.NET data structure that is mapped to the <see cref="P:Infragistics.WebUI.WebSchedule.Resource.Description"/> property of the <see cref="Infragistics.WebUI.WebSchedule.Resource"/> object bound.
        /// 
        /// </summary>
        [WebScheduleDataBinding(typeof(WEBSCH.Resource), "Description", typeof(string))]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Data")]
        [DefaultValue(DescriptionId)]
        [LocalizedDescription("LD_ResourcesDataBinding_P_DescriptionMember")]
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

        #region EnableEmailRemindersMember

        /// <summary>
        /// Gets or sets the name of the column in the ADO.NET data structure that is mapped to the EnableEmailReminders property of the Resource object bound.
        /// 
        /// </summary>
        [WebScheduleDataBinding(typeof(WEBSCH.Resource), "EnableEmailReminders", typeof(int))]
        [LocalizedDescription("LD_ResourcesDataBinding_P_EnableEmailRemindersMember")]
        [NotifyParentProperty(true)]
        [DefaultValue(EnableEmailRemindersId)]
        [LocalizedCategory("LC_Data")]
        public virtual string EnableEmailRemindersMember
        {
            get { return this.GetValue(EnableEmailRemindersId, EnableEmailRemindersId); }
            set { this.SetValue(EnableEmailRemindersId, value); }
        }

        /// <summary>
        /// Returns a value indicating whether the member value has been changed since it was created.
        /// 
        /// </summary>
        /// <returns>
        /// True if EnableEmailReminders has been changed since it was created; otherwise, false.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeEnableEmailRemindersMember()
        {
            return !this.EnableEmailRemindersMember.Equals(EnableEmailRemindersId);
        }

        #endregion //EnableEmailRemindersMember

        #region UnderlyingType
        /// <summary>
        /// Returns the type of data object that instances bound via this record binding will represent. 
        /// </summary>
        protected internal override Type UnderlyingType
        {
            get { return typeof(WEBSCH.Resource); }
        }
        #endregion //UnderlyingType

        #region ShouldSerialize
        /// <summary>
        /// The binding is written to markup when the base requests it or when any of the four
        /// resource mappings differs from its default. The data key is not in this list; a new
        /// mapping property must be added here to be persisted.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override bool ShouldSerialize()
        {
            // IsBound
            if (base.ShouldSerialize())
                return true;

            // check properties, return if one answers positively
            if (this.ShouldSerializeDescriptionMember() ||
                this.ShouldSerializeEmailAddressMember() ||
                this.ShouldSerializeEnableEmailRemindersMember() ||
                this.ShouldSerializeNameMember())
                return true;

            // no positive answer, not serializable
            return false;
        }
        #endregion //ShouldSerialize

        #endregion //Properties
    }
}
