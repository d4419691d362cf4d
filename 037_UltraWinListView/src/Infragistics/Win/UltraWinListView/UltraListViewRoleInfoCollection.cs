using System;
using System.Collections;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// A collection of <see cref="UltraListViewRoleInfo"/>s
	/// </summary>
	internal partial class UltraListViewRoleInfoCollection : System.Collections.CollectionBase, IComparer
	{
		#region Constuctor

		/// <summary>
		/// <see cref="UltraListViewRoleInfoCollection"/> consturctor
		/// </summary>
		public UltraListViewRoleInfoCollection()
		{
			this.Populate();
		}

		#endregion Constuctor

		#region Base Class Overrides

		#region Indexer

		/// <summary>
		/// Returns the <see cref="UltraListViewRoleInfo"/> instance for the specified role
		/// </summary>
		public UltraListViewRoleInfo this[UltraListViewApplicationStylingRole role]
		{
			get
			{
				// Looks up by position, so the item at index ToInteger(role) must be that role's
				// info; otherwise a different role or an out-of-range error results.
				int i = UltraListViewRoleInfo.ToInteger(role);
				return this.InnerList[i] as UltraListViewRoleInfo;
			}
		}

		/// <summary>
		/// Returns the <see cref="UltraListViewRoleInfo"/> instance at the specified index
		/// </summary>
		public UltraListViewRoleInfo this[int index]
		{
			get { return this.InnerList[index] as UltraListViewRoleInfo; }
		}

		#endregion Indexer

		#region Sort

		private void Sort()
		{
			// Orders items through this collection's own Compare, which defers to each role info's
			// CompareTo.
			this.InnerList.Sort(this);
		}

		#endregion Sort

		#endregion Base Class Overrides

		#region Methods

		/// <summary>
		/// Returns an array of the Role Name for each <see cref="UltraListViewRoleInfo"/>
		/// </summary>
		public string[] RoleNames
		{
			get
			{
				// Both this and UIRoleDefinitions walk the same indexes, so their arrays line up
				// entry for entry. An empty collection yields empty arrays.
				int count = this.Count;
				string[] names = new string[count];

				for (int i = 0; i < count; i++)
					names[i] = this[i].Name;

				return names;
			}
		}

		/// <summary>
		/// Returns an array of the <see cref="Infragistics.Win.AppStyling.Definitions.UIRoleDefinition"/> for each <see cref="UltraListViewRoleInfo"/>
		/// </summary>
		public Infragistics.Win.AppStyling.Definitions.UIRoleDefinition[] UIRoleDefinitions
		{
			get
			{
				int count = this.Count;
				Infragistics.Win.AppStyling.Definitions.UIRoleDefinition[] definitions = new Infragistics.Win.AppStyling.Definitions.UIRoleDefinition[count];

				for (int i = 0; i < count; i++)
					definitions[i] = this[i].UIRoleDefinition;

				return definitions;
			}
		}

		#endregion Methods

		#region IComparer Members

		int IComparer.Compare(object x, object y)
		{
			IComparable ix = x as UltraListViewRoleInfo;
			IComparable iy = y as UltraListViewRoleInfo;

			// Anything that is not a role info compares as equal, so it is left unordered rather
			// than throwing.
			if (ix == null || iy == null)
				return 0;

			return ix.CompareTo(iy);
		}

		#endregion
	}
}
