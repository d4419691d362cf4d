using System;
using System.Collections;
using System.ComponentModel;
using Infragistics.WebUI.WebSchedule;

namespace Infragistics.WebUI.Data
{
	/// <summary>
	/// Base of the activity, appointment and resource bindings: the column name each data object
	/// property is read from (stored by key, with the key as default), the data source it is
	/// bound to, and the object a bound row becomes.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class ScheduleDataBinding
	{
		private const string DataKeyId = "DataKey";
		private const string DataMemberId = "DataMember";
		private readonly Hashtable values = new Hashtable();
		private WebScheduleInfo webScheduleInfo;
		private object dataSource;

		protected internal ScheduleDataBinding() { }

		/// <summary>The schedule the created activities belong to.</summary>
		public WebScheduleInfo WebScheduleInfo
		{
			get { return webScheduleInfo; }
			set { webScheduleInfo = value; }
		}

		/// <summary>The ADO.NET data structure (DataSet, DataTable, DataView) the rows come from.</summary>
		[Browsable(false)]
		public object DataSource
		{
			get { return dataSource; }
			set { dataSource = value; }
		}

		/// <summary>The table of a DataSet the rows come from.</summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string DataMember
		{
			get { return GetValue(DataMemberId, ""); }
			set { SetValue(DataMemberId, value); }
		}

		/// <summary>True once a data source is set.</summary>
		[Browsable(false)]
		public bool IsBound
		{
			get { return dataSource != null; }
		}

		/// <summary>The column that holds the key of each bound row.</summary>
		public virtual string DataKeyMember
		{
			get { return GetValue(DataKeyId, DataKeyId); }
			set { SetValue(DataKeyId, value); }
		}

		protected virtual bool ShouldSerializeDataKeyMember()
		{
			return !DataKeyMember.Equals(DataKeyId);
		}

		public virtual void ResetDataKeyMember()
		{
			values.Remove(DataKeyId);
		}

		protected internal abstract Type UnderlyingType { get; }

		protected internal abstract object CreateInstance();

		protected internal abstract void SetDataKeyProperty(object instance, object[] keyValue);

		/// <summary>True when the binding is bound or a mapping differs from its default.</summary>
		protected virtual bool ShouldSerialize()
		{
			return IsBound || ShouldSerializeDataKeyMember();
		}

		/// <summary>The stored column name for the key, or the given default.</summary>
		protected string GetValue(string key, string defaultValue)
		{
			object o = values[key];
			return o == null ? defaultValue : (string)o;
		}

		protected void SetValue(string key, string value)
		{
			values[key] = value;
		}
	}

	/// <summary>
	/// Names the data object property a binding's column property maps to, and its type.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public sealed class WebScheduleDataBindingAttribute : Attribute
	{
		private readonly Type objectType;
		private readonly string propertyName;
		private readonly Type propertyType;

		public WebScheduleDataBindingAttribute(Type objectType, string propertyName, Type propertyType)
		{
			this.objectType = objectType;
			this.propertyName = propertyName;
			this.propertyType = propertyType;
		}

		public Type ObjectType { get { return objectType; } }
		public string PropertyName { get { return propertyName; } }
		public Type PropertyType { get { return propertyType; } }
	}

	/// <summary>A property description named by its resource key (the data provider's strings did not come with the code, so the key is the text).</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		public LocalizedDescriptionAttribute(string key) : base(key) { }
	}

	/// <summary>A property category named by its resource key.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute(string key) : base(key) { }

		protected override string GetLocalizedString(string value)
		{
			return value == "LC_Data" ? "Data" : value;
		}
	}
}
