#region Using directives

using System;
using System.ComponentModel;
using System.Data;
using Microsoft.Win32;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.OleDb;
using System.Drawing;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Shared;
using System.Web;
using System.Security.Cryptography;
using System.IO;
#endregion

namespace Infragistics.WebUI.Data
{
	/// <summary>
	/// OleDb implementation of the WebScheduleDbProvider
	/// </summary>
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[IntellisenseTargetNamespace("http://schemas.webschedule.example/ASPNET/WebControls/WebScheduleData")]
	[UltraLicense("WebScheduleOleDbDataProvider")]
	[ToolboxBitmap(typeof(WebScheduleOleDbProvider), "WebScheduleOleDbProvider.png")]
	public class WebScheduleOleDbProvider : WebScheduleDbProvider
    {

        #region Static Members

        /// <summary>
        /// Returns the path to where the samples data directory would be if you 
        /// ran the NetAdvantage Versioner.exe to install to the default path.
        /// </summary>
        /// <returns></returns>
        static internal string GetDefaultDatabasePath()
        {
            // The version token is split into its first four characters and its fifth, so "20131"
            // yields "2013" and "1" for the folder name.
            string major = "20131".Substring(0, 4);
            string minor = "20131".Substring(4, 1);
            // Used only as a fallback when neither registry root holds the data directory value,
            // so the trailing backslash matters: the file name is appended directly.
            string default_path = string.Format(@"C:\Program Files\Infragistics\NetAdvantage {0} Volume {1} CLR 3.5\ASP.NET\Samples\Data\", major, minor);
            return default_path;
        }

        /// <summary>
        /// Gets and cache's the connection string that would look to the default 
        /// installation directory the UdtraWeb/NetAdvantage installed.
        /// </summary>
        private static string defaultConnectionString
        {
            get
            {
                // The string is built once per process and then reused; a registry change after
                // the first read is not picked up until the application restarts.
                if (_defaultConnectionString == null)
                {
                    // ClassesRoot is tried before CurrentUser; the first root whose key exists and
                    // has a default value wins.
                    RegistryKey[] roots = { Registry.ClassesRoot, Registry.CurrentUser };
                    string data_directory = null;
                    int rootIndex = 0;
                    while (data_directory == null && rootIndex < roots.Length)
                    {
                        try
                        {
                            using (RegistryKey key = roots[rootIndex].OpenSubKey(_defaultDataDirRegistryLocation))
                            {
                                if (key != null)
                                {
                                    // Reads the key's unnamed default value; if it is missing the
                                    // loop moves on to the next root.
                                    data_directory = (string)key.GetValue(null);
                                    key.Close();
                                }
                            }
                            // Advances even when the key is absent, so the loop ends after both
                            // roots at most.
                            rootIndex++;
                        }
                        catch (Exception)
                        {
                            // Any registry failure, such as denied access, stops the search
                            // entirely rather than trying the remaining root, leaving the
                            // hard-coded path to be used.
                            rootIndex = roots.Length;
                        }
                    }
                    if (data_directory == null)
                    {
                        data_directory = GetDefaultDatabasePath();
                    }
                    // Appends the file name formatted with the schema version, so the registry
                    // value or fallback path must end with a separator.
                    data_directory += string.Format(_defaultDataFileName, SCHEMAVERSION);
                    // The path is placed inside quotes in the template's Data Source, so spaces in
                    // the install folder are allowed.
                    _defaultConnectionString = _defaultConnectionStringTemplate.Replace("$INSTALLPATH$", data_directory);
                }
                return _defaultConnectionString;
            }
        }

        /// <summary>
        /// String to access samples Wood-Ware database file. The file is installed in the default Sample Directory.
        /// </summary>
        private static readonly string _defaultConnectionStringTemplate = @"Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=""$INSTALLPATH$"";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=""Microsoft.Jet.OLEDB.4.0"";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";

        /// <summary>
        /// runtime cache of the default connection string
        /// </summary>
        private static string _defaultConnectionString = null;

        /// <summary>
        /// format of the database file name
        /// </summary>
        private static string _defaultDataFileName = "WebSchedule{0}.mdb";

        /// <summary>
        /// name of the key from which to look for the default data directory
        /// </summary>
        private static string _defaultDataDirRegistryLocation = "Infragistics\\NetAdvantage\\Net\\Full\\ASP.NET\\CLR4x\\Version13.1\\WebDataDir";
        #endregion //Static Members

        #region Constructor

			
		/// <summary>
		/// Initializes a new instance of the <see cref="WebScheduleOleDbProvider"/> class.
		/// </summary>
		public WebScheduleOleDbProvider()
		{
		}

        #endregion
        
        #region Public Properties
        
        /// <summary>
        /// Specifies the Default connection String as set in the TypeConverter
        /// </summary>
        protected override string ConnectionStringDefault 
		{
            // Resolved on first access, which may read the registry at that moment.
            get { return WebScheduleOleDbProvider.defaultConnectionString; }
        }

        #endregion

        #region Private Routines

        /// <summary>
        /// Specifies the OleDb connection object
        /// </summary>
        /// <param name="connectionStr"></param>
        /// <returns></returns>
        protected override IDbConnection CreateConnection(string connectionStr)
        {
            return new OleDbConnection(connectionStr);
        }

        #endregion

		/// <summary>
		/// Returns true when the data source control is an AccessDataSource.
		/// </summary>
		/// <param name="source"></param>
		/// <returns></returns>
		protected override bool FilterDataSource(DataSourceControl source)
		{
			// Only AccessDataSource controls are accepted as data sources for this provider.
			return source is AccessDataSource;
		}

        /// <summary>
        /// Function to get the current timestamp. For a data provider as when to override this method
        /// </summary>
        /// <returns></returns>
        protected override string GetTimestampFunction()
        {
            // Access's Now() returns local time, unlike the SQL Server provider, which uses UTC.
            return "Now()";
        }
    }
	
	#region WebScheduleSqlClientProvider

	/// <summary>
	/// Class to connect and populate a <b>UltraWebSchedule</b> from a SqlClient Database.
	/// </summary>
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[UltraLicense("WebScheduleSqlClientDataProvider")]
	[ToolboxBitmap(typeof(WebScheduleSqlClientProvider), "WebScheduleSqlClientProvider.png")]
	[IntellisenseTargetNamespace("http://schemas.webschedule.example/ASPNET/WebControls/WebScheduleData")]
	public class WebScheduleSqlClientProvider : WebScheduleDbProvider
	{
		#region Private Variables
		
		private static readonly string defaultConnectionString	= "Data Source=(local); Initial Catalog=WebSchedule1; User ID=sa; Password=; Packet Size=4096;";
		
		#endregion

		#region Constructor
		
		///<Summary>
		///<para>Constructor for the Control</para>
		///</Summary>
		///
		public WebScheduleSqlClientProvider() : base()
		{
			// Stored procedures are on from construction, matching UseStoredProcedureDefault.
			this._shouldUseStoredProcs = true;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Specifies the Default connection String as set in the TypeConverter
		/// </summary>
		protected override string ConnectionStringDefault	
		{ 
			get { return defaultConnectionString; } 
		}

		/// <summary>
		/// Specifies the default value of the Use Stored Procedure property. 
		/// </summary>
		protected override bool UseStoredProcedureDefault
		{ 
			// Kept in step with the constructor, which sets the same value.
			get { return true; }
		}

		#endregion
		
		#region Private Routines
		protected override IDbConnection CreateConnection(string connectionStr)
		{
			return new System.Data.SqlClient.SqlConnection(connectionStr);
		}

        protected override string GetTimestampFunction()
        {
            // Timestamps written through this provider are in UTC, so they differ from the Access
            // provider's local time.
            return "getutcdate()";
        }
        #endregion
    }
	#endregion
    #region Enums

    /// <summary>
    /// Enumeration to specify condition Ultra WebSchedule returns when there is a Error
    /// Returned From the OleDBDataProvider
    /// </summary>
    public enum ErrorCondition
    {
        /// <summary>
        /// Specifies Everything is OK.
        /// </summary>
        OK			        = 0x000,
        /// <summary>
        /// Specifies No Connection
        /// </summary>
        NoConnection	        = 0x100,
        /// <summary>
        /// Specifies the Data Error
        /// </summary>
        DataError		        = 0x0FF,			// this value MUST be on its own
        /// <summary>
        /// Specifies the Concurrency Conflict
        /// </summary>
        ConcurrencyConflict   = 0x200
    };

	#endregion
}
