namespace Infragistics.Win.UltraWinSchedule
{
	using Infragistics.Shared;

	/// <summary>
	/// A person or resource that owns appointments.
	/// </summary>
	public class Owner : KeyedSubObjectBase
	{
		private string name = string.Empty;
		private bool visible = true;
		private Outlook2007ColorScheme outlook2007ColorScheme;
		private UltraCalendarInfo calendarInfo;

		/// <summary>Creates an owner with the given key.</summary>
		public Owner( string key ) : base( key )
		{
		}

		/// <summary>The owner's name.</summary>
		public string Name
		{
			get { return this.name; }
			set { this.name = value ?? string.Empty; }
		}

		/// <summary>The owner's Office 2007 colour scheme, or null for the calendar look's default.</summary>
		public Outlook2007ColorScheme Outlook2007ColorScheme
		{
			get { return this.outlook2007ColorScheme; }
			set { this.outlook2007ColorScheme = value; }
		}

		/// <summary>The owner's colour scheme, or the collection's default when the owner has none.</summary>
		internal Outlook2007ColorScheme GetResolvedOutlook2007ColorScheme( Outlook2007ColorSchemeCollection colorSchemes )
		{
			return null != this.outlook2007ColorScheme ? this.outlook2007ColorScheme : colorSchemes.DefaultScheme;
		}

		/// <summary>The calendar info whose owners hold the owner; null once removed.</summary>
		internal UltraCalendarInfo CalendarInfo
		{
			get { return this.calendarInfo; }
			set { this.calendarInfo = value; }
		}

		/// <summary>True when the views show the owner.</summary>
		public bool Visible
		{
			get { return this.visible; }
			set { this.visible = value; }
		}
	}

	/// <summary>
	/// The owners of a calendar info, by key, with the unassigned owner apart.
	/// </summary>
	public partial class OwnersCollection : KeyedSubObjectsCollectionBase
	{
		private UltraCalendarInfo calendarInfo;
		private Owner unassignedOwner = new Owner( string.Empty );

		internal OwnersCollection( UltraCalendarInfo calendarInfo )
		{
			this.calendarInfo = calendarInfo;
		}

		/// <summary>The initial capacity of the list.</summary>
		protected override int InitialCapacity
		{
			get { return 4; }
		}

		/// <summary>Owners may be added and removed.</summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>The owner of appointments that have no other.</summary>
		public Owner UnassignedOwner
		{
			get { return this.unassignedOwner; }
		}

		/// <summary>The owner at the given index.</summary>
		public Owner this[ int index ]
		{
			get { return (Owner)this.GetItem( index ); }
		}

		/// <summary>The owner with the given key.</summary>
		public Owner this[ string key ]
		{
			get { return (Owner)this.GetItem( key ); }
		}

		/// <summary>Adds an owner with the given key and name.</summary>
		public Owner Add( string key, string name )
		{
			Owner owner = new Owner( key );
			owner.Name = name;
			owner.CalendarInfo = this.calendarInfo;
			this.InternalAdd( owner );
			this.calendarInfo.OnChanged( );
			return owner;
		}
	}
}
