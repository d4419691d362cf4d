using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Xml;
using ZalvaRen.Cimera.Common;

namespace ZalvaRen.Cimera.Server
{
	/// <summary>Keeps the data of a Cimera DB instance in memory. An instance's data is read once from
	/// the file DBID.xml (the ID in upper case) in the folder of the DataFolder setting (relative to the
	/// program's folder):
	/// &lt;CimeraData&gt; with &lt;Bucket ID=".."&gt;&lt;ItemType ID=".."/&gt;&lt;/Bucket&gt; elements and
	/// &lt;CI ID=".." Bucket=".." Type=".."&gt;&lt;Field Name="A$NAME"&gt;value&lt;/Field&gt;&lt;/CI&gt; elements.</summary>
	public class CimeraDataManager : ICimeraDataManager
	{
		private static Hashtable mzManagers = new Hashtable();

		private Hashtable mzBuckets = new Hashtable();		// bucket ID -> list of its item type IDs
		private ArrayList mzCIs = new ArrayList();

		/// <summary>The data manager of the DB instance, or null (with the error in rzErr) if the
		/// instance has no data file.</summary>
		public static ICimeraDataManager GetDataManager(DBInfo rzDBInfo, ErrorInfo rzErr)
		{
			string lstrDBID = rzDBInfo.DBID.ToUpper();
			lock (mzManagers)
			{
				CimeraDataManager lzManager = (CimeraDataManager)mzManagers[lstrDBID];
				if (lzManager == null)
				{
					string lstrFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
						"" + ConfigurationSettings.AppSettings["DataFolder"]);
					string lstrFile = Path.Combine(lstrFolder, lstrDBID + ".xml");
					if (!File.Exists(lstrFile))
					{
						rzErr.Add(CimeraError.CIM003("Cimera DB instance", rzDBInfo.DBID));
						return null;
					}
					lzManager = new CimeraDataManager(lstrFile);
					mzManagers[lstrDBID] = lzManager;
				}
				return lzManager;
			}
		}

		private CimeraDataManager(string rstrFile)
		{
			XmlDocument lzDoc = new XmlDocument();
			lzDoc.Load(rstrFile);
			foreach (XmlElement lzBucket in lzDoc.DocumentElement.SelectNodes("Bucket"))
			{
				ArrayList lzTypes = new ArrayList();
				foreach (XmlElement lzType in lzBucket.SelectNodes("ItemType"))
					lzTypes.Add(lzType.GetAttribute("ID").ToUpper());
				mzBuckets[lzBucket.GetAttribute("ID").ToUpper()] = lzTypes;
			}
			foreach (XmlElement lzCI in lzDoc.DocumentElement.SelectNodes("CI"))
			{
				CIObject lzObject = new CIObject(lzCI.GetAttribute("ID"), lzCI.GetAttribute("Bucket"), lzCI.GetAttribute("Type"));
				foreach (XmlElement lzField in lzCI.SelectNodes("Field"))
					lzObject.SetFieldValue(lzField.GetAttribute("Name"), lzField.InnerText);
				mzCIs.Add(lzObject);
			}
		}

		public CimeraStatus.DBStatus Status
		{
			get { return CimeraStatus.DBStatus.Running; }
		}

		public int GetNewCI(string rstrBucketObjID, string rstrTypeObjID, ref CIObject rzNewCI, ErrorInfo rzErr)
		{
			ArrayList lzTypes = (ArrayList)mzBuckets[rstrBucketObjID.ToUpper()];
			if (lzTypes == null)
			{
				rzErr.Add(CimeraError.CIM003("Bucket", rstrBucketObjID));
				return rzErr.RC;
			}
			if (!lzTypes.Contains(rstrTypeObjID.ToUpper()))
			{
				rzErr.Add(CimeraError.CIM003("Item type", rstrTypeObjID + " of bucket " + rstrBucketObjID));
				return rzErr.RC;
			}
			rzNewCI = new CIObject(Guid.NewGuid().ToString("N"), rstrBucketObjID, rstrTypeObjID);
			return 0;
		}

		public int GetCI(string rstrObjID, ref CIObject rzCI, ErrorInfo rzErr)
		{
			foreach (CIObject lzCI in mzCIs)
				if (string.Equals(lzCI.ObjectID, rstrObjID, StringComparison.OrdinalIgnoreCase))
				{
					rzCI = lzCI.Clone();
					return 0;
				}
			rzErr.Add(CimeraError.CIM003("CI", rstrObjID));
			return rzErr.RC;
		}

		public int Query(CIQuery rzQuery, ReadPermittedBucketsAndItemTypes rzReadPermitted, ref LiveObjects rzResults, ErrorInfo rzErr)
		{
			rzResults = new LiveObjects();
			foreach (CIObject lzCI in mzCIs)
				if (rzReadPermitted != null && rzReadPermitted[lzCI.BucketObjID, lzCI.TypeObjID]
					&& rzQuery.Condition.IsMetBy(lzCI))
					rzResults.Add(lzCI.Clone());
			return 0;
		}
	}
}
