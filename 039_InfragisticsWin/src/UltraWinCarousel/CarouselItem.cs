using System;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinCarousel
{
	/// <summary>An item of a carousel: its image and text, placed on a slot of the carousel's path.</summary>
	public class CarouselItem : KeyedSubObjectBase
	{
		private Image image;
		private string text = string.Empty;
		internal UltraCarousel carousel;

		/// <summary>Creates an item with the image and text.</summary>
		public CarouselItem( Image image, string text )
		{
			this.image = image;
			this.text = null == text ? string.Empty : text;
		}

		/// <summary>The item's image, drawn at the carousel's item size.</summary>
		public Image Image
		{
			get { return this.image; }
			set
			{
				this.image = value;
				this.OnChanged();
			}
		}

		/// <summary>The item's text.</summary>
		public string Text
		{
			get { return this.text; }
			set
			{
				this.text = null == value ? string.Empty : value;
				this.OnChanged();
			}
		}

		/// <summary>The carousel holding the item.</summary>
		public UltraCarousel Carousel
		{
			get { return this.carousel; }
		}

		/// <summary>The position of the item in the carousel's items, else -1.</summary>
		public int Index
		{
			get { return null != this.carousel ? this.carousel.Items.IndexOf( this ) : -1; }
		}

		/// <summary>Whether the item is the carousel's selected item.</summary>
		public bool IsSelected
		{
			get { return null != this.carousel && this.carousel.SelectedItem == this; }
		}

		private void OnChanged()
		{
			if ( null != this.carousel )
				this.carousel.OnLayoutChanged();
		}

		/// <summary>The item's text.</summary>
		public override string ToString()
		{
			return this.text;
		}
	}
}
