using System;
using System.Collections;

namespace ZalvaRen.Cimera.Common
{
	/// <summary>A list of keys (object IDs and the like).</summary>
	[Serializable]
	public class KeyList : ArrayList
	{
		public KeyList()
		{
		}

		public KeyList(string rstrKey) : this()
		{
			base.Add(rstrKey);
		}

		public int Add(ref string rstrKey)
		{
			return base.Add(rstrKey);
		}

		/// <summary>True if the key is in the list, case ignored.</summary>
		public bool ContainsKey(string rstrKey)
		{
			foreach (string lstrKey in this)
				if (string.Equals(lstrKey, rstrKey, StringComparison.OrdinalIgnoreCase))
					return true;
			return false;
		}
	}

	/// <summary>A list of strings.</summary>
	[Serializable]
	public class Strings : ArrayList
	{
	}
}
