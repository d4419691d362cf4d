using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>Where an item's text is shown against its image in the iconic views.</summary>
	public enum TextAreaAlignment
	{
		/// <summary>As the view shows it: below the image.</summary>
		Default = 0,

		/// <summary>Below the image.</summary>
		Bottom = 1,

		/// <summary>Right of the image.</summary>
		Right = 2,
	}

	/// <summary>How the items of an iconic view are arranged.</summary>
	public enum ItemAlignment
	{
		/// <summary>As the view arranges them: in rows from the top.</summary>
		Default = 0,

		/// <summary>In rows from the top, left to right.</summary>
		Top = 1,

		/// <summary>In columns from the left, top to bottom.</summary>
		Left = 2,
	}

	/// <summary>The settings of a view: the size its item images are shown at.</summary>
	public abstract class UltraListViewViewSettingsBase
	{
		private UltraListView listView;
		private Size imageSize;

		internal UltraListViewViewSettingsBase( UltraListView listView, Size imageSize )
		{
			this.listView = listView;
			this.imageSize = imageSize;
		}

		/// <summary>The list view.</summary>
		protected UltraListView ListView { get { return this.listView; } }

		/// <summary>The size item images are shown at; empty for no images.</summary>
		public Size ImageSize
		{
			get { return this.imageSize; }
			set { this.imageSize = value; this.Dirty(); }
		}

		/// <summary>The image list item images given as indexes or keys come from.</summary>
		[Browsable( false )]
		public ImageList ImageList { get { return this.listView.ImageList; } }

		/// <summary>The list view lays its items out again.</summary>
		protected void Dirty()
		{
			this.listView.DirtyChildElements();
		}
	}

	/// <summary>The settings of the details view.</summary>
	public class UltraListViewDetailsViewSettings : UltraListViewViewSettingsBase
	{
		internal UltraListViewDetailsViewSettings( UltraListView listView ) : base( listView, new Size( 16, 16 ) ) { }
	}

	/// <summary>The settings of the list view style.</summary>
	public class UltraListViewListViewSettings : UltraListViewViewSettingsBase
	{
		private bool multiColumn = true;

		internal UltraListViewListViewSettings( UltraListView listView ) : base( listView, new Size( 16, 16 ) ) { }

		/// <summary>True when the items go on in the next column at the bottom; else in one column.</summary>
		[DefaultValue( true )]
		public bool MultiColumn
		{
			get { return this.multiColumn; }
			set { this.multiColumn = value; this.Dirty(); }
		}
	}

	/// <summary>The settings of a view that shows items left to right in cells of one size.</summary>
	public class UltraListViewIconicViewSettings : UltraListViewViewSettingsBase
	{
		private Size itemSize = Size.Empty;
		private Size spacing = new Size( 4, 4 );
		private TextAreaAlignment textAreaAlignment = TextAreaAlignment.Default;
		private ItemAlignment alignment = ItemAlignment.Default;

		internal UltraListViewIconicViewSettings( UltraListView listView, Size imageSize ) : base( listView, imageSize ) { }

		/// <summary>The size of each item's cell; empty to size it from the image and the font.</summary>
		public Size ItemSize
		{
			get { return this.itemSize; }
			set { this.itemSize = value; this.Dirty(); }
		}

		/// <summary>The room between items.</summary>
		public Size Spacing
		{
			get { return this.spacing; }
			set { this.spacing = value; this.Dirty(); }
		}

		/// <summary>Whether the items are arranged in rows from the top or in columns from the left.</summary>
		[DefaultValue( ItemAlignment.Default )]
		public ItemAlignment Alignment
		{
			get { return this.alignment; }
			set { this.alignment = value; this.Dirty(); }
		}

		/// <summary>Where the text is shown against the image.</summary>
		[DefaultValue( TextAreaAlignment.Default )]
		public TextAreaAlignment TextAreaAlignment
		{
			get { return this.textAreaAlignment; }
			set { this.textAreaAlignment = value; this.Dirty(); }
		}
	}
}
