using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win
{
	/// <summary>
	/// Used to provide a user provided image for a glyph.
	/// </summary>
	[Serializable]
	public class ImageGlyphInfo : GlyphInfoBase, ISerializable
	{
		#region Constants

		/// <summary>
		/// Columns of the combined image, one per visual state. Column order: 0 inactive, 1 normal,
		/// 2 mouse over, 3 mouse down, 4 mouse down and over.
		/// </summary>
		private static readonly int visualStateCount = 5;
		
		#endregion // Constants

		#region Private Members

		/// <summary>
		/// May hold an image supplied by the caller; Dispose releases it, so the instance owns the
		/// image once it is passed in.
		/// </summary>
		private Image combinedGlyphImage;
		private Rectangle glyphRect = Rectangle.Empty;

		#endregion // Private Members

		#region Constructors

		/// <summary>
		/// Creates a new instance.
		/// </summary>
		/// <param name="glyphType">The type glyph. For example this specifies if the glyph is to be drawn as a check box or radio button.</param>
		/// <param name="glyphSize">The size of the glyph.</param>
		/// <param name="combinedGlyphImage">The combined glyph images for all the visual states.</param>
		public ImageGlyphInfo( GlyphType glyphType, Size glyphSize, Bitmap combinedGlyphImage )
			: this( glyphType, glyphSize, combinedGlyphImage, SR.GetString( "ImageGlyphInfo_Default_Description" ) )
		{
		}

		/// <summary>
		/// Creates a new instance.
		/// </summary>
		/// <param name="glyphType">The type glyph. For example this specifies if the glyph is to be drawn as a check box or radio button.</param>
		/// <param name="glyphSize">The size of the glyph.</param>
		/// <param name="combinedGlyphImage">The combined glyph images for all the visual states.</param>
		/// <param name="description">A description.</param>
		public ImageGlyphInfo( GlyphType glyphType, Size glyphSize, Bitmap combinedGlyphImage, string description )
			: base( glyphType, glyphSize, description )
		{
			this.InitializeFrom( combinedGlyphImage );
		}

		internal ImageGlyphInfo( GlyphType glyphType, Size glyphSize, Bitmap combinedGlyphImage, string description, GlyphInfoId glyphInfoId )
			: base( glyphType, glyphSize, description, glyphInfoId )
		{
			this.InitializeFrom( combinedGlyphImage );
		}

		#region Deserialization

		/// <summary>
		/// Deserialization constructor.
		/// 
		/// <p class="body">
		/// <b>Note:</b> this was added to facilitate deserialization
		/// to support designer support. This method is not designed to be used at runtime
		/// </p>
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected ImageGlyphInfo( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			SerializationInfoEnumerator enumerator = info.GetEnumerator( );
			while ( enumerator.MoveNext( ) )
			{
				SerializationEntry entry = enumerator.Current;
				switch ( entry.Name )
				{
					case "CombinedGlyphImage":
						{
							Image image = (Image)Utils.DeserializeObjectProperty( entry );

							this.InitializeFrom( image );

							break;
						}
				}
			}
		}


		#endregion // Deserialization

		#endregion // Constructors

		#region Properties

		private Rectangle GlyphRect
		{
			get
			{
				if ( this.glyphRect.IsEmpty )
				{
					// Computed lazily from GlyphSize. With a zero-sized glyph the rectangle stays
					// empty and is rebuilt on every read.
					this.glyphRect = new Rectangle( 0, 0, this.GlyphSize.Width, this.GlyphSize.Height );
				}

				return this.glyphRect;
			}
		}

		/// <summary>
		/// Rows are value states: 0 unchecked, 1 checked, 2 indeterminate. Radio buttons have no
		/// indeterminate row.
		/// </summary>
		internal int RowCount
		{
			get
			{
				switch ( this.GlyphType )
				{
					case GlyphType.CheckBox:
						return 3;
					case GlyphType.RadioButton:
						return 2;
					default:
						return 3;
				}
			}
		}

		/// <summary>
		/// Gets the images for the glyph for all visual states.
		/// </summary>
		internal Image CombinedGlyphImage
		{
			get
			{
				if ( combinedGlyphImage == null )
				{
					// With no image supplied, a fully transparent sheet is made on demand.
					// Example: a 13x13 check box gives 65x39 (5 columns by 3 rows).
					combinedGlyphImage = new Bitmap( GlyphSize.Width * ImageGlyphInfo.visualStateCount, GlyphSize.Height * this.RowCount );

					using ( Graphics g = Graphics.FromImage( combinedGlyphImage ) )
					{
						g.Clear( Color.Transparent );
					}
				}

				return combinedGlyphImage;
			}
		}

		internal void InitializeFrom( Image combinedGlyphImage )
		{
            // The image must exactly tile GlyphSize: width times 5 visual states, height times
            // RowCount. A null image is accepted and replaced lazily by a blank sheet.
            Size expectedSize = new Size(this.GlyphSize.Width * ImageGlyphInfo.visualStateCount, this.GlyphSize.Height * this.RowCount);

			if ( combinedGlyphImage != null )
			{
				if ( combinedGlyphImage.Size.Width != expectedSize.Width ||
					combinedGlyphImage.Size.Height != expectedSize.Height )
				{
					string msg = "The specified image is the wrong size. The correct image size is {0}. The actual image size is {1}.";

					msg = string.Format( msg, expectedSize.ToString( ), combinedGlyphImage.Size.ToString( ) );

					throw new ArgumentException( msg, "combinedGlyphImage" );
				}

			}

			// The reference is kept, not copied, so later changes to the caller's image show up in
			// this glyph.
			this.combinedGlyphImage = combinedGlyphImage;
		}
		#endregion // Properties

		#region Methods

		#region GetGlyphImage

		/// <summary>
		/// Returns the image used to drae the glyph for the specified state.
		/// </summary>
		/// <param name="buttonState">Indicates the button state for which the specified image should be returned.</param>
		/// <returns>The glyph used to draw the glyph for the specified state.</returns>
		public Bitmap GetGlyphImage( UIElementButtonState buttonState )
		{
			Rectangle storageRect = this.GetStorageRect( buttonState );

			// The caller owns and must dispose the returned bitmap; it is a new copy of one cell,
			// not a view into the sheet.
			Bitmap glyphImage = new Bitmap( this.GlyphSize.Width, this.GlyphSize.Height );
			using ( Graphics g = Graphics.FromImage( glyphImage ) )
			{
				g.Clear( Color.Transparent );

				g.DrawImage( this.CombinedGlyphImage, this.GlyphRect, storageRect, GraphicsUnit.Pixel );
			}

			return glyphImage;
		}

		#endregion // GetGlyphImage

		#region SetGlyphImage (Designer Only)

		[EditorBrowsable( EditorBrowsableState.Never )]
		internal void SetCombinedImage( Bitmap image, string description )
		{
			// Drawn into the existing sheet rather than replacing it, so the instance keeps
			// ownership of its own image and the caller keeps theirs.
			Image combined = this.CombinedGlyphImage;

			// Null image throws NullReferenceException here, before any state changes; a wrong
			// size also leaves the description untouched.
			if ( combined.Width != image.Width ||
					combined.Height != image.Height )
			{
				string msg = "The specified image is the wrong size. The correct image size is {0}. The actual image size is {1}.";

				msg = string.Format( msg, combined.Size.ToString( ), image.Size.ToString( ) );

				throw new ArgumentException( msg, "image" );
			}

			this.Description = description;

			using ( Graphics g = Graphics.FromImage( combined ) )
			{
				// Cleared first so transparent pixels in the new image do not let old content show
				// through.
				g.Clear( Color.Transparent );

				g.DrawImage( image, Point.Empty );
			}
		}

		#endregion // SetGlyphImage (Designer Only)

		/// <summary>
		/// Used to save the combined glyph image as a bitmap.
		/// </summary>
		/// <param name="fileName">The fully qualified file name of the file to which the combined glyph image should be written.</param>
		public void SaveCombinedImage( string fileName )
		{
			this.CombinedGlyphImage.Save( fileName, ImageFormat.Bmp );
		}

		#region CalculateGlyphSizeFromCombinedGlyphImage

		internal static Size CalculateGlyphSizeFromCombinedGlyphImage( GlyphType glyphType, Bitmap combinedGlyphImage )
		{
			int visualStates = ImageGlyphInfo.visualStateCount;

			int valueStates;

			switch ( glyphType )
			{
				case GlyphType.CheckBox:
					valueStates = 3;
					break;
				case GlyphType.RadioButton:
					valueStates = 2;
					break;
				default:
					valueStates = 3;
					break;
			}

			// The image is split evenly: width by 5 visual states, height by value states.
			// Example: a 65x39 check box sheet gives 13x13; 65x26 for a radio button also gives
			// 13x13.
			Size imageSize = combinedGlyphImage.Size;

			int remainder;
			string msg;

			remainder = imageSize.Width % visualStates;

			if ( remainder != 0 )
			{
				msg = string.Format( "The specified image is not a valid width. The width must be evenly divisible by the number of visual states for the glyph: ({0})", visualStates.ToString( ) );

				throw new ArgumentException( msg, "combinedGlyphImage" );
			}

			remainder = imageSize.Height % valueStates;

			if ( remainder != 0 )
			{
				msg = string.Format( "The specified image is not a valid height. The width must be evenly divisible by the number of value states for the glyph: ({0})", valueStates.ToString( ) );

				throw new ArgumentException( msg, "combinedGlyphImage" );
			}

			int glyphWidth = imageSize.Width / visualStates;
			int glyphHeight = imageSize.Height / valueStates;

			return new Size( glyphWidth, glyphHeight );
		}		
	
		#endregion // CalculateGlyphSizeFromCombinedGlyphImage

		
		#region CombineGlyphImages (Designer Only)

		/// <summary>
		/// Used internally (by code) to combine all images for a glyph into a single image.
		/// </summary>
		/// <param name="glyphSize">The size of each individual image within the images array.</param>
		/// <param name="glyphType">The type of glyph the combined image regards.</param>
		/// <param name="images">The array of images to be combined to form the combined image.</param>
		/// <returns>A Bitmap where all the inner images have been drawn side-by-side.</returns>
		internal static Bitmap CombineGlyphImages( Size glyphSize, GlyphType glyphType, Image[,] images )
		{
			int visualStates = ImageGlyphInfo.visualStateCount;

			int valueStates;

			switch ( glyphType )
			{
				case GlyphType.CheckBox:
					valueStates = 3;
					break;
				case GlyphType.RadioButton:
					valueStates = 2;
					break;
				default:
					valueStates = 3;
					break;
			}

			// The first dimension is value states (rows) and the second visual states (columns),
			// matching the sheet layout.
			int numRows = images.GetLength( 0 );
			int numCols = images.GetLength( 1 );

			if ( numRows != valueStates )
			{
				throw new ArgumentException(
					string.Format( "The images array contains an incorrect number of rows. {2}Actual rows: '{0}'{2}Expected rows: '{1}'",
						numRows, valueStates, Environment.NewLine + "\t" ) );
			}
			if ( numCols != visualStates )
			{
				throw new ArgumentException(
					string.Format( "The images array contains an incorrect number of columns. {2}Actual columns: '{0}'{2}Expected columns: '{1}'",
						numCols, visualStates, Environment.NewLine + "\t" ) );
			}

			Bitmap combinedImage = new Bitmap(
				glyphSize.Width * numCols,
				glyphSize.Height * numRows );

			Rectangle glyphSourceRect = new Rectangle( Point.Empty, glyphSize );

			try
			{
				using ( Graphics g = Graphics.FromImage( combinedImage ) )
				{
					g.Clear( Color.Transparent );

					for ( int row = 0; row < numRows; row++ )
					{
						for ( int col = 0; col < numCols; col++ )
						{
							Image glyphImage = images[ row, col ];

							// Null cells stay transparent, so a partial set of images is allowed.
							if ( glyphImage != null )
							{
								if ( glyphImage.Width != glyphSize.Width ||
									glyphImage.Height != glyphSize.Height )
								{
									throw new ArgumentException( "All images in the images array must be the same size as specified by glyphSize." );
								}
								Rectangle destRect = ImageGlyphInfo.GetStorageRect( row, col, glyphSize );
								g.DrawImage( glyphImage, destRect, glyphSourceRect, GraphicsUnit.Pixel );
							}
						}
					}
				}
			}
			catch
			{
				// The bitmap is disposed on any failure, including a size mismatch part way
				// through, so no half-drawn image leaks; the exception is rethrown unchanged.
				if ( combinedImage != null )
				{
					combinedImage.Dispose( );
				}

				throw;
			}

			return combinedImage;
		}

		#endregion // CombineGlyphImages (Designer Only)

		private Rectangle GetStorageRect( UIElementButtonState buttonState )
		{
			int colIndex = -1;
			int rowIndex = -1;

			// Precedence: inactive beats any mouse state, and MouseDownAndOver is tested before
			// MouseDown and MouseOver because it contains both bits.
			if ( ( buttonState & UIElementButtonState.Inactive ) == UIElementButtonState.Inactive )
			{
				colIndex = 0;
			}
			else if ( ( buttonState & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver )
			{
				colIndex = 4;
			}
			else if ( ( buttonState & UIElementButtonState.MouseDown ) == UIElementButtonState.MouseDown )
			{
				colIndex = 3;
			}
			else if ( ( buttonState & UIElementButtonState.MouseOver ) == UIElementButtonState.MouseOver )
			{
				colIndex = 2;
			}
			else
			{
				colIndex = 1;
			}


			// Indeterminate beats checked when both bits are set.
			if ( ( buttonState & UIElementButtonState.Indeterminate ) == UIElementButtonState.Indeterminate )
			{
				rowIndex = 2;
			}
			else if ( ( buttonState & UIElementButtonState.StateButtonDown ) == UIElementButtonState.StateButtonDown )
			{
				rowIndex = 1;
			}
			else
			{
				rowIndex = 0;
			}

			// A row the sheet lacks (indeterminate on a radio button) falls back to the unchecked
			// row rather than reading past the image.
			if ( rowIndex >= this.RowCount )
			{
				rowIndex = 0;
			}

			Rectangle storageRect = GetStorageRect( rowIndex, colIndex, this.GlyphSize );

			return storageRect;
		}

		private static Rectangle GetStorageRect( int row, int col, Size glyphSize )
		{
			// Example: row 1, column 2 of a 13x13 glyph is (26, 13, 13, 13).
			Rectangle storageRect = new Rectangle( glyphSize.Width * col,
											   glyphSize.Height * row,
											   glyphSize.Width,
											   glyphSize.Height );
			return storageRect;
		}

		private void EraseGlyph( UIElementButtonState buttonState )
		{
			Rectangle storageRect = this.GetStorageRect( buttonState );

			Graphics g = Graphics.FromImage( this.CombinedGlyphImage );
			try
			{
				// Fills the cell with the window colour rather than transparent.
				g.FillRectangle( SystemBrushes.Window, storageRect );
			}
			finally
			{
				g.Dispose( );
			}
		}

		private void SetGlyphImage( UIElementButtonState buttonState, Bitmap glyph )
		{
			if ( glyph != null &&
				( glyph.Size.Width != this.GlyphSize.Width ||
				glyph.Size.Height != this.GlyphSize.Height ) )
			{
				string msg = "The specified image is the wrong size. The correct image size is {0}. The actual image size is {1}.";

				msg = string.Format( msg, this.GlyphSize.ToString( ), glyph.Size.ToString( ) );

				throw new ArgumentException( msg, "glyph" );
			}

			// The cell is erased even when the glyph is null, so passing null clears that state.
			this.EraseGlyph( buttonState );
			Rectangle storageRect = this.GetStorageRect( buttonState );

			if ( glyph == null )
				return;

			Graphics g = Graphics.FromImage( this.CombinedGlyphImage );
			try
			{
				g.DrawImage( glyph, storageRect, this.GlyphRect, GraphicsUnit.Pixel );
			}
			finally
			{
				g.Dispose( );
			}
		}

		/// <summary>
		/// Disposes of any unmanaged resources.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();

			// Releases the sheet whether it was created here or supplied through a constructor.
			if ( this.combinedGlyphImage != null )
				this.combinedGlyphImage.Dispose();
		}


		#endregion // Methods

		#region DrawGlyph

		/// <summary>
		/// Draws the glyph.
		/// </summary>
		/// <param name="glyphDrawingInfo">The info used to draw the glyph.</param>
		public override void DrawGlyph( GlyphDrawingInfo glyphDrawingInfo )
		{
			Rectangle storageRect = this.GetStorageRect( glyphDrawingInfo.UIElementButtonState );

			// Draws one cell straight from the sheet, with no copy; the sheet is scaled into
			// DestRect when sizes differ.
			DrawUtility.DrawImage( glyphDrawingInfo.Graphics,
				this.CombinedGlyphImage, 
				glyphDrawingInfo.AlphaLevel,
				glyphDrawingInfo.DestRect,
				storageRect,
				glyphDrawingInfo.InvalidRect,
				null,
				false,
				glyphDrawingInfo.ColorRenderMode );
		}

		#endregion 

		#region Implementation of ISerializable

		[System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			Utils.SerializeProperty( info, "GlyphType", this.GlyphType );
			Utils.SerializeProperty( info, "GlyphSize", this.GlyphSize );
			// Reading CombinedGlyphImage here creates a blank sheet if none exists yet, so the
			// serialized data always includes an image.
			Utils.SerializeObjectProperty( info, "CombinedGlyphImage", this.CombinedGlyphImage );
			Utils.SerializeProperty( info, "Description", this.Description );
			Utils.SerializeProperty( info, "GlyphInfoId", this.GlyphInfoId );
		}

		#endregion // Implementation of ISerializable
	}
}
