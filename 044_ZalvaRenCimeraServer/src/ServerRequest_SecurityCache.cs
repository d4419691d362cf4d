/*
 * Defines serializable requests for security objects: password change; create and update of users,
 * groups and roles through two abstract bases; deletion of a security cache object; enabling and
 * disabling users; and get, create, update and delete of resource access profiles. The create and
 * update bases store the same object again as a CacheObject field, so each concrete request holds
 * its input twice, once typed and once in the base field, and inherits ExclusiveUpdate access.
 * Password data is kept only in encrypted form, built with SecurityServices from a session key
 * that must be supplied again to read it back.
 */
using System;
using ZalvaRen.Cimera.Common;

namespace ZalvaRen.Cimera.Server
{
	#region Set Password
	[Serializable]
	public class ServerRequest_SetPassword : ServerRequest
	{
		private string mstrEncryptedData;

		public ServerRequest_SetPassword(string rstrUserObjID, string rstrOldPass, string rstrNewPass, string rstrSessionKey)
		{
			// Joins user ID, old password and new password with character code 3 between them, so
			// U1, a and b become U1, code 3, a, code 3, b. GetDecryptedData splits on that
			// character to get the three values back in the same order.
			string strOutData = rstrUserObjID + '\x0003' + rstrOldPass + '\x0003' + rstrNewPass;
			// Only the encrypted string is kept as a field, so the plain passwords are not among
			// the serialized fields.
			mstrEncryptedData = SecurityServices.Encrypt(ref strOutData, rstrSessionKey);
		}

		// services related to needed lock level
		public override DBAccessLevel DBAccessRequired()
		{
			return DBAccessLevel.SharedUpdate;
		}

		/// <summary>
		/// Must be given the same session key used at construction. The decrypted text is split on
		/// code 3, and items 0, 1 and 2 fill the three ref parameters, so fewer than three parts
		/// throws IndexOutOfRangeException.
		/// </summary>
		public void GetDecryptedData(ref string rstrUserObjID, ref string rstrOldPass, ref string rstrNewPass, string rstrSessionKey)
		{

			string[] strData = SecurityServices.Decrypt(ref mstrEncryptedData, rstrSessionKey).Split('\x0003');
			rstrUserObjID = strData[0];
			rstrOldPass = strData[1];
			rstrNewPass = strData[2];
		}
	}
	#endregion

	#region abstract base classes:  ServerRequest_CreateSecurityCacheObject;  ServerRequest_UpdateSecurityCacheObject
	[Serializable] // abstract bas class
	public abstract class ServerRequest_CreateSecurityCacheObject : ServerRequest
	{
		public CacheObject NewCacheObject;

		/// <summary>
		/// Stores the object in the CacheObject field. Derived constructors pass their typed object
		/// here and also keep it in their own typed field.
		/// </summary>
		public ServerRequest_CreateSecurityCacheObject(CacheObject rzNewCacheObject)
		{
			NewCacheObject = rzNewCacheObject;
		}

		// all services related to needed lock level
		public override DBAccessLevel DBAccessRequired()
		{
			return DBAccessLevel.ExclusiveUpdate;
		}
	}

	[Serializable] // abstract bas class
	public abstract class ServerRequest_UpdateSecurityCacheObject : ServerRequest
	{
		public CacheObject UpdatedCacheObject;

		public ServerRequest_UpdateSecurityCacheObject(CacheObject rzUpdatedCacheObject)
		{
			UpdatedCacheObject = rzUpdatedCacheObject;
		}

		// services related to needed lock level
		public override DBAccessLevel DBAccessRequired()
		{
			return DBAccessLevel.ExclusiveUpdate;
		}
	}
	#endregion

	#region User Create.Update
	[Serializable]
	public class ServerRequest_CreateUser : ServerRequest_CreateSecurityCacheObject
	{
		public User NewUser;
		public MemberPrivileges NewUserPrivs;
		private string mstrEncryptedPassword;

		public ServerRequest_CreateUser(User rzNewUser, MemberPrivileges rzNewUserPrivs, string rstrPassword, string rstrSessionKey) : base(rzNewUser)
		{
			NewUser = rzNewUser;
			NewUserPrivs = rzNewUserPrivs;
			// The plain password is encrypted at once with the session key, and only the result is
			// stored. Passing the parameter by ref lets Encrypt change only this constructor's own
			// copy of the variable, not the caller's.
			mstrEncryptedPassword = SecurityServices.Encrypt(ref rstrPassword, rstrSessionKey);
		}

		/// <summary>
		/// Reading request[key] decrypts the stored password with that key. IndexerName gives the
		/// indexer the name Password in languages that use named indexed properties.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Password")]
		public string this[string rstrSessionKey]
		{
			get {return SecurityServices.Decrypt(ref mstrEncryptedPassword, rstrSessionKey);}
		}
	}

	[Serializable]
	public class ServerRequest_UpdateUser : ServerRequest_UpdateSecurityCacheObject
	{
		public User UpdatedUser;
		public MemberPrivileges UpdatedUserPrivs;

		public ServerRequest_UpdateUser(User rzUpdatedUser, MemberPrivileges rzUpdatedUserPrivs) : base(rzUpdatedUser)
		{
			UpdatedUser = rzUpdatedUser;
			UpdatedUserPrivs = rzUpdatedUserPrivs;
		}
	}

	#endregion

	#region ServerRequest_(Create/Update)[Group|Role]
	[Serializable]
	public class ServerRequest_CreateGroup : ServerRequest_CreateSecurityCacheObject
	{
		public Group NewGroup;
		public MemberPrivileges NewGroupPrivs;

		public ServerRequest_CreateGroup(Group rzNewGroup, MemberPrivileges rzNewGroupPrivs) : base(rzNewGroup)
		{
			NewGroup = rzNewGroup;
			NewGroupPrivs = rzNewGroupPrivs;
		}
	}

	[Serializable]
	public class ServerRequest_CreateRole : ServerRequest_CreateSecurityCacheObject
	{
		public Role NewRole;
		
		public ServerRequest_CreateRole(Role rzNewRole) : base(rzNewRole)
		{
			NewRole = rzNewRole;
		}
	}

	[Serializable]
	public class ServerRequest_UpdateGroup : ServerRequest_UpdateSecurityCacheObject
	{
		public Group UpdatedGroup;
		public MemberPrivileges UpdatedGroupPrivs;

		public ServerRequest_UpdateGroup(Group rzUpdatedGroup, MemberPrivileges rzUpdatedGroupPrivs) : base(rzUpdatedGroup)
		{
			UpdatedGroup = rzUpdatedGroup;
			UpdatedGroupPrivs = rzUpdatedGroupPrivs;
		}
	}

	[Serializable]
	public class ServerRequest_UpdateRole : ServerRequest_UpdateSecurityCacheObject
	{
		public Role UpdatedRole;

		public ServerRequest_UpdateRole(Role rzUpdatedRole) : base(rzUpdatedRole)
		{
			UpdatedRole = rzUpdatedRole;
		}
	}

	#endregion

	#region Delete Security cache objects
	/// <summary>
	/// Does not derive from the create or update bases but also asks for ExclusiveUpdate. The ID is
	/// upper-cased, so a null ID throws.
	/// </summary>
	[Serializable]
	public class ServerRequest_DeleteSecurityCacheObject : ServerRequest
	{
		public string CacheObjectID;

		public ServerRequest_DeleteSecurityCacheObject(string rstrDeletedCacheObjectID)
		{
			CacheObjectID = rstrDeletedCacheObjectID.ToUpper();
		}

		// services related to needed lock level
		public override DBAccessLevel DBAccessRequired()
		{
			return DBAccessLevel.ExclusiveUpdate;
		}
	}
	#endregion

	#region Enable|Disable Users
	/// <summary>
	/// Enable and disable each take only an upper-cased user ID, and both ask for ExclusiveUpdate.
	/// </summary>
	[Serializable]
	public class ServerRequest_EnableUser : ServerRequest
	{
		public string UserObjectID;

		public ServerRequest_EnableUser(string rstrUserObjID)
		{
			UserObjectID = rstrUserObjID.ToUpper();
		}

		// services related to needed lock level
		public override DBAccessLevel DBAccessRequired()
		{
			return DBAccessLevel.ExclusiveUpdate;
		}
	}

	[Serializable]
	public class ServerRequest_DisableUser : ServerRequest
	{
		public string UserObjectID;

		public ServerRequest_DisableUser(string rstrUserObjID)
		{
			UserObjectID = rstrUserObjID.ToUpper();
		}

		// services related to needed lock level
		public override DBAccessLevel DBAccessRequired()
		{
			return DBAccessLevel.ExclusiveUpdate;
		}
	}
	#endregion

	#region Resource Access Profiles (Get, Create, Update, Delete)
	/// <summary>
	/// The profile reads ask for None access, while profile create, update and delete ask for
	/// ExclusiveUpdate.
	/// </summary>
	[Serializable]
	public class ServerRequest_GetSecProfiles : ServerRequest
	{
		public ResourceAccessProfileCollection Profiles;

		public ServerRequest_GetSecProfiles()
		{
		}

		// services related to needed lock level
		public override DBAccessLevel DBAccessRequired()
		{
			return DBAccessLevel.None;
		}
	}


	[Serializable]
	public class ServerRequest_GetSecProfile : ServerRequest
	{
		public string ProfileID;
		public ResourceAccessProfile Profile;

		public ServerRequest_GetSecProfile(string rstrProfileObjID)
		{
			// Kept exactly as given, unlike most IDs in these requests, which are upper-cased;
			// null is accepted here.
			ProfileID = rstrProfileObjID;
		}

		// services related to needed lock level
		public override DBAccessLevel DBAccessRequired()
		{
			return DBAccessLevel.None;
		}

	}

	[Serializable]
	public class ServerRequest_CreateSecProfile : ServerRequest, IServerRequestCreate
	{
		public ResourceAccessProfile NewProfile;

		public ServerRequest_CreateSecProfile(ResourceAccessProfile rzNewProfile)
		{
			NewProfile = rzNewProfile;
		}

		// all services related to needed lock level
		public override DBAccessLevel DBAccessRequired()
		{
			return DBAccessLevel.ExclusiveUpdate;
		}

		/// <summary>
		/// Returns the same profile passed in, so the create interface sees the input object.
		/// </summary>
		CimeraObject IServerRequestCreate.NewObject
		{
			get { return NewProfile; }
		}
	}

	[Serializable]
	public class ServerRequest_UpdateSecProfile : ServerRequest, IServerRequestUpdate
	{
		public ResourceAccessProfile UpdatedProfile;

		public ServerRequest_UpdateSecProfile(ResourceAccessProfile rzUpdatedProfile)
		{
			UpdatedProfile = rzUpdatedProfile;
		}

		// all services related to needed lock level
		public override DBAccessLevel DBAccessRequired()
		{
			return DBAccessLevel.ExclusiveUpdate;
		}

		CimeraObject IServerRequestUpdate.UpdatedObject
		{
			get { return UpdatedProfile; }
		}
	}

	[Serializable]
	public class ServerRequest_DeleteSecProfile : ServerRequest, IServerRequestDelete
	{
		public string ProfileObjectID;

		public ServerRequest_DeleteSecProfile(string rstrProfileObjID)
		{
			// Also kept as given and not upper-cased.
			this.ProfileObjectID = rstrProfileObjID;
		}

		// all services related to needed lock level
		public override DBAccessLevel DBAccessRequired()
		{
			return DBAccessLevel.ExclusiveUpdate;
		}

		/// <summary>
		/// This is a public property, unlike the explicit interface members of the other delete
		/// requests here. It still implements IServerRequestDelete, and callers can read it without
		/// a cast.
		/// </summary>
		public string DeletedObjectID
		{
			get { return ProfileObjectID; }
		}
	}
	#endregion
}
