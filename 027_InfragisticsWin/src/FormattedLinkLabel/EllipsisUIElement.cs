#pragma warning disable 1591

using System;
using System.Windows.Forms.VisualStyles;
using Infragistics.Shared;

namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
    /// Element used to draw the ellipsis string for trimmed text.
    /// </summary>
    public class EllipsisUIElement : UIElement
    {
		#region Member Variables

		/// <summary>
		/// Supplies the node whose appearance and underline style the ellipsis takes on.
		/// </summary>
		private PositionElementsInfo.ElementTextTrimmingInfo trimmingInfo;
		internal const string ELLIPSIS = "\u2026";

		#endregion // Member Variables

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="EllipsisUIElement"/> class.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        public EllipsisUIElement(UIElement parent)
            : base(parent)
        {
		}

		#endregion Constructor
	
		#region Internal Methods

		internal void Initialize( PositionElementsInfo.ElementTextTrimmingInfo trimmingInfo )
		{
			this.trimmingInfo = trimmingInfo;
		}

		#endregion // Internal Methods

        #region Base Class Overrides

		#region InitAppearance
		
		/// <summary>
		/// The ellipsis resolves its appearance from the trimmed section's node, so its font and
		/// colors match the text it follows.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
            if (this.trimmingInfo != null && this.trimmingInfo.nodeElem is SectionUIElement)
            {
                SectionUIElement nodeElem = this.trimmingInfo.nodeElem as SectionUIElement;

                NodeBase node = nodeElem.Node;

                if (node != null)
                    node.ResolveAppearance(ref appData, ref flags, nodeElem);
            }
		}

		#endregion // InitAppearance

		#region DrawForeground

		/// <summary>
		/// Draws through the same helper as text sections, so themed, GDI or GDI+ drawing and the
		/// double underline stay consistent. Nothing is drawn outside a formatted text element.
		/// </summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// We need to draw the ellipsis using the formatted text element so we want to get
			// its ui info.
			FormattedTextUIElement formattedText = this.GetAncestor(typeof(FormattedTextUIElement)) as FormattedTextUIElement;
			FormattedTextUIStateInfo uiInfo = formattedText != null ? formattedText.UIStateInfo : null;

			if ( uiInfo != null )
			{
                NodeBase node = this.Node;

                UnderlineStyle underline = ( node != null ) ? node.UnderlineStyleResolved : UnderlineStyle.Single;

                TextSectionUIElement.DrawTextHelper(ref drawParams, uiInfo, ELLIPSIS, this.RectInsideBorders, underline);
			}
		}

		#endregion // DrawForeground

        #region DrawBackColor
        
        /// <summary>
        /// Left empty on purpose; drawing a back color here would not follow sub- or superscript or
        /// printing.
        /// </summary>
        protected override void DrawBackColor( ref UIElementDrawParams drawParams )
        {
            // We don't draw the back color because it does not support sub or super script
            // and because it doesn't support printing.
		}

        #endregion // DrawBackColor

        #region DrawImageBackground

        protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
        {
        }

        #endregion // DrawImageBackground

        #endregion // Base Class Overrides

        #region Node
        private NodeBase Node
        {
            get
            {
                SectionUIElement element = this.trimmingInfo != null
                    ? (this.trimmingInfo.nodeElem as SectionUIElement)
                    : null;

                return element != null ? element.Node : null;
            }
        }
        #endregion //Node
    }
}
