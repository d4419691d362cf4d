using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>The images (Image objects or image list indexes and keys) shown beside a node.</summary>
	public class ImagesCollection : SubObjectsCollectionBase
	{
		private int initialCapacity;

		/// <summary>Creates an empty collection.</summary>
		public ImagesCollection( int initialCapacity )
		{
			this.initialCapacity = initialCapacity;
		}

		/// <summary>False: images can be added and removed.</summary>
		public override bool IsReadOnly { get { return false; } }

		/// <summary>The initial capacity.</summary>
		protected override int InitialCapacity { get { return this.initialCapacity; } }

		/// <summary>The image at the index.</summary>
		public object this[ int index ] { get { return this.GetItem( index ); } }

		/// <summary>Adds an image (an Image, or an image list index or key).</summary>
		public int Add( object image )
		{
			int index = this.InternalAdd( image );
			this.NotifyPropChange( PropertyIds.Images );
			return index;
		}

		/// <summary>Removes every image.</summary>
		public void Clear()
		{
			this.InternalClear();
			this.NotifyPropChange( PropertyIds.Images );
		}

		/// <summary>Takes the images of the source.</summary>
		public void CloneFrom( ImagesCollection source )
		{
			this.InternalClear();
			foreach ( object image in source )
				this.InternalAdd( image );
		}
	}
}
