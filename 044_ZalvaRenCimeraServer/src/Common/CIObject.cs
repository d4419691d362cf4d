using System;
using System.Collections;

namespace ZalvaRen.Cimera.Common
{
	/// <summary>A configuration item (CI): its object ID, the bucket and item type it belongs to,
	/// and its other fields by name (e.g. "A$NAME"). Query conditions name fields as "FLD:" + name.</summary>
	[Serializable]
	public class CIObject : CimeraObject
	{
		public enum CIObjectType
		{
			TLiveObjects
		}

		public const string FLD_CIOBJID = "A$CIOBJID";
		public const string FLD_BUCKETOBJID = "A$BUCKETOBJID";
		public const string FLD_TYPEOBJID = "A$TYPEOBJID";

		public string BucketObjID;
		public string TypeObjID;
		public Hashtable Fields = new Hashtable();

		public CIObject(string rstrObjID, string rstrBucketObjID, string rstrTypeObjID)
		{
			ObjectID = rstrObjID;
			BucketObjID = rstrBucketObjID.ToUpper();
			TypeObjID = rstrTypeObjID.ToUpper();
		}

		/// <summary>The value of a field; the object ID, bucket and type answer to their own names.</summary>
		public string GetFieldValue(string rstrFieldName)
		{
			switch (rstrFieldName.ToUpper())
			{
				case FLD_CIOBJID: return ObjectID;
				case FLD_BUCKETOBJID: return BucketObjID;
				case FLD_TYPEOBJID: return TypeObjID;
			}
			return (string)Fields[rstrFieldName.ToUpper()];
		}

		public void SetFieldValue(string rstrFieldName, string rstrValue)
		{
			Fields[rstrFieldName.ToUpper()] = rstrValue;
		}

		public CIObject Clone()
		{
			CIObject lzClone = (CIObject)MemberwiseClone();
			lzClone.Fields = (Hashtable)Fields.Clone();
			return lzClone;
		}

		public override string ToString()
		{
			string lstrName = (string)Fields["A$NAME"];
			return lstrName != null ? lstrName : ObjectID;
		}
	}
}
