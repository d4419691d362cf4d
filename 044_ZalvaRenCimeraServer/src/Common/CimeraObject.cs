using System;

namespace ZalvaRen.Cimera.Common
{
	/// <summary>The base of every object the Cimera servers hand out; it is known by its object ID.</summary>
	[Serializable]
	public abstract class CimeraObject
	{
		protected string mstrObjectID;

		public virtual string ObjectID
		{
			get { return mstrObjectID; }
			set { mstrObjectID = value == null ? null : value.ToUpper(); }
		}
	}
}
