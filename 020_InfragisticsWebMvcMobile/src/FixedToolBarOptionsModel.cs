using Infragistics.Web.Mvc;
using System.ComponentModel;


namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Represents the view model for the fixed toolbar options
	/// </summary>
	public class FixedToolBarOptionsModel : MobileModelBase
	{
		/// <summary>
		/// The owner is set only by the constructor that takes it, and it stays null otherwise.
		/// </summary>
		private PageCaptionModel _owner;
		
		private string _selector;

		/// <summary>
		/// Initializes a new instance of the <see cref="FixedToolBarOptionsModel"/> class.
		/// </summary>
		public FixedToolBarOptionsModel()
		{
            
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="FixedToolBarOptionsModel"/> class.
		/// </summary>
		/// <param name="owner">The owner.</param>
		public FixedToolBarOptionsModel(PageCaptionModel owner)
		{
			_owner = owner;
		}


		/// <summary>
		/// Gets the owner.
		/// </summary>
		public PageCaptionModel Owner
		{
			get { return _owner;  }
		}

		#region Public Properites
				
		/// <summary>
		/// No value needed here, since Header and Footer manage their own IDs
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public string ID
		{ get { return string.Empty; } }

		/// <summary>Specifies whether the fixed position bar is visible when the page is shown. 
		/// If "tap-toggle" is disabled, this option is ignored and the bar is always visible.</summary>
		public bool? VisibleOnPageShow
		{
			// Each bool? option maps to one store key; null means the key is not emitted.
			get { return GetBool("visibleOnPageShow"); }
			set { SetBool("visibleOnPageShow", value); }
		}
		
		/// <summary>Specifies whether the toolbar can be bumped down by text zoom or OS zoom.</summary>
		public bool? DisablePageZoom
		{
			get { return GetBool("disablePageZoom"); }
			set { SetBool("disablePageZoom", value); }
		}
		
		/// <summary>Specifies whether tap event listeners are enabled or not</summary>
		public bool? TapToggle
		{
			get { return GetBool("tapToggle"); }
			set { SetBool("tapToggle", value); }
		}
		
		/// <summary>Specify the transition style the toolbar should fade.</summary>
		public string Transition
		{
			get { return GetString("transition"); }
			set { SetString("transition", value); }
		}
		
		/// <summary>Specifies a selector that will be used to find buttons that toggle the fixed position bars for the duration of a tap, hold or shift/ctrl+click.</summary>
		public string TapToggleBlacklist
		{
			get { return GetString("tapToggleBlacklist"); }
			set { SetString("tapToggleBlacklist", value); }
		}
		
		/// <summary>for iOS devices, specify the selectors of form elements (comma separated) that, when focused, should hide the fixed position bar if they currently overlap it.</summary>
		public string HideDuringFocus
		{
			get { return GetString("hideDuringFocus"); }
			set { SetString("hideDuringFocus", value); }
		}
		
		/// <summary>Specify that the page padding needs to be updated as a result of the fixed toolbar's initialization.</summary>
		public bool? UpdatePagePadding
		{
			get { return GetBool("updatePagePadding"); }
			set { SetBool("updatePagePadding", value); }
		}
		
		/// <summary>Expand the content area to fill the screen when the user taps (so that the fixed position bars disappear too).</summary>
		public bool? FullScreen
		{
			// The store key is "fullscreen", all lowercase, unlike the casing of the property
			// name.
			get { return GetBool("fullscreen"); }
			set { SetBool("fullscreen", value); }
		}

		/// <summary>Render toolbar a fixed position.</summary>
		/// <value>True when the "position" key holds "fixed".</value>
		public bool Fixed
		{
			// Fixed is derived from the "position" key rather than stored apart, so any other
			// position value reads as false.
			get { return GetString("position") == "fixed"; }
			set
			{
				// Setting false stores null under "position", which clears the fixed mode.
				if (value)
					this.SetString("position", "fixed");
				else
					this.SetString("position", null);
			}
		}
		#endregion

		#region Overrides

		/// <summary>
		/// Gets or sets the selector used for css styling
		/// </summary>
		public override string Selector
		{
			get
			{
				// The default is filled in lazily, so assigning null or an empty string restores
				// the "position='fixed'" selector.
				if (string.IsNullOrEmpty(_selector))
					_selector = ":jqmData(position='fixed')";

				return _selector;
			}
			set { _selector = value; }
		}

		#region IdName Property (Override)

		/// <summary>
		/// Should never be rendered as an attribute since it only serves to configure
		/// other child members of its parent element
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override string IdName
		{
			get { return "FixedToolBar"; }
		}
		#endregion

		#endregion
	}
}
