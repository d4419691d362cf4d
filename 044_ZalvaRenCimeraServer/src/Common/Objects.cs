using System;
using System.Collections;

namespace ZalvaRen.Cimera.Common
{
	/// <summary>Names the Cimera DB instance a request is for.</summary>
	[Serializable]
	public class DBInfo
	{
		public string DBID;

		public DBInfo(string rstrDBID)
		{
			DBID = rstrDBID;
		}
	}

	[Serializable]
	public class DBInfoCollection : ArrayList
	{
	}

	/// <summary>The status of a Cimera DB instance as the server last saw it.</summary>
	[Serializable]
	public class CimeraStatus
	{
		public enum DBStatus
		{
			Stopped,
			Running
		}

		public string DBID;
		public DBStatus Status;

		public CimeraStatus(string rstrDBID, DBStatus reStatus)
		{
			DBID = rstrDBID;
			Status = reStatus;
		}
	}

	/// <summary>The state of a Cimera service such as the scheduler.</summary>
	public enum CimeraServiceStatus
	{
		Broken,
		Stopped,
		Running
	}

	[Serializable]
	public class CimeraSystemInfo
	{
	}

	/// <summary>The reason a user gave for a change.</summary>
	[Serializable]
	public class ReasonInfo
	{
		public string Text;

		public ReasonInfo(string rstrText)
		{
			Text = rstrText;
		}

		/// <summary>One reason from two, either of which may be null.</summary>
		public static ReasonInfo Merge(ReasonInfo rzReason1, ReasonInfo rzReason2)
		{
			if (rzReason1 == null) return rzReason2;
			if (rzReason2 == null) return rzReason1;
			return new ReasonInfo(rzReason1.Text + "\r\n" + rzReason2.Text);
		}
	}

	[Serializable]
	public class NotificationList : ArrayList
	{
	}

	[Serializable]
	public class DesignMandates
	{
	}

	[Serializable]
	public class CIVersion : CimeraObject
	{
	}

	[Serializable]
	public class ObjectSpec : CimeraObject
	{
	}

	/// <summary>A link of a CI to another, of a relation in a direction.</summary>
	[Serializable]
	public class CILink : CimeraObject
	{
		public ge_CILinkDetail Detail;
		public string RelationID;
		public ValidLink.eDirection Direction;
		public string SourceObjID;
		public string TargetObjID;
		public CIObject SourceObject;
		public CIObject TargetObject;

		public CILink(string rstrObjID, ref ge_CILinkDetail reDetail, string rstrRelationID,
			ValidLink.eDirection reDirection, string rstrSourceObjID, ref string rstrTargetObjID,
			CIObject rzSourceObject, CIObject rzTargetObject)
		{
			ObjectID = rstrObjID;
			Detail = reDetail;
			RelationID = rstrRelationID;
			Direction = reDirection;
			SourceObjID = rstrSourceObjID;
			TargetObjID = rstrTargetObjID;
			SourceObject = rzSourceObject;
			TargetObject = rzTargetObject;
		}
	}

	/// <summary>A relation a CI may have; its key is the relation ID and the direction, "ID:F" or "ID:R".</summary>
	public class ValidLink
	{
		public enum eDirection
		{
			Forward,
			Reverse
		}

		public static string ExtractIDfromValidLinkKey(string rstrValidLinkKey)
		{
			return rstrValidLinkKey.Substring(0, rstrValidLinkKey.LastIndexOf(':'));
		}

		public static eDirection ExtractDirectionfromValidLinkKey(string rstrValidLinkKey)
		{
			string lstrDirection = rstrValidLinkKey.Substring(rstrValidLinkKey.LastIndexOf(':') + 1);
			if (lstrDirection == "F") return eDirection.Forward;
			if (lstrDirection == "R") return eDirection.Reverse;
			throw new ArgumentException("Not a valid link key: " + rstrValidLinkKey);
		}
	}

	[Serializable]
	public class ExternalDataSource : CimeraObject
	{
		public enum DataSourceType
		{
			SqlServer
		}
	}

	[Serializable]
	public class ExternalDataSourceCollection : ArrayList
	{
	}

	[Serializable]
	public class ScheduledJob : CimeraObject
	{
	}

	[Serializable]
	public class ScheduledJobCollection : ArrayList
	{
	}

	[Serializable]
	public class CimeraDateTime
	{
	}

	[Serializable]
	public class CimeraMailMessage
	{
	}

	[Serializable]
	public class PlugInFileInfoCollection : ArrayList
	{
	}
}
