using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The settings of an explorer bar group.</summary>
	public class UltraExplorerBarGroupSettings : SubObjectBase
	{
		private UltraExplorerBarGroup group;
		private GroupStyle style = GroupStyle.Default;

		internal UltraExplorerBarGroupSettings( UltraExplorerBarGroup group )
		{
			this.group = group;
		}

		/// <summary>What the group shows when expanded.</summary>
		public GroupStyle Style
		{
			get { return this.style; }
			set
			{
				this.style = value;
				this.group.OnLayoutChanged();
			}
		}
	}
}
