using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.UltraWebSchedule;
using Infragistics.WebUI.WebSchedule;

namespace Infragistics.WebUI.Data
{
	/// <summary>
	/// Base of the OleDb and SqlClient data providers of the schedule: the connection string
	/// (with each provider's default), the connection each provider creates, the data source
	/// controls it accepts, and the SQL that loads and saves appointments through that
	/// connection, stamped with the provider's own time function.
	/// </summary>
	public abstract class WebScheduleDbProvider : Component
	{
		/// <summary>The database schema version; it names the default database (WebSchedule1).</summary>
		protected const string SCHEMAVERSION = "1";

		protected bool _shouldUseStoredProcs;
		private string connectionString;
		private IDbConnection connection;

		public event DataProviderErrorEventHandler DataProviderError;
		public event InitializeActivityEventHandler InitializeActivity;

		protected WebScheduleDbProvider()
		{
			this._shouldUseStoredProcs = this.UseStoredProcedureDefault;
		}

		/// <summary>The connection string; unset, the provider's default.</summary>
		public string ConnectionString
		{
			get { return connectionString ?? this.ConnectionStringDefault; }
			set
			{
				connectionString = value;
				connection = null;
			}
		}

		protected abstract string ConnectionStringDefault { get; }

		/// <summary>Whether appointments are saved through the database's stored procedures.</summary>
		public bool UseStoredProcedure
		{
			get { return _shouldUseStoredProcs; }
			set { _shouldUseStoredProcs = value; }
		}

		protected virtual bool UseStoredProcedureDefault
		{
			get { return false; }
		}

		/// <summary>The ID of the data source control whose connection string is used instead.</summary>
		[DefaultValue("")]
		public string DataSourceID { get; set; }

		/// <summary>The connection to the schedule's database, created (not opened) on first use.</summary>
		[Browsable(false)]
		public IDbConnection Connection
		{
			get
			{
				if (connection == null)
					connection = this.CreateConnection(this.ConnectionString);
				return connection;
			}
		}

		protected abstract IDbConnection CreateConnection(string connectionStr);

		/// <summary>Whether the provider can read from the given data source control.</summary>
		protected virtual bool FilterDataSource(DataSourceControl source)
		{
			return true;
		}

		/// <summary>The SQL function that gives the database's current time.</summary>
		protected abstract string GetTimestampFunction();

		/// <summary>The data source controls under <paramref name="container"/> this provider accepts.</summary>
		public DataSourceControl[] GetDataSources(Control container)
		{
			List<DataSourceControl> found = new List<DataSourceControl>();
			CollectDataSources(container, found);
			return found.ToArray();
		}

		private void CollectDataSources(Control control, List<DataSourceControl> found)
		{
			DataSourceControl source = control as DataSourceControl;
			if (source != null && this.FilterDataSource(source))
				found.Add(source);
			if (control.HasControls())
				foreach (Control child in control.Controls)
					CollectDataSources(child, found);
		}

		/// <summary>The command that reads the appointments of a resource between two times.</summary>
		protected internal IDbCommand CreateSelectAppointmentsCommand(AppointmentBinding binding, object resourceKey, DateTime fromUtc, DateTime toUtc)
		{
			IDbCommand command = this.Connection.CreateCommand();
			command.CommandText = "SELECT * FROM Activities WHERE " + binding.ResourceKeyMember + " = @ResourceID AND "
				+ binding.StartDateTimeUtcMember + " >= @FromUtc AND " + binding.StartDateTimeUtcMember + " < @ToUtc";
			AddParameter(command, "@ResourceID", resourceKey);
			AddParameter(command, "@FromUtc", fromUtc);
			AddParameter(command, "@ToUtc", toUtc);
			return command;
		}

		/// <summary>
		/// The command that saves an appointment: the UpdateActivity stored procedure, or an UPDATE
		/// whose timestamp column is set by the database's own time function.
		/// </summary>
		protected internal IDbCommand CreateUpdateAppointmentCommand(AppointmentBinding binding, Appointment appointment)
		{
			IDbCommand command = this.Connection.CreateCommand();
			if (this.UseStoredProcedure)
			{
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "UpdateActivity";
			}
			else
			{
				command.CommandText = this.GetUpdateAppointmentSql(binding);
			}
			AddParameter(command, "@Subject", appointment.Subject);
			AddParameter(command, "@Description", appointment.Description);
			AddParameter(command, "@Location", appointment.Location);
			AddParameter(command, "@StartDateTimeUtc", appointment.StartDateTimeUtc);
			AddParameter(command, "@Duration", appointment.Duration);
			AddParameter(command, "@DataKey", appointment.DataKey);
			return command;
		}

		/// <summary>The UPDATE that saves an appointment; values are parameters, the timestamp is the database's own time.</summary>
		protected internal string GetUpdateAppointmentSql(AppointmentBinding binding)
		{
			return "UPDATE Activities SET " + binding.SubjectMember + " = @Subject, "
				+ binding.DescriptionMember + " = @Description, " + binding.LocationMember + " = @Location, "
				+ binding.StartDateTimeUtcMember + " = @StartDateTimeUtc, " + binding.DurationMember + " = @Duration, "
				+ "[Timestamp] = " + this.GetTimestampFunction()
				+ " WHERE " + binding.DataKeyMember + " = @DataKey";
		}

		/// <summary>Reads the appointments of a resource into the schedule.</summary>
		public void LoadAppointments(WebScheduleInfo info, AppointmentBinding binding, object resourceKey, DateTime fromUtc, DateTime toUtc)
		{
			binding.WebScheduleInfo = info;
			try
			{
				using (IDbCommand command = CreateSelectAppointmentsCommand(binding, resourceKey, fromUtc, toUtc))
				{
					command.Connection.Open();
					try
					{
						using (IDataReader reader = command.ExecuteReader())
						{
							while (reader.Read())
							{
								Appointment appointment = (Appointment)binding.CreateInstance();
								binding.SetDataKeyProperty(appointment, new object[] { reader[binding.DataKeyMember] });
								appointment.Subject = Convert.ToString(reader[binding.SubjectMember]);
								appointment.Description = Convert.ToString(reader[binding.DescriptionMember]);
								appointment.Location = Convert.ToString(reader[binding.LocationMember]);
								appointment.StartDateTimeUtc = Convert.ToDateTime(reader[binding.StartDateTimeUtcMember]);
								appointment.Duration = Convert.ToInt32(reader[binding.DurationMember]);
								appointment.ResourceKey = resourceKey;
								if (InitializeActivity != null)
									InitializeActivity(this, new InitializeActivityEventArgs(appointment));
								info.Activities.Add(appointment);
							}
						}
					}
					finally
					{
						command.Connection.Close();
					}
				}
			}
			catch (Exception e)
			{
				OnError(e, ErrorCondition.NoConnection);
			}
		}

		/// <summary>Writes an appointment back to the database.</summary>
		public void UpdateAppointment(AppointmentBinding binding, Appointment appointment)
		{
			try
			{
				using (IDbCommand command = CreateUpdateAppointmentCommand(binding, appointment))
				{
					command.Connection.Open();
					try
					{
						if (command.ExecuteNonQuery() == 0)
							OnError(null, ErrorCondition.ConcurrencyConflict);
					}
					finally
					{
						command.Connection.Close();
					}
				}
			}
			catch (Exception e)
			{
				OnError(e, ErrorCondition.DataError);
			}
		}

		private void OnError(Exception e, ErrorCondition condition)
		{
			if (DataProviderError == null && e != null)
				throw e;
			if (DataProviderError != null)
				DataProviderError(this, new DataProviderErrorEventArgs(e, condition));
		}

		private static void AddParameter(IDbCommand command, string name, object value)
		{
			IDbDataParameter parameter = command.CreateParameter();
			parameter.ParameterName = name;
			parameter.Value = value ?? DBNull.Value;
			command.Parameters.Add(parameter);
		}
	}
}
