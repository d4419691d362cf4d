/*
 * Defines the serializable request objects passed to the server and the argument objects handed to
 * exit handlers. Each request's constructor stores only its inputs. Many constructors upper-case
 * the identifier they are given, and the other public fields are left at their defaults. Every
 * request overrides DBAccessRequired to report whether it needs Read access or None. The ExitArgs
 * family bundles an ExitData with a fresh ExitMessage, and its subclasses add read-only properties
 * for the context of update, query and index query handling before processing, after processing,
 * or after commit.
 */
using System;
using System.Windows.Forms;
using ZalvaRen.Cimera.Server;
using ZalvaRen.Cimera.Common;

namespace ZalvaRen.Cimera.Server
{
	/// <summary>
	/// Fetching a new version of a CI. The constructor stores the source id upper-cased and the
	/// linked-items flag. NewCIVersion and LinkedItems are not set by it and stay null.
	/// </summary>
	[Serializable()]
	public class ServerRequest_GetNewCIVersion : ServerRequest
	{
		public string FromCIObjID;
		public CIVersion NewCIVersion;
		public bool LinkedItemsRequired;
		public LiveObjects LinkedItems;

		public ServerRequest_GetNewCIVersion(string rstrFromCIObjID, bool rblnLinkedItemsRequired)
		{
			// ToUpper() with no arguments follows the current culture's casing rules. A null id
			// throws NullReferenceException here, before the request exists.
			FromCIObjID = rstrFromCIObjID.ToUpper();
			LinkedItemsRequired = rblnLinkedItemsRequired;
		}

		/// <summary>
		/// Read is the level this request reports. DBAccessRequired takes no state, so the answer
		/// never depends on the constructor arguments.
		/// </summary>
		public override ServerRequest.DBAccessLevel DBAccessRequired()
		{
			return ServerRequest.DBAccessLevel.Read;
		}
	}

	/// <summary>
	/// Unlike the id-based requests, Filename is stored exactly as given with no upper-casing.
	/// ILMID and NewItemLibraryMember are not assigned by the constructor.
	/// </summary>
	[Serializable()]
	public class ServerRequest_GetNewItemLibraryMember : ServerRequest
	{
		public string Filename;
		public string ILMID;
		public INewRemoteFile NewItemLibraryMember;

		public ServerRequest_GetNewItemLibraryMember(string rstrFilename)
		{
			Filename = rstrFilename;
		}

		public override ServerRequest.DBAccessLevel DBAccessRequired()
		{
			return ServerRequest.DBAccessLevel.Read;
		}
	}

#region "CimeraLite Service Control"
	/// <summary>
	/// Carries a stop or start action for the scheduler and needs no database access.
	/// </summary>
	[Serializable()]
	public class ServerRequest_ControlScheduler : ServerRequest
	{
		/// <summary>
		/// Stop and Start take the implicit int values 0 and 1. Reordering or inserting members
		/// changes the numbers the requests carry.
		/// </summary>
		public enum Action : int
		{
			Stop,
			Start
		}

		public Action ActionRequired;
		public CimeraServiceStatus Status;

		public ServerRequest_ControlScheduler(Action reActionRequired)
		{
			ActionRequired = reActionRequired;
			// Status starts as Broken, so a reader sees Broken unless something later replaces it.
			Status = CimeraServiceStatus.Broken;
		}

		public override ServerRequest.DBAccessLevel DBAccessRequired()
		{
			return ServerRequest.DBAccessLevel.None;
		}
	}
#endregion

	#region "ServerRequests: Query..." 

	/// <summary>
	/// Runs a Query together with its RelatedQueryParametersCollection. Results and CIStems are
	/// left null by the constructor.
	/// </summary>
	[Serializable()]
	public class ServerRequest_Query : QueryServerRequest
	{
		public Query Query;
		public RelatedQueryParametersCollection RelatedQueryParametersCollection;
		public LiveObjects Results;
		public LiveObjects CIStems;
		
		
		public ServerRequest_Query(Query rzQuery, RelatedQueryParametersCollection rzRelatedQueryParametersCollection)
		{
			Query = rzQuery;
			RelatedQueryParametersCollection = rzRelatedQueryParametersCollection;
		}
		
		public override ServerRequest.DBAccessLevel DBAccessRequired()
		{
			return ServerRequest.DBAccessLevel.Read;
		}
	}

	/// <summary>
	/// Query against the transaction log. Results, an ActivityCollection, is not set by the
	/// constructor.
	/// </summary>
	[Serializable()]
	public class ServerRequest_TransactionQuery : QueryServerRequest
	{
		public TransactionLogQuery Query;
		public ActivityCollection Results;
		
		public ServerRequest_TransactionQuery(TransactionLogQuery rzQuery)
		{
			Query = rzQuery;
		}
		
		public override ServerRequest.DBAccessLevel DBAccessRequired()
		{
			return ServerRequest.DBAccessLevel.Read;
		}
	}

	/// <summary>
	/// Fetches one CI read-only at the requested detail level. The two constructors differ only in
	/// the linked-item settings.
	/// </summary>
	[Serializable()]
	public class ServerRequest_GetReadOnlyCI : QueryServerRequest
	{
		public string ID;
		public ge_CIDetail RequiredDetail;
		public CIObject CI;
		public KeyList TYP_VLK_DisplayLinkedItemsTrue;
		public bool LinkedItemsRequired;
		public LiveObjects LinkedItems;

		public ServerRequest_GetReadOnlyCI(string rstrID, ge_CIDetail reRequiredDetail)
		{
			ID = rstrID.ToUpper();
			RequiredDetail = reRequiredDetail;
			// The short constructor writes false and null explicitly. These equal the field
			// defaults, so both constructors leave the object in a defined state for those fields.
			LinkedItemsRequired = false;
			TYP_VLK_DisplayLinkedItemsTrue = null;
		}

		/// <summary>
		/// Use this overload when linked items are wanted. The key list is stored as passed and may
		/// be null.
		/// </summary>
		public ServerRequest_GetReadOnlyCI(string rstrID, ge_CIDetail reRequiredDetail, bool rblnLinkedItemsRequired, KeyList rzTYP_VLK_DisplayLinkedItemsTrue)
		{
			ID = rstrID.ToUpper();
			RequiredDetail = reRequiredDetail;
			LinkedItemsRequired = rblnLinkedItemsRequired;
			TYP_VLK_DisplayLinkedItemsTrue = rzTYP_VLK_DisplayLinkedItemsTrue;
		}

		public override ServerRequest.DBAccessLevel DBAccessRequired()
		{
			return ServerRequest.DBAccessLevel.Read;
		}
	}


	/// <summary>
	/// Looks up a CILink by object id, stored upper-cased. The CILink field is not set here.
	/// </summary>
	[Serializable()]
	public class ServerRequest_GetCILink : QueryServerRequest
	{
		public string CILinkObjID;
		public CILink CILink;

		public ServerRequest_GetCILink(string rstrCILinkObjID)
		{
			CILinkObjID = rstrCILinkObjID.ToUpper();
		}

		public override ServerRequest.DBAccessLevel DBAccessRequired()
		{
			return ServerRequest.DBAccessLevel.Read;
		}
	}

	/// <summary>
	/// Same pattern for an ObjectSpec: upper-cased id in, ObjectSpec field left null.
	/// </summary>
	[Serializable()]
	public class ServerRequest_GetObjectSpec : QueryServerRequest
	{
		public string ObjectID;
		public ObjectSpec ObjectSpec;

		public ServerRequest_GetObjectSpec(string rstrObjectID)
		{
			ObjectID = rstrObjectID.ToUpper();
		}
		public override ServerRequest.DBAccessLevel DBAccessRequired()
		{
			return ServerRequest.DBAccessLevel.Read;
		}
	}

	/// <summary>
	/// Requests the valid link keys for a CI. ValidLinkKeys stays null until assigned elsewhere.
	/// </summary>
	[Serializable()]
	public class ServerRequest_GetCILinkValidLinkKeys : QueryServerRequest
	{
		public string CIObjID;
		public KeyList ValidLinkKeys;

		public ServerRequest_GetCILinkValidLinkKeys(string rstrCIObjID)
		{
			CIObjID = rstrCIObjID.ToUpper();
		}
		public override ServerRequest.DBAccessLevel DBAccessRequired()
		{
			return ServerRequest.DBAccessLevel.Read;
		}
	}

	/// <summary>
	/// MemberID is upper-cased, while the new-member request keeps its Filename as given.
	/// </summary>
	[Serializable()]
	public class ServerRequest_GetItemLibraryMember : QueryServerRequest
	{
		public string MemberID;
		public IReadOnlyRemoteFile ItemLibraryMember;

		public ServerRequest_GetItemLibraryMember(string rstrMemberID)
		{
			MemberID = rstrMemberID.ToUpper();
		}

		public override ServerRequest.DBAccessLevel DBAccessRequired()
		{
			return ServerRequest.DBAccessLevel.Read;
		}
	}

	/// <summary>
	/// The parameterless constructor sets nothing. The request is defined entirely by its type, and
	/// ExternalDataSources starts null.
	/// </summary>
	[Serializable()]
	public class ServerRequest_GetExternalDataSources : QueryServerRequest
	{
		public ExternalDataSourceCollection ExternalDataSources;

		public ServerRequest_GetExternalDataSources()
		{
		}

		public override ServerRequest.DBAccessLevel DBAccessRequired()
		{
			return ServerRequest.DBAccessLevel.Read;
		}
	}

	/// <summary>
	/// Single external data source by id. The id is upper-cased, so a null id throws in the
	/// constructor.
	/// </summary>
	[Serializable()]
	public class ServerRequest_GetExternalDataSource : QueryServerRequest
	{
		public string ObjectID;
		public ExternalDataSource ExternalDataSource;

		public ServerRequest_GetExternalDataSource(string rstrObjID)
		{
			ObjectID = rstrObjID.ToUpper();
		}

		public override ServerRequest.DBAccessLevel DBAccessRequired()
		{
			return ServerRequest.DBAccessLevel.Read;
		}
	}

	/// <summary>
	/// Lists scheduled jobs. It carries no input, and ScheduledJobs starts null.
	/// </summary>
	[Serializable()]
	public class ServerRequest_GetScheduledJobs : QueryServerRequest
	{
		public ScheduledJobCollection ScheduledJobs;

		public ServerRequest_GetScheduledJobs()
		{
		}

		public override ServerRequest.DBAccessLevel DBAccessRequired()
		{
			return ServerRequest.DBAccessLevel.Read;
		}
	}

	/// <summary>
	/// Single scheduled job by upper-cased id.
	/// </summary>
	[Serializable()]
	public class ServerRequest_GetScheduledJob : QueryServerRequest
	{
		public string ObjectID;
		public ScheduledJob ScheduledJob;

		public ServerRequest_GetScheduledJob(string rstrObjID)
		{
			ObjectID = rstrObjID.ToUpper();
		}

		public override ServerRequest.DBAccessLevel DBAccessRequired()
		{
			return ServerRequest.DBAccessLevel.Read;
		}
	}

	/// <summary>
	/// Carries a payload of 1 KB strings for timing transfers. The private zDataToSend list is an
	/// instance field of a [Serializable] class, so it travels with the object. The requested
	/// return size is kept for BuildReturnString.
	/// </summary>
	[Serializable()]
	public class ServerRequest_BandWidthTest : QueryServerRequest
	{
		/// <summary>
		/// Holds whichever payload was built last. This is the outbound list after construction,
		/// and the return list after BuildReturnString.
		/// </summary>
		private KeyList zDataToSend;
		private int mintSizeOfReturnString_KB;
		private int mintSizeOfStringToSend_KB;

		public ServerRequest_BandWidthTest(int rintSizeOfStringToSend_KB, int rintSizeOfReturnString_KB)
		{
			mintSizeOfStringToSend_KB = rintSizeOfStringToSend_KB;
			mintSizeOfReturnString_KB = rintSizeOfReturnString_KB;

			// The outbound payload is built as soon as the object exists. Example: new
			// ServerRequest_BandWidthTest(3, 5) holds 3 entries of 1024 characters, 3072
			// characters in all.
			BuildStringToSend(rintSizeOfStringToSend_KB);
		}

		/// <summary>
		/// Replaces the outbound payload with one sized by the return size given to the
		/// constructor. Continuing the example (3, 5), the list now has 5 entries, 5120 characters.
		/// The 3-entry list is discarded, not appended to.
		/// </summary>
		public void BuildReturnString()
		{
			BuildStringToSend(mintSizeOfReturnString_KB);
		}

		private void BuildStringToSend(int rintRequiredStringSize_KB)
		{
			// A new KeyList is created on each call. Calling BuildStringToSend twice therefore
			// never accumulates entries.
			zDataToSend = new KeyList();
			// PadRight on an empty string yields exactly 1024 copies of 'a'. Convert.ToChar on the
			// one-character string "a" gives the padding char.
			string vstr1KB = "".PadRight(1024, System.Convert.ToChar("a"));
			
			int vintX;
			int loopTo = rintRequiredStringSize_KB;
			// Runs from 1 to the size inclusive, so a size of n adds n entries. Zero or a negative
			// size leaves the list empty.
			for (vintX = 1; vintX <= loopTo; vintX++)
				zDataToSend.Add(ref vstr1KB);
		}


		public override ServerRequest.DBAccessLevel DBAccessRequired()
		{
			return ServerRequest.DBAccessLevel.Read;
		}
	}


	#endregion

	#region "ServerRequests: IndexQuery..." 

	/// <summary>
	/// Full-text query. QueryString is kept as typed, not upper-cased. Results, FirstPage,
	/// PageCount and HitCount keep their defaults (null and 0) after construction.
	/// </summary>
	[Serializable()]
	public class ServerRequest_IndexQuery : IndexQueryServerRequest
	{
		public string QueryString;
		public int ResultsPerPage;
		public FullTextSearchResultsRef Results;
		public IndexQueryPage FirstPage;
		public int PageCount;
		public int HitCount;

		public ServerRequest_IndexQuery(string rstrQueryString, int rintResultsPerPage)
		{
			QueryString = rstrQueryString;
			ResultsPerPage = rintResultsPerPage;
		}

		public override ServerRequest.DBAccessLevel DBAccessRequired()
		{
			return ServerRequest.DBAccessLevel.Read;
		}
	}

	/// <summary>
	/// Requests one page of an earlier full-text result. It needs the FullTextSearchResultsRef from
	/// that result plus a page number, and Page starts null.
	/// </summary>
	[Serializable()]
	public class ServerRequest_IndexQueryGetPage : IndexQueryServerRequest
	{
		public FullTextSearchResultsRef Results;
		public int PageNumber;
		public IndexQueryPage Page;

		public ServerRequest_IndexQueryGetPage(FullTextSearchResultsRef riResults, int rintPageNumber)
		{
			Results = riResults;
			PageNumber = rintPageNumber;
		}

		public override ServerRequest.DBAccessLevel DBAccessRequired()
		{
			return ServerRequest.DBAccessLevel.Read;
		}
	}

	/// <summary>
	/// Asks for a highlighted preview of one attachment within a full-text result. It reports None
	/// rather than Read for database access.
	/// </summary>
	[Serializable()]
	public class ServerRequest_IndexQueryGetAttachmentPreview : IndexQueryServerRequest
	{
		public FullTextSearchResultsRef Results;
		/// <summary>
		/// Stored as given. Unlike MemberID in ServerRequest_GetItemLibraryMember, it is not
		/// upper-cased.
		/// </summary>
		public string ILMID;			
		/// <summary>
		/// Not set by the constructor.
		/// </summary>
		public string HighlitText;

		public ServerRequest_IndexQueryGetAttachmentPreview(FullTextSearchResultsRef rzResults, string rstrILMID)
		{
			Results = rzResults;
			ILMID = rstrILMID;
		}

		public override ServerRequest.DBAccessLevel DBAccessRequired()
		{
			return ServerRequest.DBAccessLevel.None;
		}
	}
	#endregion

	#region "ServerRequests: Plug-In Files..." 

	/// <summary>
	/// Lists plug-in files and needs no database access. PlugInFiles starts null.
	/// </summary>
	[Serializable()]
	public class ServerRequest_GetPlugInFileList : QueryServerRequest
	{
		public PlugInFileInfoCollection PlugInFiles;

		public ServerRequest_GetPlugInFileList()
		{
		}

		public override ServerRequest.DBAccessLevel DBAccessRequired()
		{
			return ServerRequest.DBAccessLevel.None;
		}
	}

	/// <summary>
	/// Fetches one plug-in file by relative path. The path is stored unchanged and the request
	/// needs no database access.
	/// </summary>
	[Serializable()]
	public class ServerRequest_GetPlugInFile : QueryServerRequest
	{
		public string RelativeFilePath;
		public IReadOnlyRemoteFile PlugInFile;

		public ServerRequest_GetPlugInFile(string rstrPlugInRelativePath)
		{
			RelativeFilePath = rstrPlugInRelativePath;
		}

		public override ServerRequest.DBAccessLevel DBAccessRequired()
		{
			return ServerRequest.DBAccessLevel.None;
		}
	}
	#endregion

	//Exit Args and Data

	public class ExitArgs
	{
		/// <summary>
		/// Both fields are fixed by the constructor and have no setters.
		/// </summary>
		private ExitData mzExitData;
		private ExitMessage mzExitMsg;

		/// <summary>
		/// A new, empty ExitMessage is created for every args object, so ExitMessage is never null
		/// from this constructor. ExitData is stored as passed and may be null.
		/// </summary>
		public ExitArgs(ExitData rzExitData)
		{
			mzExitData = rzExitData;
			mzExitMsg = new ExitMessage();
		}
		/// <summary>
		/// The property has only a getter, but ExitMessage exposes public fields. Handlers change
		/// Text and Diagnostics on this one instance instead of replacing it.
		/// </summary>
		public ExitMessage ExitMessage
		{
			get
			{
				return mzExitMsg;
			}
		}
		public ExitData ExitData
		{			
			get
			{
				return mzExitData;
			}
		}

	}

	/// <summary>
	/// Context for a handler run before update requests are processed. Each getter returns the
	/// value given to the constructor, and nothing reassigns the fields afterwards.
	/// </summary>
	public class UpdateServerPreProcExitArgs : ExitArgs
	{

		private IProcessUpdateServerRequests miRequestProcessor;
		private UserCredentials mzUserCreds;
		private string mstrSessionID;
		private ICimeraDataManager miCimeraDataManager;
		private ServerRequestList mzServerRequests;
		private NotificationList mzNotifications;
		private ReasonInfo mzReason;
		private LiveObjects mzObjectBucket;
		
		public UpdateServerPreProcExitArgs(IProcessUpdateServerRequests riRequestProcessor, UserCredentials rzUserCreds, string rstrSessionID, ICimeraDataManager riCimeraDataManager, ServerRequestList rzServerRequests, NotificationList rzNotifications, ReasonInfo rzReason, LiveObjects rzObjectBucket, ExitData rzExitData) : base(rzExitData)
		{
			miRequestProcessor = riRequestProcessor;
			mzUserCreds = rzUserCreds;
			mstrSessionID = rstrSessionID;
			miCimeraDataManager = riCimeraDataManager;
			mzServerRequests= rzServerRequests;
			mzNotifications = rzNotifications;
			mzReason = rzReason;
			mzObjectBucket = rzObjectBucket;
		}

		public IProcessUpdateServerRequests RequestProcessor
		{
			get
			{
				return miRequestProcessor;
			}
		}

		public UserCredentials UserCreds
		{
			get
			{
				return mzUserCreds;
			}
		}

		public string SessionID
		{
			get
			{
				return mstrSessionID;
			}
		}


		public ICimeraDataManager CimeraDataManager
		{
			get
			{
				return miCimeraDataManager;
			}
		}

		public ServerRequestList ServerRequests
		{
			get
			{
				return mzServerRequests;
			}
		}

		public NotificationList Notifications
		{
			get
			{
				return mzNotifications;
			}
		}

		public ReasonInfo Reason
		{
			get
			{
				return mzReason;
			}
		}

		public LiveObjects ObjectBucket
		{
			get
			{
				return mzObjectBucket;
			}
		}
	}

	/// <summary>
	/// Has the same members and constructor signature as the pre-process args. Each getter returns
	/// exactly what the constructor received.
	/// </summary>
	public class UpdateServerPostProcExitArgs : ExitArgs
	{
		private IProcessUpdateServerRequests miRequestProcessor;
		private UserCredentials mzUserCreds;
		private string mstrSessionID;
		private ICimeraDataManager miCimeraDataManager;
		private ServerRequestList mzServerRequests;
		private NotificationList mzNotifications;
		private ReasonInfo mzReason;
		private LiveObjects mzObjectBucket;

		public UpdateServerPostProcExitArgs(IProcessUpdateServerRequests riRequestProcessor, UserCredentials rzUserCreds, string rstrSessionID, ICimeraDataManager riCimeraDataManager, ServerRequestList rzServerRequests, NotificationList rzNotifications, ReasonInfo rzReason, LiveObjects rzObjectBucket, ExitData rzExitData) : base(rzExitData)
		{
			miRequestProcessor = riRequestProcessor;
			mzUserCreds = rzUserCreds;
			mstrSessionID = rstrSessionID;
			miCimeraDataManager = riCimeraDataManager;
			mzServerRequests = rzServerRequests;
			mzNotifications = rzNotifications;
			mzReason = rzReason;
			mzObjectBucket = rzObjectBucket;
		}

		public IProcessUpdateServerRequests RequestProcessor
		{
			get
			{
				return miRequestProcessor;
			}
		}

		public UserCredentials UserCreds
		{
			get
			{
				return mzUserCreds;
			}
		}

		public string SessionID
		{
			get
			{
				return mstrSessionID;
			}
		}

		public ICimeraDataManager CimeraDataManager
		{
			get
			{
				return miCimeraDataManager;
			}
		}

		public ServerRequestList ServerRequests
		{
			get
			{
				return mzServerRequests;
			}
		}

		public NotificationList Notifications
		{
			get
			{
				return mzNotifications;
			}
		}

		public ReasonInfo Reason
		{
			get
			{
				return mzReason;
			}
		}

		public LiveObjects ObjectBucket
		{
			get
			{
				return mzObjectBucket;
			}
		}
	}

	/// <summary>
	/// Context for a handler run after commit. It exposes credentials, session, requests,
	/// notifications, reason and object bucket. Unlike the two other update args, it has no
	/// RequestProcessor or CimeraDataManager property.
	/// </summary>
	public class UpdateServerPostCommitExitArgs : ExitArgs
	{
		private UserCredentials mzUserCreds;
		private string mstrSessionID;
		private ServerRequestList mzServerRequests;
		private NotificationList mzNotifications;
		private ReasonInfo mzReason;
		private LiveObjects mzObjectBucket;

		public UpdateServerPostCommitExitArgs(UserCredentials rzUserCreds, string rstrSessionID, ICimeraDataManager riDataManager, ServerRequestList rzServerRequests, NotificationList rzNotifications, ReasonInfo rzReason, LiveObjects rzObjectBucket, ExitData rzExitData) : base(rzExitData)
		{
			mzUserCreds = rzUserCreds;
			mstrSessionID = rstrSessionID;
			mzServerRequests = rzServerRequests;
			mzNotifications = rzNotifications;
			mzReason = rzReason;
			mzObjectBucket = rzObjectBucket;
		}

		public UserCredentials UserCreds
		{
			get
			{
				return mzUserCreds;
			}
		}

		public string SessionID
		{
			get
			{
				return mstrSessionID;
			}
		}

		public ServerRequestList ServerRequests
		{
			get
			{
				return mzServerRequests;
			}
		}

		public NotificationList Notifications
		{
			get
			{
				return mzNotifications;
			}
		}

		public ReasonInfo Reason
		{
			get
			{
				return mzReason;
			}
		}

		public LiveObjects ObjectBucket
		{
			get
			{
				return mzObjectBucket;
			}
		}
	}

	/// <summary>
	/// Query-side pre-process context. It has fewer members than the update args, and the data
	/// manager property is named DataManager rather than CimeraDataManager.
	/// </summary>
	public class QueryServerPreProcExitArgs : ExitArgs
	{
		private IProcessQueryServerRequests miRequestProcessor;
		private ICimeraDataManager miDataManager;
		private ServerRequestList mzServerRequests;
		private LiveObjects mzObjectBucket;

		public QueryServerPreProcExitArgs(IProcessQueryServerRequests riRequestProcessor, ICimeraDataManager riDataManager, ServerRequestList rzServerRequests, LiveObjects rzObjectBucket, ExitData rzExitData)
			: base(rzExitData)
		{
			miRequestProcessor = riRequestProcessor;
			miDataManager = riDataManager;
			mzServerRequests = rzServerRequests;
			mzObjectBucket = rzObjectBucket;
		}

		public IProcessQueryServerRequests RequestProcessor
		{
			get
			{
				return miRequestProcessor;
			}
		}

		public ICimeraDataManager DataManager
		{
			get
			{
				return miDataManager;
			}
		}

		public ServerRequestList ServerRequests
		{
			get
			{
				return mzServerRequests;
			}
		}

		public LiveObjects ObjectBucket
		{
			get
			{
				return mzObjectBucket;
			}
		}
	}

	/// <summary>
	/// Mirrors QueryServerPreProcExitArgs member for member.
	/// </summary>
	public class QueryServerPostProcExitArgs : ExitArgs
	{

		private IProcessQueryServerRequests miRequestProcessor;
		private ICimeraDataManager miDataManager;
		private ServerRequestList mzServerRequests;
		private LiveObjects mzObjectBucket;
		

		public QueryServerPostProcExitArgs(IProcessQueryServerRequests riRequestProcessor, ICimeraDataManager riDataManager, ServerRequestList rzServerRequests, LiveObjects rzObjectBucket, ExitData rzExitData) : base(rzExitData)
		{
			miRequestProcessor = riRequestProcessor;
			miDataManager = riDataManager;
			mzServerRequests = rzServerRequests;
			mzObjectBucket = rzObjectBucket;
		}

		public IProcessQueryServerRequests RequestProcessor
		{
			get
			{
				return miRequestProcessor;
			}
		}

		public ICimeraDataManager DataManager
		{
			get
			{
				return miDataManager;
			}
		}

		public ServerRequestList ServerRequests
		{
			get
			{
				return mzServerRequests;
			}
		}

		public LiveObjects ObjectBucket
		{
			get
			{
				return mzObjectBucket;
			}
		}
	}

	/// <summary>
	/// Index query context. It carries no object bucket, unlike the query and update args.
	/// </summary>
	public class IndexQueryServerPreProcExitArgs : ExitArgs
	{
	    private IProcessIndexQueryServerRequests miRequestProcessor;
		private ICimeraDataManager miDataManager;
		private ServerRequestList mzServerRequests;

		public IndexQueryServerPreProcExitArgs(IProcessIndexQueryServerRequests riRequestProcessor, ICimeraDataManager riDataManager, ServerRequestList rzServerRequests, ExitData rzExitData) : base(rzExitData)
		{
			miRequestProcessor = riRequestProcessor;
			miDataManager = riDataManager;
			mzServerRequests = rzServerRequests;
		}

		public IProcessIndexQueryServerRequests RequestProcessor
		{
			get
			{
				return miRequestProcessor;
			}
		}

		public ICimeraDataManager DataManager
		{
			get
			{
				return miDataManager;
			}
		}

		public ServerRequestList ServerRequests
		{
			get
			{
				return mzServerRequests;
			}
		}
	}

	/// <summary>
	/// Mirrors IndexQueryServerPreProcExitArgs member for member.
	/// </summary>
	public class IndexQueryServerPostProcExitArgs : ExitArgs
	{
		private IProcessIndexQueryServerRequests miRequestProcessor;
		private ICimeraDataManager miDataManager;
		private ServerRequestList mzServerRequests;

		public IndexQueryServerPostProcExitArgs(IProcessIndexQueryServerRequests riRequestProcessor, ICimeraDataManager riDataManager, ServerRequestList rzServerRequests, ExitData rzExitData) : base(rzExitData)
		{
			miRequestProcessor = riRequestProcessor;
			miDataManager = riDataManager;
			mzServerRequests = rzServerRequests;
		}

		public IProcessIndexQueryServerRequests RequestProcessor
		{
			get
			{
				return miRequestProcessor;
			}
		}

		public ICimeraDataManager DataManager
		{
			get
			{
				return miDataManager;
			}
		}

		public ServerRequestList ServerRequests
		{
			get
			{
				return mzServerRequests;
			}
		}
	}

	/// <summary>
	/// Data is typed object and starts null. Any code reading it must cast it to whatever type was
	/// stored.
	/// </summary>
	public class ExitData
	{
		public object Data;

		public ExitData()
		{
		}
	}

	/// <summary>
	/// Both strings start empty rather than null, so code reading Text or Diagnostics can check
	/// Length or append without a null test.
	/// </summary>
	public class ExitMessage
	{
		public string Text;
		public string Diagnostics;

		public ExitMessage()
		{
			Text = "";
			Diagnostics = "";
		}
	}
}
