using System.Drawing;

namespace Infragistics.Win
{
	public partial class DrawUtility
	{
		/// <summary>Measures text an embeddable editor shows for an owner.</summary>
		public static SizeF MeasureString( Graphics graphics, string text, Font font, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return MeasureString( graphics, text, font );
		}
	}
}
