/*
 * Holds a serializable batch of ServerRequest objects in an ArrayList. One constructor starts the
 * list with a single request, Add takes only a ServerRequest, and the indexer reads an element
 * back already cast to ServerRequest.
 */
using System;
using System.Collections;
using ZalvaRen.Cimera.Common;
using ZalvaRen.Cimera.Common.Search;
using ZalvaRen.Cimera.Common.ReportDesigner;
using ZalvaRen.Cimera.Common.CustomApplications;

namespace ZalvaRen.Cimera.Server
{
	[Serializable]
	public class ServerRequestList : ArrayList
	{
		#region Boilerplate (should really be included in ArrayList)
		public ServerRequestList()
		{
		}
		public ServerRequestList(ServerRequest rzServerRequest) : this()
		{
			Add(rzServerRequest);
		}
		private new void Add(ref object obj)
		{
		}
		private new void AddRange(ICollection c)
		{
		}
		private new void Insert(int index, object obj)
		{
		}
		private new void InsertRange( int index, ICollection c )
		{
		}
		#endregion

		public new void Add(ServerRequest rzRequest)
		{
			base.Add(rzRequest);
		}

		public new ServerRequest this[int rintIndex]
		{
			// A null element comes back as null, and any element that is not a ServerRequest makes
			// this cast throw InvalidCastException.
			get {return (ServerRequest)(base[rintIndex]);}
		}
	}
}
