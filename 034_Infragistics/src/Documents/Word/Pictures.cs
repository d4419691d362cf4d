using System.Drawing;

namespace Infragistics.Documents.Word
{
	/// <summary>The link a picture opens when clicked.</summary>
	public class Hyperlink
	{
		/// <summary>The address, or null for no link.</summary>
		public string Address { get; set; }
	}

	/// <summary>A picture in the line of text.</summary>
	public class InlinePicture
	{
		private readonly Hyperlink hyperlink = new Hyperlink();

		private InlinePicture( Image image )
		{
			this.Image = image;
		}

		/// <summary>A picture of the image for the given writer.</summary>
		public static InlinePicture Create( WordDocumentWriter writer, Image image )
		{
			return new InlinePicture( image );
		}

		/// <summary>The image.</summary>
		public Image Image { get; private set; }

		/// <summary>The size in the writer's unit; null for the image's own size.</summary>
		public SizeF? Size { get; set; }

		/// <summary>The link of the picture.</summary>
		public Hyperlink Hyperlink
		{
			get { return this.hyperlink; }
		}
	}

	/// <summary>A picture floated at an offset from its paragraph, the text wrapping around it.</summary>
	public class AnchoredPicture
	{
		private readonly Hyperlink hyperlink = new Hyperlink();

		internal AnchoredPicture( Image image )
		{
			this.Image = image;
		}

		/// <summary>The image.</summary>
		public Image Image { get; private set; }

		/// <summary>The size in the writer's unit; null for the image's own size.</summary>
		public SizeF? Size { get; set; }

		/// <summary>The link of the picture.</summary>
		public Hyperlink Hyperlink
		{
			get { return this.hyperlink; }
		}

		/// <summary>The offset from the paragraph's top, in the writer's unit.</summary>
		public float VerticalOffset { get; set; }

		/// <summary>The offset from RelativeHorizontalPosition, in the writer's unit.</summary>
		public float HorizontalOffset { get; set; }

		/// <summary>What HorizontalOffset is measured from.</summary>
		public AnchorRelativeHorizontalPosition RelativeHorizontalPosition { get; set; }
	}

	/// <summary>A VML shape drawn in the line of text.</summary>
	public class VmlShape
	{
		private VmlShape( ShapeType shapeType )
		{
			this.ShapeType = shapeType;
		}

		/// <summary>A shape of the given kind for the given writer.</summary>
		public static VmlShape Create( WordDocumentWriter writer, ShapeType shapeType )
		{
			return new VmlShape( shapeType );
		}

		/// <summary>The kind of shape.</summary>
		public ShapeType ShapeType { get; private set; }

		/// <summary>The size in the writer's unit.</summary>
		public SizeF Size { get; set; }
	}
}
