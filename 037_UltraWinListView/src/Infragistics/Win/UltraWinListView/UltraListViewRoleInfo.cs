using System;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The parts of the list view an application style set gives a look.</summary>
	public enum UltraListViewApplicationStylingRole
	{
		/// <summary>The list view.</summary>
		UltraListView = 0,
		/// <summary>An item.</summary>
		Item = 1,
		/// <summary>A sub-item's cell in the details view.</summary>
		SubItem = 2,
		/// <summary>A column's header in the details view.</summary>
		ColumnHeader = 3,
		/// <summary>A group's header.</summary>
		GroupHeader = 4,
	}

	/// <summary>A styling role of the list view: its number, its name and its definition.</summary>
	public class UltraListViewRoleInfo : IComparable
	{
		private UltraListViewApplicationStylingRole role;
		private UIRoleDefinition definition;

		/// <summary>Creates the information of the role.</summary>
		public UltraListViewRoleInfo( UltraListViewApplicationStylingRole role )
		{
			this.role = role;
			this.definition = new UIRoleDefinition( this.Name );
		}

		/// <summary>The role.</summary>
		public UltraListViewApplicationStylingRole Role { get { return this.role; } }

		/// <summary>The role's name, as style sets name it.</summary>
		public string Name { get { return Enum.GetName( typeof( UltraListViewApplicationStylingRole ), this.role ); } }

		/// <summary>The role's definition.</summary>
		public UIRoleDefinition UIRoleDefinition { get { return this.definition; } }

		/// <summary>The number of a role: its place in the role collection.</summary>
		public static int ToInteger( UltraListViewApplicationStylingRole role )
		{
			return (int)role;
		}

		/// <summary>Roles order by their numbers.</summary>
		public int CompareTo( object obj )
		{
			UltraListViewRoleInfo other = obj as UltraListViewRoleInfo;
			return null == other ? 1 : ToInteger( this.role ).CompareTo( ToInteger( other.role ) );
		}
	}

	internal partial class UltraListViewRoleInfoCollection
	{
		/// <summary>Adds the information of every role, in the order of their numbers.</summary>
		private void Populate()
		{
			foreach ( UltraListViewApplicationStylingRole role in Enum.GetValues( typeof( UltraListViewApplicationStylingRole ) ) )
				this.InnerList.Add( new UltraListViewRoleInfo( role ) );
			this.Sort();
		}
	}
}
