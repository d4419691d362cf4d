using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.SupportDialogs.ConditionalFormatting
{
	/// <summary>
	/// The styles the style selector offers: the preset palette (<see cref="DefaultStyle"/>) and the
	/// most recently used styles (<see cref="RecentStyle"/>).
	/// </summary>
	internal class StyleAppearancesManager
	{
		/// <summary>The number of recent styles kept.</summary>
		internal readonly int NUMBEROFRECENTSTYLES = 6;

		// Fill and font colours of the presets, in DefaultStyle order.
		private static readonly Color[,] Palette = new Color[ , ]
		{
			{ Color.FromArgb( 255, 199, 206 ), Color.FromArgb( 156, 0, 6 ) },
			{ Color.FromArgb( 255, 235, 156 ), Color.FromArgb( 156, 101, 0 ) },
			{ Color.FromArgb( 198, 239, 206 ), Color.FromArgb( 0, 97, 0 ) },
			{ Color.FromArgb( 221, 235, 247 ), Color.FromArgb( 31, 78, 121 ) },
			{ Color.FromArgb( 242, 242, 242 ), Color.FromArgb( 64, 64, 64 ) },
			{ Color.FromArgb( 252, 228, 214 ), Color.FromArgb( 131, 60, 12 ) },
			{ Color.Red, Color.White },
			{ Color.Orange, Color.Black },
			{ Color.Yellow, Color.Black },
			{ Color.Green, Color.White },
			{ Color.Blue, Color.White },
			{ Color.Purple, Color.White },
			{ Color.White, Color.Red },
			{ Color.White, Color.DarkOrange },
			{ Color.White, Color.Olive },
			{ Color.White, Color.Green },
			{ Color.White, Color.Blue },
			{ Color.White, Color.Purple },
			{ Color.Black, Color.White },
			{ Color.DimGray, Color.White },
			{ Color.Silver, Color.Black },
			{ Color.Maroon, Color.White },
			{ Color.Navy, Color.White },
			{ Color.Teal, Color.White },
		};

		private List<AppearanceBase> recent = new List<AppearanceBase>();

		/// <summary>A new appearance with the preset's colours.</summary>
		internal AppearanceBase GetDefaultAppearance( DefaultStyle style )
		{
			Appearance appearance = new Appearance();
			appearance.BackColor = Palette[ (int)style, 0 ];
			appearance.ForeColor = Palette[ (int)style, 1 ];
			return appearance;
		}

		/// <summary>Whether the appearance has exactly a preset's colours; the preset is put out.</summary>
		internal bool IsDefaultStyle( AppearanceBase appearance, out DefaultStyle defaultStyle )
		{
			defaultStyle = DefaultStyle.Style01;
			if ( null == appearance )
				return false;

			AppearancePropFlags others = AppearancePropFlags.AllRender & ~( AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor );
			if ( appearance.HavePropertiesBeenSet( others ) )
				return false;

			for ( int i = 0; i < Palette.GetLength( 0 ); i++ )
			{
				if ( appearance.BackColor.ToArgb() == Palette[ i, 0 ].ToArgb() && appearance.ForeColor.ToArgb() == Palette[ i, 1 ].ToArgb() )
				{
					defaultStyle = (DefaultStyle)i;
					return true;
				}
			}
			return false;
		}

		/// <summary>The recent style at the place; an appearance with nothing set where there is none.</summary>
		internal AppearanceBase GetRecentAppearance( RecentStyle recentStyle )
		{
			int index = (int)recentStyle;
			return index < this.recent.Count ? this.recent[ index ] : new Appearance();
		}

		/// <summary>Puts the style first among the recent ones (once), dropping the oldest past the limit.</summary>
		internal void AddRecentAppearance( AppearanceBase appearance )
		{
			if ( null == appearance )
				return;

			for ( int i = this.recent.Count - 1; i >= 0; i-- )
			{
				if ( SameLook( this.recent[ i ], appearance ) )
					this.recent.RemoveAt( i );
			}
			this.recent.Insert( 0, (AppearanceBase)appearance.Clone() );
			if ( this.recent.Count > NUMBEROFRECENTSTYLES )
				this.recent.RemoveRange( NUMBEROFRECENTSTYLES, this.recent.Count - NUMBEROFRECENTSTYLES );
		}

		/// <summary>The first preset that is not among the recent styles (the first preset when all are).</summary>
		internal AppearanceBase GetNextDefaultStyle()
		{
			for ( int i = 0; i < Palette.GetLength( 0 ); i++ )
			{
				AppearanceBase appearance = this.GetDefaultAppearance( (DefaultStyle)i );
				if ( !this.recent.Exists( r => SameLook( r, appearance ) ) )
					return appearance;
			}
			return this.GetDefaultAppearance( DefaultStyle.Style01 );
		}

		private static bool SameLook( AppearanceBase a, AppearanceBase b )
		{
			return a.BackColor.ToArgb() == b.BackColor.ToArgb() && a.ForeColor.ToArgb() == b.ForeColor.ToArgb()
				&& a.FontData.Bold == b.FontData.Bold && a.FontData.Italic == b.FontData.Italic;
		}
	}
}
