using System.Web.Mvc;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Represents the wrapper class for the fixed toolbar options.
	/// </summary>
	public class FixedToolBarOptionsWrapper
	{
		/// <summary>
		/// Gets the components model.
		/// </summary>
		public FixedToolBarOptionsModel Model { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="FixedToolBarOptionsWrapper"/> class.
		/// </summary>
		public FixedToolBarOptionsWrapper()
		{
			// The parameterless model has no owner set.
			Model = new FixedToolBarOptionsModel();
		}

		/// <summary>
		/// Specifies whether the fixed position bar is visible when the page is shown. If "tap-toggle" is disabled, this option is ignored and the bar is always visible.
		/// </summary>
		/// <param name="visibleOnPageShow">if set to <c>true</c> [visible on page show].</param>
		/// <returns></returns>
		public FixedToolBarOptionsWrapper VisibleOnPageShow(bool? visibleOnPageShow)
		{
			// Null leaves the option unset, so the client default applies.
			Model.VisibleOnPageShow = visibleOnPageShow;
			return this;
		}

		/// <summary>
		/// Specifies whether the toolbar can be bumped down by text zoom or OS zoom.
		/// </summary>
		/// <param name="disablePageZoom">if set to <c>true</c> [disable page zoom].</param>
		/// <returns></returns>
		public FixedToolBarOptionsWrapper DisablePageZoom(bool? disablePageZoom)
		{
			Model.DisablePageZoom = disablePageZoom;
			return this;
		}

		/// <summary>
		/// Specifies whether tap event listeners are enabled or not
		/// </summary>
		/// <param name="tapToggle">if set to <c>true</c> [tap toggle].</param>
		/// <returns></returns>
		public FixedToolBarOptionsWrapper TapToggle(bool? tapToggle)
		{
			Model.TapToggle = tapToggle;
			return this;
		}

		/// <summary>
		/// Specify the transition style the toolbar should fade.
		/// </summary>
		/// <param name="transition">The transition.</param>
		/// <returns></returns>
		public FixedToolBarOptionsWrapper Transition(string transition)
		{
			Model.Transition = transition;
			return this;
		}

		/// <summary>
		/// Specify that the page padding needs to be updated as a result of the fixed toolbar's initialization.
		/// </summary>
		/// <param name="updatePagePadding">if set to <c>true</c> [update page padding].</param>
		/// <returns></returns>
		public FixedToolBarOptionsWrapper UpdatePagePadding(bool? updatePagePadding)
		{
			Model.UpdatePagePadding = updatePagePadding;
			return this;
		}

		/// <summary>
		/// Expand the content area to fill the screen when the user taps (so that the fixed position bars disappear too).
		/// </summary>
		/// <param name="fullScreen">if set to <c>true</c> [full screen].</param>
		/// <returns></returns>
		public FixedToolBarOptionsWrapper FullScreen(bool? fullScreen)
		{
			Model.FullScreen = fullScreen;
			return this;
		}

		/// <summary>
		/// Render toolbar a fixed position.
		/// </summary>
		/// <param name="isFixed">if set to <c>true</c> [is fixed].</param>
		/// <returns></returns>
		public FixedToolBarOptionsWrapper Fixed(bool isFixed)
		{
			// Without this set to true, the toolbar renderer writes none of the options below.
			Model.Fixed = isFixed;
			return this;
		}

		/// <summary>
		/// Specifies a selector that will be used to find buttons that toggle the fixed position bars for the duration of a tap, hold or shift/ctrl+click.
		/// </summary>
		/// <param name="tapToggleBlacklist">The tap toggle blacklist.</param>
		/// <returns></returns>
		public FixedToolBarOptionsWrapper TapToggleBlacklist(string tapToggleBlacklist)
		{
			Model.TapToggleBlacklist = tapToggleBlacklist;
			return this;
		}
		/// <summary>
		/// for iOS devices, specify the selectors of form elements (comma separated) that, when focused, should hide the fixed position bar if they currently overlap it.
		/// </summary>
		/// <param name="hideDuringFocus">The hide during focus.</param>
		/// <returns></returns>
		public FixedToolBarOptionsWrapper HideDuringFocus(string hideDuringFocus)
		{
			Model.HideDuringFocus = hideDuringFocus;
			return this;
		}
	}
}
