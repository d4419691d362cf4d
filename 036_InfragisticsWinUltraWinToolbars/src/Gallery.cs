using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The part of a gallery an item shows in.</summary>
	public enum GalleryArea
	{
		Preview,
		DropDown,
	}

	/// <summary>The size a tool shows at on a ribbon group.</summary>
	public enum RibbonToolSize
	{
		Default,
		Large,
		Normal,
		ImageOnly,
	}

	/// <summary>An item of a gallery tool.</summary>
	public class GalleryToolItem : IGalleryToolItemDesignerInfo
	{
		private readonly string key;
		private string title;
		private readonly GalleryToolItemAccessibleObjects accessibleObjects;

		public GalleryToolItem( string key )
		{
			this.key = key;
			this.accessibleObjects = new GalleryToolItemAccessibleObjects( this );
		}

		public string Key
		{
			get { return this.key; }
		}

		/// <summary>The item's title (its key when none is set).</summary>
		public string Title
		{
			// Only a null title falls back to the key; an empty title stays empty.
			get { return this.title ?? this.key; }
			set { this.title = value; }
		}

		/// <summary>The item's accessible objects, one per gallery and area it shows in.</summary>
		internal GalleryToolItemAccessibleObjects AccessibleObjects
		{
			get { return this.accessibleObjects; }
		}
	}

	/// <summary>The accessible objects of a gallery item, one per gallery, group and area.</summary>
	internal class GalleryToolItemAccessibleObjects
	{
		private readonly GalleryToolItem item;
		private readonly Dictionary<string, AccessibleObject> objects = new Dictionary<string, AccessibleObject>();

		internal GalleryToolItemAccessibleObjects( GalleryToolItem item )
		{
			this.item = item;
		}

		internal AccessibleObject GetAccessibleObject( PopupGalleryTool gallery, GalleryToolItemGroup group, GalleryArea area )
		{
			// The cache key joins the gallery's hash code, the group key (empty without a group)
			// and the area, for example "1234/Fruit/DropDown". Each combination gets one
			// accessible object, which is created once and reused.
			string id = gallery.GetHashCode() + "/" + ( null != group ? group.Key : string.Empty ) + "/" + area;
			AccessibleObject accessibleObject;
			if ( !this.objects.TryGetValue( id, out accessibleObject ) )
			{
				accessibleObject = new Ribbon.RibbonAccessibleObject( this.item.Title, AccessibleRole.ListItem );
				this.objects[ id ] = accessibleObject;
			}

			return accessibleObject;
		}
	}

	/// <summary>A gallery's items by key.</summary>
	public class GalleryToolItemCollection : IEnumerable
	{
		private readonly List<GalleryToolItem> items = new List<GalleryToolItem>();

		public int Count
		{
			get { return this.items.Count; }
		}

		public GalleryToolItem this[ int index ]
		{
			get { return this.items[ index ]; }
		}

		public GalleryToolItem this[ string key ]
		{
			// Keys match ordinal ignoring case, and the first match wins; null is returned when
			// none matches. Add does not check for duplicates, so a later item whose key differs
			// only in case is never found by key.
			get { return this.items.Find( delegate( GalleryToolItem item ) { return string.Equals( item.Key, key, StringComparison.OrdinalIgnoreCase ); } ); }
		}

		public GalleryToolItem Add( string key )
		{
			GalleryToolItem item = new GalleryToolItem( key );
			this.items.Add( item );
			return item;
		}

		public void Remove( GalleryToolItem item )
		{
			this.items.Remove( item );
		}

		public IEnumerator GetEnumerator()
		{
			return this.items.GetEnumerator();
		}
	}

	/// <summary>A group of a gallery: the keys of its items, in order.</summary>
	public class GalleryToolItemGroup : IGalleryToolItemGroupDesignerInfo
	{
		private readonly string key;
		private bool visible = true;
		private readonly GalleryToolItemKeysCollection items;

		internal GalleryToolItemGroup( PopupGalleryTool gallery, string key )
		{
			this.key = key;
			this.items = new GalleryToolItemKeysCollection( gallery );
		}

		public string Key
		{
			get { return this.key; }
		}

		public bool Visible
		{
			get { return this.visible; }
			set { this.visible = value; }
		}

		public GalleryToolItemKeysCollection Items
		{
			get { return this.items; }
		}

		IGalleryToolItemKeysCollectionDesignerInfo IGalleryToolItemGroupDesignerInfo.Items
		{
			get { return this.items; }
		}
	}

	/// <summary>The item keys of a gallery group, read back as the gallery's items.</summary>
	public class GalleryToolItemKeysCollection : IGalleryToolItemKeysCollectionDesignerInfo
	{
		private readonly PopupGalleryTool gallery;
		private readonly List<string> keys = new List<string>();

		internal GalleryToolItemKeysCollection( PopupGalleryTool gallery )
		{
			this.gallery = gallery;
		}

		public int Count
		{
			get { return this.keys.Count; }
		}

		public GalleryToolItem this[ int index ]
		{
			// Each key is resolved through the gallery's items, so a key with no matching item
			// yields null.
			get { return this.gallery.Items[ this.keys[ index ] ]; }
		}

		public void Add( string key )
		{
			this.keys.Add( key );
		}

		public void Insert( int index, string key )
		{
			this.keys.Insert( index, key );
		}

		public void Remove( string key )
		{
			// This removes the first key equal by exact comparison, while IndexOf below ignores
			// case.
			this.keys.Remove( key );
		}

		public void RemoveAt( int index )
		{
			this.keys.RemoveAt( index );
		}

		public IEnumerator GetEnumerator()
		{
			foreach ( string key in this.keys )
				yield return this.gallery.Items[ key ];
		}

		IUltraToolbarsManagerDesignerInfo IGalleryToolItemKeysCollectionDesignerInfo.ToolbarsManager
		{
			get { return this.gallery.ToolbarsManager; }
		}

		IPopupGalleryToolDesignerInfo IGalleryToolItemKeysCollectionDesignerInfo.GalleryTool
		{
			get { return this.gallery; }
		}

		IGalleryToolItemDesignerInfo IGalleryToolItemKeysCollectionDesignerInfo.this[ int index ]
		{
			get { return this[ index ]; }
		}

		int IGalleryToolItemKeysCollectionDesignerInfo.IndexOf( IGalleryToolItemDesignerInfo item )
		{
			// A null item gives -1.
			return null != item ? this.keys.FindIndex( delegate( string key ) { return string.Equals( key, item.Key, StringComparison.OrdinalIgnoreCase ); } ) : -1;
		}
	}

	/// <summary>A filter of a gallery: the groups it shows.</summary>
	public class GalleryToolItemGroupFilter
	{
		private readonly string key;
		private string text;

		public GalleryToolItemGroupFilter( string key )
		{
			this.key = key;
		}

		public string Key
		{
			get { return this.key; }
		}

		public string Text
		{
			// Only null text falls back to the key.
			get { return this.text ?? this.key; }
			set { this.text = value; }
		}

		public override string ToString()
		{
			return this.Text;
		}
	}
}
