namespace Infragistics.Win.UltraMessageBox
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Win;

	/// <summary>
	/// The root element of the <see cref="MessageBoxControl"/>: it stacks the header, content,
	/// button and footer areas from top to bottom, each as high as its metrics ask for; the
	/// content area takes what height is left.
	/// </summary>
	public class MessageBoxUIElement : ControlUIElementBase
	{
		/// <summary>
		/// Creates the root element of the given message box control.
		/// </summary>
		public MessageBoxUIElement( Control control, IUltraControl ultraControl )
			: base( control, ultraControl )
		{
		}

		private UltraMessageBoxInfo MessageBoxInfo
		{
			get
			{
				MessageBoxControl control = this.Control as MessageBoxControl;
				return control != null ? control.MessageBoxInfo : null;
			}
		}

		/// <summary>
		/// The elements accessibility clients see: the areas, then the buttons of the button area.
		/// </summary>
		internal List<UIElement> AccessibleElements
		{
			get
			{
				this.VerifyChildElements( true );

				List<UIElement> list = new List<UIElement>();
				foreach ( UIElement child in this.ChildElements )
				{
					if ( child is ButtonAreaUIElement )
					{
						foreach ( UIElement button in child.ChildElements )
							list.Add( button );
					}
					else
						list.Add( child );
				}

				return list;
			}
		}

		/// <summary>
		/// Creates (or reuses) the area elements and lays them out.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			ArrayList existing = new ArrayList( oldElements.ToArray() );
			oldElements.Clear();

			UltraMessageBoxInfo info = this.MessageBoxInfo;
			if ( info == null )
				return;

			MessageBoxMetrics metrics = info.Metrics;
			Rectangle rect = this.Rect;

			int headerHeight = info.HasHeader && metrics.HeaderAreaInfo != null ? metrics.HeaderAreaInfo.minSizeOfArea.Height : 0;
			int buttonHeight = metrics.ButtonAreaInfo != null ? metrics.ButtonAreaInfo.minSizeOfArea.Height : 0;
			int footerHeight = info.HasFooter && metrics.FooterAreaInfo != null ? metrics.FooterAreaInfo.minSizeOfArea.Height : 0;
			int contentHeight = Math.Max( 0, rect.Height - headerHeight - buttonHeight - footerHeight );

			int y = rect.Top;

			if ( headerHeight > 0 )
			{
				HeaderAreaUIElement header = (HeaderAreaUIElement)UIElement.ExtractExistingElement( existing, typeof( HeaderAreaUIElement ), true )
					?? new HeaderAreaUIElement( this );
				header.Rect = new Rectangle( rect.Left, y, rect.Width, headerHeight );
				this.ChildElements.Add( header );
				y += headerHeight;
			}

			ContentAreaUIElement content = (ContentAreaUIElement)UIElement.ExtractExistingElement( existing, typeof( ContentAreaUIElement ), true )
				?? new ContentAreaUIElement( this );
			content.Rect = new Rectangle( rect.Left, y, rect.Width, contentHeight );
			this.ChildElements.Add( content );
			y += contentHeight;

			ButtonAreaUIElement buttonArea = (ButtonAreaUIElement)UIElement.ExtractExistingElement( existing, typeof( ButtonAreaUIElement ), true )
				?? new ButtonAreaUIElement( this );
			buttonArea.Rect = new Rectangle( rect.Left, y, rect.Width, buttonHeight );
			this.ChildElements.Add( buttonArea );
			y += buttonHeight;

			if ( footerHeight > 0 )
			{
				FooterAreaUIElement footer = (FooterAreaUIElement)UIElement.ExtractExistingElement( existing, typeof( FooterAreaUIElement ), true )
					?? new FooterAreaUIElement( this );
				footer.Rect = new Rectangle( rect.Left, y, rect.Width, footerHeight );
				this.ChildElements.Add( footer );
			}

			foreach ( UIElement unused in existing )
				unused.Dispose();
		}
	}
}
