using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ZalvaRen.Cimera.Common
{
	/// <summary>Identifies the user and session a request comes from.</summary>
	[Serializable]
	public class SecurityToken
	{
		public string UserObjID;
		public string SessionID;

		public SecurityToken(string rstrUserObjID, string rstrSessionID)
		{
			UserObjID = rstrUserObjID;
			SessionID = rstrSessionID;
		}
	}

	/// <summary>The credentials of a Cimera user.</summary>
	[Serializable]
	public class UserCredentials
	{
		public string UserObjID;
	}

	/// <summary>The access levels a resource access profile grants.</summary>
	public enum ge_AccessLevel
	{
		None,
		Read,
		Update,
		Administer
	}

	/// <summary>The bucket and item type combinations a user may read.</summary>
	[Serializable]
	public class ReadPermittedBucketsAndItemTypes
	{
		private Hashtable mzPermitted = new Hashtable();

		public void Add(string rstrBucketObjID, string rstrTypeObjID)
		{
			mzPermitted[Key(rstrBucketObjID, rstrTypeObjID)] = true;
		}

		/// <summary>TRUE if items of the type in the bucket may be read.</summary>
		public bool this[string rstrBucketObjID, string rstrTypeObjID]
		{
			get { return mzPermitted.ContainsKey(Key(rstrBucketObjID, rstrTypeObjID)); }
		}

		private static string Key(string rstrBucketObjID, string rstrTypeObjID)
		{
			return rstrBucketObjID.ToUpper() + "\x0003" + rstrTypeObjID.ToUpper();
		}
	}

	/// <summary>Encrypts the data that requests carry (passwords) with the session key.</summary>
	public class SecurityServices
	{
		public static string Encrypt(ref string rstrData, string rstrSessionKey)
		{
			using (SymmetricAlgorithm lzAlgorithm = CreateAlgorithm(rstrSessionKey))
			using (ICryptoTransform lzEncryptor = lzAlgorithm.CreateEncryptor())
			{
				byte[] lbytData = Encoding.UTF8.GetBytes(rstrData);
				return Convert.ToBase64String(lzEncryptor.TransformFinalBlock(lbytData, 0, lbytData.Length));
			}
		}

		public static string Decrypt(ref string rstrEncryptedData, string rstrSessionKey)
		{
			using (SymmetricAlgorithm lzAlgorithm = CreateAlgorithm(rstrSessionKey))
			using (ICryptoTransform lzDecryptor = lzAlgorithm.CreateDecryptor())
			{
				byte[] lbytData = Convert.FromBase64String(rstrEncryptedData);
				return Encoding.UTF8.GetString(lzDecryptor.TransformFinalBlock(lbytData, 0, lbytData.Length));
			}
		}

		private static SymmetricAlgorithm CreateAlgorithm(string rstrSessionKey)
		{
			byte[] lbytKey = Encoding.UTF8.GetBytes(rstrSessionKey);
			Aes lzAes = Aes.Create();
			using (SHA256 lzSha = SHA256.Create())
				lzAes.Key = lzSha.ComputeHash(lbytKey);
			using (MD5 lzMd5 = MD5.Create())
				lzAes.IV = lzMd5.ComputeHash(lbytKey);
			return lzAes;
		}
	}

	/// <summary>An object of the server's cache (users, groups, roles).</summary>
	[Serializable]
	public class CacheObject : CimeraObject
	{
	}

	[Serializable]
	public class CacheObjects : ArrayList
	{
	}

	[Serializable]
	public class User : CacheObject
	{
	}

	[Serializable]
	public class Group : CacheObject
	{
	}

	[Serializable]
	public class Role : CacheObject
	{
	}

	[Serializable]
	public class MemberPrivileges
	{
	}

	[Serializable]
	public class ResourceAccessProfile : CimeraObject
	{
	}

	[Serializable]
	public class ResourceAccessProfileCollection : ArrayList
	{
	}

	[Serializable]
	public class GroupCollection : ArrayList
	{
	}

	[Serializable]
	public class UserCollection : ArrayList
	{
	}

	[Serializable]
	public class MemberRolePairCollection : ArrayList
	{
	}

	[Serializable]
	public class MemberGroupPairCollection : ArrayList
	{
	}
}
