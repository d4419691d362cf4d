/*
 * Defines serializable Read-level lookups over security relationships: a member's groups, a
 * group's members or users, a role's members or assigned items, and a user's privileges. Each
 * constructor stores one upper-cased ID, and the result field stays null until set.
 */
using System;
using ZalvaRen.Cimera.Common;

namespace ZalvaRen.Cimera.Server
{
	[Serializable]
	public class ServerRequest_GetGroupsMemberHasRoleOn : ServerRequest
	{
		public string MemberObjID;
		public GroupCollection Groups;

		public ServerRequest_GetGroupsMemberHasRoleOn(string rstrMemberObjID)
		{
			// Because the ID is upper-cased, a null ID throws NullReferenceException at
			// construction. The same holds for each constructor in this file.
			MemberObjID = rstrMemberObjID.ToUpper();
		}

		// services related to needed lock level
		public override DBAccessLevel DBAccessRequired()
		{
			return DBAccessLevel.Read;
		}
	}


	[Serializable]
	public class ServerRequest_GetMembersWithRoleOnGroup : ServerRequest
	{
		public string GroupID;
		/// <summary>
		/// The result is a collection of member-role pairs rather than a flat list of members.
		/// </summary>
		public MemberRolePairCollection GroupRoles;

		public ServerRequest_GetMembersWithRoleOnGroup(string rstrGroupID)
		{
			GroupID = rstrGroupID.ToUpper();
		}

		// services related to needed lock level
		public override DBAccessLevel DBAccessRequired()
		{
			return DBAccessLevel.Read;
		}
	}

	[Serializable]
	public class ServerRequest_GetUsersWithRoleOnGroup : ServerRequest
	{
		public string GroupObjID;
		public UserCollection Users;

		public ServerRequest_GetUsersWithRoleOnGroup(string rstrGroupObjID)
		{
			GroupObjID = rstrGroupObjID.ToUpper();
		}

		// services related to needed lock level
		public override DBAccessLevel DBAccessRequired()
		{
			return DBAccessLevel.Read;
		}
	}

	[Serializable]
	public class ServerRequest_GetMembersUsingARole : ServerRequest
	{
		public string RoleID;
		public MemberGroupPairCollection MembersUsingRole;

		public ServerRequest_GetMembersUsingARole(string rstrRoleID)
		{
			RoleID = rstrRoleID.ToUpper();
		}

		// services related to needed lock level
		public override DBAccessLevel DBAccessRequired()
		{
			return DBAccessLevel.Read;
		}
	}

	[Serializable]
	public class ServerRequest_GetItemsAssignedUsingARole : ServerRequest
	{
		public string RoleID;
		/// <summary>
		/// The result is a LiveObjects value, unlike the typed collections the other lookups here
		/// return.
		/// </summary>
		public LiveObjects LOResults;

		public ServerRequest_GetItemsAssignedUsingARole(string rstrRoleID)
		{
			RoleID = rstrRoleID.ToUpper();
		}

		// services related to needed lock level
		public override DBAccessLevel DBAccessRequired()
		{
			return DBAccessLevel.Read;
		}
	}



	[Serializable]
	public class ServerRequest_GetMemberPrivileges : ServerRequest
	{
		public string UserObjID;
		public MemberPrivileges MemberPrivileges;

		public ServerRequest_GetMemberPrivileges(string rstrUserObjID)
		{
			UserObjID = rstrUserObjID.ToUpper();
		}

		// services related to needed lock level
		public override DBAccessLevel DBAccessRequired()
		{
			return DBAccessLevel.Read;
		}
	}
}
