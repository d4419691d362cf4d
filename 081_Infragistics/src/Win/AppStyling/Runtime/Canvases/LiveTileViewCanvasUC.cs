/*
 * A user control that fills an UltraLiveTileView on Load from image resources embedded in this
 * assembly. Each resource name is split into a group key and a tile key. The image's pixel width
 * decides which size and scale slot it fills, so several images can feed one tile. Groups and
 * tiles are created the first time their key appears. A final pass gives every tile a pair of
 * background colors, cycling through a fixed table.
 */
using Infragistics.Shared;
using Infragistics.Win.UltraWinLiveTileView;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
	public class LiveTileViewCanvasUC : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Five color pairs: column 0 becomes `BackColor` and column 1 `BackColor2`, reused in
		/// order across all tiles.
		/// </summary>
		private Color[,] liveTileColors = new Color[5, 2]
		{
			{ Color.FromArgb( 10, 145, 80), Color.FromArgb( 0, 165, 85)},
			{ Color.FromArgb(175,  35, 65), Color.FromArgb(200,  35, 80)},
			{ Color.FromArgb(200,  65, 50), Color.FromArgb(230,  90, 55)},
			{ Color.FromArgb( 65, 100,190), Color.FromArgb( 65, 130,200)},
			{ Color.FromArgb( 85,  65,130), Color.FromArgb(100,  80,155)}
		};

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private UltraLiveTileView ultraLiveTileView1;

		public LiveTileViewCanvasUC()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.ultraLiveTileView1.ExpandButtonVisibility = ExpandCollapseButtonVisibility.WhenNeeded;

			this.LocalizeStrings();
		}

		private void LocalizeStrings()
		{
		}

		private void PopulateLiveTileView()
		{
			Assembly assembly = this.GetType().Assembly;
			string[] resourceNames = assembly.GetManifestResourceNames();

			foreach ( string name in resourceNames )
			{
				// Only resources under this prefix are tiles; all other manifest resources are
				// skipped.
				string prefix = "Infragistics.Win.AppStyling.Runtime.Canvases.LiveTileView.Graphics.TileImages.";
				if ( !name.StartsWith( prefix ) )
					continue;

				string key = name.Substring( prefix.Length );

				// Drops the text after the last dash, e.g. "flag-X-75.png" becomes "flag-X", which
				// then splits into group "flag" (fixed up to "Flags") and key "X".
				int pos = key.LastIndexOf( '-' );
				key = key.Substring( 0, pos );

				pos = key.LastIndexOf( '-' );
				string groupKey;
				if ( pos >= 0 )
				{
					groupKey = key.Substring( 0, pos );
					key = key.Substring( pos + 1 );
					groupKey = FixUpGroupKey( groupKey );
				}
				else
				{
					// A name with no second dash has no group part, so its tile goes to "General"
					// with the whole remaining text as key.
					groupKey = "General";
				}

				Stream stream = assembly.GetManifestResourceStream( name );
				Image image = Image.FromStream( stream );

				TileGroup group;
				// Later images with the same group and key find the existing group and tile, so
				// each size variant adds to one tile instead of a duplicate.
				bool ok = this.ultraLiveTileView1.Groups.TryGetValue( groupKey, out group );
				if ( !ok )
				{
					group = this.ultraLiveTileView1.Groups.Add( groupKey, groupKey );
					group.Text = this.GetLocalizedGroupText( group );
				}

				TileBase tile;
				ok = group.Tiles.TryGetValue( key, out tile );
				if ( !ok )
				{
					// Browser tiles are static and get localized text; every other group gets live
					// tiles.
					if ( groupKey == "Browsers" )
						tile = new StaticTile();
					else
						tile = new LiveTile();

					tile.Key = key;
					group.Tiles.Add( tile );

					switch ( groupKey )
					{
						case "General":
							// Count is read after the Add, so in "General" the 3rd, 6th, 9th…
							// tiles are small and the rest medium.
							if ( group.Tiles.Count % 3 != 0 )
							{
								tile.CurrentSize = TileSize.Medium;
							}
							else
							{
								tile.CurrentSize = TileSize.Small;
							}
							break;

						case "Flags":
							tile.CurrentSize = TileSize.Large;
							break;

						case "Browsers":
							StaticTile singleCategoryTile = (StaticTile)tile;
							singleCategoryTile.DefaultView.Text = this.GetLocalizedTileText( singleCategoryTile );
							break;
					}
				}

				ApplyTileImage( image, tile );
			}

			// Apply standard colors to tiles
			//
			int index = 0;
			// The index carries across groups, so colors keep cycling instead of restarting per
			// group.
			foreach ( TileGroup group in this.ultraLiveTileView1.Groups )
			{
				foreach( TileBase tile in group.Tiles )
				{
					tile.Appearance.Normal.BackColor  = this.liveTileColors[ index, 0 ];
					tile.Appearance.Normal.BackColor2 = this.liveTileColors[ index, 1 ];

					index++;
					if ( index >= this.liveTileColors.GetLength( 0 ) )
						index = 0;
				}
			}
		}

		private string GetLocalizedGroupText( TileGroup group )
		{
			// For group key "Flags" this looks up "Canvases_LiveTileView_Group_Caption_Flags".
			string word = string.Format("Canvases_LiveTileView_Group_Caption_{0}", group.Key);
			return Infragistics.Shared.SR.GetString( word );
		}

		private string GetLocalizedTileText( StaticTile tile )
		{
			string word = string.Format( "Canvases_LiveTileView_Tile_Text_{0}", tile.Key );
			return Infragistics.Shared.SR.GetString( word );
		}

		/// <summary>
		/// Maps the lowercase resource prefixes to group keys; "General" and any other value pass
		/// through unchanged.
		/// </summary>
		private static string FixUpGroupKey( string groupKey )
		{
			switch ( groupKey )
			{
				case "General":
					break;

				case "flag":
					groupKey = "Flags";
					break;

				case "browser":
					groupKey = "Browsers";
					break;
			}

			return groupKey;
		}

		private static void ApplyTileImage( Image image, TileBase tile )
		{
			// Widths 32/40/56/72 fill the small image at 80/100/140/180 percent; 60/75/105/135
			// fill the large images at the same scales; any other width is ignored.
			switch ( image.Width )
			{
				case 32:
					tile.SmallImage.Scale80Percent.Image = image;
					break;

				case 40:
					tile.SmallImage.Scale100Percent.Image = image;
					break;

				case 56:
					tile.SmallImage.Scale140Percent.Image = image;
					break;

				case 72:
					tile.SmallImage.Scale180Percent.Image = image;
					break;

				case 60:
				case 75:
				case 105:
				case 135:
					// A live tile gets the same image in both its medium and wide frame; the first
					// such image creates both frames, and later ones reuse frame 0 and cast its
					// content.
					LiveTile liveTile = tile as LiveTile;
					if ( liveTile != null )
					{
						LiveTileFrameMedium mediumFrame;
						TileMediumImage mediumContent;
						if ( liveTile.DefaultView.MediumFrames.Count == 0 )
						{
							mediumFrame = liveTile.DefaultView.MediumFrames.Add();
							mediumContent = new TileMediumImage();
							mediumFrame.Content = mediumContent;
						}
						else
						{
							mediumFrame = liveTile.DefaultView.MediumFrames[ 0 ];
							mediumContent = (TileMediumImage)mediumFrame.Content;
						}

						switch ( image.Width )
						{
							case 60:
								mediumContent.Image.Scale80Percent.Image = image;
								break;

							case 75:
								mediumContent.Image.Scale100Percent.Image = image;
								break;

							case 105:
								mediumContent.Image.Scale140Percent.Image = image;
								break;

							case 135:
								mediumContent.Image.Scale180Percent.Image = image;
								break;
						}

						LiveTileFrameWide wideFrame;
						TileWideImageAndText02 wideContent;
						if ( liveTile.DefaultView.WideFrames.Count == 0 )
						{
							wideFrame = liveTile.DefaultView.WideFrames.Add();
							wideContent = new TileWideImageAndText02();
							wideFrame.Content = wideContent;
						}
						else
						{
							wideFrame = liveTile.DefaultView.WideFrames[ 0 ];
							wideContent = (TileWideImageAndText02)wideFrame.Content;
						}

						switch ( image.Width )
						{
							case 60:
								wideContent.Image.Scale80Percent.Image = image;
								break;

							case 75:
								wideContent.Image.Scale100Percent.Image = image;
								break;

							case 105:
								wideContent.Image.Scale140Percent.Image = image;
								break;

							case 135:
								wideContent.Image.Scale180Percent.Image = image;
								break;
						}
						wideFrame.Content = wideContent;
						// Leaves the outer switch, so the static-tile branch below runs only when
						// the tile is not a LiveTile.
						break;
					}

					// Static tiles hold a single image set on their default view, filled per scale
					// the same way.
					StaticTile staticTile = tile as StaticTile;
					if ( staticTile != null )
					{
						switch ( image.Width )
						{
							case 60:
								staticTile.DefaultView.Image.Scale80Percent.Image = image;
								break;

							case 75:
								staticTile.DefaultView.Image.Scale100Percent.Image = image;
								break;

							case 105:
								staticTile.DefaultView.Image.Scale140Percent.Image = image;
								break;

							case 135:
								staticTile.DefaultView.Image.Scale180Percent.Image = image;
								break;
						}
					}

					break;
			}
		}

		private void LiveTileViewCanvasUC_Load(object sender, System.EventArgs e)
		{
			// Population runs on Load rather than in the constructor, after the designer has set
			// up the tile view.
			this.PopulateLiveTileView();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ultraLiveTileView1 = new Infragistics.Win.UltraWinLiveTileView.UltraLiveTileView();
			((System.ComponentModel.ISupportInitialize)(this.ultraLiveTileView1)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraLiveTileView1
			// 
			this.ultraLiveTileView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ultraLiveTileView1.Location = new System.Drawing.Point(15, 15);
			this.ultraLiveTileView1.Name = "ultraLiveTileView1";
			this.ultraLiveTileView1.Size = new System.Drawing.Size(599, 333);
			this.ultraLiveTileView1.TabIndex = 0;
			this.ultraLiveTileView1.Text = "ultraLiveTileView1";
			// 
			// LiveTileViewCanvasUC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ultraLiveTileView1);
			this.Name = "LiveTileViewCanvasUC";
			this.Size = new System.Drawing.Size(628, 363);
			this.Load += new System.EventHandler(this.LiveTileViewCanvasUC_Load);
			((System.ComponentModel.ISupportInitialize)(this.ultraLiveTileView1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
