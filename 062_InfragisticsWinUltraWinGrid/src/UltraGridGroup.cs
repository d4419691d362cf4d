namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A group of a band's columns under a common header.</summary>
	public partial class UltraGridGroup : Infragistics.Shared.KeyedSubObjectBase
	{
		private UltraGridBand band;
		private GroupHeader header;
		private int width = UltraGridColumn.DefaultWidth;

		internal UltraGridGroup( UltraGridBand band, string key ) : base( key )
		{
			this.band = band;
		}

		/// <summary>The band of the group.</summary>
		public UltraGridBand Band { get { return this.band; } }

		/// <summary>The width of the group.</summary>
		public int Width
		{
			get { return this.width; }
			set { this.width = value; }
		}

		/// <summary>The group's header.</summary>
		public GroupHeader Header
		{
			get
			{
				if ( null == this.header )
					this.header = new GroupHeader( this );
				return this.header;
			}
		}
	}

	/// <summary>The header of a group.</summary>
	public partial class GroupHeader : HeaderBase
	{
		private UltraGridGroup group;

		internal GroupHeader( UltraGridGroup group )
		{
			this.group = group;
		}

		/// <summary>The group.</summary>
		public override UltraGridGroup Group { get { return this.group; } }

		/// <summary>The band of the group.</summary>
		public override UltraGridBand Band { get { return this.group.Band; } }
	}
}
