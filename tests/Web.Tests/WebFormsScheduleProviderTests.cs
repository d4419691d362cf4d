using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Data;
using Infragistics.WebUI.UltraWebSchedule;
using Infragistics.WebUI.WebSchedule;
using Xunit;

namespace Web.Tests
{
	// Mono has no OleDb (its OleDbConnection constructor throws NotImplementedException), and no Access
	// (Jet) file or SQL Server is here: these tests build SqlClient connections and commands and open only
	// a SqlClient connection to a closed local port.
	public class WebFormsScheduleProviderTests
	{
		[Fact]
		public void Providers_DefaultConnectionStringsConnectionsAndDataSourceFilter()
		{
			var oleDb = new WebScheduleOleDbProvider();
			var sql = new WebScheduleSqlClientProvider();

			// No data directory is registered here, so the Access file is looked for in the default install folder.
			Assert.Contains(@"Data Source=""C:\Program Files\Infragistics\NetAdvantage 2013 Volume 1 CLR 3.5\ASP.NET\Samples\Data\WebSchedule1.mdb""", oleDb.ConnectionString);
			Assert.Contains("Initial Catalog=WebSchedule1", sql.ConnectionString);
			Assert.False(oleDb.UseStoredProcedure);
			Assert.True(sql.UseStoredProcedure);

			// Mono's System.Data has no OleDb: creating the OleDbConnection already throws.
			Assert.Throws<NotImplementedException>(() => oleDb.Connection);
			Assert.IsType<SqlConnection>(sql.Connection);
			Assert.Equal(ConnectionState.Closed, sql.Connection.State);

			var page = new Control();
			var access = new AccessDataSource();
			var sqlSource = new SqlDataSource();
			page.Controls.Add(access);
			page.Controls.Add(sqlSource);
			// The OleDb provider lists only the AccessDataSource, and the SqlClient provider lists
			// both controls in control order.
			Assert.Equal(new DataSourceControl[] { access }, oleDb.GetDataSources(page));
			Assert.Equal(new DataSourceControl[] { access, sqlSource }, sql.GetDataSources(page));
		}

		[Fact]
		public void UpdateCommand_TakesValuesAsParametersAndStampsWithTheProvidersTimeFunction()
		{
			var binding = NewBinding();
			// The apostrophe in Subject checks that values go in as parameters and are never
			// spliced into the SQL text.
			var appointment = new Appointment(new WebScheduleInfo()) { Subject = "it's", Duration = 30 };
			appointment.DataKey = 7;

			// The OleDb SQL stamps the row with Now(); the SqlClient SQL stamps it with
			// getutcdate().
			Assert.Equal("UPDATE Activities SET Subject = @Subject, ActivityDescription = @Description, Location = @Location, "
				+ "StartDateTimeUtc = @StartDateTimeUtc, Duration = @Duration, [Timestamp] = Now() WHERE ActivityID = @DataKey",
				UpdateSql(new WebScheduleOleDbProvider(), binding));

			var sql = new WebScheduleSqlClientProvider();
			IDbCommand command = UpdateCommand(sql, binding, appointment);
			// As a stored procedure, the command still takes its parameter values from the
			// appointment and its DataKey.
			Assert.Equal(CommandType.StoredProcedure, command.CommandType);
			Assert.Equal("it's", ((IDataParameter)command.Parameters["@Subject"]).Value);
			Assert.Equal(7, ((IDataParameter)command.Parameters["@DataKey"]).Value);
			// With UseStoredProcedure off, the command text is exactly the SQL that
			// GetUpdateAppointmentSql returns.
			sql.UseStoredProcedure = false;
			command = UpdateCommand(sql, binding, appointment);
			Assert.Equal(UpdateSql(sql, binding), command.CommandText);
			Assert.EndsWith("[Timestamp] = getutcdate() WHERE ActivityID = @DataKey", command.CommandText);
		}

		[Fact]
		public void LoadAppointments_WithoutServer_RaisesNoConnectionErrorOrThrows()
		{
			var sql = new WebScheduleSqlClientProvider();
			// Port 1 on loopback with a 2 s connect timeout makes opening fail quickly without any
			// server.
			sql.ConnectionString = "Data Source=127.0.0.1,1;Initial Catalog=WebSchedule1;User ID=sa;Password=;Connect Timeout=2";
			var info = new WebScheduleInfo();
			// With no DataProviderError handler, the connection failure surfaces as an exception.
			Assert.ThrowsAny<Exception>(() => sql.LoadAppointments(info, NewBinding(), 1, DateTime.UtcNow, DateTime.UtcNow.AddDays(1)));

			DataProviderErrorEventArgs error = null;
			// Once a handler is attached, the failure is reported as NoConnection and no
			// activities are loaded.
			sql.DataProviderError += (s, e) => error = e;
			sql.LoadAppointments(info, NewBinding(), 1, DateTime.UtcNow, DateTime.UtcNow.AddDays(1));
			Assert.Equal(ErrorCondition.NoConnection, error.ErrorCondition);
			Assert.Empty(info.Activities);
		}

		private static AppointmentBinding NewBinding()
		{
			// The true argument lets Activator use a non-public parameterless constructor.
			return (AppointmentBinding)Activator.CreateInstance(typeof(AppointmentBinding), true);
		}

		private static string UpdateSql(WebScheduleDbProvider provider, AppointmentBinding binding)
		{
			// Non-public instance method, reached by reflection.
			MethodInfo m = typeof(WebScheduleDbProvider).GetMethod("GetUpdateAppointmentSql", BindingFlags.Instance | BindingFlags.NonPublic);
			return (string)m.Invoke(provider, new object[] { binding });
		}

		private static IDbCommand UpdateCommand(WebScheduleDbProvider provider, AppointmentBinding binding, Appointment appointment)
		{
			MethodInfo m = typeof(WebScheduleDbProvider).GetMethod("CreateUpdateAppointmentCommand", BindingFlags.Instance | BindingFlags.NonPublic);
			return (IDbCommand)m.Invoke(provider, new object[] { binding, appointment });
		}
	}
}
