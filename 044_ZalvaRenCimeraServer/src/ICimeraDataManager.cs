using ZalvaRen.Cimera.Common;

namespace ZalvaRen.Cimera.Server
{
	/// <summary>The data of one Cimera DB instance, as the request processors read it. Methods
	/// return 0 for success, else the RC of the error added to rzErr.</summary>
	public interface ICimeraDataManager
	{
		/// <summary>The status of the DB instance.</summary>
		CimeraStatus.DBStatus Status { get; }

		/// <summary>A new, not yet stored CI of an item type in a bucket, with a new object ID.</summary>
		int GetNewCI(string rstrBucketObjID, string rstrTypeObjID, ref CIObject rzNewCI, ErrorInfo rzErr);

		/// <summary>A copy of the stored CI with the ID.</summary>
		int GetCI(string rstrObjID, ref CIObject rzCI, ErrorInfo rzErr);

		/// <summary>Copies of the stored CIs that meet the query, of those the user may read.</summary>
		int Query(CIQuery rzQuery, ReadPermittedBucketsAndItemTypes rzReadPermitted, ref LiveObjects rzResults, ErrorInfo rzErr);
	}
}
