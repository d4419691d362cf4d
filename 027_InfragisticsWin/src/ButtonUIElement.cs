using System;
using Infragistics.Shared;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

namespace Infragistics.Win
{
	/// <summary>
	/// The <b>ButtonUIElement</b> provides button drawing support.
	/// </summary>
	/// <remarks>
	/// <p class="body">The <b>ButtonUIElement</b> provides button drawing support.
	/// In addition to the various button styles, the ButtonUIElement provides
	/// text drawing.</p>
	/// <p class="body">ButtonUIElements can also be made to maintain state, allowing
	/// the element to function as a toggle button, an option button or check box.</p>
	/// <p class="body">ButtonUIElements can be used by <see cref="UltraTabControl"/> to provide a close/minimize button on each individual tab.</p>
	/// </remarks>
	/// <example>
	/// <p class="code">[Visual Basic]</p>
	/// <p class="code">Private Sub UltraTabbedMdiManager1_SetTabGroupButtons(ByVal sender As System.Object, ByVal e As Infragistics.Win.UltraWinTabbedMdi.SetTabGroupButtonsEventArgs) Handles UltraTabbedMdiManager1.SetTabGroupButtons</p>
	/// <p class="code">    Dim caption As String = e.TabGroup.Text</p>
	/// <p class="code"></p>
	/// <p class="code">    ' If the group is the documents group then</p>
	/// <p class="code">    ' add buttons that close all opened mdi forms</p>
	/// <p class="code">    ' (document, not tool windows).</p>
	/// <p class="code">    If caption.IndexOf("Document") <> -1 Then</p>
	/// <p class="code"></p>
	/// <p class="code">        Dim button As ButtonUIElement = e.MenuButtonsElement.AddButton("MenuAdd")</p>
	/// <p class="code">        button.Text = "Add"</p>
	/// <p class="code">        button.Tag = e.TabGroup</p>
	/// <p class="code">    End If</p>
	/// <p class="code">End Sub</p>
	/// <p class="code">[C#]</p>
	/// <p class="code">private void ultraTabbedMdiManager1_SetTabGroupButtons(object sender, Infragistics.Win.UltraWinTabbedMdi.SetTabGroupButtonsEventArgs e)</p>
	/// <p class="code">{</p>
	/// <p class="code">	string caption = e.TabGroup.Text;</p>
	/// <p class="code"></p>
	/// <p class="code">	// If the group is the documents group then</p>
	/// <p class="code">	// add buttons that close all opened mdi forms</p>
	/// <p class="code">	// (document, not tool windows).</p>
	/// <p class="code">	if ( caption.IndexOf("Document") != -1 )</p>
	/// <p class="code">	{</p>
	/// <p class="code">		ButtonUIElement button = e.MenuButtonsElement.AddButton("MenuAdd");</p>
	/// <p class="code">		button.Text			   = "Add";</p>
	/// <p class="code">		button.Tag			   = e.TabGroup;</p>
	/// <p class="code">	}</p>
	/// <p class="code">}</p>
	/// </example>
	[ComVisible(false)]
	public class ButtonUIElement : ButtonWithTextUIElementBase
	{
		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="ButtonUIElement"/>.
		/// </summary>
		/// <param name="parent">Specifies the parent UIElement.</param>
		public ButtonUIElement(UIElement parent)
			: base(parent) { }
		#endregion Constructor

		#region Base Class Overrides

		#region InvalidateBtnStateArea
		/// <summary>
		/// Called when the button state changes. This method must run with the assumption that the state of 
		/// the button instance may have changed. Normally this means redirty our child elements, 
		/// </summary>
		protected override void InvalidateBtnStateArea()
		{
			// Any state change re-lays out children so the text rect picks up the offset for the
			// new state.
			this.DirtyChildElements(true);
		} 
		#endregion InvalidateBtnStateArea
		#endregion Base Class Overrides

		#region Properties
		#region TextRect

		/// <summary>
		/// Returns the rectangle that the text should be drawn within
		/// </summary>
		public override Rectangle TextRect
		{
			get
			{
				// The style is resolved against this element first, because the text offset
				// depends on the style actually drawn.
				UIElementButtonStyle buttonStyle = DrawUtility.AdjustedButtonStyle(this.ButtonStyle, this);
				// The offset depends on state, style and type, so the text shifts when the button
				// is pressed.
				Size offset = DrawCache.GetButtonTextOffset(this.ButtonState, buttonStyle, this.ButtonType);
				Rectangle textRect = this.RectInsideButtonBorders;
				// Example: an inner rect at (2,2) with an offset of (1,1) gives text drawn from
				// (3,3), same size.
				textRect.Offset(offset.Width, offset.Height);
				return textRect;
			}
		}

		#endregion TextRect
		#endregion Properties
	}
}
