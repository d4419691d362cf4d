using System;
using System.Collections;

namespace ZalvaRen.Cimera.Common
{
	/// <summary>How much of a CI a request asks for.</summary>
	public enum ge_CIDetail
	{
		None,
		Counters
	}

	/// <summary>How much of a CI link a request asks for.</summary>
	public enum ge_CILinkDetail
	{
		Counters
	}

	/// <summary>A query the query server runs.</summary>
	[Serializable]
	public abstract class Query
	{
	}

	/// <summary>A query for CIs of an object type, matched by a condition, with the detail wanted for
	/// the CI, its version and its version stem.</summary>
	[Serializable]
	public class CIQuery : Query
	{
		public CIObject.CIObjectType ObjectType;
		public ge_CIDetail RequiredCIDetail;
		public ge_CIDetail RequiredCIVDetail;
		public ge_CIDetail RequiredCIVersionStemDetail;
		public QueryCondition Condition;

		public CIQuery(CIObject.CIObjectType reObjectType, ge_CIDetail reRequiredCIDetail,
			ge_CIDetail reRequiredCIVDetail, ge_CIDetail reRequiredCIVersionStemDetail,
			QueryCondition rzCondition)
		{
			ObjectType = reObjectType;
			RequiredCIDetail = reRequiredCIDetail;
			RequiredCIVDetail = reRequiredCIVDetail;
			RequiredCIVersionStemDetail = reRequiredCIVersionStemDetail;
			Condition = rzCondition;
		}
	}

	/// <summary>A condition on a field ("FLD:" + field name) of a CI.</summary>
	[Serializable]
	public class QueryCondition
	{
		public enum QueryOperator
		{
			IsInSet
		}

		public string Field;
		public QueryOperator Operator;
		public KeyList Values;

		public QueryCondition(string rstrField, QueryOperator reOperator, KeyList rzValues)
		{
			Field = rstrField;
			Operator = reOperator;
			Values = rzValues;
		}

		/// <summary>True if the CI's field value meets the condition.</summary>
		public bool IsMetBy(CIObject rzCI)
		{
			if (!Field.StartsWith("FLD:", StringComparison.OrdinalIgnoreCase))
				throw new ArgumentException("A query condition must name a field as FLD:<name>: " + Field);
			string lstrValue = rzCI.GetFieldValue(Field.Substring(4));
			switch (Operator)
			{
				case QueryOperator.IsInSet:
					return lstrValue != null && Values.ContainsKey(lstrValue);
			}
			return false;
		}
	}

	[Serializable]
	public class RelatedQueryParametersCollection : ArrayList
	{
	}

	[Serializable]
	public class TransactionLogQuery : Query
	{
	}

	[Serializable]
	public class ActivityCollection : ArrayList
	{
	}

	[Serializable]
	public class FullTextSearchResultsRef
	{
	}

	[Serializable]
	public class IndexQueryPage
	{
	}
}
