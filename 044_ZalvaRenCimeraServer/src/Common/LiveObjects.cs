using System;
using System.Collections;

namespace ZalvaRen.Cimera.Common
{
	/// <summary>A bucket of Cimera objects, each object ID at most once by AddIfNotPresent.</summary>
	[Serializable]
	public class LiveObjects : ArrayList
	{
		public LiveObjects()
		{
		}

		public int Add(CimeraObject rzObject)
		{
			return base.Add(rzObject);
		}

		public bool Contains(string rstrObjID)
		{
			return this[rstrObjID] != null;
		}

		/// <summary>The object with the given ID, or null.</summary>
		public CimeraObject this[string rstrObjID]
		{
			get
			{
				foreach (CimeraObject lzObject in this)
					if (string.Equals(lzObject.ObjectID, rstrObjID, StringComparison.OrdinalIgnoreCase))
						return lzObject;
				return null;
			}
		}

		/// <summary>Adds the objects whose IDs are not yet in this bucket; those already in it are kept.</summary>
		public void AddIfNotPresent(LiveObjects rzObjects)
		{
			foreach (CimeraObject lzObject in rzObjects)
				if (!Contains(lzObject.ObjectID))
					Add(lzObject);
		}
	}
}
