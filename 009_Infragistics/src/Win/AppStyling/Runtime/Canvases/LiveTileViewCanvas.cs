using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
	public class LiveTileViewCanvas : CanvasBase
	{
		#region Members

		private LiveTileViewCanvasUC liveTileViewUC;
		private System.ComponentModel.IContainer components;

		#endregion Members

		#region Constructor

		public LiveTileViewCanvas()
		{
			this.InitializeComponent();
			this.Text = SR.GetString("Canvases_LiveTileView_Title");
		}

		#endregion Constructor

		#region Base class overrides

		public override bool LoadUserControls()
		{
			bool baseRetVal = base.LoadUserControls();
			// When the base call fails, no control is added and false is passed on.
			if (baseRetVal)
			{
				// Repeated calls keep the existing control, so the panel never gets a second copy.
				if (this.liveTileViewUC == null)
				{
					this.liveTileViewUC = new LiveTileViewCanvasUC();
					this.pnlMain.Controls.Add(this.liveTileViewUC);
					this.liveTileViewUC.Dock = DockStyle.Fill;
				}

				return true;
			}
			return false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && this.components != null ) 
			{
				this.components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion Base class overrides

		#region InitializeComponent

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			// 
			// LiveTileViewCanvas
			// 
			this.Text = "LiveTileViewCanvas";

		}
		#endregion
	}

	#region LiveTileViewCanvasUC class

	[System.ComponentModel.ToolboxItem(false)]
	public class LiveTileViewCanvasUC : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private Infragistics.Win.UltraWinLiveTileView.UltraLiveTileView ultraLiveTileView1;

		// Each row holds the BackColor and BackColor2 of a tile. The tiles cycle through the rows in order.
		private Color[,] liveTileColors = new Color[,]
		{ 
			// Standard Green
			{ Color.FromArgb( 10, 145, 80 ),		// #0a9150
			// Alternate Green
			Color.FromArgb( 0, 165, 85 ) },			// #00a555

			// Standard Crimson
			{ Color.FromArgb( 175, 35, 65 ),		// #af2341
			// Alternate Crimson
			Color.FromArgb( 200, 35, 80 ) },		// #c82350

			// Standard Red Orange
			{ Color.FromArgb( 200, 65, 50 ),		// #c84132
			// Alternate Red Orange
			Color.FromArgb( 230, 90, 55 ) },		// #e65a37

			// Standard Cornflower
			{ Color.FromArgb( 65, 100, 190 ),		// #4164be
			// Alternate Cornflower
			Color.FromArgb( 65, 130, 200 ) },		// #4182c8

			// Standard Purple
			{ Color.FromArgb( 85, 65, 130 ),		// #554182
			// Alternate Purple
			Color.FromArgb( 100, 80, 155 ) }		// #64509b
		};
			
			
		private void PopulateLiveTileView()
		{
			// Retrieve embedded resources from this assembly.
			System.Reflection.Assembly executingAssy = this.GetType().Assembly;
			string[] embeddedResourceNames = executingAssy.GetManifestResourceNames();
			foreach (string resourceName in embeddedResourceNames)
			{
				// Only operate on the embedded LiveTile frame image resources.
				string tileImagesResource = @"Infragistics.Win.AppStyling.Runtime.Canvases.LiveTileView.Graphics.TileImages.";
				if (resourceName.StartsWith(tileImagesResource))
				{
					// Strip off the path to the Embedded resource to get the filename.
					string filename = resourceName.Substring(tileImagesResource.Length);
					
					// From the end of the filename, find the location of the '-' character into two strings that
					// separate the name of the file versus the name of the TileSize. LiveTile frame image files are
					// always defined in the form: [LiveTileName]-small.png.
					int dashIndex = filename.LastIndexOf('-');
					// Everything after the last '-' is dropped. Resource files that differ only in
					// that suffix therefore map to the same tile key, and each one adds another
					// image to that tile.
					filename = filename.Substring(0, dashIndex);

					// From the end of the filename, find the location of the '-' character into two strings that
					// separate the name of the file versus the category of the LiveTile. LiveTile frame image files are
					// always defined in the form: [LiveTileCategory]-[LiveTileName].png.
					dashIndex = filename.LastIndexOf('-');
					string tileGroupKey;
					// With no '-' left, the whole remaining name is the tile key and the tile goes
					// to "General".
					if (dashIndex < 0)
					{
						tileGroupKey = "General";
					}
					else
					{
						tileGroupKey = filename.Substring(0, dashIndex);
						filename = filename.Substring(dashIndex+1);

						// Fix up some potential problems in the tileGroupKey.
						tileGroupKey = FixUpGroupKey(tileGroupKey);
					}

					// Convert the embedded resource stream into an Image object.
					System.IO.Stream stream = executingAssy.GetManifestResourceStream(resourceName);
					// Image.FromStream needs the stream to stay open for as long as the image is
					// used, so it is not closed here.
					System.Drawing.Image image = System.Drawing.Image.FromStream(stream);

					// Look for the TileGroup (based on the key). If a TileGroup is found, tileGroup
					// holds the reference. Otherwise, the TileGroup object is created and added
					// to the UltraLiveTileView object model.
					Infragistics.Win.UltraWinLiveTileView.TileGroup tileGroup;
					// Groups are created in the order their first resource is met, and that order
					// also drives the colour sequence.
					bool tileGroupFound = this.ultraLiveTileView1.Groups.TryGetValue(tileGroupKey, out tileGroup);
					if (!tileGroupFound)
					{
						tileGroup = this.ultraLiveTileView1.Groups.Add(tileGroupKey, tileGroupKey);
						// The caption is looked up under the fixed-up key, for example
						// "Canvases_LiveTileView_Group_Caption_Flags".
						tileGroup.Text = this.GetLocalizedGroupText(tileGroup);
					}

					// With the retrieved TileGroup, search for the TileBase (based on the filename key).
					// If a TileBase is found, the LiveTile is retrieved. Otherwise, the LiveTile is created
					// and added to the TileGroup.
					Infragistics.Win.UltraWinLiveTileView.TileBase tile;
					// Tiles are unique per key within a group. The size and type are set only when
					// the tile is first created. Later images for the same key only add image
					// scales.
					bool tileFound = tileGroup.Tiles.TryGetValue(filename, out tile);
					if (!tileFound)
					{
						// If the category is the Browsers category, create a StaticTile; otherwise create a LiveTile.
						if (tileGroupKey == "Browsers")
						{
							tile = new Infragistics.Win.UltraWinLiveTileView.StaticTile();
						}
						else
						{
							tile = new Infragistics.Win.UltraWinLiveTileView.LiveTile();
						}
						tile.Key = filename;
						tileGroup.Tiles.Add(tile);

						// Assign the LiveTile size.
						switch (tileGroupKey)
						{
							case "General":
							{
								// We'll keep the weird spacing with the General TileGroup by manually
								// setting the size for every third tile to the wide size, and setting
								// all others to the medium size.
								if (tileGroup.Tiles.Count % 3 == 0)
								{
									tile.CurrentSize = Infragistics.Win.UltraWinLiveTileView.TileSize.Wide;
								}
								else
								{
									tile.CurrentSize = Infragistics.Win.UltraWinLiveTileView.TileSize.Medium;
								}
								break;
							}
							case "Flags":
							{
								tile.CurrentSize = Infragistics.Win.UltraWinLiveTileView.TileSize.Small;
								break;
							}
							case "Browsers":
							{
								// We've created a StaticTile earlier. Set the text.
								Infragistics.Win.UltraWinLiveTileView.StaticTile browserStaticTile = (Infragistics.Win.UltraWinLiveTileView.StaticTile)tile;
								// The text resource key is built from the tile key, so every
								// browser image name needs a matching
								// "Canvases_LiveTileView_Tile_Text_" string.
								browserStaticTile.DefaultView.Text = GetLocalizedTileText(browserStaticTile);
								break;
							}
							default:
							{
								break;
							}
						}
					}
	
					// Add the image to the particular Tile.
					ApplyTileImage(image, tile);
				}
			}

			// Assign a color to each tile. The tiles cycle through the color rows in order,
			// continuing the sequence across all of the TileGroups.
			int liveTileColorCounter = 0;
			foreach (Infragistics.Win.UltraWinLiveTileView.TileGroup tileGroup in this.ultraLiveTileView1.Groups)
			{
				foreach (Infragistics.Win.UltraWinLiveTileView.TileBase tile in tileGroup.Tiles)
				{
					tile.Appearance.Normal.BackColor = liveTileColors[liveTileColorCounter, 0];
					tile.Appearance.Normal.BackColor2 = liveTileColors[liveTileColorCounter, 1];
					liveTileColorCounter++;
					// The counter wraps after the five colour rows. It is not reset per group, so
					// the sixth tile overall returns to the first row even when it starts a new
					// group.
					if (liveTileColorCounter >= liveTileColors.GetLength(0))
					{
						liveTileColorCounter = 0;
					}
				}
			}
		}
		
		private string GetLocalizedGroupText(Infragistics.Win.UltraWinLiveTileView.TileGroup group)
		{
			string key = string.Format("Canvases_LiveTileView_Group_Caption_{0}", group.Key);
			return SR.GetString(key);
		}
		
		private string GetLocalizedTileText(Infragistics.Win.UltraWinLiveTileView.StaticTile tile)
		{
			string key = string.Format("Canvases_LiveTileView_Tile_Text_{0}", tile.Key);
			return SR.GetString(key);
		}

		/// <summary>
		/// Only the exact lower-case names "flag" and "browser" are changed; any other key is
		/// returned unchanged.
		/// </summary>
		private static string FixUpGroupKey(string groupKey)
		{
			switch (groupKey)
			{
				// For the flag category, change the (singular) category name to a plural one.
				case "flag": 
				{
					groupKey = "Flags";
					break;
				}
				// For the browser category, change the (singular) category name to a plural one.
				case "browser":
				{
					groupKey = "Browsers";
					break;
				}
				case "General":
				default:
				{
					break;
				}
			}

			return groupKey;
		}
		
		
		// Assigns the image to the tile's image slot that matches the image width.
		private static void ApplyTileImage(
			Image image,
			Infragistics.Win.UltraWinLiveTileView.TileBase tile)
		{
			// Small images are 40 px at 100%, so 32, 56 and 72 are the 80%, 140% and 180% scales.
			// Medium images are 75 px at 100%, so 60, 105 and 135 are the same scales. An image of
			// any other width is ignored.
			switch (image.Width)
			{
				case 32:
				{
					tile.SmallImage.Scale80Percent.Image = image;
					break;
				}
				case 40:
				{
					tile.SmallImage.Scale100Percent.Image = image;
					break;
				}
				case 56:
				{
					tile.SmallImage.Scale140Percent.Image = image;
					break;
				}
				case 72:
				{
					tile.SmallImage.Scale180Percent.Image = image;
					break;
				}
				case 60:
				case 75:
				case 105:
				case 135:
				{
					Infragistics.Win.UltraWinLiveTileView.LiveTile liveTile = tile as Infragistics.Win.UltraWinLiveTileView.LiveTile;
					if (liveTile != null)
					{
						Infragistics.Win.UltraWinLiveTileView.LiveTileFrameMedium mediumFrame;
						Infragistics.Win.UltraWinLiveTileView.TileMediumImage mediumImage;
						// Only the first medium-width image of a tile creates the frame. Later
						// scales reuse frame 0, so all four scales end up in one frame. The cast
						// relies on every frame content having been created here.
						if (liveTile.DefaultView.MediumFrames.Count == 0)
						{
							mediumFrame = liveTile.DefaultView.MediumFrames.Add();
							mediumImage = new Infragistics.Win.UltraWinLiveTileView.TileMediumImage();
							mediumFrame.Content = mediumImage;
						}
						else
						{
							mediumFrame = liveTile.DefaultView.MediumFrames[0];
							mediumImage = (Infragistics.Win.UltraWinLiveTileView.TileMediumImage)mediumFrame.Content;
						}

						switch (image.Width)
						{
							case 60:
							{
								mediumImage.Image.Scale80Percent.Image = image;
								break;
							}
							case 75:
							{
								mediumImage.Image.Scale100Percent.Image = image;
								break;
							}
							case 105:
							{
								mediumImage.Image.Scale140Percent.Image = image;
								break;
							}
							case 135:
							{
								mediumImage.Image.Scale180Percent.Image = image;
								break;
							}
						}

						// The same medium-width picture also fills the wide frame, so a LiveTile
						// needs only one set of medium images to show at both sizes.
						Infragistics.Win.UltraWinLiveTileView.LiveTileFrameWide wideFrame;
						Infragistics.Win.UltraWinLiveTileView.TileWideImageAndText02 wideImageAndText;
						if (liveTile.DefaultView.WideFrames.Count == 0)
						{
							wideFrame = liveTile.DefaultView.WideFrames.Add();
							wideImageAndText = new Infragistics.Win.UltraWinLiveTileView.TileWideImageAndText02();
							wideFrame.Content = wideImageAndText;
						}
						else
						{
							wideFrame = liveTile.DefaultView.WideFrames[0];
							wideImageAndText = (Infragistics.Win.UltraWinLiveTileView.TileWideImageAndText02)wideFrame.Content;
						}

						switch (image.Width)
						{
							case 60:
							{
								wideImageAndText.Image.Scale80Percent.Image = image;
								break;
							}
							case 75:
							{
								wideImageAndText.Image.Scale100Percent.Image = image;
								break;
							}
							case 105:
							{
								wideImageAndText.Image.Scale140Percent.Image = image;
								break;
							}
							case 135:
							{
								wideImageAndText.Image.Scale180Percent.Image = image;
								break;
							}
						}
						wideFrame.Content = wideImageAndText;
					}
					else
					{
						Infragistics.Win.UltraWinLiveTileView.StaticTile staticTile = tile as Infragistics.Win.UltraWinLiveTileView.StaticTile;
						if (staticTile != null)
						{
							switch (image.Width)
							{
								case 60:
								{
									staticTile.DefaultView.Image.Scale80Percent.Image = image;
									break;
								}
								case 75:
								{
									staticTile.DefaultView.Image.Scale100Percent.Image = image;
									break;
								}
								case 105:
								{
									staticTile.DefaultView.Image.Scale140Percent.Image = image;
									break;
								}
								case 135:
								{
									staticTile.DefaultView.Image.Scale180Percent.Image = image;
									break;
								}
							}
						}
					}
					break;
				}
			}
		}
	
		// Populate the tiles when the control is loaded.
		private void LiveTileViewCanvasUC_Load(object sender, System.EventArgs e)
		{
			this.PopulateLiveTileView();
		}

		#region Constructor

		public LiveTileViewCanvasUC()
		{
			this.InitializeComponent();

			this.ultraLiveTileView1.ExpandButtonVisibility = Infragistics.Win.UltraWinLiveTileView.ExpandCollapseButtonVisibility.WhenNeeded;

			this.LocalizeStrings();
		}

		private void LocalizeStrings()
		{
		}
		#endregion Constructor

		#region Base class overrides

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && this.components != null )
			{
				this.components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion Base class overrides

		#region InitializeComponent

		private void InitializeComponent()
		{
			this.ultraLiveTileView1 = new Infragistics.Win.UltraWinLiveTileView.UltraLiveTileView();
			((System.ComponentModel.ISupportInitialize)(this.ultraLiveTileView1)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraLiveTileView1
			// 
			this.ultraLiveTileView1.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
			this.ultraLiveTileView1.Location = new System.Drawing.Point(15, 15);
			this.ultraLiveTileView1.Name = "ultraLiveTileView1";
			this.ultraLiveTileView1.Size = new System.Drawing.Size(599, 333);
			this.ultraLiveTileView1.TabIndex = 0;
			this.ultraLiveTileView1.Text = "ultraLiveTileView1";
			// 
			// LiveTileViewCanvasUC
			// 
			this.Controls.Add(this.ultraLiveTileView1);
			this.Name = "LiveTileViewCanvasUC";
			this.Size = new System.Drawing.Size(628, 363);
			this.Load += new System.EventHandler(this.LiveTileViewCanvasUC_Load);
			((System.ComponentModel.ISupportInitialize)(this.ultraLiveTileView1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
	#endregion LiveTileViewCanvasUC class

}
