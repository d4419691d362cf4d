using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinRadialMenu
{
	/// <summary>A tool in the ring of an <see cref="UltraRadialMenu"/>: a wedge with its image and text.</summary>
	public class RadialMenuTool
	{
		private readonly string key;
		private string text;
		private Image image;
		private bool enabled = true;
		private UltraRadialMenu radialMenu;

		/// <summary>Creates a tool with the key; its text is the key until set.</summary>
		public RadialMenuTool( string key )
		{
			this.key = key;
			this.text = key;
		}

		/// <summary>The key that names the tool in the menu's tools.</summary>
		public string Key
		{
			get { return this.key; }
		}

		/// <summary>The text shown in the tool's wedge.</summary>
		public string Text
		{
			get { return this.text; }
			set
			{
				this.text = value;
				this.Dirty();
			}
		}

		/// <summary>The image shown above the text, or null.</summary>
		public Image Image
		{
			get { return this.image; }
			set
			{
				this.image = value;
				this.Dirty();
			}
		}

		/// <summary>A disabled tool is drawn greyed and takes no clicks.</summary>
		public bool Enabled
		{
			get { return this.enabled; }
			set
			{
				this.enabled = value;
				this.Dirty();
			}
		}

		/// <summary>The menu the tool is in, or null.</summary>
		public UltraRadialMenu RadialMenu
		{
			get { return this.radialMenu; }
			internal set { this.radialMenu = value; }
		}

		internal void Dirty()
		{
			if ( null != this.radialMenu )
				this.radialMenu.DirtyMenu();
		}

		public override string ToString()
		{
			return this.key;
		}
	}
}
