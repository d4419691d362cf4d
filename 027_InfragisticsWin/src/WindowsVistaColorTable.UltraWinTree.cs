using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>The Windows Vista colours of a hot tracked tree node.</summary>
	public sealed partial class WindowsVistaColorTable
	{
		/// <summary>The light back colour of a hot tracked tree node.</summary>
		public Color TreeNodeHotTrackBackColorLight { get { return Color.FromArgb( 250, 251, 253 ); } }
		/// <summary>The dark back colour of a hot tracked tree node.</summary>
		public Color TreeNodeHotTrackBackColorDark { get { return Color.FromArgb( 235, 243, 253 ); } }
		/// <summary>The outer border colour of a hot tracked tree node.</summary>
		public Color TreeNodeHotTrackBorderColorOuter { get { return Color.FromArgb( 184, 214, 251 ); } }
		/// <summary>The inner border colour of a hot tracked tree node.</summary>
		public Color TreeNodeHotTrackBorderColorInner { get { return Color.FromArgb( 252, 253, 254 ); } }
		/// <summary>The light back colour of a hot tracked selected tree node.</summary>
		public Color TreeNodeHotTrackSelectedBackColorLight { get { return Color.FromArgb( 220, 235, 252 ); } }
		/// <summary>The dark back colour of a hot tracked selected tree node.</summary>
		public Color TreeNodeHotTrackSelectedBackColorDark { get { return Color.FromArgb( 193, 219, 252 ); } }
		/// <summary>The outer border colour of a hot tracked selected tree node.</summary>
		public Color TreeNodeHotTrackSelectedBorderColorOuter { get { return Color.FromArgb( 125, 162, 206 ); } }
		/// <summary>The inner border colour of a hot tracked selected tree node.</summary>
		public Color TreeNodeHotTrackSelectedBorderColorInner { get { return Color.FromArgb( 235, 244, 253 ); } }
	}
}
