using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A gallery tool: items shown in groups in its drop-down, some of them previewed on its
	/// ribbon group; in a menu it shows as a drop-down of its items' titles, each clicking the tool.
	/// </summary>
	public partial class PopupGalleryTool
	{
		private readonly GalleryToolItemCollection items = new GalleryToolItemCollection();
		private readonly List<GalleryToolItemGroup> groups = new List<GalleryToolItemGroup>();
		private readonly GalleryPreviewInfo previewInfo;
		private GalleryToolItem activeItem;

		public PopupGalleryTool( string key ) : base( key )
		{
			this.previewInfo = new GalleryPreviewInfo( this );
		}

		/// <summary>Makes a gallery from its serialized key.</summary>
		protected PopupGalleryTool( SerializationInfo info, StreamingContext context ) : this( info.GetString( "Key" ) )
		{
		}

		private PopupGalleryTool Root
		{
			get { return this.RootTool as PopupGalleryTool ?? this; }
		}

		/// <summary>All the gallery's items.</summary>
		public GalleryToolItemCollection Items
		{
			get { return this.Root.items; }
		}

		/// <summary>The gallery's groups.</summary>
		public IList<GalleryToolItemGroup> Groups
		{
			get { return this.Root.groups; }
		}

		/// <summary>Adds a group with the key.</summary>
		public GalleryToolItemGroup AddGroup( string key )
		{
			GalleryToolItemGroup group = new GalleryToolItemGroup( this.Root, key );
			this.Root.groups.Add( group );
			return group;
		}

		/// <summary>The item under the mouse or keyboard, or null.</summary>
		public GalleryToolItem ActiveItem
		{
			get { return this.activeItem; }
			set { this.activeItem = value; }
		}

		/// <summary>The items previewed on the ribbon.</summary>
		internal GalleryPreviewInfo PreviewInfo
		{
			get { return this.previewInfo; }
		}

		/// <summary>The groups shown.</summary>
		internal List<GalleryToolItemGroup> GetAllVisibleGroups()
		{
			return this.Root.groups.FindAll( delegate( GalleryToolItemGroup group ) { return group.Visible; } );
		}

		internal override ToolBase CreateInstance()
		{
			return new PopupGalleryTool( this.Key );
		}

		IEnumerable IPopupGalleryToolDesignerInfo.Items
		{
			get { return this.Items; }
		}

		IEnumerable IPopupGalleryToolDesignerInfo.GetAllGroups()
		{
			return this.Root.groups;
		}

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			info.AddValue( "Key", this.Key );
		}

		/// <summary>The items previewed: the gallery's items in order.</summary>
		internal class GalleryPreviewInfo
		{
			private readonly PopupGalleryTool gallery;

			internal GalleryPreviewInfo( PopupGalleryTool gallery )
			{
				this.gallery = gallery;
			}

			internal GalleryToolItemCollection Items
			{
				get { return this.gallery.Items; }
			}
		}

		public partial class GroupFilterReferenceConverter
		{
			private partial class GroupFilterComparer
			{
				private readonly GroupFilterReferenceConverter converter;

				internal GroupFilterComparer( GroupFilterReferenceConverter converter )
				{
					this.converter = converter;
				}
			}
		}
	}
}
