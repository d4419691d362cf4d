using System;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinCarousel
{
	/// <summary>The items of a carousel, in the order the carousel turns through them.</summary>
	public class CarouselItemsCollection : KeyedSubObjectsCollectionBase
	{
		private UltraCarousel carousel;

		internal CarouselItemsCollection( UltraCarousel carousel )
		{
			this.carousel = carousel;
		}

		/// <summary>False: items can be added.</summary>
		public override bool IsReadOnly { get { return false; } }

		/// <summary>The initial capacity.</summary>
		protected override int InitialCapacity { get { return 10; } }

		/// <summary>The item at the index.</summary>
		public CarouselItem this[ int index ] { get { return (CarouselItem)this.GetItem( index ); } }

		/// <summary>Adds an item with the image (may be null) and text and returns it.</summary>
		public CarouselItem Add( Image image, string text )
		{
			CarouselItem item = new CarouselItem( image, text );
			this.InternalAdd( item );
			item.carousel = this.carousel;
			this.carousel.OnLayoutChanged();
			return item;
		}
	}
}
