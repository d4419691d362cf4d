using System.Drawing;

namespace Infragistics.Documents.Word
{
	/// <summary>The character formatting of a run; a property left null (or Color.Empty) is not written.</summary>
	public class Font
	{
		private readonly FontEffects effects = new FontEffects();

		internal Font()
		{
		}

		/// <summary>Bold, or null for not set.</summary>
		public bool? Bold { get; set; }

		/// <summary>Italic, or null for not set.</summary>
		public bool? Italic { get; set; }

		/// <summary>The underline.</summary>
		public Underline Underline { get; set; }

		/// <summary>The font family name, or null.</summary>
		public string Name { get; set; }

		/// <summary>The size in points, or null.</summary>
		public float? Size { get; set; }

		/// <summary>The text colour.</summary>
		public Color ForeColor { get; set; }

		/// <summary>The shading behind the text.</summary>
		public Color BackColor { get; set; }

		/// <summary>Strike-through and vertical alignment.</summary>
		public FontEffects Effects
		{
			get { return this.effects; }
		}
	}

	/// <summary>The effects of a font.</summary>
	public class FontEffects
	{
		/// <summary>The strike-through.</summary>
		public StrikeThrough StrikeThrough { get; set; }

		/// <summary>Superscript or subscript.</summary>
		public FontVerticalAlignment VerticalAlignment { get; set; }
	}
}
