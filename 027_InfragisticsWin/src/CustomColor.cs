using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>A colour of the application's own, offered in a colour picker's palette after the standard colours.</summary>
	public class CustomColor
	{
		private Color color;
		private string name;

		/// <summary>Creates a custom colour with the name it is shown with.</summary>
		public CustomColor( Color color, string name )
		{
			this.color = color;
			this.name = name;
		}

		/// <summary>The colour.</summary>
		public Color Color
		{
			get { return this.color; }
		}

		/// <summary>The name the colour is shown with.</summary>
		public string Name
		{
			get { return this.name; }
		}
	}
}
